/*
 * Checks an exported bill-of-quantities XML file before import and pulls configured values out of
 * it. QDImportCheck runs its checks in a fixed order and returns the message for the first rule
 * that fails, or an empty string if every check passes. The checks cover the format version,
 * per-section codes and names, unique section Uids, an account string matched against an embedded
 * list, section structure, and whether quantity formulas can be evaluated. GetQDItems reads the
 * file once as a stream and fills a map from configuration keyed by the current template code. It
 * also adds derived totals for templates 3017 and 3018.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._243
{
    [AreaIdent("145", "", "DQLiaoNing", "1", "", "")]
    class LiaoNing145Imp : QDCommon
    {
        /// <summary>
        /// Native helper that takes a string and returns a pointer to an ANSI string, which
        /// QDImportCheck reads back with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// Returns "" when the file is accepted, otherwise a user-facing message. Each step either
        /// returns early or falls through to the next, so later checks assume the earlier ones
        /// passed. Only XMLPath is read here.
        /// </summary>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string result = "";
            var ChargerVersion = context.QDVersion;
            string xmlChargeVersion = "";
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // With XmlResolver set to null, Load does not fetch external DTDs or entities
            // referenced by the file.
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            XmlNode xmlzhunbei = null;
            // The root element FBIS_Exchange_File_Root and its Version attribute must exist, or
            // this line throws instead of returning a message.
            xmlChargeVersion = xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value;
            // Element names are case-sensitive in XPath. Versions 2010, 2019.V1 and 2019.V2 use
            // Mid_Eva_Bsc, and any other version uses MID_EVA_BSC. The same version test is
            // repeated below whenever the section list is rebuilt.
            if (xmlChargeVersion.Equals("2010") || xmlChargeVersion.Equals("2019.V1") || xmlChargeVersion.Equals("2019.V2"))
            {
                xmlzhunbei = xmldoc.DocumentElement.SelectSingleNode("Mid_Eva_Bsc");
            }
            else
            {
                xmlzhunbei = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC");
            }
            string bdName = "";
            try
            {
                // If no section element was found, xmlzhunbei is null. The resulting exception is
                // turned into the generic format-error message.
                bdName = xmlzhunbei.Attributes["PrjName"].Value;
            }
            catch
            {
                return String.Format("清单数据xml格式错误，请核实清单数据。");
            }
            // The project's configured version (context.QDVersion) must equal the file's Version
            // string exactly. For example, "2019.V1" against "2019.V2" is rejected.
            if (!ChargerVersion.Equals(xmlChargeVersion))
            {
                if (ChargerVersion.Equals("2010") || ChargerVersion.Equals("2019.V1") || ChargerVersion.Equals("2019.V2"))
                {
                    return "招标文件：" + bdName + "的清标版本为" + ChargerVersion + "版本，投标文件清单是" + xmlChargeVersion + "版本，不能直接导入，请使用" + ChargerVersion + "版本的清单数据。";
                }
                else
                {
                    return "招标文件：" + bdName + "的清标版本是2010版本，投标文件清单版本不同，不能直接导入，请核实数据。";
                }
            }
            XmlNodeList listBd = null;
            listBd = xmldoc.DocumentElement.SelectNodes("MID_EVA_BSC");
            if (xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2010") || xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V1") || xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V2"))
            {
                listBd = xmldoc.DocumentElement.SelectNodes("Mid_Eva_Bsc");
            }
            for (int i = 0; i < listBd.Count; i++)
            {
                // Both attributes must be present on every section. An empty value returns at the
                // first offending section, and the code check comes before the name check.
                if (listBd[i].Attributes["ChPrjCode"].Value == "")
                {
                    return "清单项目编码为空";
                }
                if (listBd[i].Attributes["ChPrjName"].Value == "")
                {
                    return "清单项目名称为空";
                }
            }
            string strHashtable2 = "";
            XmlNodeList list1 = xmldoc.DocumentElement.SelectNodes(@"MID_EVA_BSC");
            if (xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2010") || xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V1") || xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V2"))
            {
                list1 = xmldoc.DocumentElement.SelectNodes("Mid_Eva_Bsc");
            }
            foreach (XmlElement node in list1)
            {
                // A section is rejected only when both Uid and BdUid are blank after trimming. One
                // non-blank value is enough to pass.
                if (string.IsNullOrEmpty(node.GetAttribute("Uid").Trim()) && string.IsNullOrEmpty(node.GetAttribute("BdUid").Trim()))
                {
                    return string.Format("招标数据下招标段信息不完整，请核实。");
                }
                // Duplicate detection is case-insensitive and uses a comma-delimited string. After
                // Uids "A1" and "b2" the string is ",a1,,b2,", so a later "B2" matches ",b2,". A
                // blank Uid that passed the check above is recorded as ",," and matched the same
                // way.
                if (strHashtable2.Contains("," + node.GetAttribute("Uid").ToLower() + ","))
                {
                    return string.Format("消息：招标数据下有重复的项目段，请核实数据。此标段为：" + node.GetAttribute("Uid") + "。");
                }
                strHashtable2 = (strHashtable2 + "," + node.GetAttribute("Uid").ToLower()) + ",";
            }
            // The Password attribute of the first section is passed through the native StringSet,
            // and its returned text is compared with the allowed names.
            string pwd = xmlzhunbei.Attributes["Password"].Value;
            pwd = Marshal.PtrToStringAnsi(StringSet(pwd));
            XmlDocument xmldoc1 = new XmlDocument();
            xmldoc1.LoadXml(Properties.Resources.开放接口授权码);
            // The embedded resource is parsed as XML. Under GroupsPassword, the element named
            // after the current area is selected, and then its Group whose Filedname is 2. If that
            // node is missing, the next loop throws.
            XmlNode xmlnodePassword = xmldoc1.SelectSingleNode("GroupsPassword/" + AlvoRioQD.GetProjectInfor().AreaName + "/Group[@Filedname=2]");
            string pwdSJ = "";
            bool bAccess = false;
            // Joins the Name attribute of every child Group entry into a comma list, trims the
            // trailing comma and splits it again.
            foreach (XmlNode node in xmlnodePassword.ChildNodes)
            {
                pwdSJ = pwdSJ + node.Attributes["Name"].Value + ",";
            }
            if (pwdSJ.EndsWith(","))
            {
                pwdSJ = pwdSJ.TrimEnd(',');
            }
            string[] strTmp = pwdSJ.Split(',');
            for (int k = 0; k < strTmp.Length; k++)
            {
                // Access is granted when the returned text contains any listed name as a
                // substring, not only when it equals one.
                if (pwd.Contains(strTmp[k]))
                {
                    bAccess = true;
                }
            }
            if (bAccess == false)
            {
                // Logs the rejected value before returning the account error.
                Golobal.Log.Error("解密系统获取当前账户为：" + pwd);
                return "预算软件账户错误";
            }
            // Tries MID_EVA_BSC first and falls back to Mid_Eva_Bsc only when the upper-case name
            // matches nothing.
            XmlNodeList nodeListBd = xmldoc.DocumentElement.SelectNodes("MID_EVA_BSC");
            if (nodeListBd.Count == 0)
            {
                nodeListBd = xmldoc.DocumentElement.SelectNodes(@"Mid_Eva_Bsc");
            }
            for (int m = 0; m < nodeListBd.Count; m++)
            {
                // This structure check is skipped for 2019.V1 and 2019.V2. For 2010 it queries
                // Mid_Eva_Bsc, and for any other version it queries MID_EVA_BSC.
                if (!xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V1") && !xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2019.V2"))
                {
                    if (xmldoc.SelectSingleNode("FBIS_Exchange_File_Root").Attributes["Version"].Value.Equals("2010"))
                    {
                        string bdUid = nodeListBd.Item(m).Attributes.GetNamedItem("Uid").Value;
                        XmlNode singleNode = xmldoc.DocumentElement.SelectSingleNode("Mid_Eva_Bsc[@Uid='" + bdUid + "']/Mid_Eva_PrjSumry");
                        XmlNode singleNode2 = xmldoc.DocumentElement.SelectSingleNode("Mid_Eva_Bsc[@Uid='" + bdUid + "']/Mid_Eva_Order");
                        // Within one section, Mid_Eva_PrjSumry may not coexist with Mid_Eva_Order.
                        // Mid_Eva_Order may not coexist with Mid_Eva_Answer or Mid_Eva_Props.
                        // Every such conflict returns the same message.
                        if (singleNode != null && singleNode2 != null)
                        {
                            return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                        }
                        if (singleNode2 != null)
                        {
                            if (xmldoc.DocumentElement.SelectSingleNode("Mid_Eva_Bsc[@Uid='" + bdUid + "']/Mid_Eva_Answer") != null)
                            {
                                return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                            }
                            if (xmldoc.DocumentElement.SelectSingleNode("Mid_Eva_Bsc[@Uid='" + bdUid + "']/Mid_Eva_Props") != null)
                            {
                                return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                            }
                        }
                    }
                    else
                    {
                        string bdUid = nodeListBd.Item(m).Attributes.GetNamedItem("Uid").Value;
                        XmlNode singleNode3 = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + bdUid + "']/Mid_Eva_PrjSumry");
                        XmlNode singleNode4 = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + bdUid + "']/Mid_Eva_Order");
                        if (singleNode3 != null && singleNode4 != null)
                        {
                            return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                        }
                        if (singleNode4 != null)
                        {
                            if (xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + bdUid + "']/Mid_Eva_Answer") != null)
                            {
                                return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                            }
                            if (xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + bdUid + "']/Mid_Eva_Props") != null)
                            {
                                return "消息：“项目工程量汇总表”和“工程项目核查意见”不能同时存在，需满足同类性，请核实招标数据。";
                            }
                        }
                    }
                }
            }
            // Only upper-case MID_EVA_BSC is selected here. For files that use Mid_Eva_Bsc the
            // list is empty, and the next two loops do not run.
            XmlNodeList xmlNodeList = xmldoc.DocumentElement.SelectNodes("MID_EVA_BSC");
            for (int num = 0; num < xmlNodeList.Count; num++)
            {
                string value = xmlNodeList.Item(num).Attributes.GetNamedItem("Uid").Value;
                XmlNode xmlNode2 = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + value + "']/Mid_Eva_BillPrj");
                // Every section must contain a Mid_Eva_BillPrj child. Its children are then
                // counted by type.
                if (xmlNode2 == null)
                {
                    return String.Format(@"招标文件中没有此分部工程的内容！");
                }
                int count0 = 0;
                int count1 = 0;
                int count11 = 0;
                int count2 = 0;
                int count21 = 0;
                int count22 = 0;
                for (int j = 0; j < xmlNode2.ChildNodes.Count; j++)
                {
                    string value2 = xmlNode2.ChildNodes.Item(j).Attributes.GetNamedItem("ChType").Value;
                    // ChType is parsed as a decimal, so a missing or non-numeric value throws.
                    // Types other than 1, 2, 3, 5, 7 and 8 are ignored.
                    decimal innerText3 = Convert.ToDecimal(value2);
                    if (innerText3 == 1)
                    {
                        count0++;
                    }
                    if (innerText3 == 2)
                    {
                        count1++;
                    }
                    if (innerText3 == 3)
                    {
                        count11++;
                    }
                    if (innerText3 == 5)
                    {
                        count2++;
                    }
                    if (innerText3 == 7)
                    {
                        count21++;
                    }
                    if (innerText3 == 8)
                    {
                        count22++;
                    }
                }
                // Each of the six counted types must occur exactly once, with the checks made in
                // this order. Two type-1 children give count0 = 2 and return the cover-page
                // message, just as zero would.
                if (count0 != 1)
                {
                    return String.Format("招标数据有分部工程单位工程中没有清单封面情况，请核实招标数据。");
                }
                if (count1 != 1)
                {
                    return "分部单位工程下没有总说明，请核实数据";
                }
                if (count11 != 1)
                {
                    return "分部单位工程下没有合同与组价说明，请核实招标数据。";
                }
                if (count2 != 1)
                {
                    return "分部单位工程下没有文件和资料清单，请核实招标数据。";
                }
                if (count21 != 1)
                {
                    return "分部单位工程下没有经济指标清单，请核实";
                }
                if (count22 != 1)
                {
                    return "分部单位工程下没有主要材料价格表，请核实招标数据。";
                }
            }
            for (int num3 = 0; num3 < xmlNodeList.Count; num3++)
            {
                string value = xmlNodeList.Item(num3).Attributes.GetNamedItem("Uid").Value;
                XmlNode xmlNode4 = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + value + "']/Mid_Eva_BillPrj");
                if (xmlNode4 == null)
                {
                    xmlNode4 = xmldoc.DocumentElement.SelectSingleNode("MID_EVA_BSC[@Uid='" + value + "']/Mid_Eva_BillPrj");
                }
                if (xmlNode4 == null)
                {
                    return String.Format(@"清单文件中分部分项工程子目错误，请核实！");
                }
                int num4 = 0;
                for (int n = 0; n < xmlNode4.ChildNodes.Count; n++)
                {
                    // Counts the children whose ChMulFlag is numerically 1. Values such as "1.0"
                    // also count.
                    if (Convert.ToDecimal(xmlNode4.ChildNodes.Item(n).Attributes.GetNamedItem("ChMulFlag").Value) == decimal.One)
                    {
                        num4++;
                    }
                }
                // A section may have at most one child flagged this way. Zero or one passes, and
                // two or more returns the message.
                if (num4 != 1 && num4 != 0)
                {
                    return String.Format(@"导出清单数据中有不是以分部或单位为单位的数据，请核实导出数据");
                }
            }
            // Looks up Mid_Eva_PrjSumry elements directly under the root. For each one, its BdUid
            // selects the bill projects with ChType '0503' under the matching Mid_Eva_Bsc. Each
            // project's Uid is then used as a Mid_Eva_Bsc Uid to find Mid_Eva_BillPrjDetail rows.
            XmlNodeList xmlNodeList1 = xmldoc.DocumentElement.SelectNodes("Mid_Eva_PrjSumry");
            // Single letters A to O may appear as variables in quantity formulas. The loop below
            // replaces each of them with 1 before the formula is evaluated.
            string[] strArray = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O" };
            for (int n = 0; n < xmlNodeList1.Count; n++)
            {
                string innerText1 = xmlNodeList1.Item(n).Attributes.GetNamedItem("BdUid").Value;
                XmlNodeList prjNodeList = xmldoc.DocumentElement.SelectNodes("Mid_Eva_Bsc[@Uid='" + innerText1 + "']/Mid_Eva_BillPrj[@ChType='0503']");
                for (int i = 0; i < prjNodeList.Count; i++)
                {
                    innerText1 = prjNodeList.Item(i).Attributes.GetNamedItem("Uid").Value;
                    XmlNodeList node2 = xmldoc.DocumentElement.SelectNodes("Mid_Eva_Bsc[@Uid='" + innerText1 + "']/Mid_Eva_BillPrjDetail");
                    for (int j = 0; j < node2.Count; j++)
                    {
                        foreach (XmlNode childNote in node2[j].ChildNodes)
                        {
                            // Normalises the formula before evaluation. It upper-cases the text,
                            // removes spaces, and maps full-width brackets and operators plus the
                            // × sign to their ASCII forms. For example, "a×（b＋2）" becomes
                            // "A*(B+2)".
                            string childvalue = childNote.Attributes["ChVolumeFormula"].Value.ToUpper();
                            childvalue = childvalue.Replace(" ", "");
                            childvalue = childvalue.Replace("（", "(");
                            childvalue = childvalue.Replace("＋", "+");
                            childvalue = childvalue.Replace("－", "-");
                            childvalue = childvalue.Replace("／", "/");
                            childvalue = childvalue.Replace("×", "*");
                            childvalue = childvalue.Replace("）", ")");
                            if (childvalue != "")
                            {
                                // Splits on the operators and brackets. For "A*(B+2)" the tokens A
                                // and B are found in strArray, so the formula becomes "1*(1+2)".
                                string[] strprjarray = childvalue.Split('+', '-', '*', '/', '(', ')');
                                for (int k = 0; k < strprjarray.Length; k++)
                                {
                                    if (Array.IndexOf(strArray, strprjarray[k]) != -1)
                                    {
                                        childvalue = childvalue.Replace(strprjarray[k], "1");
                                    }
                                }
                                BiaoJiaCalc d = new BiaoJiaCalc();
                                try
                                {
                                    // The rounded value is not stored. Any exception from
                                    // BiaoJiaCalc.GetValue or from the decimal conversion logs an
                                    // error and returns the formula message.
                                    decimal num3 = Math.Round(Convert.ToDecimal(d.GetValue(childvalue)), 2, MidpointRounding.AwayFromZero);
                                }
                                catch
                                {
                                    Golobal.Log.Error("漏项计算工程量表达式有误，需修改方可导入！请按照表达式规则去计算。");
                                    return String.Format(@"清单文件中工程数量表达式有问题或为空，请核实。");
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds outMap from configuration entries whose key starts with MID_EVA_BILLPRJ_DETAIL
        /// and ends in "-" plus the current template code. Each entry names an element and an
        /// attribute to read from the file at filePath.
        /// </summary>
        public override void GetQDItems(string filePath, out Dictionary<string, string> outMap)
        {
            outMap = new Dictionary<string, string>();
            var hashJLtable = new Dictionary<string, string>();
            Dictionary<string, string[]> dictUserConfig = GetQDHashTable("");
            string attrValue = "";
            Dictionary<string, string> dictColName_BillPrjDetail = new Dictionary<string, string>();
            Dictionary<string, string[]> dictColInfo = new Dictionary<string, string[]>();
            decimal isParentNumberAll = decimal.Zero;
            foreach (KeyValuePair<string, string[]> kv in dictUserConfig)
            {
                // The template code is the text after the last '-' of the key. The key is stored
                // without that suffix, so two entries that differ only in template code would
                // clash on Add.
                if (kv.Key.StartsWith("MID_EVA_BILLPRJ_DETAIL") && kv.Key.Substring(kv.Key.LastIndexOf('-') + 1) == AlvoRioQD.GetProjectInfor().UseZBTempCode)
                {
                    dictColInfo.Add(kv.Key.Substring(0, kv.Key.LastIndexOf('-')), kv.Value);
                }
            }
            foreach (KeyValuePair<string, string[]> colInfo in dictColInfo)
            {
                if (colInfo.Key.StartsWith("MID_EVA_BILLPRJ_DETAIL"))
                {
                    // Value[0] is an element path, and only its last '/' segment is kept as the
                    // element name. Value[1] becomes the lookup key. A repeated Value[1] makes Add
                    // throw ArgumentException.
                    if (colInfo.Value[0].Contains("/"))
                    {
                        dictColName_BillPrjDetail.Add(colInfo.Value[1], colInfo.Value[0].Split('/')[colInfo.Value[0].Split('/').Length - 1]);
                    }
                    else
                    {
                        dictColName_BillPrjDetail.Add(colInfo.Value[1], colInfo.Value[0]);
                    }
                }
            }
            if (dictColName_BillPrjDetail.Count != 0)
            {
                // Reads the file as a forward-only stream, so elements are handled in document
                // order without building a DOM.
                XmlReader reader = XmlReader.Create(filePath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        foreach (var item in dictColName_BillPrjDetail)
                        {
                            if (reader.Name == item.Value)
                            {
                                // The part of the key before its last '-' names the attribute to
                                // read. An absent attribute yields null. If a configured element
                                // occurs more than once, the second Add throws.
                                attrValue = reader[item.Key.Substring(0, item.Key.LastIndexOf('-'))];
                                hashJLtable.Add(item.Key, attrValue);
                            }
                        }
                        if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "3017" || AlvoRioQD.GetProjectInfor().UseZBTempCode == "3018")//计算漏项价
                        {
                            // For templates 3017 and 3018, sums OrigTotalPrice over
                            // Mid_Eva_AnswerDetail elements whose IsParent is exactly the string
                            // "false". decimal.Parse uses the current culture and throws on empty
                            // or invalid text.
                            if (reader.Name == "Mid_Eva_AnswerDetail" && reader.HasAttributes && reader.GetAttribute("IsParent") == "false")
                            {
                                isParentNumberAll += decimal.Parse(reader.GetAttribute("OrigTotalPrice"));
                            }
                        }
                    }
                }
                reader.Close();
            }
            foreach (KeyValuePair<string, string> item in hashJLtable)
            {
                // Output keys are the part after the last '-' of each lookup key, so two lookup
                // keys that share that suffix make Add throw.
                outMap.Add(item.Key.Substring(item.Key.LastIndexOf('-') + 1), item.Value);
            }
            if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "3017" || AlvoRioQD.GetProjectInfor().UseZBTempCode == "3018")//漏项报价
            {
                // Requires the keys tPriceL, ChProvisionalPrice and ChProjectDayWorkFee to have
                // been filled from the file, or it throws KeyNotFoundException. For example, 1000
                // − 200 − 50 gives "750".
                string leakCountMoney = (decimal.Parse(outMap["tPriceL"]) - decimal.Parse(outMap["ChProvisionalPrice"]) - decimal.Parse(outMap["ChProjectDayWorkFee"])).ToString();
                outMap.Add("ChLeakCountMoney", leakCountMoney);
                // A zero total, including the case where no child answer rows were found, is
                // stored as an empty string rather than "0".
                outMap.Add("PropIsParentNumberALLPrice", isParentNumberAll == decimal.Zero ? "" : isParentNumberAll.ToString());
            }
        }
    }
}
