/*
 * Holds seven import checkers for area 225, each picked by the sub-area key in its AreaIdent
 * attribute. Each QDImportCheck unpacks the given archive into a shared zipData folder under the
 * template path, takes an .eqp file from it and loads it as XML. Most variants require the Data
 * element's ConfigVersion to equal the context's SystemVersion. The DQZiBo variant instead passes
 * part of DataVali/Data2 through a native DLL and matches the result against area codes from an
 * embedded resource. The DQZaoZhuangNew variant also overrides GetInfoList to read Base64-encoded
 * signature fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Properties;
using System.IO;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._225
{
    [AreaIdent("225", "", "DQHeZeNew", "1", "", "")]
    internal class ShanDongSheng225Imp_hz : QDCommon
    {
        /// <summary>
        /// Created in the constructor and used only to unpack the archive.
        /// </summary>
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // The folder name is appended directly, so TemplatePath must already end with a
            // separator.
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            // Clearing the shared folder keeps files from an earlier archive from being picked up
            // by the .eqp search.
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                // With several .eqp files, the last one GetFiles returns wins. With none, XMLPath
                // keeps the archive path, which the next check rejects unless that path itself
                // ends in .eqp.
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                // This covers GetFiles throwing, for example when unpacking did not create the
                // folder.
                return "解压后未找到eqp文件。";
            }
            // Lower-casing lets ".EQP" pass the extension test.
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            // Load errors are not caught here and reach the caller.
            xd.Load(XMLPath);
            try
            {
                // "Data" selects the document element only if it is named Data. Otherwise, or if
                // the attribute is missing, a NullReferenceException lands in the catch.
                string version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;
                // The match is exact and case-sensitive, and it is against SystemVersion rather
                // than QDVersion.
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_hz()
        {
            this.ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// Same unpack and version check as DQHeZeNew, for sub-area DQLiaoCheng, plus a Base64 check of
    /// two DataVali attributes.
    /// </summary>
    [AreaIdent("225", "", "DQLiaoCheng", "1", "", "")]
    internal class ShanDongSheng225Imp_lc : QDCommon
    {
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                return "解压后未找到eqp文件。";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            string version = "";
            try
            {
                version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;


                // Data1 and Data2 must both exist and be valid Base64. Otherwise FromBase64String
                // or the null attribute access throws, and the catch reports a version read
                // failure.
                string encrypt = xd.SelectSingleNode("Data//DataVali").Attributes["Data1"].Value;
                byte[] buffer1 = Convert.FromBase64String(encrypt);
                Encoding.UTF8.GetString(buffer1);
                string Decrypt = xd.SelectSingleNode("Data//DataVali").Attributes["Data2"].Value;
                byte[] buffer2 = Convert.FromBase64String(Decrypt);
                Encoding.UTF8.GetString(buffer2);
                // The version is compared only after both attributes have decoded without error.
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception e2)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_lc()
        {
            this.ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// Same check as DQHeZeNew, selected for sub-area DQTaiAn.
    /// </summary>
    [AreaIdent("225", "", "DQTaiAn", "1", "", "")]
    internal class ShanDongSheng225Imp_TA : QDCommon
    {
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                return "解压后未找到eqp文件。";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            try
            {
                string version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_TA()
        {
            ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// Same check as DQHeZeNew, selected for sub-area DQTaiAnNew.
    /// </summary>
    [AreaIdent("225", "", "DQTaiAnNew", "1", "", "")]
    internal class ShanDongSheng225Imp_TANew : QDCommon
    {
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                return "解压后未找到eqp文件。";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            try
            {
                string version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_TANew()
        {
            ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// Same check as DQHeZeNew, selected for sub-area DQWeiFang.
    /// </summary>
    [AreaIdent("225", "", "DQWeiFang", "1", "", "")]
    internal class ShanDongSheng225Imp_WeiFang : QDCommon
    {
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                return "解压后未找到eqp文件。";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            try
            {
                string version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_WeiFang()
        {
            ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// For sub-area DQZiBo, the version comes from DataVali/Data2 and is validated through a native
    /// string routine and a table of authorization codes per area.
    /// </summary>
    [AreaIdent("225", "", "DQZiBo", "1", "", "")]
    internal class ShanDongSheng225Imp_zb : QDCommon
    {
        private ZipFile ZipFile;
        /// <summary>
        /// Returns a pointer to an ANSI string, which the caller reads with
        /// Marshal.PtrToStringAnsi.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            DirectoryOpi.TruncateDirPath(zipDataPath, false);
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                // This variant reports an .eqp search failure with the same message as an invalid
                // file.
                return "不是有效的招标清单文件";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            try
            {
                // Data2 is expected to contain a semicolon; for example "abc;123" yields "123"
                // after the split below.
                string version = xd.SelectSingleNode("Data//DataVali").Attributes["Data2"].Value;
                if (string.IsNullOrEmpty(version))
                {
                    Golobal.Log.Error("版本号计算出来为空！");
                    return "不是有效的招标清单文件";
                }
                if (!version.Contains(";"))
                {
                    Golobal.Log.Error("获取的版本号格式不对，应该包含分号:" + version);
                    return "不是有效的招标清单文件";
                }
                // A value ending in the semicolon, such as "abc;", gives an empty string, which
                // goes to the else branch.
                version = version.Split(';')[1];
                if (!string.IsNullOrEmpty(version))
                {
                    string str = Marshal.PtrToStringAnsi(StringSet(version));
                    bool flag1 = false;
                    XmlDocument xd1 = new XmlDocument();
                    // The resource text is parsed as XML. The Code node is found under the element
                    // named by the current project's AreaName.
                    xd1.LoadXml(Resources.开放接口授权码);
                    XmlNode areaNode = xd1.SelectSingleNode("//Root//" + AlvoRioQD.GetProjectInfor().AreaName + "//Code");
                    string str2 = "";
                    // If that area has no node, areaNode is null and the loop throws, ending in
                    // the generic version failure message.
                    foreach (XmlNode node in areaNode.ChildNodes)
                    {
                        // The Number attributes are joined with commas, the trailing comma is
                        // trimmed, and the string is split again below.
                        str2 += node.Attributes["Number"].Value + ",";
                    }
                    if (str2.EndsWith(","))
                    {
                        str2 = str2.TrimEnd(',');
                    }
                    // Matching is by substring: codes "12,34" pass for a computed value "x34y".
                    // With no Code children, the single empty entry matches, because Contains("")
                    // is true.
                    foreach (string s in str2.Split(','))
                    {
                        if (str.Contains(s))
                        {
                            flag1 = true;
                        }

                    }
                    if (!flag1)
                    {
                        Golobal.Log.Error("Code不正确的计算后值:" + str);
                        return "请确保清单与清单助手的发布版本一致";
                    }
                }
                else
                {
                    Golobal.Log.Error("版本号计算出来为空！");
                    return "不是有效的招标清单文件";
                }
            }
            catch (Exception e)
            {
                // The exception is logged together with the message before the user-facing text is
                // returned.
                Golobal.Log.Error("获取版本信息失败,原因:",e);
                return "获取版本信息失败";
            }
            return "";
        }
        public ShanDongSheng225Imp_zb()
        {
            ZipFile = new ZipFile();
        }
    }

    /// <summary>
    /// Same import check as DQHeZeNew, for sub-area DQZaoZhuangNew; this class also overrides
    /// GetInfoList.
    /// </summary>
    [AreaIdent("225", "", "DQZaoZhuangNew", "1", "", "")]
    internal class ShanDongSheng225Imp_zz : QDCommon
    {
        private ZipFile ZipFile;
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string zipDataPath = AlvoRioQD.context.TemplatePath + @"zipData";
            if (DirectoryOpi.Exists(zipDataPath, false))
            {
                DirectoryOpi.TruncateDirPath(zipDataPath, false);
            }
            ZipFile.UnZipFile(XMLPath, zipDataPath, "");
            try
            {
                DirectoryInfo dip = new DirectoryInfo(zipDataPath);
                foreach (FileInfo file in dip.GetFiles("*.eqp"))
                {
                    XMLPath = file.FullName;
                }
            }
            catch
            {
                return "解压后未找到eqp文件。";
            }
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith(".eqp"))
            {
                return "不是有效的招标清单文件";
            }
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(XMLPath);
            try
            {
                string version = xd.SelectSingleNode("Data").Attributes["ConfigVersion"].Value;
                if (!version.Equals(context.SystemVersion)) return "请确保清单与清单助手的发布版本一致";
            }
            catch (Exception)
            {
                return "获取版本信息失败";
            }
            return "";
        }
        /// <summary>
        /// Of the entries from GetQDHashTable, only PawAuthenticationCode and ElectronicSignature
        /// are read. Value[0] gives the element path and Value[1] the attribute name, and each
        /// value is Base64-decoded to UTF-8 text.
        /// </summary>
        public override bool GetInfoList(string filePath, out Dictionary<string, string> map)
        {
            Dictionary<string, string[]> Dic = ComFunction.GetQDHashTable();
            Dictionary<string, string> DicMap = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string[]> kvp in Dic)
            {
                if (kvp.Key == "PawAuthenticationCode" || kvp.Key == "ElectronicSignature")
                {
                    string ElementName = kvp.Value[0];
                    if (ElementName.Contains("/"))
                    {
                        // Only the last path segment is matched, so "Data/DataVali" looks for any
                        // element named DataVali.
                        ElementName = ElementName.Split('/')[ElementName.Split('/').Length - 1];
                    }
                    // Each key opens its own reader and scans from the start of the file.
                    XmlReader reader = XmlReader.Create(filePath);
                    try
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == ElementName)
                            {
                                // A key whose element is absent is left out of the map. A missing
                                // attribute passes null to FromBase64String, which throws into the
                                // catch.
                                DicMap.Add(kvp.Key, Encoding.UTF8.GetString(Convert.FromBase64String(reader[kvp.Value[1]])));
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // On any failure the error is logged and the user is shown a message box,
                        // map is set to null and false is returned.
                        Golobal.Log.Info(e.Message + Environment.NewLine + e.StackTrace);
                        MessageBox.Show("此处Eqp文件格式有问题");
                        map = null;
                        return false;
                    }
                    finally
                    {
                        // The reader is closed on both the success and failure paths.
                        reader.Close();
                    }
                }
            }
            // True is returned even when neither element was found, with a map that may be empty.
            map = DicMap;
            return true;
        }
        public ShanDongSheng225Imp_zz()
        {
            ZipFile = new ZipFile();
        }
    }

}
