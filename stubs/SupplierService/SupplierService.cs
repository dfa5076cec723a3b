// Stand-in for the supplier platform's web service (outside code) that the tender program asks for
// a tender notice's suppliers (menu hyxx: ComFunction.InvokeWebService(url, "Service", "GetHYInfo",
// { ZBNoticeGuid })). A small SOAP 1.1 service over HttpListener on 127.0.0.1: GET ...?WSDL gives
// its description, a POST of GetHYInfo answers with the text of <data folder>/<ZBNoticeGuid>.xml
// (the suppliers as DataSet XML), or an empty string when there is no such file.
//   mono SupplierService.exe [prefix, default http://127.0.0.1:8091/] [data folder, default ./SupplierData]
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace SupplierService
{
    public class Service : Stubs.LoopbackService
    {
        private readonly string dataDir;

        /// <summary>Starts answering on the prefix (such as http://127.0.0.1:8091/) from the data folder.</summary>
        public Service(string prefix, string dataDir) : base(prefix)
        {
            this.dataDir = dataDir;
            Start();
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            contentType = "text/xml; charset=utf-8";
            if (request.HttpMethod == "GET")
            {
                using (Stream wsdl = typeof(Service).Assembly.GetManifestResourceStream("Service.wsdl"))
                    return Text(new StreamReader(wsdl).ReadToEnd().Replace("ADDRESS", SecurityElement.Escape(request.Url.GetLeftPart(UriPartial.Path))));
            }
            XmlDocument call = new XmlDocument();
            call.Load(request.InputStream);
            XmlNode guid = call.SelectSingleNode("//*[local-name()='ZBNoticeGuid']");
            string file = Path.Combine(dataDir, Path.GetFileName((guid == null ? "" : guid.InnerText) + ".xml"));
            string result = File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
            return Text("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetHYInfoResponse xmlns=\"http://tempuri.org/\"><GetHYInfoResult>" + SecurityElement.Escape(result)
                + "</GetHYInfoResult></GetHYInfoResponse></soap:Body></soap:Envelope>");
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            Service service = new Service(prefix, args.Length > 1 ? args[1] : "SupplierData");
            Console.WriteLine("supplier service on " + prefix + " (Enter ends it)");
            Console.ReadLine();
            service.Stop();
        }
    }
}
