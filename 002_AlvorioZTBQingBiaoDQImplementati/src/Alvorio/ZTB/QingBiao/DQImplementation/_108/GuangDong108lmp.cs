/*
 * Import check and PDF export for lists whose area code is 108. QDImportCheck first requires a
 * root/TPBasic node, then calls CheckQDVersion, which reads the QDVersion attribute on that node
 * and turns any failure into an empty string. Only an empty result from CheckQDVersion passes.
 * ConvertXML2PDF calls a converter supplied by the caller through reflection, and falls back to
 * the base class when that converter has no matching Apply method.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._108
{
    [AreaIdent("108","","","1","","")]
    class GuangDong108lmp:QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")] public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XMLPath);
            // The check uses an absolute path here. CheckQDVersion uses "/root/TPBasic" on a
            // second load of the same file, and both find the same node.
            if (doc.SelectSingleNode("root/TPBasic") == null)
            {
                result = "此清单关联的项目不是广东省市场所发布的项目，请取出消息模板包重新导出相应类型的清单。";
                return result;
            }

            // A missing node or attribute throws inside CheckQDVersion and comes back as "", so
            // the list passes. Any non-empty QDVersion value rejects it.
            if (this.CheckQDVersion(XMLPath) != "")
            {
                result = "请使用最新工具导出的清单，如有疑问，请联系技术支持人员。";
                return result;
            }

            return result;
        }
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // The lookup matches only an Apply overload that takes exactly eight string
            // parameters.
            MethodInfo methodzc = tp.GetMethod("Apply", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (methodzc != null)
            {
                methodzc.Invoke(obj, new object[] { "DEMO", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName });
            }
            else
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
        }
        /// <summary>
        /// 检查清单版本
        /// </summary>
        private string CheckQDVersion(string xmlPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                XmlNode root = doc.SelectSingleNode("/root/TPBasic");
                XmlAttribute attr = root.Attributes["QDVersion"];
                string val = attr.Value;
                return val;
            }
            catch{}
            return "";
        }
        public GuangDong108lmp()
        {
            AlvorioXSDCheck.Lawe.Static();
        }

    }
}
