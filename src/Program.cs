using System;
using System.Windows.Forms;

namespace UtmConvert
{
    static class Program
    {
        /// <summary>
        /// Opens both service hosts and shows the documentation; closing the window ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            HttpService httpService = new HttpService();
            IpcService ipcService = new IpcService();
            if (httpService.Status != "ok") Console.Error.WriteLine("HTTP service not started: " + httpService.Status);
            if (ipcService.Status != "ok") Console.Error.WriteLine("Named-pipe service not started: " + ipcService.Status);

            DocViewer docViewer = new DocViewer();
            docViewer.viewDocument("help.html");
            Application.Run(docViewer);

            // The services close their hosts when finalized, so they are kept alive until the window closes.
            GC.KeepAlive(httpService);
            GC.KeepAlive(ipcService);
        }
    }
}
