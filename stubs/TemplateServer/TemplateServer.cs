// Stand-in for the remote template server: the UpdateZBTemplate SOAP web service that the tender
// program asks about templates (frmScreen.CheckMB, the UpdateZBTemplate proxies) and its Temp/
// folder from which frmGetTempBeforeCreate downloads a template version's files. It listens on
// 127.0.0.1 only and answers from the template files it serves: for each version
// <version>.xml (its description: TemplateCode, TemplateName, TemplateVersion, IType, Category,
// TemplateNote) and <version>.jzb (its package).
//   mono TemplateServer.exe [port [folder]]     (defaults: 8090, TemplateServer/Temp beside the exe)
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace TemplateServer
{
    public class Server
    {
        private const string Ns = "http://tender.example";

        /// <summary>The operations answered, with their parameters (all strings, as is each answer).</summary>
        private static readonly Dictionary<string, string[]> Operations = new Dictionary<string, string[]>
        {
            { "GetTempInfo", new[] { "VersionGuid" } },
            { "GetTemplateInfoByArea_webservice", new[] { "Area", "Sbu", "Zhaobiaotype", "PingBiaoBF", "Zbqingxin" } },
            { "GetTemplateInfoById_webservice", new[] { "IType" } },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        public Server(int port, string folder)
        {
            this.folder = folder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TemplateServer", "Temp");
            new Server(port, folder).Start();
            Console.WriteLine("template server on http://127.0.0.1:" + port + "/ serving " + folder);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                string path = request.Url.AbsolutePath;
                byte[] body;
                if (request.HttpMethod == "POST")
                {
                    response.ContentType = "text/xml; charset=utf-8";
                    body = Encoding.UTF8.GetBytes(Soap(request));
                }
                else if (request.Url.Query.Equals("?wsdl", StringComparison.OrdinalIgnoreCase))
                {
                    response.ContentType = "text/xml; charset=utf-8";
                    body = Encoding.UTF8.GetBytes(Wsdl(request.Url.GetLeftPart(UriPartial.Path)));
                }
                else if (path.IndexOf("/Temp/", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(path)));
                    if (!File.Exists(file))
                    {
                        response.StatusCode = 404;
                        response.Close();
                        return;
                    }
                    response.ContentType = "application/octet-stream";
                    body = File.ReadAllBytes(file);
                }
                else
                {
                    // The program's time check asks any address here for its Date header.
                    body = new byte[0];
                }
                response.ContentLength64 = body.Length;
                if (request.HttpMethod != "HEAD")
                    response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                byte[] fault = Encoding.UTF8.GetBytes(Fault(ex.Message));
                response.ContentType = "text/xml; charset=utf-8";
                response.OutputStream.Write(fault, 0, fault.Length);
                response.Close();
            }
        }

        /// <summary>Answers a SOAP 1.1 call (document/literal, wrapped) by the operation in its body.</summary>
        private string Soap(HttpListenerRequest request)
        {
            XmlDocument call = new XmlDocument();
            call.Load(request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(call.NameTable);
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement operation = (XmlElement)call.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            if (operation == null || !Operations.ContainsKey(operation.LocalName))
                throw new InvalidOperationException("Unknown operation " + (operation == null ? "" : operation.LocalName));
            Func<string, string> arg = name => operation.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).Select(e => e.InnerText).FirstOrDefault() ?? "";
            string result;
            switch (operation.LocalName)
            {
                case "GetTempInfo":
                    string file = Path.Combine(folder, Path.GetFileName(arg("VersionGuid")) + ".xml");
                    result = arg("VersionGuid") != "" && File.Exists(file) ? File.ReadAllText(file) : "";
                    break;
                case "GetTemplateInfoByArea_webservice":
                    string[] types = arg("Area").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    result = List(t => types.Contains(t.IType) && (arg("Sbu") == "" || t.Category == arg("Sbu")), true);
                    break;
                default:
                    result = List(t => t.IType == arg("IType"), false);
                    break;
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + operation.LocalName + "Response xmlns=\"" + Ns + "\"><" + operation.LocalName + "Result>" + SecurityElement.Escape(result)
                + "</" + operation.LocalName + "Result></" + operation.LocalName + "Response></soap:Body></soap:Envelope>";
        }

        private class TemplateInfo
        {
            public string Guid, Code, Name, Version, IType, Category;
        }

        /// <summary>
        /// The template versions served that match, as the bid-section list (DataSet XML with its
        /// schema, so that no match is an empty table): ID and RowGuid the version, IType, ITitle,
        /// the package's paths, AppVersion, szOrder1 the category, extend2 the code, mubanfl the
        /// kind. With emptyAsTable unset, no match is "".
        /// </summary>
        private string List(Func<TemplateInfo, bool> match, bool emptyAsTable)
        {
            DataTable table = new DataTable("Template");
            foreach (string column in new[] { "ID", "RowGuid", "IType", "ITitle", "uploadfilepath", "filepath", "AppVersion", "szOrder1", "extend2", "mubanfl" })
                table.Columns.Add(column);
            foreach (TemplateInfo t in Directory.GetFiles(folder, "*.xml").Select(Read).Where(match))
            {
                string package = "Temp/" + t.Guid + ".jzb";
                table.Rows.Add(t.Guid, t.Guid, t.IType, t.Name, package, package, "V" + t.Version, t.Category, t.Code, t.IType);
            }
            if (table.Rows.Count == 0 && !emptyAsTable)
                return "";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            StringWriter text = new StringWriter();
            ds.WriteXml(text, XmlWriteMode.WriteSchema);
            return text.ToString();
        }

        private static TemplateInfo Read(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Func<string, string> value = name => (doc.SelectSingleNode("Template/" + name)?.InnerText ?? "").Trim();
            return new TemplateInfo
            {
                Guid = Path.GetFileNameWithoutExtension(file), Code = value("TemplateCode"), Name = value("TemplateName"),
                Version = value("TemplateVersion"), IType = value("IType"), Category = value("Category")
            };
        }

        private static string Fault(string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + SecurityElement.Escape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
        }

        /// <summary>The service description (WSDL) of the operations, for callers that build their proxy from it.</summary>
        private static string Wsdl(string location)
        {
            StringBuilder types = new StringBuilder(), messages = new StringBuilder(), ports = new StringBuilder(), bindings = new StringBuilder();
            foreach (KeyValuePair<string, string[]> op in Operations)
            {
                string n = op.Key;
                types.Append("<s:element name=\"" + n + "\"><s:complexType><s:sequence>");
                foreach (string p in op.Value)
                    types.Append("<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"" + p + "\" type=\"s:string\"/>");
                types.Append("</s:sequence></s:complexType></s:element><s:element name=\"" + n + "Response\"><s:complexType><s:sequence><s:element minOccurs=\"0\" maxOccurs=\"1\" name=\""
                    + n + "Result\" type=\"s:string\"/></s:sequence></s:complexType></s:element>");
                messages.Append("<wsdl:message name=\"" + n + "SoapIn\"><wsdl:part name=\"parameters\" element=\"tns:" + n + "\"/></wsdl:message><wsdl:message name=\""
                    + n + "SoapOut\"><wsdl:part name=\"parameters\" element=\"tns:" + n + "Response\"/></wsdl:message>");
                ports.Append("<wsdl:operation name=\"" + n + "\"><wsdl:input message=\"tns:" + n + "SoapIn\"/><wsdl:output message=\"tns:" + n + "SoapOut\"/></wsdl:operation>");
                bindings.Append("<wsdl:operation name=\"" + n + "\"><soap:operation soapAction=\"" + Ns + "/" + n
                    + "\" style=\"document\"/><wsdl:input><soap:body use=\"literal\"/></wsdl:input><wsdl:output><soap:body use=\"literal\"/></wsdl:output></wsdl:operation>");
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><wsdl:definitions xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\" xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\""
                + Ns + "\" targetNamespace=\"" + Ns + "\"><wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"" + Ns + "\">" + types
                + "</s:schema></wsdl:types>" + messages + "<wsdl:portType name=\"UpdateZBTemplateSoap\">" + ports
                + "</wsdl:portType><wsdl:binding name=\"UpdateZBTemplateSoap\" type=\"tns:UpdateZBTemplateSoap\"><soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>" + bindings
                + "</wsdl:binding><wsdl:service name=\"UpdateZBTemplate\"><wsdl:port name=\"UpdateZBTemplateSoap\" binding=\"tns:UpdateZBTemplateSoap\"><soap:address location=\""
                + SecurityElement.Escape(location) + "\"/></wsdl:port></wsdl:service></wsdl:definitions>";
        }
    }
}
