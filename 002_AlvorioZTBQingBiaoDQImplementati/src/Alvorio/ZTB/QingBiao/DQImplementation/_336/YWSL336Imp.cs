/*
 * Checks import files only by the xwlx attribute of the first wssbhead element, which must equal
 * zbwj after ComFunction.GetEconTBFile resolves the file.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._336;

using Alvorio.ZTB.QingBiao.Common;
using System.IO;
using System.Xml;

[AreaIdent("336", "", "DQYiWu", "3", "", "")]
class YWSL336Imp : QDCommon
{

    public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
    {
        XMLPath = ComFunction.GetEconTBFile(XMLPath);
        XmlReader reader = XmlReader.Create(XMLPath);
        string hid = "";
        while (reader.Read())
        {
            try
            {
                //确定读取一个元素节点
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "wssbhead")
                {

                    hid = reader.GetAttribute("xwlx");
                    break;
                }
            }
            catch { }
        }
        reader.Close();
        // Any other value, including null when the element or attribute is missing, returns a
        // mismatch message that names zwrq only when xwlx is exactly zwrq.
        if (hid != "zbwj")
        {

            string messages = "标准节点的是【zbwj】";
            if (hid == "zwrq")
            {

                messages = "标准节点的是【zwrq】";
            }
            return "检查文件和上传配置不一致！此标段文件【" + messages + "】";

        }



        return "";
    }
}
