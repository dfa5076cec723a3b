/*
 * Maps the given path through ComFunction.GetEconTBFile and loads the resulting XML. It returns a
 * message only when /ROOT/GlobalInfo/ZhongBiaoHTInfo is absent, and otherwise returns an empty
 * string.
 */
namespace Alvorio.ZTB.QingBiao.DQImplementation._196
{
    using Alvorio.ZTB.QingBiao.Common;
    using System;
    using System.Xml;

    [AreaIdent("196", "", "DQLiShui", "1", "", "")]
    internal class DQZheJiang196Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string str = "";
            // This call is outside the try, so its failures reach the caller unchanged.
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(XMLPath);
                // XPath is case-sensitive, so this matches an uppercase ROOT element, not Root.
                if (document.SelectNodes("/ROOT/GlobalInfo/ZhongBiaoHTInfo").Count == 0)
                {
                    str = "是绍兴市代码";
                }
                return str;
            }
            catch (Exception)
            {
                // Load and query failures are replaced by a generic exception, and the original
                // error is dropped.
                throw new Exception("导入文件错误");
            }
        }
    }
}
