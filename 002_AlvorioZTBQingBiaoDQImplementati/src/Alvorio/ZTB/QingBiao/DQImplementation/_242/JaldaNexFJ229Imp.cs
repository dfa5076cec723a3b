/*
 * Accepts an imported file for area 242 only when the inner XML of its first CompanyInfo element
 * is exactly "STATICPATH".
 */
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._242
{
    //电子签名500
    [AreaIdent("242", "DQZGChuanBO", "", "1", "", "")]
    class JaldaNexFJ229Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(XMLPath);


            while (reader.Read())
            {
                // Only detect start elements.
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "CompanyInfo")
                {
                    // ReadInnerXml returns markup as well as text, so any child element or
                    // surrounding whitespace makes the comparison below fail.
                    result = reader.ReadInnerXml();
                    break;

                }
            }
            reader.Close();
            // If no CompanyInfo element exists, result stays "" and the file is rejected.
            if (result != "STATICPATH")
            {
                return "您所选的清单不是企业清单，请重新选择正确的清单文件";
            }
            return "";
        }
    }
}
