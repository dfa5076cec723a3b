/*
 * Two import checks for area 359 read the DocInfos element of an incoming XML file and decide
 * whether it may be imported. Each returns an empty string to accept the file and a message to
 * refuse it. One passes the DocSign attribute through a native decrypt call and refuses the file
 * when nothing decodes. The other compares the Type attribute with a fixed value.
 */
using System;
using System.Text;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.Data;
using System.IO;
using Alvorio.Data;
using AlvorioXSDCheck;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._359
{
    [AreaIdent("359", "", "DQLiShui", "", "", "")]
    class DQZheJiang359XmlImp : QDCommon
    {
        [DllImport("InfoDecrypt.dll", EntryPoint = "EptPcInfoDecryptStr")]
        private static extern int EptPcInfoDecryptStr([MarshalAs(UnmanagedType.LPStr)] string enstr, Byte[] infostr);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string STR = "";
            string retMsg = "";

            // The path is first mapped to the economic bid file for the current bill type held in
            // context.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);

            try
            {
                XmlReader xmlReader = XmlReader.Create(XMLPath);

                // Reading stops at the first DocInfos element; if there is none STR stays empty,
                // and if the attribute is missing STR becomes null.
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.Name.Equals("DocInfos"))
                        {
                            STR = xmlReader.GetAttribute("DocSign");
                            break;
                        }
                    }
                }
                xmlReader.Close();
            }
            catch
            {
                return "文件解析出错！";
            }

            byte[] arr = new byte[1024];
            // The native call fills the 1024-byte buffer and returns a byte count, or -1, which is
            // refused at once.
            int i = EptPcInfoDecryptStr(STR, arr);
            if (i == -1)
            {
                retMsg = "该地区不能导入：" + "工程量清单*.ept！";
                return retMsg;
            }
            // Only the first i bytes are decoded; a count of 0 yields an empty string, and the
            // file is refused.
            if (string.IsNullOrEmpty(Encoding.UTF8.GetString(arr, 0, i)))
            {
                retMsg = "该地区不能导入：" + "工程量清单*.ept！";
            }
            return retMsg;
        }
    }

    [AreaIdent("359", "", "DQAnJiNew","3", "", "")]
    class DQAnJiNew359XmlImp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {

            string Type = "";
            string retMsg = "";

            try
            {
                // Unlike the check above, the path is used as given, without mapping.
                XmlReader xmlReader = XmlReader.Create(XMLPath);

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.Name.Equals("DocInfos"))
                        {
                            Type = xmlReader.GetAttribute("Type");
                            break;
                        }
                    }
                }
                xmlReader.Close();
            }
            catch
            {
                // A parse failure leaves Type empty, so this message is replaced by the refusal
                // below.
                retMsg = "文件解析出错！";
            }

            // Only Type "AB" is accepted. "0QDB" gives a message with no name before the
            // extension, and any other value gives a message naming "清单".
            if (Type != "AB")
            {
                string BDName = "清单";
                if (Type == "0QDB")
                {
                    BDName = "";
                }
                else if (string.IsNullOrEmpty(BDName))
                {
                    BDName = "工程量清单";
                }
                retMsg = "该地区不能导入：" + BDName + "*.ept！";
            }

            return retMsg;
        }

    }
}
