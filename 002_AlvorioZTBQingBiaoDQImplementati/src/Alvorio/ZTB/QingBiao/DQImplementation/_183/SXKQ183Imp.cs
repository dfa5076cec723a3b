/*
 * Checks that an uploaded bill-of-quantities XML has a project-info node whose BZR flag is CSH. It
 * returns an empty string on success and a message otherwise.
 */
using System.Xml;


using Alvorio.ZTB.QingBiao.Common;


namespace Alvorio.ZTB.QingBiao.DQImplementation._183
{
    [AreaIdent("183", "", "DQSXKeQiao", "1", "", "")]
    class SXKQ183Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string resultStr = string.Empty;
            
            XmlDocument itemDoc = new XmlDocument();
            itemDoc.XmlResolver = null;
            // The path is loaded as given, without going through GetEconTBFile.
            itemDoc.Load(XMLPath);
            string strCS = "";
            XmlNodeList itemNodes = itemDoc.SelectNodes(AlvorioKey.E_xiangmuxinxi.ToString());
            // A missing project-info node returns the low-version message rather than throwing.
            if (itemNodes.Count == 0)
            {
                return "上传的清单版本过低，请登录http://117.185.86.101/ver/port/index.aspx修改上传版本";
            }
            try
            {
                XmlNode xmlNode = itemDoc.SelectSingleNode(AlvorioKey.E_xiangmuxinxi.ToString());
                XmlNode xmlNode1 = itemDoc.SelectSingleNode(AlvorioKey.E_GDFB.ToString());

                if (xmlNode != null)
                {
                    // A missing BZR attribute throws here and the exception is swallowed, leaving
                    // strCS empty, which is then reported with the agency label.
                    strCS = xmlNode.Attributes[AlvorioKey.BZR.ToString()].Value.ToString();
                }
            }
            catch
            {
            }
            if (strCS != ("CSH"))
            {
                string strBZRname = "招标代理";
                if (strCS == ("TBR"))
                {
                    strBZRname = "投标人";
                }

                resultStr = "请检查制表标志,当前清单制表标志是" + strBZRname + ",必须为CSH.招标代理";
            }
            return resultStr;
        }
    }
}
