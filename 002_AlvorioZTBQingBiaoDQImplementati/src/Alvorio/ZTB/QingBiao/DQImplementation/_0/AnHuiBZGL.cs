/*
 * Anhui bid-management handling for the class tagged with SoftDQInfo "DQAnHui" and ProjectType
 * "2", layered over QDCommon. QDImportCheck opens the economic bid file resolved from the context,
 * reads an organisation code, a "comp" value and a secret key from it, and accepts the file only
 * when the key equals an MD5 digest built from the other two with StringToUnicode. ConvertXML2PDF
 * and CheckQDXML each pick a path by area code: a hand-set check folder in the context (CheckQDXML
 * only), a reflected or service-based call for listed codes, or the base or local XSD route
 * otherwise. Both throw after logging when the service reports an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using Alvorio.ZTB.QingBiao.Common;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
    /// <summary>
    /// 适用于安徽招标管理系统的转换和引入接口
    /// </summary>
    [AreaIdent("0", "DQAnHui", "", "2", "", "")]
    class AnHuiBZGL : QDCommon
    {
        /// <summary>
        /// 地区导入前数据验证处理
        /// </summary>
        /// <param name="XMLPath">电子投标书文件路径</param>
        /// <param name="ZBQDPath">参照招标文件电子文件</param>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // The incoming path is replaced by the bid file ComFunction resolves for the current
            // QDType, so the rest of the method reads that file instead.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)System.Convert.ToInt32(context.QDType), XMLPath, TBContext.Econ.TB);
            string strMessage="";
            string strCompanyIdent="";
            string strMac = "";
            string strKey = "";
            try
            {
                // Streams every element once; attributes are read from Scriptsglzx and SecretKey
                // wherever they appear, and a later element of the same name overwrites an earlier
                // value.
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Scriptsglzx":
                                if (reader["ORGCode"] != null)
                                {
                                    strCompanyIdent = reader["ORGCode"].ToString();
                                }
                                if (reader["comp"] != null)
                                {
                                    strMac = reader["comp"].ToString();
                                }
                                break;
                            case "SecretKey":
                                if (reader["Value"] != null)
                                {
                                    strKey = reader["Value"].ToString();
                                }
                                break;
                        }
                    }
                }
                reader.Close();
                // Expected key is the MD5 of the organisation code as hex UTF-16 code units, a
                // hyphen, then the comp value; for example ORGCode "A" and comp "M" hash the text
                // "0041-M". A missing SecretKey leaves strKey empty, so the case-sensitive Equals
                // fails and the file is rejected with a format error.
                string  DesKey = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(StringToUnicode(strCompanyIdent) + "-" + strMac, "MD5");
                if (!strKey.Equals(DesKey))
                {
                    strMessage = "数据格式错误";
                }
            }
            catch
            {
                // Any failure while opening, parsing or hashing reports GFileOpi.ERROR instead of
                // a message; an empty return means the file passed.
                return GFileOpi.ERROR;
            }
            return strMessage;
        }

        /// <summary>
        /// 加密字符串转换成Unicode码
        /// </summary>
        private string StringToUnicode(string value)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(value);
            
            StringBuilder stringBuilder = new StringBuilder();

            // Encoding.Unicode is little-endian UTF-16, so each character gives two bytes, low
            // byte first; writing bytes[i + 1] before bytes[i] yields four uppercase hex digits
            // per character, e.g. 'A' (bytes 41 00) becomes "0041".
            for (int i = 0; i < bytes.Length; i += 2)
            {
                stringBuilder.AppendFormat("{0}{1}", bytes[i + 1].ToString("X").PadLeft(2, '0'),
                    bytes[i].ToString("X").PadLeft(2, '0'));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// 数SQXML结构XML格式指标XML文件,生成PDF
        /// </summary>
        /// <param name="XMLPath">XML路径</param>
        /// <param name="AreaName">适用地区</param>
        /// <param name="OutPDF">PDF路径</param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile,
            string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Area 412700 delegates to a nine-string ConvertXML2PDF found by reflection on tp,
            // passing "DQCommon" first and an empty last argument; if tp has no such overload
            // nothing is produced and no error is raised.
            if (AreaName == "412700")
            {
                MethodInfo mi = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (mi != null)
                {
                    mi.Invoke(obj, new object[] { "DQCommon", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "" });
                }
            }
            else if (AreaName == "340100" || AreaName == "341200" || AreaName == "340800")
            {
                // The template folder is built from the startup directory, DQData\DQ, the context
                // area and XSD check area, then XMType and BiaoDuanType taken from AlvoRioQD.infor
                // rather than from the parameters, which are passed on separately.
                QingBiaoInfo xmldata = new ZtbQingBiaoProxy().ConvertQDPDF(System.Windows.Forms.Application.StartupPath
                    + @"\DQData\DQ\" + context.Area + @"\" + context.XSDCheckArea + @"\"
                    + AlvoRioQD.infor.XMType + @"\" + AlvoRioQD.infor.BiaoDuanType,
                    XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType,
                    context.XSDCheckArea, "DQCommon", "", 12000);

                if (!string.IsNullOrEmpty(xmldata.ErrorInfo))
                {
                    Golobal.Log.Error(xmldata.ErrorInfo);
                    throw new Exception(xmldata.ErrorInfo);
                }
            }
            else
            {
                // ExtFile is not forwarded, so the base conversion runs with its own default for
                // it.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
        }

        /// <summary>
        /// 安徽特殊检索描述信息处理
        /// </summary>
        /// <param name="AreaName">地区</param>
        /// <param name="XmlFilePath">XmlFilePath</param>
        /// <param name="clsDiQu">clsDiQu</param>
        /// <param name="clsProjectType">clsProjectType</param>
        /// <param name="strUseZBTempCode">strUseZBTempCode</param>
        /// <returns>XSD检索描述</returns>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // Order matters: a hand-set check folder in context.QDHandAreaPath wins over the area
            // code, and either of these returns before the local XSD check below runs.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                context.CustomNode = GetNodeByQDHashTable("工程名称");
                ZtbQingBiaoProxy service = new ZtbQingBiaoProxy();
                QingBiaoInfo xmldata;

                // When the lookup for "工程名称" gives nothing, the default name "工程（项目）名称" is used
                // for the check.
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    xmldata = service.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "工程（项目）名称");
                }
                else
                {
                    xmldata = service.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                // A service error is logged and rethrown as an Exception; otherwise the service
                // message is the check description returned to the caller.
                if (!string.IsNullOrEmpty(xmldata.ErrorInfo))
                {
                    Golobal.Log.Error(xmldata.ErrorInfo);
                    throw new Exception(xmldata.ErrorInfo);
                }
                return xmldata.Message;
            }
            else if (AreaName == "340100" || AreaName == "341200" || AreaName == "340800")
            {
                string strchufaPath = System.Windows.Forms.Application.StartupPath + @"\DQData\DQ\" + context.Area + @"\" + context.XSDCheckArea + @"\"
                    + AlvoRioQD.infor.XMType + @"\" + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable("工程名称");
                ZtbQingBiaoProxy servicehefei = new ZtbQingBiaoProxy();
                QingBiaoInfo xmldatahefei;

                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    xmldatahefei = servicehefei.CheckQDXSD(strchufaPath, XmlFilePath, "工程（项目）名称");
                }
                else
                {
                    xmldatahefei = servicehefei.CheckQDXSD(strchufaPath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(xmldatahefei.ErrorInfo))
                {
                    Golobal.Log.Error(xmldatahefei.ErrorInfo);
                    throw new Exception(xmldatahefei.ErrorInfo);
                }
                return xmldatahefei.Message;
            }


            // BiaoDuanTypeReset is read as "ProjectType:BiaoDuanType"; e.g. "2:3" with
            // clsProjectType "2" makes the check use section type "3", while a different project
            // type leaves clsBiaoDuanType unchanged.
            if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
            {
                string[] temp = context.BiaoDuanTypeReset.Split(':');

                if (temp[0] == clsProjectType)
                {
                    clsBiaoDuanType = temp[1];
                }
            }

            string strDescXML;
            AlvorioXSDCheck.FileXSDCheck checkxsd = new AlvorioXSDCheck.FileXSDCheck();
            List<string> checkError = checkxsd.CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType,
                clsBiaoDuanType, "DQCommon", strUseZBTempCode, "", "", "", out strDescXML);
            // The description method is invoked with a null target, so it is static, and it may be
            // absent for the area, in which case error texts are used as returned.
            MethodInfo mi = GetXSDCheckDescMethod(AreaName);
            string strResult = "";

            foreach (string item in checkError)
            {
                string strItem = item;
                if (mi != null)
                {
                    strItem = mi.Invoke(null, new object[] { "DQCommon", strItem }).ToString();
                }
                strResult = strResult + strItem + "\r\n";
            }
            // No errors gives an empty result; otherwise the XSD description is prepended,
            // followed by a "检索结果：" header and one error per CRLF-terminated line.
            if (strResult != "")
            {
                strResult = strDescXML + "检索结果：\r\n" + strResult;
            }

            return strResult;
        }
    }
}
