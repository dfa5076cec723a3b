/*
 * Area-specific handler that overrides three QDCommon steps: the pre-import check of an XML file,
 * XML-to-PDF conversion, and schema validation of the XML. QDImportCheck reads the file once,
 * collecting an error marker, a cs authorization value and whether a head element exists. It
 * passes that value through the native StringSet call and accepts the file only if the returned
 * text contains a key number listed for the current area in an embedded resource. The conversion
 * and validation methods pick a configuration folder from the area name and hand the work to
 * ZtbQingBiaoProxy; other areas fall back to the base class or FileXSDCheck. All three read shared
 * state from context and AlvoRioQD.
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

namespace Alvorio.ZTB.QingBiao.DQImplementation._163
{
    /// <summary>
    /// Tagged with AreaIdent "163"; the remaining attribute arguments are passed as shown.
    /// </summary>
    [AreaIdent("163", "", "", "1", "", "")]
    class AnHui18FJXmlImp : QDCommon
    {
        /// <summary>
        /// Native export that QDImportCheck calls with the cs attribute value; the returned pointer
        /// is read as an ANSI string and searched for allowed key numbers.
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
            // strMsg holds the error-marker message, strChengdu the last cs value seen, and flag
            // whether any head element appeared; the key check runs only when flag is set.
            string strMsg = "";
            string strChengdu = "";
            bool flag = false;
            // Replaces XMLPath with the file GetEconTBFile returns for the econ type parsed from
            // context.QDType. This runs outside the try, so a conversion failure here throws
            // instead of returning the checksum message.
            XMLPath =Common. ComFunction.GetEconTBFile((Alvorio.ZTB.QingBiao.Common.TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath, Alvorio.ZTB.QingBiao.Common.TBContext.Econ.TB);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);//创建一个XML阅读器 
                // Single forward pass over all nodes; if several CertSignPub elements carry cs,
                // the last one wins.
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
                // An Error element anywhere takes priority and rejects the file before any
                // authorization work.
                if (!string.IsNullOrEmpty(strMsg))
                {
                    return strMsg;
                }
                // Files without a head element skip the key check and return the empty string.
                if (flag)
                {
                    //调用C接口key授权的方法 返回的项目编码
                    string strResult = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(StringSet(strChengdu));
                    bool isKeyExist = false;
                    XmlDocument doc = new XmlDocument();
                    // Finds the allowed numbers under KaiFangKey by the project's area name plus a
                    // fixed suffix; one area name uses a different suffix instead. If no node
                    // matches, result is null and the exception below becomes the checksum
                    // message.
                    doc.LoadXml(Properties.Resources.开放接口授权码);
                    XmlNode result = doc.SelectSingleNode("KaiFangKey/" + AlvoRioQD.GetProjectInfor().AreaName + "否决");
                    if (AlvoRioQD.GetProjectInfor().AreaName.Equals("安徽省交投集团"))
                    {
                        result = doc.SelectSingleNode("KaiFangKey/" + AlvoRioQD.GetProjectInfor().AreaName + "详细设计");
                    }
                    string strKey = "";
                    // Builds a comma list from each child's number attribute, e.g. children 101
                    // and 205 give "101,205," which is trimmed to "101,205" and split back into
                    // two entries. A child without number throws and ends in the catch.
                    foreach (XmlNode item in result.ChildNodes)
                    {
                        strKey += item.Attributes["number"].Value + ",";
                    }
                    if (strKey.EndsWith(","))
                    {
                        strKey = strKey.TrimEnd(',');
                    }
                    string[] strKeyList = strKey.Split(',');
                    // Substring match, so a key is accepted if any listed number appears anywhere
                    // in the result, e.g. 12 matches "A12B".
                    foreach (string item in strKeyList)
                    {
                        if (strResult.Contains(item))
                        {
                            isKeyExist = true;
                        }
                    }
                    if (!isKeyExist)
                    {
                        // The rejection text depends on the area: one area gets its own message,
                        // all others the expiry message; the raw native result is logged either
                        // way.
                        if (AlvoRioQD.GetProjectInfor().AreaName.Equals("安徽省交投集团"))
                        {
                            strMsg = "交通运输类项目-工程勘察-安徽省级";
                        }
                        else
                        {
                            strMsg = "导入文件已超期";
                        }
                        Golobal.Log.Error("授权错误返回码" + strResult);
                    }
                }
            }
            catch
            {
                // Any failure in reading, the native call or the resource lookup returns this
                // single message rather than throwing.
                return "导入文件校验码错误";
            }
            return strMsg;
        }

        /// <summary>
        /// Routes rendering by AreaName: three names call a reflected nine-string ConvertXML2PDF on
        /// tp, several others go through ZtbQingBiaoProxy with a per-area subfolder, and the rest
        /// use the base conversion.
        /// </summary>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "合肥工业大学否决1" || AreaName == "安徽省交投集团否决1" || AreaName == "安徽金寨经济开发4")
            {
                // Looks up a public overload on tp taking exactly nine strings. The call passes a
                // fixed first argument before XMLPath and a fixed code after AreaName.
                System.Reflection.MethodInfo md = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (md != null)
                {
                    md.Invoke(obj, new object[] { "南京", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "HFGT" });
                }
                else
                {
                    //如果未重写该方法，则直接调用基类的方法
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
                }
            }
            else if (AreaName == "安徽省城乡1")
            {
                ZtbQingBiaoProxy b = new ZtbQingBiaoProxy();
                // The folder is built from the startup path, context.Area, a fixed subfolder,
                // context.XSDCheckArea, and XMType and BiaoDuanType taken from AlvoRioQD.infor,
                // not from the parameters of the same names.
                QingBiaoInfo qbinfo = b.ConvertQDPDF(Application.StartupPath + "\\Area\\" + context.Area + "\\排版配置\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "南京", "", 12000);
                // A non-empty ErrorInfo is logged and rethrown, so conversion failures reach the
                // caller as exceptions.
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qbinfo.ErrorInfo);
                    throw new Exception(qbinfo.ErrorInfo);
                }
            }
            else if (AreaName == "安徽省交投集团1" || AreaName == "安徽省交投集团2")
            {
                ZtbQingBiaoProxy b = new ZtbQingBiaoProxy();
                // Same proxy call as above, but with a different fixed subfolder for these two
                // area names.
                QingBiaoInfo qbinfo = b.ConvertQDPDF(Application.StartupPath + "\\Area\\" + context.Area + "\\临时清标4\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "南京", "", 12000);
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qbinfo.ErrorInfo);
                    throw new Exception(qbinfo.ErrorInfo);
                }
            }
            else if (AreaName == "安徽金寨经济开发区1")
            {
                ZtbQingBiaoProxy b = new ZtbQingBiaoProxy();
                // Same proxy call again, with its own fixed subfolder for this area.
                QingBiaoInfo qbinfo = b.ConvertQDPDF(Application.StartupPath + "\\Area\\" + context.Area + "\\临时清标5\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "南京", "", 12000);
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    Golobal.Log.Error(qbinfo.ErrorInfo);
                    throw new Exception(qbinfo.ErrorInfo);
                }
            }
            else
            {
                // This area name is swapped for another before the base call, so the base
                // conversion sees the substitute name.
                if (AreaName == "江西省城市轨道建设有限公司")
                {
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "江西南昌城市轨道建设有限公司", null);
                }
                else
                {
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
                }
            }
        }


        /// <summary>
        /// Returns a validation message or throws when the proxy reports an error. A non-empty
        /// context.QDHandAreaPath overrides the area choice; otherwise three area names validate
        /// against fixed folders through the proxy, and all others use FileXSDCheck.
        /// </summary>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            //如果是地区覆盖文件，则首先获取地区文件
            ZtbQingBiaoProxy b;
            QingBiaoInfo qbinfo;
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // Stores the generalNode entry in context.CustomNode as a side effect; when it is
                // empty, "ValidContent" is the node name passed to CheckQDXSD.
                context.CustomNode= GetNodeByQDHashTable("generalNode");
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
                if (AreaName == "安徽省城乡1")
                {
                    // Same folder layout ConvertXML2PDF uses for this area, so validation and
                    // rendering read the same configuration.
                    string fileName = Application.StartupPath + "\\Area\\" + context.Area + "\\排版配置\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                    context.CustomNode= GetNodeByQDHashTable("generalNode");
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
                else if (AreaName == "安徽省交投集团1")
                {
                    // Matches the folder ConvertXML2PDF uses, though only the first of that
                    // method's two area names is validated here; the second falls through to
                    // FileXSDCheck.
                    string fileName = Application.StartupPath + "\\Area\\" + context.Area + "\\临时清标4\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                    context.CustomNode= GetNodeByQDHashTable("generalNode");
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
                else if (AreaName == "安徽金寨经济开发区1")
                {
                    string fileName = Application.StartupPath + "\\Area\\" + context.Area + "\\临时清标5\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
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
                    // Returns one message per violation and the rule text through XSDRule.
                    List<string> result = new FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, "清标拓展Xsd", strUseZBTempCode, "", "", "", out XSDRule);
                    // Optional per-area formatter found by reflection and invoked as a static
                    // method on each message.
                    System.Reflection.MethodInfo method = GetXSDCheckDescMethod(AreaName);
                    string err = "";
                    foreach (string s in result)
                    {
                        string msg = s;
                        if (method != null)
                        {
                            msg = method.Invoke(null, new object[] { "南京", msg }).ToString();
                        }
                        // Joins messages with HTML breaks, e.g. violations A and B give
                        // "A</br>B</br>".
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
