/*
 * Hosts UtmConvertService on a local named pipe with no pipe security, and publishes its metadata
 * for HTTP GET on port 8001. The constructor builds, configures and opens the host in one step. If
 * opening fails with a CommunicationException, Status holds the exception message and the host is
 * aborted. The finalizer closes the host.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace UtmConvert
{
    class IpcService
    {

        /// <summary>
        /// Stays "ok" when the host opened.
        /// </summary>
        private string _status = "ok";                  //current status code
        public string Status
        {
            get { return _status; }
        }

        private ServiceHost serviceHost;

        public delegate void updateErrorEventHandler(Exception error);
        public event updateErrorEventHandler updateErrorEvent;

        ~IpcService()
        {
            serviceHost.Close();
        }

        public IpcService()
        {
            Uri baseAddress = new Uri("http://localhost/UtmConvert/UtmConvertService");
            String pipeAddress = "net.pipe://localhost/UtmConvert/UtmConvertService";

            // The HTTP address only serves as the host's base; the service endpoint itself is the
            // pipe address.
            serviceHost = new ServiceHost(typeof(UtmConvertService), new Uri[] { baseAddress });

            try
            {
                
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

                serviceHost.AddServiceEndpoint(typeof(IUtmConvertService), binding, pipeAddress);

               
                ServiceMetadataBehavior metadataBehavior = new ServiceMetadataBehavior();
                metadataBehavior.HttpGetEnabled = true;
                metadataBehavior.HttpGetUrl = new Uri("http://localhost:8001/UtmConvert");
                serviceHost.Description.Behaviors.Add(metadataBehavior);

                serviceHost.Open();
            }
            catch (CommunicationException e)
            {
                if (updateErrorEvent != null) updateErrorEvent(e);
                _status = e.Message;
                serviceHost.Abort();
            }
        }
    }
}
