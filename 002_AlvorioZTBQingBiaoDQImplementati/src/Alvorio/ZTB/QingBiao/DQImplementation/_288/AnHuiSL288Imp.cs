/*
 * Handles import checking, PDF printing and bill XML validation for the area tagged "288",
 * choosing each step by the project's area name. The import check reads the GUID of a ProjectInfo
 * element from the resolved file and passes it through the native StringSet function. It then
 * compares the returned text with auth_code values from an embedded resource and returns "" on a
 * match or a short code string otherwise. The PDF and validation overrides build a template folder
 * from the start path, context.Area, a year folder picked by area name, context.XSDCheckArea and
 * the project's XMType and BiaoDuanType. They hand that folder to ZtbQingBiaoProxy and turn any
 * ErrorInfo into a logged exception, and areas not matched fall back to the base class or a local
 * XSD checker.
 */
using AlvorioXSDCheck;

using Alvorio.ZTB.QingBiao.Common;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._288
{
    /// <summary>
    /// 安徽
    /// </summary>
    [AreaIdent("288", "", "", "3", "", "")]
    class AnHuiSL288Imp : QDCommon
    {
        /// <summary>
        /// Native import; QDImportCheck reads the returned pointer as an ANSI string.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 导入校验,防止篡改XSD
        /// </summary>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // Only these four area names are checked; any other area returns at once with the same
            // empty string a successful match produces.
            if (!AlvoRioQD.GetProjectInfor().AreaName.Equals("Anhui2021") && !AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2021YIXGreen") && !AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2021YIXRed") && !AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2022Green"))
            {
                return "";
            }
            string ret = "";
            string strCA = "";

            // XMLPath is replaced by the file GetEconTBFile returns for the current QDType, so the
            // GUID is read from that file rather than from the path passed in.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(TBContext.context.QDType), XMLPath, TBContext.Econ.TB);
            // Any exception from reading the file, the native call or the resource lookup ends the
            // method with "5".
            try
            {
                // Streams through the whole document; if several ProjectInfo elements carry a GUID
                // the last one wins, and with none strCA stays "".
                using (XmlReader xmlReader = XmlReader.Create(XMLPath))
                {
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (xmlReader.Name)
                            {
                                case "ProjectInfo":
                                    if (xmlReader["GUID"] != null)
                                    {
                                        strCA = xmlReader["GUID"].ToString();
                                    }
                                    break;
                            }
                        }
                    }
                    xmlReader.Close();
                }
                // The GUID passes through the native function, and its returned text, not the GUID
                // itself, is what gets matched against the codes.
                string name = Marshal.PtrToStringAnsi(StringSet(strCA));
                bool bMatch = false;
                XmlDocument doc = new XmlDocument();
                // The embedded resource holds rows keyed by auth_name, each with a country child
                // whose children carry auth_code attributes.
                doc.LoadXml(Properties.Resources.开放接口授权码);
                // For each of the four areas admitted above, one of the two lookups below replaces
                // this result: Anhui2021 reads the row named Anhui2021 followed by "2", and the
                // three sl areas read the row named Anhui2021.
                XmlNode node = doc.SelectSingleNode("/msg/row[@auth_name='" + AlvoRioQD.GetProjectInfor().AreaName + "']/country");
                if (AlvoRioQD.GetProjectInfor().AreaName.Equals("Anhui2021"))
                {
                    node = doc.SelectSingleNode("/msg/row[@auth_name='" + AlvoRioQD.GetProjectInfor().AreaName + "2']/country");
                }
                if (AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2021YIXGreen") || AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2021YIXRed") || AlvoRioQD.GetProjectInfor().AreaName.Equals("sl2022Green"))
                {
                    node = doc.SelectSingleNode("/msg/row[@auth_name='Anhui2021']/country");
                }
                string Authorization = "";
                // If no row matches, node is null and this loop throws; a child without auth_code
                // also throws, and both end in the "5" result.
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Codes are joined with commas, e.g. codes A and B give "A,B,", which the trim
                    // below turns into "A,B".
                    Authorization = Authorization + child.Attributes["auth_code"].Value + ",";
                }
                if (Authorization.EndsWith(","))
                {
                    Authorization = Authorization.TrimEnd(',');
                }
                // The check passes if the native result contains any one code as a substring; it
                // needs no exact match.
                foreach (string c in Authorization.Split(','))
                {
                    if (name.Contains(c))
                    {
                        bMatch = true;
                    }
                }
                // Without a match, Anhui2021 returns "6" and the sl areas return "7", and the
                // native result is written to the error log.
                if (!bMatch)
                {
                    if (AlvoRioQD.GetProjectInfor().AreaName.Equals("Anhui2021"))
                    {
                        ret = "6";
                    }
                    else
                    {
                        ret = "7";
                    }
                    Alvorio.ZTB.QingBiao.Common.Golobal.Log.Error("授权码-" + name);
                }
            }
            catch { return "5"; }
            return ret;
        }

        /// <summary>
        /// 打印文件
        /// </summary>
        public override void ConvertXML2PDF(object obj, System.Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // The branches differ only in the year folder: Anhui2020 uses "2020", Anhui2021
            // "2021", the three sl areas "sl2021", and top and sl2022Yellow "sl2022".
            if (AreaName == "Anhui2020")
            {
                // The folder is built from AlvoRioQD.infor.XMType and BiaoDuanType, not from the
                // XMType and BiaoDuanType parameters, which are passed to the proxy separately.
                QingBiaoInfo Info = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy().ConvertQDPDF(Application.StartupPath + "\\Template\\" + context.Area + "\\2020\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "dotnet", "", 12000);
                // A non-empty ErrorInfo from the proxy is logged and then thrown, so callers see
                // conversion failures as exceptions.
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
            }
            else if (AreaName == "Anhui2021")
            {
                QingBiaoInfo Info = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy().ConvertQDPDF(Application.StartupPath + "\\Template\\" + context.Area + "\\2021\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "dotnet", "", 12000);
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
            }
            else if (AreaName == "sl2021YIXGreen" || AreaName == "sl2021YIXRed" || AreaName == "sl2022Green")
            {
                QingBiaoInfo Info = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy().ConvertQDPDF(Application.StartupPath + "\\Template\\" + context.Area + "\\sl2021\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "dotnet", "", 12000);
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
            }
            else if (AreaName == "top" || AreaName == "sl2022Yellow")
            {
                QingBiaoInfo Info = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy().ConvertQDPDF(Application.StartupPath + "\\Template\\" + context.Area + "\\sl2022\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "dotnet", "", 12000);
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
            }
            else
            {
                // Any other area name goes to the base implementation, and ExtFile is not passed
                // along.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
        }

        /// <summary>
        /// 校验清单
        /// </summary>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A set QDHandAreaPath takes priority over every area name and is used directly as the
            // standard folder.
            if (!string.IsNullOrEmpty(TBContext.context.QDHandAreaPath))
            {
                // The XSD entry from the hash table is stored in the shared context.CustomNode;
                // when it is empty the proxy is given "dotnet" in its place.
                context.CustomNode = GetNodeByQDHashTable("XSD");
                Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy Proxy = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy();
                Alvorio.ZTB.QingBiao.Common.QingBiaoInfo Info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    Info = Proxy.CheckQDXSD(TBContext.context.QDHandAreaPath, XmlFilePath, "dotnet");
                }
                else
                {
                    Info = Proxy.CheckQDXSD(TBContext.context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
                // On success the proxy's Message is returned; errors were already thrown above.
                return Info.Message;
            }
            else if (AreaName == "Anhui2020")
            {
                string CheckStandardFilePath = Application.StartupPath + "\\Template\\" + context.Area + "\\2020\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable("XSD");
                Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy Proxy = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy();
                Alvorio.ZTB.QingBiao.Common.QingBiaoInfo Info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, "dotnet");
                }
                else
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
                return Info.Message;
            }
            else if (AreaName == "Anhui2021")
            {
                string CheckStandardFilePath = Application.StartupPath + "\\Template\\" + context.Area + "\\2021\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable("XSD");
                Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy Proxy = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy();
                Alvorio.ZTB.QingBiao.Common.QingBiaoInfo Info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, "dotnet");
                }
                else
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
                return Info.Message;
            }
            else if (AreaName == "sl2021YIXGreen" || AreaName == "sl2021YIXRed" || AreaName == "sl2022Green")
            {
                string CheckStandardFilePath = Application.StartupPath + "\\Template\\" + context.Area + "\\sl2021\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable("XSD");
                Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy Proxy = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy();
                Alvorio.ZTB.QingBiao.Common.QingBiaoInfo Info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, "dotnet");
                }
                else
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
                return Info.Message;
            }
            else if (AreaName == "top")
            {
                string CheckStandardFilePath = Application.StartupPath + "\\Template\\" + context.Area + "\\sl2022\\" + context.XSDCheckArea + "\\" + AlvoRioQD.infor.XMType + "\\" + AlvoRioQD.infor.BiaoDuanType;
                context.CustomNode = GetNodeByQDHashTable("XSD");
                Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy Proxy = new Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy();
                Alvorio.ZTB.QingBiao.Common.QingBiaoInfo Info;
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, "dotnet");
                }
                else
                {
                    Info = Proxy.CheckQDXSD(CheckStandardFilePath, XmlFilePath, context.CustomNode);
                }
                if (!string.IsNullOrEmpty(Info.ErrorInfo))
                {
                    Golobal.Log.Error(Info.ErrorInfo);
                    throw new Exception(Info.ErrorInfo);
                }
                return Info.Message;
            }
            else
            {
                //获取工程类型、标段类型代码
                string chkBiaoDuanCode = "";
                // BiaoDuanTypeReset has the form "projectType:biaoDuanType"; e.g. "A:B" with
                // clsProjectType "A" replaces clsBiaoDuanType with "B". A value without a colon
                // makes reset[1] throw.
                if (!string.IsNullOrEmpty(context.BiaoDuanTypeReset))
                {
                    string[] reset = context.BiaoDuanTypeReset.Split(':');
                    if (reset[0] == clsProjectType)
                    {
                        clsBiaoDuanType = reset[1];
                    }
                }
                AlvorioXSDCheck.FileXSDCheck xsdCheck = new AlvorioXSDCheck.FileXSDCheck();
                // The local checker returns a list of error messages and supplies the resolved
                // segment code through chkBiaoDuanCode.
                List<string> lsErr = xsdCheck.CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, string.Empty, strUseZBTempCode, "", "", "", out chkBiaoDuanCode);
                // When this lookup returns null, messages are kept as they are; otherwise each one
                // is passed through the static method with "dotnet".
                MethodInfo getDescMethod = GetXSDCheckDescMethod(AreaName);
                string result = "";
                foreach (string info in lsErr)
                {
                    string t = info;
                    if (getDescMethod != null)
                    {
                        t = getDescMethod.Invoke(null, new object[] { "dotnet", t }).ToString();
                    }

                    // Each message ends with a tab and a newline.
                    result += t + "\t\n";
                }

                // An empty error list returns ""; otherwise the text is prefixed with the segment
                // code and a header line.
                if (result != "")
                {
                    result = chkBiaoDuanCode + "\r\n验证未通过:\r\n" + result;
                }
                return result;
            }
        }
    }
}
