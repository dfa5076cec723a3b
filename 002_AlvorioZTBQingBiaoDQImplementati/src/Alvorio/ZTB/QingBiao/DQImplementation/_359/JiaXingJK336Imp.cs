/*
 * Checks an import list for the JXJKSXXGCSLSG area under province code 359. The Tender element's
 * EncryptType must be exactly CAJ. Its SMTMFile attribute is decoded by the native StringSet call,
 * and the text must include one of three listed phrases. Each failing step returns its message
 * immediately, and an empty string signals success.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._359
{
    [AreaIdent(ProviceCode = "359", AreaCode = "", CityCode = "", CountyCode = "", KJLX = "", XE = "JXJKSXXGCSLSG")]
    class JiaXingJK336Imp : QDCommon
    {
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 扫描加密，导入清单检查工本费
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            XmlReader xmlr = XmlReader.Create(XMLPath);
            // Load runs before streaming, so invalid XML raises an exception here instead of
            // producing a message.
            xd.Load(XMLPath);
            string Msg = "";

            string EncryptType = "";
            string SMTMFileName = "";
            // Reading stops at the first Tender, and errors inside the loop body are swallowed.
            // With no Tender, both values stay empty and the CAJ test rejects the list.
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

            // Every non-CAJ value, including null, returns here. SZCA only changes the quoted
            // text.
            if (EncryptType != "CAJ")
            {
                string strMsg = "江苏联合和CA不一致！";
                if (EncryptType == "SZCA") { strMsg = "数安时代和CA不一致！"; }

                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【" + strMsg + "】";
            }

            // StringSet is loaded from StringCal.Dll when first called, and its pointer is read as
            // ANSI text up to the first zero byte.
            string strOutFile = Marshal.PtrToStringAnsi(StringSet(SMTMFileName));
            string[] strCheckArray = new string[] { "百事达脱密", "包包脱密", "安徽省CA脱密" };
            bool isDetect=false;
            // One hit among the three phrases is enough, using an ordinal, case-sensitive search.
            foreach (string strCheck in strCheckArray)
            {
                
                if (strOutFile.Contains(strCheck))
                {
                    isDetect = true;
                }
            }
            if (!isDetect)
            {
                Golobal.Log.Error("加兴方待签名明文："+strOutFile);
                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【安徽CA】，但是签名文档并不能解析为安徽脱密返回数据，请检查！";
            }
            return Msg;
        }


    }
}
