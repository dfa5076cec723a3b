/*
 * Accepts an import list only when its first Tender element carries a Version attribute equal to
 * context.QDVersion. The path is first resolved through ComFunction.GetEconTBFile and then
 * streamed until that element is reached. Any mismatch or read error returns the same version
 * message, and an empty string means the list passed.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._343
{
    [AreaIdent(ProviceCode = "343", AreaCode = "", CityCode = "", CountyCode = "", KJLX = "", XE = "")]
    class HeBeiGL343Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            string ReturnQDVersion = "";
            try
            {
                XmlDocument xd = new XmlDocument();
                XmlReader xmlr = XmlReader.Create(XMLPath);
                // The loop breaks at the first Tender, so later Version attributes are never seen.
                while (xmlr.Read())
                {
                    if (xmlr.NodeType == XmlNodeType.Element && xmlr.Name == "Tender")
                    {
                        ReturnQDVersion = xmlr.GetAttribute("Version");
                        break;
                    }
                }
                xmlr.Close();
                //获取主文档的版本号
                if (ReturnQDVersion != context.QDVersion)
                {
                    // The comparison is exact. A missing Version reads as null and fails unless
                    // context.QDVersion is also null.
                    return "请检查导入清单的版本与该安排文件的版本是否一致！";
                }
            }
            catch
            {
                // A missing or malformed file is reported with the version message instead of
                // being thrown.
                return "请检查导入清单的版本与该安排文件的版本是否一致！";
            }
            return "";
        }
    }
}
