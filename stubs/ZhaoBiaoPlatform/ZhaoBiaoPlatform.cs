// Stand-in for the customer platform (outside code) that the variant's forms call (004,
// BrivoFen.UI.MIREVEX): the SOAP service InfoToZhaoBiaoWebService (namespace
// http://webservice.galvaza.crc.com.cn/) behind the appSetting UpdateBDUrl, and the REST calls
// GetSBUURL and GetPbbfContentUrl. An HttpListener on 127.0.0.1 that answers from a data folder:
//   GetBiaoDuanListByCa / GetBiaoDuanListByBiaoShuDogNum  the <BiaoDuanList> rows of BiaoDuanList.xml whose
//                                  CerNo and LoginID (or DogNum) are the caller's and whose validation code
//                                  MD5("ALVORIO" + CerNo + LoginID + DogNum) is the one sent, without those columns
//   GetBiaoDuanInfo, GetZDBiaoDuanItemsList, GetExternBiaoDuanInfo, GetZDBDPFDINFO
//                                  <Operation>/<biaoDuanGuid>[_<pbbfCode>].xml, "" when there is none
//   PushFile                       stores the base64 file as Pushed/<biaoDuanGuid>/<fileType>_<fileName> when
//                                  its MD5 is fileMD5 ("1"), else answers the refusal; GetZDFileStatus "1"/"0"
//   POST /sbu (GetSBUURL)          SBU.json; POST /pbbf (GetPbbfContentUrl) Pbbf/<pbbf code>.json
//   the contract platform (GetTokenUrl, GetOCTokenUrl, GetContractTemplateUrl, DownloadContractFileUrl):
//                                  GET /token, POST /octoken, GET /contracttemplate, GET /file, see Rest
//   mono ZhaoBiaoPlatform.exe [prefix, default http://127.0.0.1:8092/] [data folder, default ./ZhaoBiaoPlatform]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ZhaoBiaoPlatform
{
    public class Platform : Stubs.LoopbackService
    {
        public const string Ns = "http://webservice.galvaza.crc.com.cn/";
        private readonly string dataDir;
        private readonly HashSet<string> tokens = new HashSet<string>();

        /// <summary>Starts answering on the prefix (such as http://127.0.0.1:8092/) from the data folder.</summary>
        public Platform(string prefix, string dataDir) : base(prefix)
        {
            this.dataDir = dataDir;
            Start();
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            string input = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (path.EndsWith("/file"))
            {
                contentType = "application/octet-stream";
                return ContractFile(request.QueryString["fileKey"]);
            }
            if (!path.EndsWith("/infotozhaobiaowebservice"))
            {
                contentType = "application/json; charset=utf-8";
                return Text(Rest(path, input, request.QueryString));
            }
            contentType = "text/xml; charset=utf-8";
            XmlDocument soap = new XmlDocument();
            soap.LoadXml(input);
            XmlElement call = (XmlElement)soap.SelectSingleNode("//*[local-name()='Body']/*");
            string result = Answer(call.LocalName, name => { XmlNode n = call.SelectSingleNode("*[local-name()='" + name + "']"); return n == null ? "" : n.InnerText; });
            return Text("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.LocalName + "Result>" + SecurityElement.Escape(result)
                + "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>");
        }

        /// <summary>The result of the SOAP operation, its parameters read by name.</summary>
        private string Answer(string operation, Func<string, string> arg)
        {
            switch (operation)
            {
                case "GetBiaoDuanListByCa":
                    return BiaoDuanList(arg("validateCode"), r => (string)r.Element("CerNo") == arg("cerNo") && (string)r.Element("LoginID") == arg("loginID"));
                case "GetBiaoDuanListByBiaoShuDogNum":
                    return BiaoDuanList(arg("validateCode"), r => (string)r.Element("DogNum") == arg("dogNum"));
                case "GetZDBDPFDINFO":
                    return ReadData(operation, arg("biaoDuanGuid") + "_" + arg("pbbfCode") + ".xml");
                case "PushFile":
                    byte[] content = Convert.FromBase64String(arg("fileInfo"));
                    if (!string.Equals(Md5(content), arg("fileMD5"), StringComparison.OrdinalIgnoreCase))
                        return "文件校验失败";
                    string dir = Path.Combine(dataDir, "Pushed", Path.GetFileName(arg("biaoDuanGuid")));
                    Directory.CreateDirectory(dir);
                    File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(arg("fileType") + "_" + arg("fileName"))), content);
                    return "1";
                case "GetZDFileStatus":
                    string pushed = Path.Combine(dataDir, "Pushed", Path.GetFileName(arg("biaoDuanGuid")));
                    return Directory.Exists(pushed) && Directory.GetFiles(pushed, Path.GetFileName(arg("fileType")) + "_*").Length > 0 ? "1" : "0";
                default: // GetBiaoDuanInfo, GetZDBiaoDuanItemsList, GetExternBiaoDuanInfo
                    return ReadData(operation, arg("biaoDuanGuid") + ".xml");
            }
        }

        /// <summary>The caller's sections of BiaoDuanList.xml, without the columns that say whose they are.</summary>
        private string BiaoDuanList(string validateCode, Func<XElement, bool> whose)
        {
            Func<XElement, bool> proven = r => Md5(Encoding.UTF8.GetBytes("ALVORIO" + (string)r.Element("CerNo") + (string)r.Element("LoginID") + (string)r.Element("DogNum"))) == validateCode;
            string file = Path.Combine(dataDir, "BiaoDuanList.xml");
            XElement all = File.Exists(file) ? XElement.Load(file) : new XElement("xmlroot");
            XElement mine = new XElement("xmlroot", all.Elements("BiaoDuanList").Where(r => whose(r) && proven(r)).Select(r => new XElement(r)));
            foreach (XElement owner in mine.Descendants().Where(e => e.Name == "CerNo" || e.Name == "LoginID" || e.Name == "DogNum").ToList())
                owner.Remove();
            return mine.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// POST /sbu: SBU.json; POST /pbbf: Pbbf/&lt;code&gt;.json, the code the body's "pbbfcode" (or
        /// "pingbiaobf"). The contract platform: GET /token and POST /octoken give a new token to an
        /// account of C2P/Users.txt (the password comes encrypted with the platform's key, which is not
        /// here: it is not checked); GET /contracttemplate, to a token given, C2P/ContractTemplates.json.
        /// </summary>
        private string Rest(string path, string input, NameValueCollection query)
        {
            if (path.EndsWith("/sbu"))
                return ReadData("", "SBU.json");
            if (path.EndsWith("/token") || path.EndsWith("/octoken"))
            {
                bool known = ReadData("C2P", "Users.txt").Split('\n').Select(u => u.Trim()).Contains(query["username"]);
                string token = known ? Guid.NewGuid().ToString("N") : null;
                if (token != null)
                    lock (tokens) tokens.Add(token);
                if (path.EndsWith("/octoken"))
                    return known ? "{\"access_token\":\"" + token + "\",\"token_type\":\"bearer\"}" : "{\"errMsg\":\"用户不存在\"}";
                return known ? "{\"success\":\"true\",\"message\":\"\",\"data\":{\"accessToken\":\"" + token + "\",\"refreshToken\":\"" + Guid.NewGuid().ToString("N") + "\"}}"
                    : "{\"success\":\"false\",\"message\":\"用户不存在\",\"data\":\"\"}";
            }
            if (path.EndsWith("/contracttemplate"))
            {
                lock (tokens)
                    return tokens.Contains(query["accessToken"] ?? "") ? ReadData("C2P", "ContractTemplates.json") : "[]";
            }
            XElement keys = XElement.Load(System.Runtime.Serialization.Json.JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(input == "" ? "{}" : input), new XmlDictionaryReaderQuotas()));
            XElement code = keys.Descendants().FirstOrDefault(e => e.Name == "pbbfcode" || e.Name == "pingbiaobf");
            return ReadData("Pbbf", (code == null ? "" : code.Value) + ".json");
        }

        /// <summary>GET /file?fileKey=…: the file C2P/files/&lt;fileKey&gt; (a template's package or attachment); empty when there is none.</summary>
        private byte[] ContractFile(string fileKey)
        {
            string file = Path.Combine(dataDir, "C2P", "files", Path.GetFileName(fileKey ?? ""));
            return File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
        }

        private string ReadData(string folder, string name)
        {
            string file = Path.Combine(dataDir, folder, Path.GetFileName(name));
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
        }

        private static string Md5(byte[] content)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(content).Select(b => b.ToString("x2")));
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8092/";
            Platform platform = new Platform(prefix, args.Length > 1 ? args[1] : "ZhaoBiaoPlatform");
            Console.WriteLine("platform on " + prefix + " (Enter ends it)");
            Console.ReadLine();
            platform.Stop();
        }
    }
}
