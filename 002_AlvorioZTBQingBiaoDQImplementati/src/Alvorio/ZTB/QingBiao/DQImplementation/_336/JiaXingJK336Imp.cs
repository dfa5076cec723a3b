/*
 * Checks an import list for the area identified by the XE value in AreaIdent. The Tender element's
 * EncryptType must be CAJ. Its SMTMFile attribute is decoded through the native StringSet call,
 * and the decoded text must contain one of three listed phrases. Any failing step returns the
 * user-facing message at once, and an empty string signals success.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._336
{
    [AreaIdent(ProviceCode = "336", AreaCode = "", CityCode = "", CountyCode = "", KJLX = "", XE = "JXJKSXXGCSLSG")]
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
            // The full Load runs before streaming, so a file that is not well-formed XML throws
            // from here instead of returning a message.
            xd.Load(XMLPath);
            string Msg = "";

            string EncryptType = "";
            string SMTMFileName = "";
            // Only the first Tender element counts. Exceptions while reading are swallowed and the
            // loop continues. If no Tender is found, EncryptType stays empty and is rejected
            // below.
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

            // A null or empty EncryptType also lands here. Only SZCA changes the quoted text;
            // every other value gets the default text.
            if (EncryptType != "CAJ")
            {
                string strMsg = "江苏联合和CA不一致！";
                if (EncryptType == "SZCA") { strMsg = "数安时代和CA不一致！"; }

                return "请检查导入清单与江苏市域通CA是否一致！当前导入的是【" + strMsg + "】";
            }

            // The pointer from StringSet is turned into a managed string by reading ANSI bytes up
            // to the first zero byte.
            string strOutFile = Marshal.PtrToStringAnsi(StringSet(SMTMFileName));
            string[] strCheckArray = new string[] { "百事达脱密", "包包脱密", "安徽省CA脱密" };
            bool isDetect=false;
            // Containment is ordinal and case-sensitive, and one hit among the three phrases is
            // enough to pass.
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
