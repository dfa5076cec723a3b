/*
 * Checks that an import list is a replacement file for a document to be generated. The path first
 * goes through ComFunction.GetEconTBFile, then the XML is loaded and tested for at least one
 * Root/ZTBInfo/Attachments/OtherAttachementIdentifier/FileName node. An empty return means the
 * list passed. A read or parse failure is rethrown as a new exception, not returned as a message.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._336
{
    [AreaIdent(ProviceCode = "336", AreaCode = "", CityCode = "DQLiShui", CountyCode = "3", KJLX = "", XE = "")]
    class DQZheJiang336Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string Msg = "";
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            try
            {
                XmlDocument xd = new XmlDocument();
                // External resolution is switched off before Load, so DTD or entity references
                // inside the list are not fetched.
                xd.XmlResolver = null;
                xd.Load(XMLPath);
                // The path is relative to the document element, so the root must be named Root for
                // anything to match.
                if (xd.SelectNodes("Root/ZTBInfo/Attachments/OtherAttachementIdentifier/FileName").Count == 0)
                {
                    Msg = "辨别是否为待生成文档替换文件失败，请使用正确的导入清单";
                }
            }
            catch (Exception)
            {
                throw new Exception("待生成文档替换文件读取失败，请使用正确的导入清单");
            }
            return Msg;
        }
    }
}
