/*
 * Area-217 behaviour for import checking, PDF conversion and XSD validation, each branching on an
 * area name. Areas "31" and "320199" skip the compressed-package import test. PDF conversion for
 * them goes through a reflected CirculateConvert call or the QingBiao proxy. Validation for
 * "320199" loads a plugin folder built from the shared context. Settings such as QDVersion,
 * CustomNode, QDHandAreaPath and BiaoDuanTypeReset are read from or written to the shared context
 * object rather than passed between methods.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;
using AlvorioXSDCheck;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Alvorio.ZTB.QingBiao;
using System.Xml.XPath;
using Alvorio.Data;
using Alvorio.ZTB.QingBiao.CA;

namespace Alvorio.ZTB.QingBiao.DQImplementation._217
{
    [AreaIdent("217", "", "", "3", "", "")]
    class AnHuiSL217Imp : QDCommon
    {
        //定制：将合并后的暗标可用于招招评
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string errmsg = "";
            string canUseImportStr = "";
            //合肥水利 南京Hash
            if (AlvoRioQD.GetProjectInfor().AreaName != "31" && AlvoRioQD.GetProjectInfor().AreaName != "320199")
            {
                // A zlib-compressed file is treated as a merged package and its hash is read in
                // mode 2; an empty result marks it damaged.
                if (ComFunction.IsZlibFile(XMLPath))
                {
                    canUseImportStr = "合肥水务合并暗标可用于导入";
                    CheckHashQD checkHashQD = new CheckHashQD();
                    if (string.IsNullOrEmpty(checkHashQD.GetXmlFromFile(XMLPath, 2)))
                    {
                        errmsg = "此清单Hash已经损坏";
                    }
                }
                else
                {
                    canUseImportStr = "此清单不是合肥水务合并暗标：";
                }
            }
            // Runs after the branch above and adds an error only when the tender's QDVersion
            // expects a merged package but the file is not one. A compressed file never meets this
            // condition, so a hash error set above is not overwritten.
            if (context.QDVersion == "合肥水务合并暗标可用于导入" && canUseImportStr == "此清单不是合肥水务合并暗标：")
            {
                errmsg = "招标版本不支持此压缩包";
            }
            return errmsg;
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {

            // Reflection looks for a CirculateConvert overload taking exactly nine strings. If the
            // converter type has none, nothing is converted, no error is raised, and the base
            // conversion is skipped.
            if (AreaName == "31")
            {
                MethodInfo method = tp.GetMethod("CirculateConvert", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });

                if (method != null)
                {
                    method.Invoke(obj, new object[] { "Controller", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "Java" });
                }
                return;
            }
            else if (AreaName == "320199")
            {
                // The plugin folder is
                // StartupPath\plugIn\{Area}\{XSDCheckArea}\{XMType}\{BiaoDuanType}, with XMType
                // and BiaoDuanType taken from the project info rather than the parameters.
                // XSDCheckArea is sent as the area, and any ErrorInfo is logged and rethrown as an
                // exception.
                QingBiaoInfo outputInfo = (new ZtbQingBiaoProxy()).ConvertQDPDF(Application.StartupPath + "\\plugIn\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "Controller", "", 12000);
                if (!string.IsNullOrEmpty(outputInfo.ErrorInfo))
                {
                    Alvorio.ZTB.QingBiao.Common.Golobal.Log.Error(outputInfo.ErrorInfo);
                    throw new Exception(outputInfo.ErrorInfo);
                }
                return;
            }
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
        }

        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A hand-configured area path takes priority over every area name, including "320199".
            // The CheckNode entry from the hash table picks the validation class, and HandQDCommon
            // is used when it is empty.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                //优先使用自定义了验证标准
                context.CustomNode = GetNodeByQDHashTable("CheckNode");
                ZtbQingBiaoProxy zqp = new ZtbQingBiaoProxy();
                QingBiaoInfo qinfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    qinfo = zqp.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "Alvorio.ZTB.QingBiao.HandImplementation.HandQDCommon");//需要加载自定义的验证类
                }
                else
                {
                    qinfo = zqp.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);//需要加载自定义的验证类
                }
                if (!string.IsNullOrEmpty(qinfo.ErrorInfo))
                {
                    Alvorio.ZTB.QingBiao.Common.Golobal.Log.Error(qinfo.ErrorInfo);
                    throw new Exception(qinfo.ErrorInfo);
                }
                return qinfo.Message;
            }
            else if (AreaName == "320199")
            {
                // Same flow as the branch above, but the validation plugin is located with the
                // folder layout that ConvertXML2PDF uses for this area.
                var Path = Application.StartupPath + "\\plugIn\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                
                context.CustomNode = GetNodeByQDHashTable("CheckNode");
                ZtbQingBiaoProxy zqp = new ZtbQingBiaoProxy();
                QingBiaoInfo qinfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    qinfo = zqp.CheckQDXSD(Path, XmlFilePath, "Alvorio.ZTB.QingBiao.HandImplementation.HandQDCommon");//需要加载自定义的验证类
                }
                else
                {
                    qinfo = zqp.CheckQDXSD(Path, XmlFilePath, context.CustomNode);//需要加载自定义的验证类
                }
                if (!string.IsNullOrEmpty(qinfo.ErrorInfo))
                {
                    Alvorio.ZTB.QingBiao.Common.Golobal.Log.Error(qinfo.ErrorInfo);
                    throw new Exception(qinfo.ErrorInfo);
                }
                return qinfo.Message;
            }
            else
            {
                // BiaoDuanTypeReset is read as "projectType:biaoDuanType". With "A:B" and
                // clsProjectType "A", the check runs with clsBiaoDuanType "B"; otherwise the
                // passed value is kept.
                if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
                {
                    string[] wenjians = context.BiaoDuanTypeReset.Split(':');
                    if (wenjians[0] == clsProjectType)
                    {
                        clsBiaoDuanType = wenjians[1];
                    }
                }
                string xsdInfo;
                List<string> errmsg = new FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, "Common", strUseZBTempCode, "", "", "", out xsdInfo);
                // When a description method exists, it is invoked as a static method with
                // "Controller" and the raw message, and its result replaces each error text.
                MethodInfo GetDescMethod = GetXSDCheckDescMethod(AreaName);
                string strmsg = "";
                foreach (var item in errmsg)
                {
                    string desc = item;
                    if (GetDescMethod != null)
                    {
                        desc = GetDescMethod.Invoke(null, new object[] { "Controller", desc }).ToString();
                    }
                    strmsg += desc + ",";
                }
                // Messages are joined with a trailing comma and prefixed by the XSD info. For
                // example, errors "e1" and "e2" with info "S" give "S:e1,e2,", and no errors give
                // an empty string.
                if (strmsg != "")
                {
                    strmsg = xsdInfo + ":" + strmsg;
                }
                return strmsg;
            }
            
        }
    }

}
