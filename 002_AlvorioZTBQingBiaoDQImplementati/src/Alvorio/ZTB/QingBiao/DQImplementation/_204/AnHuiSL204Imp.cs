/*
 * Area-specific hooks for the 204 region's private deployments, overriding three QDCommon steps.
 * QDImportCheck infers a file version from whether the file is zlib-packed and compares it with
 * context.QDVersion. ConvertXML2PDF and CheckQDXML choose a route by AreaName: a reflected
 * nine-string converter, the ZtbQingBiaoProxy service with a template folder built from context
 * and AlvoRioQD.infor, or the inherited or FileXSDCheck route. Proxy errors are logged and
 * rethrown as exceptions, while validation messages are returned as strings.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Properties;
using System.Windows.Forms;
using AlvorioQD;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._204
{
    //安徽私有化
    [AreaIdent("204", "", "", "3", "", "")]
    class AnHuiSL204Imp : QDCommon
    {
        public AnHuiSL204Imp()
        {

        }

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            string version = "";
            // For LocalSL and 202SheZhangSL, version stays empty, so neither the integrity check
            // nor the version comparison below can reject the file.
            if (AlvoRioQD.GetProjectInfor().AreaName != "LocalSL"
                && AlvoRioQD.GetProjectInfor().AreaName != "202SheZhangSL"
                )//私有则不判断通过
            {
                if (ComFunction.IsZlibFile(XMLPath))
                {
                    // A zlib file is treated as version 1.2 and must pass
                    // CheckHashQD.GetXmlFromFile with flag 2; an empty result means it failed.
                    version = "1.2";
                    CheckHashQD checkHash = new CheckHashQD();
                    if (string.IsNullOrEmpty(checkHash.GetXmlFromFile(XMLPath, 2)))
                    {
                        result = "电子标书文件非法，无法导入。";
                    }
                }
                else
                {
                    version = "1.0";
                }
            }

            // Only a 1.0 file under a 1.2 tool is rejected; a 1.2 file under a 1.0 tool passes.
            if (context.QDVersion == "1.2" && version == "1.0")
            {
                result = "电子标书文件版本与所选专用工具版本不匹配。";
            }

            return result;
        }

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile,
            string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQAnHuiSL" || AreaName == "SheZhangSL" || AreaName == "204ChuZhouSL")
            {
                // Looks up the nine-string overload. If the loaded converter lacks it, execution
                // falls through to the base implementation at the end.
                var method = tp.GetMethod("ConvertXML2PDF", new Type[] {typeof(string), typeof(string), typeof(string),
                    typeof(string),typeof(string),typeof(string),typeof(string),typeof(string),typeof(string)});
                if (method != null)
                {
                    // The context area path goes first, and a fixed code string follows AreaName
                    // as the ninth argument.
                    method.Invoke(obj, new object[] {context.AreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "91000000MA00000000" });
                    return;
                }
            }
            else if (AreaName=="DQChaoHuSLForBiaoKai" || AreaName == "DQChaoHuSLForHuiZhen"
                || AreaName == "DQChaoHuSLForKaiBiao")
            {
                // The template folder is
                // StartupPath\TemplateName\Area\XSDCheckArea\XMType\BiaoDuanType, and 12000 is
                // passed as the last argument.
                QingBiaoInfo result = new ZtbQingBiaoProxy().ConvertQDPDF(Application.StartupPath + "\\" + Resources.TemplateName + "\\"
                    + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType
                    + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile,
                    OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, context.AreaPath, "", 12000);

                if (!string.IsNullOrEmpty(result.ErrorInfo))
                {
                    //错误日志写入
                    Golobal.Log.Error(result.ErrorInfo);
                    throw new Exception(result.ErrorInfo);
                }
                return;
            }
            // ExtFile is not forwarded, so the base method sees its default null.
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }

        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu,
            string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A hand-set area path takes precedence over the AreaName checks.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // When the hash table gives no custom node name, 招标文件 is the node passed to
                // CheckQDXSD.
                context.CustomNode = GetNodeByQDHashTable("RootType.基本信息");
                var zhxsd = new ZtbQingBiaoProxy();
                //输出处理后的信息
                QingBiaoInfo returninfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    returninfo = zhxsd.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "招标文件");
                }
                else
                {
                    returninfo = zhxsd.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }

                if (!string.IsNullOrEmpty(returninfo.ErrorInfo))
                {
                    //错误日志写入
                    Golobal.Log.Error(returninfo.ErrorInfo);
                    throw new Exception(returninfo.ErrorInfo);
                }

                return returninfo.Message;
            }
            else if (AreaName == "DQChaoHuSLForBiaoKai" || AreaName == "DQChaoHuSLForHuiZhen"
                || AreaName == "DQChaoHuSLForKaiBiao")
            {
                // Uses the same template folder layout as ConvertXML2PDF, here as the schema
                // configuration path.
                string configPath = Application.StartupPath + "\\" + Resources.TemplateName + "\\"
                    + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType
                    + "\\" + AlvoRioQD.infor.BiaoDuanType;

                context.CustomNode = GetNodeByQDHashTable("RootType.基本信息");

                var zhxsd = new ZtbQingBiaoProxy();
                QingBiaoInfo returninfo;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    returninfo = zhxsd.CheckQDXSD(configPath, XmlFilePath, "招标文件");
                }
                else
                {
                    returninfo = zhxsd.CheckQDXSD(configPath, XmlFilePath, context.CustomNode);
                }

                if (!string.IsNullOrEmpty(returninfo.ErrorInfo))
                {
                    //错误日志写入
                    Golobal.Log.Error(returninfo.ErrorInfo);
                    throw new Exception(returninfo.ErrorInfo);
                }

                return returninfo.Message;
            }
            else
            {
                //替换掉新的标段类型
                if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
                {
                    // BiaoDuanTypeReset is expected in "project:type" form. For example, "A:B"
                    // with clsProjectType A validates against type B, while any other project type
                    // keeps its own section type.
                    string[] bdarray = context.BiaoDuanTypeReset.Split(new char[] { ':' });
                    if (bdarray[0] == clsProjectType)
                    {
                        clsBiaoDuanType = bdarray[1];
                    }
                }

                //输出处理后的信息
                string returnprompt;
                var fileXSDCheck = new FileXSDCheck();
                List<string> result = fileXSDCheck.CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType,
                    clsBiaoDuanType, "招标文件.xsd", strUseZBTempCode, "", "", "", out returnprompt);

                // If found, the area-specific description method is invoked statically with the
                // area path and each raw message, rewriting the message before it is joined.
                MethodInfo method = GetXSDCheckDescMethod(AreaName);

                string returnInfo = "";
                foreach (string preStr in result)
                {
                    string returnMes = preStr;
                    if (method != null)
                    {
                        returnMes = method.Invoke(null, new object[] { context.AreaPath, returnMes }).ToString();
                    }
                    returnInfo += returnMes + "\n";
                }

                // An empty result list leaves returnInfo empty, and it is returned as is;
                // otherwise the prompt and heading precede the newline-separated messages.
                if (returnInfo != "")
                {
                    returnInfo = returnprompt + "文件校验情况如下：" + returnInfo;
                }

                return returnInfo;
            }
        }


    }
}
