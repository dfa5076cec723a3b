/*
 * Checks and prepares area-158 XML files. QDImportCheck finds the first Version element in the bid
 * file and compares its Value attribute with the tender version held in context. It returns an
 * empty string when they match, and an error message otherwise. GetOrgEconZBFile returns a usable
 * tender price file, decompressing a zlib file into a temporary path the first time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using DelSole.DotZLibCompressor;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.XCE;
using System.Windows.Forms;
using System.Xml;
using static Alvorio.ZTB.QingBiao.Common.TBContext;

namespace Alvorio.ZTB.QingBiao.DQImplementation._158
{
    /// <summary>
    /// 湖北省158
    /// </summary>
    [AreaIdent("158", "", "", "", "", "")]
    class HuBeiSheng158XmlImp : QDCommon
    {
        /// <summary>
        /// 加载对比动态库
        /// </summary>
        /// <param name="content">文件路径</param>
        /// <returns>返回文件Hashcode</returns>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// 投标文件条码校验
        /// </summary>
        /// <param name="XMLPath">投标文件路径</param>
        /// <param name="ZBQDPath">招标文件</param>
        /// <returns>校验消息</returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            #region 条码验证逻辑
            // The version stays empty if the file has no Version element, and then it fails the
            // comparison unless ZBQDVersion is also empty.
            string encoding = "";
            string zb_zbhQd_Version = context.ZBQDVersion;
            string resultInfo = "";

            XMLPath = ComFunction.GetEconTBFile((EconType)Convert.ToInt32(context.QDType), XMLPath, Econ.TB);

            try
            {
                // Any read or parse error returns the generic retry message instead of a version
                // message.
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("Version"))
                    {
                        encoding = reader.GetAttribute("Value");
                        // Only the first Version element counts.
                        break;
                    }


                }
                reader.Close();
            }
            catch
            {
                return "系统发生错误，请重试...";
            }
            if (!zb_zbhQd_Version.Equals(encoding))
            {
                resultInfo = "您上传的投标文件属于XML格式，版本错误请重新下载对应的文件再上传。";
            }

            return resultInfo;
            #endregion
        }

        /// <summary>
        /// 获取原始工程价格信息文件
        /// </summary>
        public virtual string GetOrgEconZBFile()
        {
            // The paths are joined by plain concatenation, so both context folders must end with a
            // separator.
            string zbfile = context.TemplateSavaPath + "zlibsavafile";
            string zbtmp = context.TemplateTmpPath + "econTmp.tmp";
            // An existing temporary file is reused and never checked against the saved file again.
            if (File.Exists(zbtmp))
                return zbtmp;
            if (ComFunction.IsZlibFile(zbfile))
            {
                try
                {
                    // If decompression throws, the error is swallowed and the original saved path
                    // is returned.
                    DotZLib.Decompress(zbfile, zbtmp);
                    zbfile = zbtmp;
                }
                catch
                {
                }
            }
            return zbfile;
        }
    }
}
