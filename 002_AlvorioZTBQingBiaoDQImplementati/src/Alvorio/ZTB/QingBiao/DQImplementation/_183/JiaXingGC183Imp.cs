/*
 * Checks an uploaded bill-of-quantities XML before import and returns an empty string when it
 * passes, or a message or error code when it fails. The file is resolved through GetEconTBFile and
 * loaded once as a document to confirm that a project-info node exists. It is then streamed with
 * an XmlReader, which collects the version and BZR flag from the E_chengbaofawenjian element and
 * the tender version from the project-info element. The checks run in a fixed order: version 6.0
 * for the 嘉兴 area, then the CSH flag, then a comparison with context for the 绍兴 area.
 */
using System;
using System.Linq;
using System.Xml;

using Alvorio.ZTB.QingBiao.Common;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._183
{
    [AreaIdent("183", "", "DQJiaXing", "1", "", "")]
    class JiaXingGC183Imp : QDCommon
    {
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(String content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string resultStr = "";
            string strQDVersion = "";
            string strZBQDVersion = "";
            string strBZR = "";
            XMLPath = ComFunction.GetEconTBFile(XMLPath);           

            XmlDocument itemDoc = new XmlDocument();
            itemDoc.XmlResolver = null;
            itemDoc.Load(XMLPath);
           
            //获取版本号，判断是否和招标清单版本一致
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(XMLPath);
            // The document never changes inside the loop, so the node check gives the same answer
            // on every step. With no match it throws on the first read, outside the inner try, so
            // the exception reaches the caller.
            while (reader.Read())
            {
                XmlNodeList itemNodes = itemDoc.SelectNodes(AlvorioKey.E_xiangmuxinxi.ToString());
                if (itemNodes.Count == 0)
                {
                    throw new Exception("上传的清单版本过低，请登录http://117.185.86.101/ver/port/index.aspx修改上传版本");
                }
                try
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == AlvorioKey.E_chengbaofawenjian.ToString())
                        {
                            try
                            {
                                // If the first namespace key is missing or reading it throws, the
                                // alternate key is tried.
                                strQDVersion = reader.GetAttribute(AlvorioKey.xmlns.ToString())
                                    ?? reader.GetAttribute(AlvorioKey.xmlns_.ToString());
                            }
                            catch
                            {
                                strQDVersion = reader.GetAttribute(AlvorioKey.xmlns_.ToString());
                            }

                            strBZR = reader.GetAttribute(AlvorioKey.BZR.ToString());
                        }
                        if (reader.Name == AlvorioKey.E_xiangmuxinxi.ToString())
                        {
                            strZBQDVersion = reader.GetAttribute(AlvorioKey.A_banbenhao.ToString());
                            // Reading stops at the project-info element, so E_chengbaofawenjian
                            // must come before it for its version and flag to be seen.
                            break;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A failure while reading attributes clears both versions but keeps strBZR. A
                    // 嘉兴 project then fails the 6.0 check and gets the version error code.
                    strQDVersion = "";
                    strZBQDVersion = "";
                }
            }
            reader.Close();
            if (AlvoRioQD.GetProjectInfor().AreaName == ("嘉兴") && strQDVersion != ("6.0"))
            {
                return AlvorioKey.errQDVersionCodeError.ToString();
            }

            if (strBZR != ("CSH"))//有初版制表标志为CSH的，少数串标模式
            {
                string strBZRname = "招标代理";
                // Only TBR is reported with the bidder label; a null value or any other flag gets
                // the agency label.
                if (strBZR == ("TBR"))//有初版制表标志为TBR的，少数串标模式
                {
                    strBZRname = "投标人";
                }
                return "请检查制表标志,当前清单制表标志是" + strBZRname + ",必须为CSH.招标代理";
            }
            if (AlvoRioQD.GetProjectInfor().AreaName == "绍兴")
            {
                if (context.QDVersion != strQDVersion)
                {
                    return "清单制作版本应为" + context.QDVersion + ";当前清单版本为" + strQDVersion;
                }
                else if (!strZBQDVersion.ToString().Contains(context.QDVersion))
                {
                    return "工程量清单比招标清单版本高，请在价格部增加" + context.qDVersionName + "（" + context.QDVersion + "）";
                }
            }
            return resultStr;
        }
    }
}
