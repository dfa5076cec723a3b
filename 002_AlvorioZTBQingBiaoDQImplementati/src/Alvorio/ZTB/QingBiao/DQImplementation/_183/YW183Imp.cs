/*
 * Streams the uploaded bill-of-quantities XML, resolved through GetEconTBFile, up to the first
 * E_chengbaofawenjian element and reads its BZR flag and xmlns version. It returns a message
 * unless the flag is CSH and the version equals context.QDVersion, and it returns an empty string
 * when both hold.
 */
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._183
{
    [AreaIdent("183", "", "DQYiWu", "1", "", "")]
    class YW183Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
           
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(XMLPath);
            string banbenhao = "";
            string strQDVersion = "";
            while (reader.Read())
            {
                try
                {
                    if (reader.NodeType == XmlNodeType.Element)  //是一个开始元素）
                    {
                        if (reader.Name == AlvorioKey.E_chengbaofawenjian.ToString())
                        {
                            banbenhao = reader.GetAttribute(AlvorioKey.BZR.ToString());
                            strQDVersion = reader.GetAttribute(AlvorioKey.xmlns.ToString());
                            // Reading stops at the first such element. If none exists, both values
                            // stay empty and the flag check fails with the agency label.
                            break;

                        }

                    }
                }
                catch
                {

                }

            }
            reader.Close();

            if (banbenhao != ("CSH"))
            {
                string strBZRname = "招标代理";
                if (banbenhao == ("TBR"))
                {
                    strBZRname = "投标人";
                }
                return "请检查制表标志,当前清单制表标志是" + strBZRname + ",必须为CSH.招标代理";
            }

            // This version comparison applies to every area, and the version comes only from the
            // xmlns key, with no alternate key tried.
            if (context.QDVersion != strQDVersion)
            {
                return "清单制作版本应为" + context.QDVersion + ";当前清单版本为" + strQDVersion;
            }

            return "";
        }
    }
}
