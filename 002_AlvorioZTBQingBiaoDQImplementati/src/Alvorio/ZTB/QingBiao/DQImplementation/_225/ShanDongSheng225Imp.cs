/*
 * Two import-side implementations registered under area code 225. The first takes an archive,
 * unpacks it into a temp folder under the template path, picks the .FRQDZ file out of it, and
 * accepts it only when /ZXZS/CompanyInfo carries RTB="RTB". It returns an empty string for success
 * and a message otherwise. The second builds a key-to-text map from the shared hash table's FT_EL
 * and FT_YSBS entries. For each entry it streams the file to the first element named by the last
 * segment of the entry's path and Base64-decodes one of its attributes as UTF-8.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._225
{
    //潍坊市电子签名650 采用加密文件GC.FRQDZ
    [AreaIdent("225", "", "DQWeiFangNew", "1", "", "")]
    class ShanDongSheng225Imp : QDCommon
    {
        /// <summary>
        /// Created by the constructor and used by QDImportCheck to unpack the chosen archive into
        /// the temp folder.
        /// </summary>
        private ZipFile ZipFile;//此段解压代码依赖第三方控件支持且解压文件只有一个为GC.FRQDZ
        public ShanDongSheng225Imp()
        {
            ZipFile = new ZipFile();
        }
        /// <summary>
        /// Replaces XMLPath with the unpacked .FRQDZ file before validating, so the caller's path
        /// must point to the archive, not the XML itself.
        /// </summary>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            //增加清单解压功能，判断 提取.FRQDZ
            string zbqdFilepath = AlvoRioQD.context.TemplatePath + "Unxip_Temp";
            // Emptying the folder first matters because the loop below takes whatever .FRQDZ it
            // finds, so a file left from an earlier import could otherwise be picked up.
            if (DirectoryOpi.Exists(zbqdFilepath, false))
            {//    清空解压文件夹临时目录
                DirectoryOpi.TruncateDirPath(zbqdFilepath, false);
            }

            ZipFile.UnZipFile(XMLPath, zbqdFilepath, "");

            try
            {
                System.IO.DirectoryInfo TheFolder = new System.IO.DirectoryInfo(zbqdFilepath);
                // When several .FRQDZ files are present, the last one enumerated wins. When none
                // is present, XMLPath keeps the archive path and is then judged by the extension
                // check below.
                foreach (System.IO.FileInfo FI in TheFolder.GetFiles("*.FRQDZ"))
                {
                    XMLPath = FI.FullName;
                }
            }
            catch
            {
                return "清单文件不合法，请选择正确的清单文件导入";
            }
            #region
            // The suffix test is case-insensitive and has no dot, so "a.FRQDZ" and "a.frqdz" both
            // pass.
            if (!FileOpi.Exists(XMLPath) || !XMLPath.ToLower().EndsWith("frqdz"))
            {
                return "请导入正确的清单文件(.FRQDZ)";
            }
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            // Load sits outside the try, so a file that is not well-formed XML throws to the
            // caller instead of returning a message.
            xmldoc.Load(XMLPath);
            try
            {
                // A missing CompanyInfo node or RTB attribute causes a null dereference, which the
                // catch turns into the format message. The value comparison is case-sensitive.
                if (!xmldoc.SelectSingleNode("/ZXZS/CompanyInfo").Attributes["RTB"].Value.Equals("RTB"))
                {
                    return "您所选的清单不是企业清单，请重新选择正确的清单文件";
                }
            }
            catch (Exception)
            {
                return "清单文件格式不正确，请检查该清单是否正确生成。";
            }
            #endregion
            return "";
        }
    }
    [AreaIdent("225", "", "DQBinZhouNew", "1", "", "")]
    class ShanDongSheng225Imp_BinZhouNew : QDCommon
    {
        /// <summary>
        /// 从该文件获取 HashTable 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public override bool GetInfoList(string filePath, out Dictionary<string, string> map)
        {
            // Each entry's array holds the element path at index 0 and the attribute name at index
            // 1.
            Dictionary<string, string[]> dic1 = ComFunction.GetQDHashTable();
            //构建读取map用于返回 Hash Table
            Dictionary<string, string> dicResult = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string[]> keyvalue in dic1)
            {
                //只读取FT_EL、FT_YSBS
                if (keyvalue.Key == "FT_EL" || keyvalue.Key == "FT_YSBS")
                {
                    //元素类型名称如：/BINZHOU_FRQDZGC/GC.FRQDZFJ/GCLBList/GCLB/AttachFiles
                    //直接构建路径无法在xml文档中查询，故截取
                    string rootPath = keyvalue.Value[0];
                    if (rootPath.Contains("/"))
                    {
                        // With the example path above, this keeps only "AttachFiles". The reader
                        // then matches elements by that local name at any depth.
                        rootPath = rootPath.Split('/')[rootPath.Split('/').Length - 1];
                    }
                    // A fresh reader is opened for each of the two keys, so the file is scanned
                    // once per key and closed in the finally block.
                    System.Xml.XmlReader xr = System.Xml.XmlReader.Create(filePath);
                    try
                    {
                        while (xr.Read())
                        {
                            // Only detect start elements.
                            if (xr.NodeType == System.Xml.XmlNodeType.Element && xr.Name == rootPath)
                            {
                                // A missing attribute yields null, and text that is not Base64 is
                                // rejected. Either way FromBase64String throws and the catch below
                                // reports the failure. Only the first matching element is used.
                                dicResult.Add(keyvalue.Key, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xr[keyvalue.Value[1]])));
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Info(ex.Message + Environment.NewLine + ex.StackTrace);
                        System.Windows.Forms.MessageBox.Show("加载清单文件错误，请检查选择的清单是否正确。");
                        map = null;
                        return false;
                    }
                    finally
                    {
                        xr.Close();
                    }
                }
            }
            // A key whose element never appears is simply absent from the map, yet the method
            // still returns true.
            map = dicResult;
            return true;
        }
    }
}
