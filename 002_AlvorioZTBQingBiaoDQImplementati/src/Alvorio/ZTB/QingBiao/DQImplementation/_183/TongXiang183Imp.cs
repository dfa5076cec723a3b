/*
 * Validates an XML file before import. The file must contain /Root/GlobalInfo/ZhongBiaoHTInfo,
 * that node's Value attribute must be JSXXGC, and its BanBenHao attribute must equal
 * context.QDVersion. An empty string means the file passed; any other return value is a message
 * for the user.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._183
{
    using Alvorio.ZTB.QingBiao.Common;
    using System;
    using System.Xml;

    [AreaIdent("183", "", "", "", "", "TXXXXMZBFB")]
    internal class TongXiang183Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // it loads.
            document.XmlResolver = null;
            document.Load(XMLPath);
            string str = "";
            string str2 = "";
            if (document.SelectNodes("/Root/GlobalInfo/ZhongBiaoHTInfo").Count == 0)
            {
                return "不是绍兴市招标文件";
            }
            try
            {
                XmlNode node = document.SelectSingleNode("/Root/GlobalInfo/ZhongBiaoHTInfo");
                document.SelectSingleNode("/Root/GlobalInfo/ZhongBiaoBaoGao");
                if (node != null)
                {
                    // If Value is missing, str2 stays empty and the type check rejects the file.
                    // If only BanBenHao is missing, str stays empty and the version check compares
                    // against an empty string.
                    str2 = node.Attributes["Value"].Value.ToString();
                    str = node.Attributes["BanBenHao"].Value.ToString();
                }
            }
            catch (Exception)
            {
                str = "";
            }
            if (str2 != "JSXXGC")
            {
                string str3 = "招标文件";
                // JSXXLZTB only changes the wording of the rejection message.
                if (str2 == "JSXXLZTB")
                {
                    str3 = "联众网标书";
                }
                return "异常：" + str3 + "不是所要导入的文件类型";
            }
            if (context.QDVersion != str)
            {
                return "文件版本为" + context.QDVersion + "应当为" + str;
            }
            return "";
        }
    }
}
