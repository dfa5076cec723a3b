/*
 * Validates a Jiangxi bill XML for area 242. It runs checks in a fixed order and returns the first
 * failure as a section-prefixed message, or "" when all pass. In turn it checks for a non-empty
 * project code, duplicate rows in FBTList and CSCLList, and duplicate or empty numbers and codes
 * in the change list and each change's attachments. It then compares the total amount against the
 * template copy dxply.eptc and finally checks the attachment settings. The private helpers only
 * inspect node lists and return message text; none of them changes the document.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._242

{
    /// <summary>
    /// 江西省的清单实现类
    /// </summary>
    [AreaIdent("242", "", "", "1", "", "JXSGZBWJ2")]
    class JiangXiSheng242Imp : QDCommon

    {
        /// <summary>
        /// Missing nodes or attributes cause null dereferences that are not caught here, so a
        /// structurally incomplete file throws to the caller.
        /// </summary>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {

            string clsResult;
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.Load(XMLPath);
            // Trim makes a code of only spaces count as empty.
            if (string.IsNullOrEmpty(xdoc.SelectSingleNode("/GCJS/GCInfo").Attributes["GC_BM"].Value.ToString().Trim()))
            {
                clsResult = "工程名称不能为空！";
                return clsResult;
            }
            // ChildNodes includes every child node, and CheckJXFJCL reads four attributes from
            // each, so every child must carry them.
            XmlNodeList nodelist_FBT = xdoc.SelectSingleNode("/GCJS/FBTList").ChildNodes;
            clsResult = CheckJXFJCL(nodelist_FBT);
            if (!string.IsNullOrEmpty(clsResult))
            {
                clsResult = "分部分项:" + clsResult;
                return clsResult;
            }
            nodelist_FBT = xdoc.SelectSingleNode("/GCJS/CSCLList").ChildNodes;
            clsResult = CheckJXFJCL(nodelist_FBT);
            if (!string.IsNullOrEmpty(clsResult))
            {
                clsResult = "措施项目:" + clsResult;
                return clsResult;
            }
            // This list is reused by CheckBmIsNull and the loop below, so it must still hold the
            // CXGCBggs nodes at that point.
            nodelist_FBT = xdoc.SelectNodes("/GCJS/CXGCBggsList/CXGCBggs");
            clsResult = CheckJXFJGC(nodelist_FBT);
            if (!string.IsNullOrEmpty(clsResult))
            {
                clsResult = "措施项目变更:" + clsResult;
                return clsResult;
            }
            clsResult = CheckBmIsNull(nodelist_FBT);
            if (!string.IsNullOrEmpty(clsResult))
            {
                clsResult = "措施项目变更:" + clsResult;
                return clsResult;
            }
            // Attachments are checked per change node, so the same attachment number under two
            // different changes is not reported.
            for (int i = 0; i < nodelist_FBT.Count; i++)
            {
                XmlNodeList _nodelist_FBT_FJ = nodelist_FBT[i].SelectNodes("FJs/FJ");
                clsResult = CheckJXFJGC(_nodelist_FBT_FJ);
                if (!string.IsNullOrEmpty(clsResult))
                {
                    clsResult = "措施项目变更附件:" + clsResult;
                    return clsResult;
                }
                clsResult = CheckBmIsNull(_nodelist_FBT_FJ);
                if (!string.IsNullOrEmpty(clsResult))
                {
                    clsResult = "措施项目变更附件:" + clsResult;
                    return clsResult;
                }
            }
            //校验合计
            if (string.IsNullOrEmpty(clsResult))
            {
                //dxply.eptc
                String path = AlvoRioQD.context.TemplateTmpPath + "dxply.eptc";
                // Only the last ZHB child that has a DQGSXXX node with the total attribute counts.
                // Children lacking it are skipped by the empty catch.
                XmlNodeList nodelist1 = xdoc.SelectSingleNode("/GCJS/ZHBInfo/ZHB").ChildNodes;
                String hetongsum = "";
                if (nodelist1.Count > 0)
                {
                    for (int nill_count = 0; nill_count < nodelist1.Count; nill_count++)
                    {
                        XmlNode nodedxply = nodelist1[nill_count];
                        try
                        {
                            hetongsum = nodedxply.SelectSingleNode("DQGSXXX").Attributes["DQGSXXX_XMZXKHTJ"].Value;
                        }
                        catch {
                        }
                    }
                }
                XmlDocument dxply = new XmlDocument();
                dxply.XmlResolver = null;
                // The comparison total is read from dxply.eptc in the temp template folder, which
                // must exist as XML with the same ZHB layout.
                dxply.Load(path);
                XmlNodeList nodedxply1 = dxply.SelectSingleNode("/GCJS/ZHBInfo/ZHB").ChildNodes;
                String changdong = "";
                if (nodedxply1.Count > 0)
                {
                    for (int nill_count = 0; nill_count < nodedxply1.Count; nill_count++)
                    {
                        XmlNode nodedxply = nodedxply1[nill_count];
                        try
                        {
                            changdong = nodedxply.SelectSingleNode("DQGSXXX").Attributes["DQGSXXX_XMZXKHTJ"].Value;
                        }
                        catch
                        {
                        }
                    }
                }
                // Totals are compared as decimals, so "1200.50" and "1200.5" match. If either
                // total was never found, its "" cannot be converted and the call throws.
                if (Convert.ToDecimal(changdong) != Convert.ToDecimal(hetongsum))
                {
                    clsResult = "上传的清单合计金额和项目合约中的工程造价合同金额不一致，请核实。";
                    return clsResult;
                }
                //验证附件
                clsResult = CheckFJQD(xdoc);
            }
            return clsResult;
        }

        /// <summary>
        /// Builds a key from the trimmed SBXMNUM, DLHJMS, GCLJZ and JLDW values joined with ";". "1
        /// ;A;2;m" and "1;A;2;m" therefore collide, and the first repeat is reported with its
        /// untrimmed values.
        /// </summary>
        private string CheckJXFJCL(XmlNodeList _tbnodelist)
        {
            string clsresult = string.Empty;
            Dictionary<string, string> FBT_hashtable = new Dictionary<string, string>();
            for (int i = 0; i < _tbnodelist.Count; i++)
            {
                XmlNode dr = _tbnodelist[i];
                string clsstrValue = "编号行：" + ((XmlAttribute)dr.Attributes["SBXMNUM"]).Value.ToString() + "行：" + ((XmlAttribute)dr.Attributes["DLHJMS"]).Value.ToString() + "行：" +
                    ((XmlAttribute)dr.Attributes["GCLJZ"]).Value.ToString() + "行：" + ((XmlAttribute)dr.Attributes["JLDW"]).Value.ToString();
                string clskey = ((XmlAttribute)dr.Attributes["SBXMNUM"]).Value.ToString().TrimEnd().TrimStart() + ";" +
                    ((XmlAttribute)dr.Attributes["DLHJMS"]).Value.ToString().TrimStart().TrimEnd() + ";" + ((XmlAttribute)dr.Attributes["GCLJZ"]).Value.ToString().TrimStart().TrimEnd() + ";" +
                    ((XmlAttribute)dr.Attributes["JLDW"]).Value.ToString().TrimStart().TrimEnd() + ";";
                string strtemp = null;
                FBT_hashtable.TryGetValue(clskey, out strtemp);
                // Stored values always start with a label, so an empty lookup result reliably
                // means the key has not been seen.
                if (string.IsNullOrEmpty(strtemp))
                {
                    FBT_hashtable.Add(clskey, clsstrValue);
                }
                else
                {
                    clsresult = clsstrValue + ",存在重复数据！";
                    return clsresult;
                }
            }
            return clsresult;
        }
        /// <summary>
        /// Number (SBXMNUM) and code (XMDM_EC) must each be unique on their own, compared
        /// untrimmed. The message quotes the first occurrence, for example "编号行：3,存在重复数据！".
        /// </summary>
        private string CheckJXFJGC(XmlNodeList _tbnodelist)
        {
            string clsresult = string.Empty;
            Dictionary<string, string> FBT_hashtable = new Dictionary<string, string>();
            Dictionary<string, string> FBT_hashtable2 = new Dictionary<string, string>();
            for (int i = 0; i < _tbnodelist.Count; i++)
            {
                XmlNode dr = _tbnodelist[i];
                string strxh = dr.Attributes["SBXMNUM"].Value.ToString();
                string strbm = dr.Attributes["XMDM_EC"].Value.ToString();
                string clsstrValue = "编号行：" + strxh;
                string clsstrValue2 = "编码行：" + strbm;
                string strtemp = null;
                FBT_hashtable.TryGetValue(strxh, out strtemp);
                if (string.IsNullOrEmpty(strtemp))
                {
                    FBT_hashtable.Add(strxh, clsstrValue);
                }
                else
                {
                    clsresult = strtemp + ",存在重复数据！";
                    return clsresult;
                }
                FBT_hashtable2.TryGetValue(strbm, out strtemp);
                if (string.IsNullOrEmpty(strtemp))
                {
                    FBT_hashtable2.Add(strbm, clsstrValue2);
                }
                else
                {
                    clsresult = strtemp + ",存在重复数据！";
                    return clsresult;
                }
            }
            return clsresult;
        }
        /// <summary>
        /// 验证表可能为空
        /// </summary>
        /// <param name="_tbnodelist">节点列表</param>
        /// <returns></returns>
        private string CheckBmIsNull(XmlNodeList _tbnodelist)
        {
            string clsresult = string.Empty;
            {
                for (int i = 0; i < _tbnodelist.Count; i++)
                {
                    string strxh = _tbnodelist[i].Attributes["XMDM_EC"].Value.ToString().Trim();
                    if (string.IsNullOrEmpty(strxh))
                    {
                        clsresult = clsresult + "XMDM_EC" + strxh + "不能为空！" + "\r\n";
                    }
                }
            }
            return clsresult;
        }
        /// <summary>
        /// FJSC must be one of the exact strings "1" to "11", so values like "02" or " 2" are
        /// rejected. Only "2" goes on to the path check, and every other allowed value passes.
        /// </summary>
        private string CheckFJQD(XmlDocument xdoc)
        {
            XmlNode fjNode = xdoc.SelectSingleNode("/GCJS/FJ");
            //非空验证FT_FJCLFS
            if (fjNode == null || fjNode.Attributes["FJSC"] == null)
            {//为非空字段，但不存在或没有该节点，则默认为单机导入工具（旧版）
                return "请使用新版单机版清单导入工具";
            }
            string strTemp = fjNode.Attributes["FJSC"].Value;
            if (strTemp != "1" && strTemp != "2" && strTemp != "3" && strTemp != "4" && strTemp != "5" && strTemp != "6" && strTemp != "7" && strTemp != "8" && strTemp != "9" && strTemp != "10" && strTemp != "11")
            {//取值错误，则默认为单机导入工具（旧版）
                return "请使用新版单机版清单导入工具";
            }
            if (!fjNode.Attributes["FJSC"].Value.Equals("2"))//不为文件上传，直接通过验证
            {
                return "";
            }
            // Only the first FJBW's FJLJ text is compared, and it must equal "STATICPATH" exactly.
            fjNode = xdoc.SelectSingleNode("/GCJS/FJ/FJBWList/FJBW/FJLJ");
            if (fjNode.InnerText.ToString() != "STATICPATH")
            {
                return "附件路径不正确，请使用电子签名单机工具清单生成。";
            }
            return "";
        }
    }
}
