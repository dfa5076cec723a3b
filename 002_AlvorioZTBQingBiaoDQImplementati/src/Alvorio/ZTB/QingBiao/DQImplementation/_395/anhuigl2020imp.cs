/*
 * Import check, schema validation and PDF conversion for area 395. The import check accepts only
 * files whose bill element carries Type "AB". Validation takes the first route that applies: a
 * hand-set area path in context, then a schema folder built under the startup directory for a
 * fixed set of area names, then the general XSD checker with an optional section-type override.
 * The first two routes throw on error, and the last returns the joined messages. Conversion uses
 * the same area names to route to the proxy and hands every other area to the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;
using AlvorioXSDCheck;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace Alvorio.ZTB.QingBiao.DQImplementation._395
{
    [AreaIdent("395", "", "", "2", "", "")]
    class AnHuiGL2020Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);
            string QDType = "";
            string retMsg = "";
            string strProcessId = "AB";
            try
            {
                XmlReader xmlReader = XmlReader.Create(XMLPath);
                // Every element is read with no early exit, so when several bill elements exist
                // the last Type present wins; with none, QDType stays empty and the file is
                // refused.
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "工程量清单":
                                 if(xmlReader["Type"]!=null)
                                 {
                                     QDType = xmlReader["Type"].ToString();
                                 }
                                break;
                            default:
                                break;
                        }
                    }
                }
                xmlReader.Close();
                if (QDType != strProcessId)
                {
                    retMsg = "该地区不能导入：" + "清单！";
                }
            }
            catch
            {
                return "文件解析出错！";
            }

            return retMsg;
        }

        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // The node comes from the area hash table and is written into shared context; when
                // it is empty, the root node "投标文件" is checked instead.
                context.CustomNode = GetNodeByQDHashTable("CheckNode");

                ZtbQingBiaoProxy zqg = new ZtbQingBiaoProxy();
                QingBiaoInfo qinfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    qinfo = zqg.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "投标文件");
                }
                else
                {
                    qinfo = zqg.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);

                }
                // Errors are logged and thrown rather than returned, so callers see a failed check
                // as an exception.
                if (!string.IsNullOrEmpty(qinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qinfo.ErrorInfo);
                    throw new Exception(qinfo.ErrorInfo);
                }

                return qinfo.Message;
            }

            if (AreaName == "安徽省省直" || AreaName == "安徽省省本级" || AreaName=="新代码")
            {
                // The schema folder is the startup directory followed by events, area, check area,
                // project type and section type, one path level each.
                string ncspath = Application.StartupPath + "\\events\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;

                context.CustomNode = GetNodeByQDHashTable("CheckNode");

                ZtbQingBiaoProxy zqg = new ZtbQingBiaoProxy();
                QingBiaoInfo qinfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    qinfo = zqg.CheckQDXSD(ncspath, XmlFilePath, "投标文件");
                }
                else
                {
                    qinfo = zqg.CheckQDXSD(ncspath, XmlFilePath, context.CustomNode);

                }
                if (!string.IsNullOrEmpty(qinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qinfo.ErrorInfo);
                    throw new Exception(qinfo.ErrorInfo);
                }

                return qinfo.Message;
            }

            //光标替换“资审”检查
            if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
            {
                // The value is read as "project type:section type"; the section type is replaced
                // only when the first part equals clsProjectType.
                string[] strArypcheckXSD = context.BiaoDuanTypeReset.Split(':');
                if (strArypcheckXSD[0] == clsProjectType)
                {
                    clsBiaoDuanType = strArypcheckXSD[1];
                }
            }

            string retXSDMsg;
            List<string> result = new FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, "BuildProject_QD", strUseZBTempCode, "", "", "", out retXSDMsg);

            // When a method is found, it is called statically on each raw message with "jxgl2020"
            // as its first argument, and its result replaces the message.
            MethodInfo mi = GetXSDCheckDescMethod(AreaName);
            string xsdCheckErrorMsg = "";
            foreach (string item in result)
            {
                string strErrMsg = item;
                if (mi != null)
                {
                    strErrMsg = mi.Invoke(null, new object[] { "jxgl2020", strErrMsg }).ToString();
                }

                xsdCheckErrorMsg += strErrMsg + "，";
            }

            // Messages are joined with a trailing separator and prefixed by the checker's summary,
            // so summary S and errors e1 and e2 give "S：e1，e2，"; no errors give an empty string.
            if (xsdCheckErrorMsg != "")
            {
                xsdCheckErrorMsg = retXSDMsg + "：" + xsdCheckErrorMsg;
            }

            return xsdCheckErrorMsg;
        }
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "安徽省省直" || AreaName == "安徽省省本级" || AreaName=="新代码")
            {
                string ncspath = Application.StartupPath + "\\events\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                ZtbQingBiaoProxy zqg = new ZtbQingBiaoProxy();
                //执行转换
                QingBiaoInfo qinfo = zqg.ConvertQDPDF(ncspath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "jxgl2020", "", 12000);
                // Conversion errors are logged and thrown; on success the base conversion is
                // skipped.
                if (!string.IsNullOrEmpty(qinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qinfo.ErrorInfo);
                    throw new Exception(qinfo.ErrorInfo);
                }
                return;
            }
            // ExtFile is not passed on, so the base always receives null for it.
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
        }
    }
}
