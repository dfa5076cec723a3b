/*
 * Area handler tagged AreaIdent "173" that overrides the same three QDCommon steps as the 163
 * handler with a different set of areas. The import check is skipped entirely for one SoftDQInfo
 * value. Otherwise it scans the XML, runs the cs value through the native StringSet call, and
 * accepts the file only if the result contains a key number listed for the area. PDF conversion
 * and XSD validation go through ZtbQingBiaoProxy for specific area names and otherwise to the base
 * class or FileXSDCheck.
 */
using Alvorio.ZTB.QingBiao.Common;
using AlvorioXSDCheck;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._173
{
    [AreaIdent("173", "", "", "1", "", "")]
   
    class AnHuiFJ173Imp : QDCommon
    {
        /// <summary>
        /// Native export called with the cs value; its pointer result is read as an ANSI string for
        /// the key-number search.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        /// <summary>
        /// 检查导入的xml是否是有校验码以及校验码解密是否有误
        /// 如果XML里没有检索到校验码，则返回空
        /// 如果检索到了，则解密校验码
        /// 如果解密有误，则返回错误信息
        /// </summary>
        /// <param name="XMLPath">输入导入之前的XML文件路径</param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // For this one SoftDQInfo value the check returns the empty string before the path is
            // resolved or the file is opened.
            if (AlvoRioQD.context.SoftDQInfo.Equals("省安徽/府谷场地1"))
            {
                return "";
            }
            string strMsg = "";
            string strChengdu = "";
            bool flag = false;
            // Path resolution happens outside the try, so an unparsable QDType throws instead of
            // returning the checksum message.
            XMLPath =Common. ComFunction.GetEconTBFile((Alvorio.ZTB.QingBiao.Common.TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, Alvorio.ZTB.QingBiao.Common.TBContext.Econ.TB);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);//创建一个XML阅读器 
                // One forward pass; the last cs value seen is kept, and any Error element rejects
                // the file after the pass.
                while (reader.Read())//循环读取里面的每一个节点 
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Error":
                                strMsg = "导入清标库XML中含有错误信息";
                                break;
                            case "CertSignPub":
                                if (reader["cs"] != null)
                                {
                                    strChengdu = reader["cs"].ToString();
                                }
                                break;
                            case "head":
                                flag = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                reader.Close();
                if (!string.IsNullOrEmpty(strMsg))
                {
                    return strMsg;
                }
                // Without a head element the key check is skipped and the empty string is
                // returned.
                if (flag)
                {
                    //调用C接口key授权的方法 返回的项目编码
                    string strResult = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(StringSet(strChengdu));
                    bool isKeyExist = false;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(Properties.Resources.开放接口授权码);
                    // There is no alternate suffix here; if the area has no node, result is null
                    // and the catch returns the checksum message.
                    XmlNode result = doc.SelectSingleNode("KaiFangKey/" + AlvoRioQD.GetProjectInfor().AreaName + "否决");
                    string strKey = "";
                    foreach (XmlNode item in result.ChildNodes)
                    {
                        // Comma list of number attributes, e.g. 101 and 205 become "101,205" after
                        // trimming.
                        strKey += item.Attributes["number"].Value + ",";
                    }
                    if (strKey.EndsWith(","))
                    {
                        strKey = strKey.TrimEnd(',');
                    }
                    string[] strKeyList = strKey.Split(',');
                    foreach (string item in strKeyList)
                    {
                        // Substring test, so 12 is accepted inside "A12B".
                        if (strResult.Contains(item))
                        {
                            isKeyExist = true;
                        }
                    }
                    if (!isKeyExist)
                    {
                        // There is a single rejection message here, and the native result is
                        // logged.
                        strMsg = "导入文件已超期";
                        Golobal.Log.Error("授权错误返回码" + strResult);
                    }
                }
            }
            catch
            {
                // Any exception during the check is reported as this message instead of
                // propagating.
                return "导入文件校验码错误";
            }
            return strMsg;
        }

        /// <summary>
        /// 转换为pdf,针对江西的清标服务器转换，如果是江西的则调用江西的转换工具，如果不是，则直接调用父类的转换函数
        /// </summary>
        /// <param name="obj">供调用指定转换函数的类</param>
        /// <param name="tp">供调用的类型</param>
        /// <param name="XMLPath">经过客户端处理后的XML路径</param>
        /// <param name="SMPDFFile">封面、目录对应的pdf路径</param>
        /// <param name="CoverPDFFile">首页pdf路径</param>
        /// <param name="OutPDF">输出的pdf文件路径</param>
        /// <param name="XMType">项目类型</param>
        /// <param name="BiaoDuanType">标段类型</param>
        /// <param name="AreaName">地区</param>
        /// <param name="ExtFile">扩展名</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // These three names use a folder with no fixed subfolder between context.Area and
            // XSDCheckArea; ErrorInfo is logged and rethrown.
            if (AreaName == "江西南昌城市轨道建设有限公司" || AreaName == "江西省城市轨道建设有限公司" || AreaName == "江西南昌市轨道交通集团有限公司")
            {
                ZtbQingBiaoProxy b = new ZtbQingBiaoProxy();
                QingBiaoInfo qbinfo = b.ConvertQDPDF(Application.StartupPath + "\\Area\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "南京", "", 12000);
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qbinfo.ErrorInfo);
                    throw new Exception(qbinfo.ErrorInfo);
                }
            }
            else
            {
                // Every other area reaches the base conversion with a fixed area name in place of
                // AreaName.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "江西南昌城市轨道建设有限公司", null);
            }
        }


        /// <summary>
        /// A non-empty context.QDHandAreaPath takes precedence; otherwise one area name validates
        /// through the proxy and every other area uses FileXSDCheck. Proxy errors are thrown, and
        /// validation messages are returned.
        /// </summary>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            //如果是地区覆盖文件，则首先获取地区文件
            ZtbQingBiaoProxy b;
            QingBiaoInfo qbinfo;
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // Sets context.CustomNode from generalNode as a side effect and falls back to
                // "ValidContent" when it is empty.
                context.CustomNode = GetNodeByQDHashTable("generalNode");
                b = new ZtbQingBiaoProxy();

                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    qbinfo = b.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "ValidContent");
                }
                else
                {
                    qbinfo = b.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qbinfo.ErrorInfo);
                    throw new Exception(qbinfo.ErrorInfo);
                }
                else
                {
                    return qbinfo.Message;
                }
            }
            else
            {
                //这里先处理江西的校验码
                if (AreaName == "江西南昌城市轨道建设有限公司")
                {
                    // Only this one of the three names ConvertXML2PDF routes to the proxy is
                    // validated through it; the other two go to FileXSDCheck.
                    string fileName = Application.StartupPath + "\\Area\\" + context.Area + "\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                    context.CustomNode = GetNodeByQDHashTable("generalNode");
                    b = new ZtbQingBiaoProxy();
                    if (string.IsNullOrEmpty(context.CustomNode))
                    {
                        qbinfo = b.CheckQDXSD(fileName, XmlFilePath, "ValidContent");
                    }
                    else
                    {
                        qbinfo = b.CheckQDXSD(fileName, XmlFilePath, context.CustomNode);
                    }
                    if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                    {
                        Golobal.Log.Error(qbinfo.ErrorInfo);
                        throw new Exception(qbinfo.ErrorInfo);
                    }
                    else
                    {
                        return qbinfo.Message;
                    }
                }
                else
                {
                    string XSDRule;
                    // Collects one message per violation and the rule text through XSDRule.
                    List<string> result = new FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, "清标拓展Xsd", strUseZBTempCode, "", "", "", out XSDRule);
                    System.Reflection.MethodInfo method = GetXSDCheckDescMethod(AreaName);
                    string err = "";
                    foreach (string s in result)
                    {
                        string msg = s;
                        if (method != null)
                        {
                            // The optional per-area formatter is invoked statically and rewrites
                            // each message before it is joined with HTML breaks.
                            msg = method.Invoke(null, new object[] { "南京", msg }).ToString();
                        }
                        err = err + msg + "</br>";
                    }
                    //清标XSD检查规则公告
                    if (err != "")
                        err = XSDRule + "</br>" + err;
                    return err;
                }
            }
        }
    }


}
