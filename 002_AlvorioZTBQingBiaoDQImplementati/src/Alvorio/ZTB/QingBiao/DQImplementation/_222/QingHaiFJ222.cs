/*
 * Validates a bid list file for area 222 before import. It streams the resolved file with a single
 * XmlReader and first requires the Data element's ConfigVersion to equal the context's QDVersion.
 * For one specific version literal, it then decrypts the DataVali attribute through a native DLL.
 * The first '&'-separated field of the result must equal, as a decimal, the ConfigVersion of a
 * Root element found later in the stream. An empty return means the file passed; anything else is
 * the message to show.
 */
using System;
using System.Text;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
namespace Alvorio.ZTB.QingBiao.DQImplementation._222
{
    #region 青海省（地区）实现类
    [AreaIdent("222", "", "", "1", "", "")]
    internal class QingHaiFJ222 : QDCommon
    {
        /// <summary>
        /// Native decryptor; its return value is used as the number of bytes written into the
        /// caller's buffer.
        /// </summary>
        [DllImport("InfoDecrypt.dll")]
        static extern int EptPcInfoDecryptStr([MarshalAs(UnmanagedType.LPStr)] string enstr, byte[] infostr);
        /// <summary>
        /// Holds the decrypted validation text from the most recent check, '&amp;'-separated, whose
        /// first field is read as a version number.
        /// </summary>
        public string infostr
        {
            set; get;
        }
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            //检查版本号..
            string xmlIdentification = "";
            string encrypt = "";
            XmlDocument xmldoc = new XmlDocument();
            XmlReader reader = XmlReader.Create(XMLPath);
            try
            {
                // Reading stops at the first Data element and the reader keeps its position, so
                // the later Root search only sees elements after Data.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == ("Data"))
                    {
                        xmlIdentification = reader.GetAttribute("ConfigVersion");
                        encrypt = reader.GetAttribute("DataVali");
                        break;
                    }
                }
                // A missing Data element or attribute leaves a null or empty value that fails this
                // comparison. Malformed XML throws into the catch, which gives the same message.
                if (xmlIdentification != context.QDVersion)
                {
                    return ("页面数据版本更改");
                }

            }
            catch
            {
                return ("页面数据版本更改");
            }
            // Decryption and the Root comparison apply only to this one version; any other
            // matching version returns success straight away.
            if (xmlIdentification == "2010.11.12.10" && context.QDVersion == "2010.11.12.10")
            {
                // The decrypted text is read into a fixed 1024-byte buffer.
                byte[] dataGet = new byte[1024];
                try
                {
                    int backuplen = EptPcInfoDecryptStr(encrypt, dataGet);
                    infostr = Encoding.UTF8.GetString(dataGet, 0, backuplen);
                }
                catch
                {
                    return "获取加密验证失败";
                }
                //验证通过了取出版本.
                string[] xmlInfos = infostr.Split('&');
                //检查配置文件版本号..
                string configVersion = "";
                try
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == ("Root"))
                        {
                            configVersion = reader.GetAttribute("ConfigVersion");
                            break;
                        }
                    }
                    reader.Close();
                }
                catch
                {
                    return ("配置文件版本信息有问题");
                }
                // The comparison is numeric, so "3.0" and "3.00" count as equal; a non-numeric
                // field throws here rather than being caught.
                if (Convert.ToDecimal(xmlInfos[0]) != Convert.ToDecimal(configVersion))
                {
                    return ("配置文件版本与计价软件不一致");
                }
            }

            return "";
        }

        public QingHaiFJ222()
        {
        }
    }
    #endregion
}
