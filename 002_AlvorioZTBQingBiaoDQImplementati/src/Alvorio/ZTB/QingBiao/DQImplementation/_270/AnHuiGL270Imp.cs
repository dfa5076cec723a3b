/*
 * Customises PDF generation and XSD validation for area 270, choosing a branch by comparing
 * AreaName with several strings from qZdWvqGMnV. ConvertXML2PDF handles four named areas in
 * different ways. One uses reflection, and two call ZtbQingBiaoProxy.ConvertQDPDF with a path
 * built from StartupPath, context.Area, context.XSDCheckArea and the project's XMType and
 * BiaoDuanType. The fourth is passed to the base class under a substituted area name, and every
 * other area goes to the base class unchanged. CheckQDXML gives context.QDHandAreaPath precedence,
 * runs proxy checks with the same built paths for the same two areas, and otherwise runs
 * FileXSDCheck and joins its results. Every proxy branch logs a non-empty ErrorInfo and rethrows
 * it as an exception.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using AlvorioXSDCheck;

namespace Alvorio.ZTB.QingBiao.DQImplementation._270
{
    /// <summary>
    /// 安徽通用版（掌上通）-2.0
    /// </summary>
    [AreaIdent("270", "", "", "2", "", "")]
    internal class AnHuiGL270Imp : QDCommon
    {

        /// <summary>
        /// 将清单XML转成PDF追加到SMPDF后缀
        /// （顺便将清单XML也存储到back_blob,后缀为XML）(不同地区格式制作的清单，需要重写里面的方法)
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <param name="SMPDFFile"></param>
        /// <param name="CoverPDFFile"></param>
        /// <param name="OutPDF"></param>
        /// <param name="XMType"></param>
        /// <param name="BiaoDuanType"></param>
        /// <param name="AreaName"></param>
        /// <param name="ExtFile">清单xml中扩展文件地址</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            //东营特殊处理
            if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5530))
            {
                // Asks for an overload with nine string parameters; GetMethod returns null when
                // none exists, which sends this area to the base implementation instead.
                MethodInfo methodInfo = tp.GetMethod(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214), new Type[] {
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string),
                typeof(string)
                 });
                if (methodInfo != null)
                {
                    // The ninth argument is a fixed string from qZdWvqGMnV(5770), not a caller
                    // value. ExtFile is never forwarded anywhere in this method.
                    methodInfo.Invoke(obj, new object[] {  l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),//错误！NULL对象引用
                        XMLPath,
                        SMPDFFile,
                        CoverPDFFile,
                        OutPDF,
                        XMType,
                        BiaoDuanType,
                        AreaName,
                        l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5770)//计时器
                    });
                }
                else
                {
                    // The base class receives ExtFile as its null default because this call does
                    // not pass it on.
                    base.ConvertXML2PDF(obj, tp, XMLPath,
                    SMPDFFile,
                    CoverPDFFile,
                    OutPDF,
                    XMType,
                    BiaoDuanType,
                    AreaName);
                }
            }
            //安徽特殊处理
            else if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7846))
            {
                //无错参数 [电子标]+AlvoRioQD.infor.XMType+AlvoRioQD.infor.BiaoDuanType（显示错误提醒页面不要，继续后续生成）;清单流程参数：安徽、XMType、BiaoDuanType、索引 
                QingBiaoInfo info = (new ZtbQingBiaoProxy()).ConvertQDPDF(System.Windows.Forms.Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4374) + context.Area + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7866) + context.XSDCheckArea + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.XMType + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.BiaoDuanType,
                    XMLPath,
                    SMPDFFile,
                    CoverPDFFile,
                    OutPDF,
                    XMType,
                    BiaoDuanType,
                    context.XSDCheckArea, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),
                    "",
                    12000);
                // The call above builds its first argument from StartupPath, the qZdWvqGMnV(4374)
                // and qZdWvqGMnV(7866) strings, context.Area, context.XSDCheckArea and the
                // project's XMType and BiaoDuanType, using qZdWvqGMnV(6022) between the last
                // three. A non-empty ErrorInfo is logged and rethrown, which stops the PDF step
                // for the caller.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            //吉林特殊处理
            else if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7946))
            {
                //无错参数 [电子标]+AlvoRioQD.infor.XMType+AlvoRioQD.infor.BiaoDuanType（显示错误提醒页面不要，继续后续生成）;清单流程参数：吉林、XMType、BiaoDuanType、索引 
                QingBiaoInfo info = (new ZtbQingBiaoProxy()).ConvertQDPDF(System.Windows.Forms.Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4374) + context.Area + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7996) + context.XSDCheckArea + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.XMType + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.BiaoDuanType,
                    XMLPath,
                    SMPDFFile,
                    CoverPDFFile,
                    OutPDF,
                    XMType,
                    BiaoDuanType,
                    context.XSDCheckArea, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242),
                    "",
                    12000);
                // Same flow as the previous area, except that the path segment comes from
                // qZdWvqGMnV(7996); CheckQDXML builds the identical path for this area.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            // 特殊处理  吉林2.0无错参数版本
            else if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5942))
            {
                // This area is converted by the base class under the area name from
                // qZdWvqGMnV(5922), so the base logic for that other name applies.
                base.ConvertXML2PDF(obj, tp, XMLPath,
                    SMPDFFile,
                    CoverPDFFile,
                    OutPDF,
                    XMType,
                    BiaoDuanType,
                    l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5922));
            }
            else
            {
                // All other area names use the shared base conversion with their own name.
                base.ConvertXML2PDF(obj, tp, XMLPath,
                SMPDFFile,
                CoverPDFFile,
                OutPDF,
                XMType,
                BiaoDuanType,
                AreaName);
            }
        }


        /// <summary>
        /// 清单XML 的XSD校验
        /// </summary>
        /// <param name="XmlFilePath">清单XML文件路径</param>
        /// <returns>返回校验信息,如果通过则消息为空</returns>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // When QDHandAreaPath is set it is used as the check path, whatever AreaName is.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // The node from GetNodeByQDHashTable overwrites context.CustomNode; when it is
                // empty, the fixed node from qZdWvqGMnV(4354) is passed to CheckQDXSD instead.
                context.CustomNode = GetNodeByQDHashTable(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4312));
                //java版本的地区6.[会调用W_Z_JSFX]
                ZtbQingBiaoProxy pro = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = pro.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4354));
                }
                else
                {
                    info = pro.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                // A non-empty ErrorInfo is logged and rethrown; otherwise the proxy's Message is
                // returned as the check result.
                if(!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
                //本地技服通用版  和  安徽通用版（掌上通）-2.0
                return info.Message;
            }
            else if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7846))
            {
                // Same path that ConvertXML2PDF builds for this area, so the conversion and the
                // XSD check point at one directory.
                string AppPath = System.Windows.Forms.Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4374) + context.Area + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7866) + context.XSDCheckArea + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.XMType + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4312));
                //java版本的地区6.[会调用W_Z_JSFX]
                ZtbQingBiaoProxy pro = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = pro.CheckQDXSD(AppPath, XmlFilePath, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4354));
                }
                else
                {
                    info = pro.CheckQDXSD(AppPath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
                //本地技服通用版  和  安徽通用版（掌上通）-2.0
                return info.Message;
            }
            else if (AreaName == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7946))
            {
                // Mirrors the previous branch with the qZdWvqGMnV(7996) path segment, matching
                // ConvertXML2PDF for this area.
                string AppPath = System.Windows.Forms.Application.StartupPath + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4374) + context.Area + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7996) + context.XSDCheckArea + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.XMType + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6022) + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4312));
                //java版本的地区6.[会调用W_Z_JSFX]
                ZtbQingBiaoProxy pro = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = pro.CheckQDXSD(AppPath, XmlFilePath, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4354));
                }
                else
                {
                    info = pro.CheckQDXSD(AppPath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
                //本地技服通用版  和  吉林通用版（掌上通）
                return info.Message;
            }
            else
            {
                //  安徽XSD检查需求修正
                if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
                {
                    // BiaoDuanTypeReset holds projectType:biaoDuanType. For example, with "A:B"
                    // and clsProjectType "A", clsBiaoDuanType becomes "B", but only for this check
                    // call.
                    string[] strArr = context.BiaoDuanTypeReset.Split(':');
                    if (strArr[0] == clsProjectType)
                    {
                        clsBiaoDuanType = strArr[1];
                    }
                }
                string _ErrMsg;
                // Each returned string is handled separately below; _ErrMsg is used only when at
                // least one entry came back.
                List<string> lst = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6028), strUseZBTempCode, "", "", "", out _ErrMsg);
                // When the area provides a description method, each entry is rewritten through it
                // as a static call with a null target before joining.
                MethodInfo xSDinfo = GetXSDCheckDescMethod(AreaName);
                string retStrArea = "";
                foreach (string item in lst)
                {
                    string ChildItem = item;
                    if (xSDinfo != null)
                    {
                        ChildItem = xSDinfo.Invoke(null, new object[] { l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5242), ChildItem }).ToString();
                    }
                    // Every entry is followed by the qZdWvqGMnV(6036) separator, so a non-empty
                    // result ends with one.
                    retStrArea += ChildItem + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6036);
                }
                // An empty list leaves retStrArea empty, which is returned as a pass; otherwise
                // _ErrMsg and a separator are placed in front.
                if (retStrArea != "")
                {
                    retStrArea = _ErrMsg + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6044) + retStrArea;
                }
                return retStrArea;
            }
        }
    }
}
