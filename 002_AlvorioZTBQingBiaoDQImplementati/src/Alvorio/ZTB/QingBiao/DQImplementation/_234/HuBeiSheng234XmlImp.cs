/*
 * Checks an imported bid file for area 234 by comparing the Version attribute of its first XMInfo
 * element with context.ZBQDVersion. It also resolves the template file path, preferring a
 * decompressed copy in the temp folder. The import check reads the file produced by
 * ComFunction.GetEconTBFile, not the path it was given.
 */
using System;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._234
{
    //背景介绍：电子签名300版
    //湖北叫做湖北清单，其他都不能使用
    [AreaIdent("234", "", "", "", "", "")]
    class HuBeiSheng234XmlImp : QDCommon
    {
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 检查导入的文件是否是指定的文件
        /// </summary>
        /// <returns></returns>
        /// 
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            string version = context.ZBQDVersion;
            string strError = "";
            // QDType is converted to an int and cast to the EconType enum, so it must hold a
            // numeric string.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    // Only detect start elements.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("XMInfo"))
                    {
                        // GetAttribute returns null when Version is absent, and that then counts
                        // as a version mismatch below.
                        result = reader.GetAttribute("Version");
                        break;
                    }
                }
                reader.Close();
            }
            catch
            {
                return "清单文件格式不正确，请检查该清单是否正确生成。";
            }

            // If no XMInfo element exists, result stays "", so the check fails unless the expected
            // version is also empty.
            if (!version.Equals(result))
            {
                strError = @"导入的清单版本与目标清单的版本不一致";
            }
            return strError;
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <returns></returns>
        public virtual string GetOrgEconZBFile()
        {
            string zbqdFile = context.TemplateSavaPath + "dxply.eptc";
            // The output file name comes from the ZBQDTempletName app setting.
            string outFile = context.TemplateTmpPath + ConfigurationManager.AppSettings["ZBQDTempletName"];
            // An existing decompressed copy is reused without checking whether it is older than
            // dxply.eptc.
            if (File.Exists(outFile))
            {
                return outFile;
            }
            else if (ComFunction.IsZlibFile(zbqdFile))
            {
                try
                {
                    // If decompression throws, zbqdFile keeps the original path, so callers get
                    // the compressed file back. The same happens when the file is not zlib data.
                    DelSole.DotZLibCompressor.DotZLib.Decompress(zbqdFile, outFile);
                    zbqdFile = outFile;
                }
                catch
                { }
            }
            return zbqdFile;
        }
    }
}
