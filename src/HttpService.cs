using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace UtmConvert
{
    /// <summary>
    /// hosts the conversion web service and publishes its metadata.
    /// </summary>
    class HttpService
    {
        public event updateErrorEventHandler updateErrorEvent;
        public delegate void updateErrorEventHandler(System.Exception error);

        private ServiceHost selfHost;
        /// <summary>
        /// hosted service instance, with default localhost URI and port.
        /// </summary>
        public HttpService()
        {
            Uri baseAddress = new Uri("http://localhost:8000/UtmConvert/UtmConvertService");
            // Create the ServiceHost.
            selfHost = new ServiceHost(typeof(UtmConvertService), baseAddress);

            try
            {
                // Add a service endpoint.
                selfHost.AddServiceEndpoint(typeof(IUtmConvertService), new WSHttpBinding(), "UtmConvertService");

                // Enable metadata publishing.
                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
                // Lets clients fetch the service description with a plain HTTP GET on the base
                // address.
                smb.HttpGetEnabled = true;
                selfHost.Description.Behaviors.Add(smb);

                // Start the service.
                selfHost.Open();
            }
            catch (CommunicationException ex)
            {
                // updateErrorEvent is always null here, because no handler can subscribe before
                // the constructor returns, so startup errors are kept in Status.
                if (updateErrorEvent != null)
                {
                    updateErrorEvent(ex);
                }
                _status = ex.Message;
                // Abort rather than Close, since a host that failed to open may be in the Faulted
                // state, where Close throws.
                selfHost.Abort();
            }

        }

        /// <summary>
        /// The endpoint address is relative to the base URI unless it is absolute itself.
        /// </summary>
        public HttpService(string uri, string address)
        {
            Uri baseAddress = new Uri(uri);
            // Create the ServiceHost.
            selfHost = new ServiceHost(typeof(UtmConvertService), baseAddress);

            try
            {
                // Add a service endpoint.
                selfHost.AddServiceEndpoint(typeof(IUtmConvertService), new WSHttpBinding(), address);

                // Enable metadata publishing.
                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
                smb.HttpGetEnabled = true;
                selfHost.Description.Behaviors.Add(smb);

                // Start the service.
                selfHost.Open();
            }
            catch (CommunicationException ex)
            {
                if (updateErrorEvent != null)
                {
                    updateErrorEvent(ex);
                }
                _status = ex.Message;
                selfHost.Abort();
            }
        }

        /// <summary>
        /// Stays "ok" unless opening the host throws a CommunicationException, which replaces it
        /// with that exception's message.
        /// </summary>
        private string _status = "ok";
        public string Status
        {
            get { return _status; }
        }

        ~HttpService()
        {
            // Runs on the finalizer thread at an unpredictable time, and also runs after an Abort
            // in the constructor, or after a malformed URI left selfHost unset.
            if (selfHost != null) selfHost.Close();
        }
    }
}
