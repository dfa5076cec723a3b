/*
 * Checks an uploaded bid file and converts it to PDF. The file must start with the ZIP signature.
 * It is unpacked into QDEncData under the template path, and the attributes of the first Item
 * element in its UPXX.xml are scanned for FCode. That value is passed through the native
 * StringSet, and the result must contain one of the codes listed for the current project's
 * AreaName in an embedded resource. ConvertXML2PDF uses the base conversion, or, when extra files
 * are given, a DoConvertExt_SDSDQSZ method found by reflection on the supplied type.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._197
{
    using Alvorio.ZTB.QingBiao.Common;
    using Alvorio.ZTB.QingBiao.Properties;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml;

    [AreaIdent("197", "", "DQZiBo", "1", "", "")]
    internal class ShanDongSheng197Imp : QDCommon
    {
        /// <summary>
        /// Used only to unpack the uploaded archive.
        /// </summary>
        private ZipFile ZipFile = new ZipFile();

        /// <summary>
        /// The returned pointer is read as an ANSI string in QDImportCheck.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string path = AlvoRioQD.context.TemplatePath + @"\QDEncData\";
            // The incoming argument is overwritten by the context value.
            ZBQDPath = this.context.ZBDecryptQDPath;
            // Runs on the extraction folder before the archive is unpacked into it.
            DirectoryOpi.TruncateDirPath(path, false);
            FileStream stream = File.OpenRead(XMLPath);
            byte[] buffer = new byte[2];
            stream.Read(buffer, 0, 2);
            stream.Close();
            // 80 and 0x4B are the ASCII bytes 'P' and 'K' that begin a ZIP archive. A file shorter
            // than two bytes leaves the buffer zeroed and is rejected with the encryption message.
            if ((buffer[0] == 80) && (buffer[1] == 0x4b))
            {
                this.ZipFile.UnZipFile(XMLPath, path, "");
                DirectoryInfo info = new DirectoryInfo(path);
                // If several files match, the last one wins. If none matches, XMLPath keeps
                // pointing at the archive itself.
                foreach (FileInfo info2 in info.GetFiles("UPXX.xml"))
                {
                    XMLPath = info2.FullName;
                }
                XmlReader reader = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                // Fragment conformance lets the reader accept content that has no single root
                // element.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                try
                {
                    reader = XmlReader.Create(XMLPath, settings);
                    // Only the attributes of the first Item element are examined.
                    reader.ReadToFollowing("Item");
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.Name == "FCode")
                        {
                            string s = Marshal.PtrToStringAnsi(StringSet((reader.Value == null) ? "" : reader.Value));
                            bool flag = false;
                            XmlDocument document = new XmlDocument();  ///读取接口授权码
                            document.LoadXml(Resources.开放接口授权码);
                            // The lookup path depends on the project's AreaName. A missing area
                            // section makes newChild null, and the resulting exception returns the
                            // open-error message.
                            XmlNode newChild = document.SelectSingleNode("/Root/" + AlvoRioQD.GetProjectInfor().AreaName + "/code");
                            string str2 = "";
                            foreach (XmlNode node3 in newChild.ChildNodes)
                            {
                                // Example: children with values A and B build "A,B,". This is
                                // trimmed to "A,B" and split back into A and B, so s = "xBx"
                                // passes because it contains B. This is a substring match, not an
                                // equality test.
                                str2 = str2 + node3.Attributes["value"].Value + ",";
                            }
                            if (str2.EndsWith(","))
                            {
                                str2 = str2.TrimEnd(new char[] { ',' });
                            }
                            foreach (string str3 in str2.Split(new char[] { ',' }))
                            {
                                if (s.Contains(str3))
                                {
                                    flag = true;
                                }
                            }
                            if (!flag)
                            {
                                // The log records the transformed FCode, not the raw attribute.
                                Golobal.Log.Error("不能导入该文件" + s);
                                return "无安全接口授权";
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Golobal.Log.Error("文件打开错误", exception);
                    return "文件打开错误";
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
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
                // The ten-string overload is preferred. It receives the marker "1", the paths and
                // names, ExtFile[0] and an empty string, so ExtFile must hold at least one
                // element.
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
                // The fallback looks the method up by name alone and passes only the first five
                // values, so the method it finds must accept exactly those.
                info = tp.GetMethod("DoConvertExt_SDSDQSZ");
                info.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
    }
}
