/*
 * Validates an import list for the area whose XE code is given in the AreaIdent attribute. It
 * reads the EncryptType and SMTMFile attributes of the first Tender element and rejects any
 * EncryptType other than CAJ. It then passes the SMTMFile value to the native StringSet export,
 * and the returned ANSI text must contain one of three marker phrases. A non-empty return is the
 * message shown to the user; an empty string means the list passed.
 */
using Alvorio.ZTB.QingBiao.Common;
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._336
{
    [AreaIdent(ProviceCode = "336", AreaCode = "", CityCode = "", CountyCode = "", KJLX = "", XE = "HNSXXGCSLTYFB")]
    class HaiNingXE336Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        //扫描加密，导入清单检查工本费
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            XmlReader xmlr = XmlReader.Create(XMLPath);
            // Load parses the whole file, so malformed XML throws here before the streaming reader
            // is used.
            xd.Load(XMLPath);

            string ErrMsg = "";

            string EncryptType = "";
            string SMTMFileName = "";
            // Reading stops at the first Tender element, and later ones are never examined. If
            // there is no Tender element, both values stay empty and the CAJ test below fails.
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

            // Any value other than CAJ fails here, including a missing attribute, which reads as
            // null. SZCA only changes which mismatch text is quoted in the message.
            if (EncryptType != "CAJ")
            {
                string strMsg = "江苏联合和CA不一致！";
                if (EncryptType == "SZCA") { strMsg = "数安时代和CA不一致！"; }

                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【" + strMsg + "】";
            }

            // StringSet is bound from StringCal.Dll on first call. Its returned pointer is read as
            // a null-terminated ANSI string.
            string strOutFile = Marshal.PtrToStringAnsi(StringSet(SMTMFileName));
            string[] strCheckArray = new string[] { "百事达脱密", "包包脱密", "安徽省CA脱密" };
            bool isDetect = false;
            // The loop does not stop on a match, so isDetect is true when at least one of the
            // three phrases appears anywhere in the text.
            foreach (string strCheck in strCheckArray)
            {

                if (strOutFile.Contains(strCheck))
                {
                    isDetect = true;
                }
            }
            if (!isDetect)
            {
                // Only rejected text is logged, which records what StringSet returned for the
                // failing list.
                Golobal.Log.Error("海宁方待签名明文：" + strOutFile);
                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【安徽CA】，但是签名文档并不能解析为安徽脱密返回数据，请检查！";
            }

            return ErrMsg;
        }
    }
}
