/*
 * Checks an uploaded bid file against the tender list at context.ZBDecryptQDPath. The upload must
 * start with the ZIP signature and is unpacked into QDEncData under the template path, where
 * UPXX.xml is located. When the project's GCBH is DQEnterpriseZF, the identifier and version come
 * from the first TBQ element of each file. Otherwise they come from the Value and BanBenHao
 * attributes of /Root/GlobalInfo/ZhongBiaoHTInfo. The identifiers are compared only for two listed
 * BanBenHao values. ConvertXML2PDF dispatches by reflection exactly as ShanDongSheng197Imp does.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._197
{
    using Alvorio.ZTB.QingBiao.Properties;
    using Alvorio.ZTB.QingBiao.Common;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Reflection;

    [AreaIdent("197", "", "DQRiZhao", "1", "", "")]
    internal class ShanDongSheng197Imp_RZ : QDCommon
    {
        /// <summary>
        /// Used only to unpack the uploaded archive.
        /// </summary>
        private ZipFile ZipFile = new ZipFile();

        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string path = AlvoRioQD.context.TemplatePath + @"\QDEncData\";
            // The tender list path always comes from the context and overrides the argument; it is
            // loaded inside the try below.
            ZBQDPath = this.context.ZBDecryptQDPath;
            DirectoryOpi.TruncateDirPath(path, false);
            FileStream stream = File.OpenRead(XMLPath);
            byte[] buffer = new byte[2];
            stream.Read(buffer, 0, 2);
            stream.Close();
            // 80 and 0x4B are the 'P' 'K' bytes that begin a ZIP archive. A file shorter than two
            // bytes leaves zeros and is rejected.
            if ((buffer[0] == 80) && (buffer[1] == 0x4b))
            {
                this.ZipFile.UnZipFile(XMLPath, path, "");
                DirectoryInfo info = new DirectoryInfo(path);
                // If several files match, the last one wins. If none matches, XMLPath still names
                // the archive.
                foreach (FileInfo info2 in info.GetFiles("UPXX.xml"))
                {
                    XMLPath = info2.FullName;
                }
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                // This load is outside the try, so a malformed UPXX.xml throws to the caller
                // instead of returning a message.
                document.Load(XMLPath);
                try
                {
                    string str = "";
                    string innerText = "";
                    string str3 = "";
                    XmlDocument document2 = new XmlDocument();
                    document2.XmlResolver = null;
                    document2.Load(ZBQDPath);
                    // A relative path from the document node resolves the same as /Root/...; node
                    // is null when the tender list lacks this element.
                    XmlNode node = document2.SelectSingleNode("Root/GlobalInfo/ZhongBiaoHTInfo");
                    XmlDocument document3 = new XmlDocument();
                    document3.XmlResolver = null;
                    // Enterprise projects stream the tender list and take both identifier and
                    // version from the first TBQ element only. Later TBQ elements are ignored
                    // because of the break.
                    if (AlvoRioQD.GetProjectInfor().GCBH == "DQEnterpriseZF")
                    {
                        XmlReader reader = XmlReader.Create(ZBQDPath);    ///  读取xml文件进行过滤
                        try
                        {
                            while (reader.Read())
                            {
                                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "TBQ"))
                                {
                                    str = reader.GetAttribute("Value");
                                    str3 = reader.GetAttribute("BanBenHao");
                                    break;
                                }
                            }

                        }
                        catch (Exception exception)
                        {
                            Golobal.Log.Error("读取企业区域项目录入的工程标识错误：", exception);
                            return "读取企业区域项目录入的工程标识错误：";
                        }
                        finally
                        {
                            // Closing in finally releases the file even when the catch returns
                            // early.
                            reader.Close();
                        }
                    }
                    else
                    {
                        // If node is null, this throws, and the outer catch returns the open-error
                        // message.
                        str3 = node.Attributes["BanBenHao"].Value;
                    }
                    // The comparison runs only when an identifier source exists and the version is
                    // one of the two listed values. Otherwise execution falls through to the empty
                    // result.
                    if (((node != null) || !string.IsNullOrEmpty(str)) && ((str3 == "1.2.4.196.197.24409.2.23.4.5") || (str3 == "1.2.4.196.197.24409.2.23.4.1")))
                    {
                        // A TBQ identifier takes precedence. Example: an enterprise TBQ with an
                        // empty Value and a node Value of X gives str = X. The condition above
                        // guarantees node is non-null in that case.
                        str = string.IsNullOrEmpty(str) ? node.Attributes["Value"].Value : str;
                        if (AlvoRioQD.GetProjectInfor().GCBH == "DQEnterpriseZF")
                        {
                            // In enterprise mode, the upload is read the same way, so both sides
                            // of the comparison come from TBQ.
                            XmlReader reader2 = XmlReader.Create(XMLPath);
                            try
                            {
                                while (reader2.Read())
                                {
                                    if ((reader2.NodeType == XmlNodeType.Element) && (reader2.Name == "TBQ"))
                                    {
                                        innerText = reader2.GetAttribute("Value");
                                        break;
                                    }
                                }
                            }
                            catch (Exception exception2)
                            {
                                Golobal.Log.Error("读取企业区域项目录入的工程标识错误：", exception2);
                                return "读取企业区域项目录入的工程标识错误：";
                            }
                            finally
                            {
                                reader2.Close();
                            }
                        }
                        else
                        {
                            // In non-enterprise mode, the upload's ZhongBiaoHTInfo Value is used.
                            // If that element is missing, innerText stays empty.
                            document3.Load(XMLPath);
                            XmlNode node2 = document3.SelectSingleNode("Root/GlobalInfo/ZhongBiaoHTInfo");
                            if (node2 != null)
                            {
                                innerText = node2.Attributes["Value"].Value;
                            }
                        }
                        // This is an exact, case-sensitive comparison: X against X passes, and X
                        // against x fails.
                        if (str != innerText)
                        {
                            Golobal.Log.Info("标识不相符：" + str + "   " + innerText);
                            return "标识不相符";
                        }
                    }
                }
                catch (Exception exception3)
                {
                    Golobal.Log.Error("文件打开错误", exception3);
                    return "文件打开错误";
                }
            }
            else
            {
                return "投标文件加密方式不对";
            }
            return "";
        }

        /// <summary>
        /// 需要执行额外的插件文件
        /// </summary>
        /// <param name="XMLPath">xml文件</param>
        /// <param name="SMPDFFile">扫描件pdf</param>
        /// <param name="CoverPDFFile">封面模板</param>
        /// <param name="OutPDF">输出后的pdf</param>
        /// <param name="XMType">项目类型</param>
        /// <param name="BiaoDuanType">标段类型</param>
        /// <param name="AreaName">地区名称</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Without extra files, the base conversion runs unchanged.
            if (ExtFile == null)
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
            else
            {
                // The ten-string overload is preferred. It receives "1", the paths and names,
                // ExtFile[0] and an empty string, so ExtFile must contain at least one element.
                MethodInfo info = tp.GetMethod("DoConvertExt_SDSDQSZ", new Type[]
                {
                    typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string)
                }
               );
                if (info != null)
                {
                    info.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
                    return;
                }
                // The fallback resolves the method by name only and passes five arguments, so the
                // method it finds must accept exactly those.
                info = tp.GetMethod("DoConvertExt_SDSDQSZ");
                info.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }

    }
}
