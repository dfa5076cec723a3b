using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Microsoft.CSharp;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Shared helpers: calling a SOAP web service by name, Chinese numerals.</summary>
    public static class ComFunction
    {
        private const string ProxyNamespace = "BrivoFen.Bizlogic.WebServiceProxy";

        /// <summary>
        /// Calls methodName of the web service at url: the proxy class className is generated
        /// from the service's WSDL and compiled, then called with args against url itself.
        /// </summary>
        public static object InvokeWebService(string url, string className, string methodName, object[] args)
        {
            ServiceDescription description;
            using (WebClient client = new WebClient())
            using (Stream wsdl = client.OpenRead(url + "?WSDL"))
                description = ServiceDescription.Read(wsdl);

            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            importer.AddServiceDescription(description, "", "");
            CodeNamespace ns = new CodeNamespace(ProxyNamespace);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(ns);
            importer.Import(ns, unit);

            CompilerParameters options = new CompilerParameters { GenerateExecutable = false, GenerateInMemory = true };
            options.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Xml.dll", "System.Web.Services.dll", "System.Data.dll" });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromDom(options, unit);
            if (results.Errors.HasErrors)
                throw new Exception("生成Web服务代理出错：" + results.Errors[0].ErrorText);

            Type proxyType = results.CompiledAssembly.GetType(ProxyNamespace + "." + className, true, true);
            object proxy = Activator.CreateInstance(proxyType);
            ((HttpWebClientProtocol)proxy).Url = url;
            try
            {
                return proxyType.GetMethod(methodName).Invoke(proxy, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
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
