using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Shared helpers: calling a SOAP web service by name, Chinese numerals, version numbers.</summary>
    public static partial class ComFunction
    {
        /// <summary>
        /// Compares two versions part by part ('.'-separated, a missing part counting as 0): numerically
        /// where both parts are whole numbers, else as text. Less than 0 when a is older than b.
        /// </summary>
        public static int CompareVersion(string a, string b)
        {
            string[] pa = (a ?? "").Split('.');
            string[] pb = (b ?? "").Split('.');
            int n = Math.Max(pa.Length, pb.Length);
            for (int i = 0; i < n; i++)
            {
                string sa = i < pa.Length ? pa[i] : "0";
                string sb = i < pb.Length ? pb[i] : "0";
                int ia, ib;
                int c = (int.TryParse(sa, out ia) && int.TryParse(sb, out ib)) ? ia.CompareTo(ib) : string.Compare(sa, sb);
                if (c != 0) return c;
            }
            return 0;
        }

        private const string WsdlNs = "http://schemas.xmlsoap.org/wsdl/";
        private const string SoapNs = "http://schemas.xmlsoap.org/wsdl/soap/";
        private const string XsdNs = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// Calls methodName of the SOAP (document/literal) web service className at url and returns
        /// the method's result as text. The service's WSDL (url?WSDL) gives the method's SOAP action,
        /// namespace and parameter names; args go in that order. A SOAP fault is thrown as an
        /// Exception with its text. (The WSDL is read as plain XML: no proxy class is compiled.)
        /// </summary>
        public static object InvokeWebService(string url, string className, string methodName, object[] args)
        {
            XmlDocument wsdl = new XmlDocument();
            using (WebClient client = new WebClient())
                wsdl.Load(new MemoryStream(client.DownloadData(url + "?WSDL")));
            XmlNamespaceManager ns = new XmlNamespaceManager(wsdl.NameTable);
            ns.AddNamespace("w", WsdlNs);
            ns.AddNamespace("soap", SoapNs);
            ns.AddNamespace("s", XsdNs);
            string target = wsdl.DocumentElement.GetAttribute("targetNamespace");

            XmlElement port = null;
            foreach (XmlElement service in wsdl.SelectNodes("/w:definitions/w:service", ns))
            {
                if (string.Equals(service.GetAttribute("name"), className, StringComparison.OrdinalIgnoreCase))
                    port = (XmlElement)service.SelectSingleNode("w:port[soap:address]", ns);
            }
            if (port == null)
                throw new Exception("Web服务中没有" + className);
            string binding = LocalName(port.GetAttribute("binding"));
            XmlElement operation = (XmlElement)wsdl.SelectSingleNode("/w:definitions/w:binding[@name='" + binding + "']/w:operation[@name='" + methodName.Replace("'", "") + "']", ns);
            if (operation == null)
                throw new Exception("Web服务" + className + "中没有方法" + methodName);
            string action = ((XmlElement)operation.SelectSingleNode("soap:operation", ns)).GetAttribute("soapAction");
            XmlNodeList parameters = wsdl.SelectNodes("//s:schema/s:element[@name='" + methodName.Replace("'", "") + "']/s:complexType/s:sequence/s:element", ns);

            StringBuilder request = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(request, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement(methodName, target);
                for (int i = 0; i < parameters.Count && i < args.Length; i++)
                {
                    if (args[i] != null)
                        writer.WriteElementString(((XmlElement)parameters[i]).GetAttribute("name"), target, Convert.ToString(args[i]));
                }
                writer.WriteEndDocument();
            }

            HttpWebRequest post = (HttpWebRequest)WebRequest.Create(url);
            post.Method = "POST";
            post.ContentType = "text/xml; charset=utf-8";
            post.Headers.Add("SOAPAction", "\"" + action + "\"");
            byte[] body = Encoding.UTF8.GetBytes(request.ToString());
            using (Stream stream = post.GetRequestStream())
                stream.Write(body, 0, body.Length);
            XmlDocument answer = new XmlDocument();
            try
            {
                using (WebResponse response = post.GetResponse())
                    answer.Load(response.GetResponseStream());
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                using (WebResponse response = ex.Response)
                    answer.Load(response.GetResponseStream());
                XmlNode fault = answer.SelectSingleNode("//*[local-name()='faultstring']");
                throw new Exception(fault != null ? fault.InnerText : ex.Message);
            }
            XmlNode result = answer.SelectSingleNode("//*[local-name()='" + methodName.Replace("'", "") + "Result']");
            return result == null ? null : result.InnerText;
        }

        private static string LocalName(string qualifiedName)
        {
            return qualifiedName.Substring(qualifiedName.IndexOf(':') + 1);
        }

        /// <summary>The number written in digits, in Chinese numerals; text that is no number stays as it is.</summary>
        public static string GetChsNum(string num)
        {
            int n;
            return int.TryParse(num, out n) ? GetChsNum(n) : num;
        }

        /// <summary>
        /// The label of a field (such as "标段名称" or "!标段编号!") for the template's document type:
        /// the name without its "!" marks; the templates here word all their types alike.
        /// </summary>
        public static string ReplaceName(string name, string type)
        {
            return name.Replace("!", "");
        }

        /// <summary>Lets the text boxes take half-width input (全角转半角).</summary>
        public static void SetTxtImeOnHalf(TextBox[] boxes)
        {
            foreach (TextBox box in boxes)
                box.ImeMode = ImeMode.OnHalf;
        }

        /// <summary>The number in Chinese numerals: 1 "一", 10 "十", 12 "十二", 20 "二十", 105 "一百零五".</summary>
        public static string GetChsNum(int num)
        {
            const string digits = "零一二三四五六七八九";
            string[] units = { "", "十", "百", "千" };
            if (num == 0)
                return "零";
            string text = "";
            string s = num.ToString();
            bool zero = false;
            for (int i = 0; i < s.Length; i++)
            {
                int d = s[i] - '0';
                int unit = s.Length - 1 - i;
                if (d == 0)
                {
                    zero = true;
                    continue;
                }
                if (zero)
                    text += "零";
                zero = false;
                text += digits[d] + units[unit];
            }
            // 10-19 are read without the leading "一": 十, 十二.
            return text.StartsWith("一十") ? text.Substring(1) : text;
        }
    }
}
