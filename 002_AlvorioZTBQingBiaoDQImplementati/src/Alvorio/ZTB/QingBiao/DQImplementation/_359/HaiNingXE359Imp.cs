/*
 * Serves the XE-coded area under province code 359 with two overrides. ConvertXML2PDF forwards to
 * a ConvertXML2PDF method on a caller-supplied object, found by reflection. QDImportCheck requires
 * the first Tender element to carry EncryptType CAJ, and its SMTMFile value, passed through the
 * native StringSet, must yield text containing one of three marker phrases. An empty string from
 * QDImportCheck means the list passed.
 */
using Alvorio.ZTB.QingBiao.Common;
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._359
{
    [AreaIdent(ProviceCode = "359", AreaCode = "", CityCode = "", CountyCode = "", KJLX = "", XE = "HNSXXGCSLTYFB")]
    class HaiNingXE359Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // The eight-string overload is preferred. It receives an empty first argument, the
            // five path and type values, BiaoDuanType, and the fixed "9". AreaName and ExtFile are
            // not passed on.
            System.Reflection.MethodInfo method = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (method != null)
            {
                method.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "9" });
            }
            else
            {
                // Otherwise the method is looked up by name alone. GetMethod throws if tp has
                // several overloads of that name, and the method it finds must take exactly five
                // parameters or Invoke throws.
                method = tp.GetMethod("ConvertXML2PDF");
                method.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
        //扫描加密，导入清单检查工本费
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            XmlReader xmlr = XmlReader.Create(XMLPath);
            // Loading the whole document first makes malformed XML throw before any attribute is
            // read.
            xd.Load(XMLPath);

            string ErrMsg = "";

            string EncryptType = "";
            string SMTMFileName = "";
            // The scan ends at the first Tender element. Without one, EncryptType stays empty and
            // fails the CAJ check.
            while (xmlr.Read())
            {
                try
                {
                    if (xmlr.NodeType == XmlNodeType.Element && xmlr.Name == "Tender")
                    {
                        EncryptType = xmlr.GetAttribute("EncryptType");
                        SMTMFileName = xmlr.GetAttribute("SMTMFile");
                        break;
                    }
                }
                catch { }
            }
            xmlr.Close();

            // A null EncryptType also fails here. SZCA only selects which mismatch text is
            // embedded in the message.
            if (EncryptType != "CAJ")
            {
                string strMsg = "江苏联合和CA不一致！";
                if (EncryptType == "SZCA") { strMsg = "数安时代和CA不一致！"; }

                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【" + strMsg + "】";
            }

            // The native result pointer is read as a null-terminated ANSI string.
            string strOutFile = Marshal.PtrToStringAnsi(StringSet(SMTMFileName));
            string[] strCheckArray = new string[] { "百事达脱密", "包包脱密", "安徽省CA脱密" };
            bool isDetect = false;
            foreach (string strCheck in strCheckArray)
            {

                // Matching continues through all three phrases, and any single hit sets isDetect.
                if (strOutFile.Contains(strCheck))
                {
                    isDetect = true;
                }
            }
            if (!isDetect)
            {
                // The decoded text is written to the error log only when no phrase is found.
                Golobal.Log.Error("海宁方待签名明文：" + strOutFile);
                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【安徽CA】，但是签名文档并不能解析为安徽脱密返回数据，请检查！";
            }

            return ErrMsg;
        }
    }
}
