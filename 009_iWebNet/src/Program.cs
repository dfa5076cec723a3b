using System;
using System.Configuration;
using System.Threading;
using log4net;
using log4net.Config;

// The tests set up frmPrintProgress as HttpServer.H5Print does, through its internal fields.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]

namespace iWebNet
{
    /// <summary>
    /// The service's start: logging and the parameters from iWebNet.exe.config, then HttpServer.Init
    /// on its own thread (STA, for the print dialog) until a GET ?exit=1 ends the process.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            XmlConfigurator.Configure();
            iWebContext.Instance.myLogger = LogManager.GetLogger("iWebNet");
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                iWebContext.Instance.Dic_Param[key] = ConfigurationManager.AppSettings[key];
            }
            Thread server = new Thread(() => new HttpServer().Init());
            server.SetApartmentState(ApartmentState.STA);
            server.Start();
            server.Join();
            // Init returns only when the listener could not start.
            return 1;
        }
    }
}
