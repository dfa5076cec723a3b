/*
 * Extends the shared HTML editing form for templates whose body is described by an XML control
 * list, which is kept in the current template's ZhengWenContent table. When the browser finishes
 * loading, the form tints controls according to their Mark prefix and restores saved values from
 * the attachment table. It then runs page scripts and fills the evaluation-method, opening-method
 * and qualification fields from the database. On save, GetFormData also writes the values of
 * controls tied to BiaoDuanInfoEx rows marked 'forSZ' back to that table, so those rows follow the
 * page. A page element is found by adding the prefix "ctl00_ContentPlaceHolder1_EB" to the id of
 * an XML node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Charge;
using BrivoFen.Bizlogic.CheckAPI;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using static BrivoFen.Bizlogic.ProcessEventArgs;
using BrivoFen.Bizlogic.UIComponent;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUIAttribute(true)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class frmHtmEdit : BrivoFen.UI.frmHtmEdit
    {
        /// <summary>
        /// Order matters here: tinting, then restoring saved values, then scripts, and SetPBBFData
        /// last. Because SetPBBFData runs after AutoFillForm, its values replace saved ones for any
        /// matching Mark. The overlay and progress bar cover the whole sequence.
        /// </summary>
        public override void wbMain_Completed(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (wbMain.ReadyState != WebBrowserReadyState.Complete) return;
            // Skips completion events from frames, so the initialisation runs only for the
            // top-level document.
            if (e.Url.ToString() != wbMain.Url.ToString()) return;
            ShowOpaqueLayer(pnlMain, 125, true);
            GlobalCache.Instance.OnInitProcessBar("页面加载", "加载中", 100, 20, SowType.TimerSow);
            InitExistedData();
            //init history data
            string ClientType = Convert.ToString(param["FileCode"]);
            string where = " and ClientGuid='" + this.ClientGuid.Replace("'", "''") +
                           "' and ClientType='" + ClientType.Replace("'", "''") +
                           "' ";
            DB_ZHGL_AttachInfo_YeWu dbAttachInfo = new DB_ZHGL_AttachInfo_YeWu();
            // Saved content is read and applied only if a matching attachment row exists.
            if (dbAttachInfo.Select(where).Count > 0)
            {
                byte[] bf = (byte[])dbAttachInfo.GetContentByClientGuidClientType(this.ClientGuid, ClientType);
                AutoFillForm(bf);
            }
            // The page script functions run only after the saved values are in place.
            wbMain.Document.InvokeScript("createTable", new object[] { 2, 3 });

            this.wbMain.Document.InvokeScript("refreshInputHint");
            wbMain.Document.InvokeScript("highLight");
            //设置评标办法值
            SetPBBFData();
            // Set only after every step above has finished.
            isLoadComplete = true;
            BrivoFen.Bizlogic.Component.GlobalCache.Instance.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// Tints page controls by Mark after the base initialisation. A Mark containing "zdhq_" or
        /// "zbdl_" gets rgb(184,204,228), and one containing "zbr_" gets rgb(230,184,183). A Mark
        /// containing two of these gets both styles appended, so the last one applied takes effect.
        /// </summary>
        protected override void InitExistedData()
        {
            // Blocks the calling thread for one second before the base initialisation.
            Thread.Sleep(1000);
            base.InitExistedData();
            // Requires at least one ZhengWenContent row; an empty or missing DSContent means no
            // tinting at all.
            byte[] xmldata = BrivoFen.Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as Byte[];
            if (xmldata == null || xmldata.Length == 0) return;
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(new MemoryStream(xmldata));
            foreach (XmlNode node in xdoc.ChildNodes[0])
            {
                // sysTableName is read only for Control nodes because of short-circuiting.
                // Controls whose sysTableName equals this marker, and nodes without a Mark, are
                // skipped.
                if (node.Name == "Control" && node.Attributes["sysTableName"].Value.ToLower() == "□")
                {

                }
                else if (node.Attributes["Mark"] == null)
                {

                }
                else
                {
                    // A missing page element or id attribute throws here, and the exception is
                    // discarded, so that node simply stays untinted.
                    try
                    {
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower().Contains("zdhq_"))
                        {
                            this.wbMain.Document.GetElementById("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value).Style += ";background:rgb(184,204,228)";
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower().Contains("zbr_"))
                        {
                            this.wbMain.Document.GetElementById("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value).Style += ";background:rgb(230,184,183)";
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower().Contains("zbdl_"))
                        {
                            this.wbMain.Document.GetElementById("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value).Style += ";background:rgb(184,204,228)";
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            }

        }

        /// <summary>
        /// Fills the page from the database in three passes over the template controls. First each
        /// 'forSZ' key's value goes into controls whose Mark equals the KeyName. Then the
        /// opening-method sentence is written, chosen by envelope type. Finally the
        /// evaluation-method name and the numbered qualification list are written.
        /// </summary>
        private void SetPBBFData()
        {
            string TemplateCode = GlobalCache.Instance.CurTemplate.TemplateCode;
            string sKBType = "";
            DBHelper dbhelper = new DBHelper();
            // Only the first parameter row for this client decides the evaluation method below.
            DataView PBBFData = dbhelper.Query("select * from PingBiao_Parameter where ClientGuid='" + this.ClientGuid.Replace("'", "''") + "'").Tables[0].DefaultView;
            // Type-5 score items for the client. The XH-0 expression makes the database sort by
            // number rather than by text, so 2 comes before 10.
            DataTable pfdList = new DB_PingBiao_PFD().GetList("PFDType =5 and ClientGuid = '" + this.ClientGuid.Replace("'", "''") + "' order by (XH-0) asc").Tables[0];
            byte[] xmldata = BrivoFen.Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as Byte[];
            if (xmldata == null || xmldata.Length == 0) return;
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(new MemoryStream(xmldata));
            string controlarr = "";
            string keyname = "";
            // The KeyName is compared with each Mark case-insensitively, and the stored KeyValue
            // is pushed into every matching control.
            DataView dv = new DBHelper().Query_Table("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal = 'forSZ'").DefaultView;
            if (dv.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    keyname = drv["KeyName"].ToString();
                    controlarr = drv["KeyValue"].ToString();
                    foreach (XmlNode node in xdoc.ChildNodes[0])
                    {
                        if (node.Name == "Control" && node.Attributes["sysTableName"].Value.ToLower() == "□")
                        {

                        }
                        else if (node.Attributes["Mark"] == null)
                        {

                        }
                        else
                        {
                            try
                            {
                                if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == keyname.ToLower())
                                {
                                    SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, controlarr);
                                }
                            }
                            catch (Exception ex)
                            {
                                MsgBox.ShowError(node.Attributes["sysTableName"].Value.ToLower() + node.Attributes["id"].Value.ToLower() + ex);
                            }
                        }

                    }
                }
            }

            string ZzyqInfo = "";
            // Numbers the items from 1, e.g. rows A/x and B/y give "1.A：x\r\n2.B：y\r\n". No rows
            // give an empty string, and that empty string is still written below, except for
            // ylx_zigetiaojiao when CheckFB is true.
            for (int i = 0; i < pfdList.Rows.Count; i++)
            {
                ZzyqInfo = ZzyqInfo + (i + 1).ToString() + "." + pfdList.Rows[i]["PFDName"].ToString() + "：" + pfdList.Rows[i]["PFDRemark"].ToString() + "\r\n";
            }

            string KBNodeInfo = "";
            //===开标==
            if ((PBBFData.Count > 0))
            {
                // Codes with the SXF prefix set sKBType "1" (double envelope), the other
                // bid-evaluation codes set "0", and the two qualification-review codes leave it
                // empty, so no opening sentence is written. The _ZL codes and unknown codes take
                // BidName through ShowNote. With no parameter row, both values stay empty.
                switch (PBBFData[0]["PingBiaoBF"].ToString())
                {
                    case "ZHPGF_SZ":
                        KBNodeInfo = "综合评估法"; sKBType = "0";
                        break;
                    case "ZDTBJF_SZ":
                        KBNodeInfo = "经评审的最低投标价法"; sKBType = "0";
                        break;
                    case "ZGTBJF_SZ":
                        KBNodeInfo = "经评审的最高投标价法"; sKBType = "0";
                        break;
                    case "SZZGYSHGZ[ZS]":
                        KBNodeInfo = "资格审查办法（合格制）";
                        break;
                    case "SZZGYSYXSLZ[ZS]":
                        KBNodeInfo = "资格审查办法（有限数量制）";
                        break;
                    case "SXFZHPGF_SZ":
                        KBNodeInfo = "综合评估法"; sKBType = "1";
                        break;
                    case "SXFZDTBJF_SZ":
                        KBNodeInfo = "经评审的最低投标价法"; sKBType = "1";
                        break;
                    case "SXFZGTBJF_SZ":
                        KBNodeInfo = "经评审的最高投标价法"; sKBType = "1";
                        break;
                    case "ZDTBJF_ZL":
                        KBNodeInfo = ShowNote(PBBFData[0]["PingBiaoBF"].ToString()); sKBType = "0";
                        break;
                    case "SXFZDTBJF_ZL":
                        KBNodeInfo = ShowNote(PBBFData[0]["PingBiaoBF"].ToString()); sKBType = "1";
                        break;
                    default:
                        KBNodeInfo = ShowNote(PBBFData[0]["PingBiaoBF"].ToString()); sKBType = "";
                        break;
                }
            }
            foreach (XmlNode node in xdoc.ChildNodes[0])
            {
                if (node.Name == "Control" && node.Attributes["sysTableName"].Value.ToLower() == "□")
                {

                }
                else if (node.Attributes["Mark"] != null)
                {
                    // The opening-method write has its own try block, so a failure there is only
                    // logged and does not stop the Mark checks that follow.
                    try
                    {
                        // Unlike the other Marks, this match is case-sensitive.
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.Equals("zbr_kbfs"))
                        {
                            if (sKBType.Equals("1"))
                            {
                                string value = "采用双信封开标方式，第一信封（商务文件和技术文件）先开标；第一信封评审完成后，第二信封（报价文件）开标。";
                                SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, value);
                            }
                            else if (sKBType.Equals("0"))
                            {
                                string value = "采用单信封开标方式，投标报价文件、商务文件和技术文件同时开标。";
                                SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalCache.Instance.Log.Info(ex);
                    }
                    try
                    {
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == ("zbr_pbbf").ToLower())
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, KBNodeInfo);
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == ("zdhq_pbbf").ToLower())
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, KBNodeInfo);
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == ("zbr_zzyq").ToLower())
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, ZzyqInfo);
                        }

                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == ("zbdl_zzyq").ToLower())
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, ZzyqInfo);
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == ("zbdl_zgyq").ToLower())
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, ZzyqInfo);
                        }
                        if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == "ylx_zigetiaojiao".ToLower())
                        {
                            // When CheckFB is true, an empty list leaves the control's current
                            // value alone; otherwise the list is written even if it is empty.
                            if (new QUAROVOExpandMenthod().CheckFB())
                            {
                                if (!string.IsNullOrEmpty(ZzyqInfo))
                                {
                                    SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, ZzyqInfo);
                                }
                            }
                            else
                            {
                                SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, ZzyqInfo);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(node.Attributes["sysTableName"].Value.ToLower() + node.Attributes["id"].Value.ToLower() + ex);
                    }
                }

            }

        }

        /// <summary>
        /// Returns the base form data, after copying the page value of each 'forSZ' control back
        /// into BiaoDuanInfoEx. Without template XML it returns the base data untouched and updates
        /// nothing.
        /// </summary>
        public override MemoryStream GetFormData()
        {
            byte[] xmldata = BrivoFen.Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as Byte[];
            if (xmldata == null || xmldata.Length == 0) return base.GetFormData();
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(new MemoryStream(xmldata));
            MemoryStream ms = base.GetFormData();
            XmlDocument xdoc1 = new XmlDocument();
            // Saved elements are searched under the document's second child node, each keyed by
            // its full page id.
            xdoc1.Load(ms);
            string key = "";
            DataView dv = new DBHelper().Query_Table("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal = 'forSZ'").DefaultView;
            if (dv.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    key = drv["KeyName"].ToString();
                    string controlarr = drv["KeyValue"].ToString();
                    foreach (XmlNode node in xdoc.ChildNodes[0])
                    {
                        if (node.Name == "Control" && node.Attributes["sysTableName"].Value.ToLower() == "□")
                        {

                        }
                        else if (node.Attributes["Mark"] == null)
                        {

                        }
                        else
                        {
                            try
                            {
                                if (node.Name == "Control" && node.Attributes["Mark"].Value.ToLower() == key.ToLower())
                                {
                                    foreach (XmlNode node1 in xdoc1.ChildNodes[1])
                                    {
                                        if (node1.Attributes["id"].Value.ToString() == "ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value)
                                        {
                                            // The update is keyed by the KeyName as stored and by
                                            // ExternVal 'forSZ'; a key that matches no control, or
                                            // an id missing from the form data, leaves its row
                                            // unchanged.
                                            new DBHelper().ExecuteSql("update BiaoDuanInfoEx set KeyValue='" + node1.Attributes["value"].Value.ToString().Replace("'", "''") + "' where KeyName='" + key.Replace("'", "''") + "'" + "and ExternVal='forSZ'");

                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MsgBox.ShowError(node.Attributes["sysTableName"].Value.ToLower() + node.Attributes["id"].Value.ToLower() + ex);
                            }
                        }

                    }
                }
            }
            return ms;
        }

        /// <summary>
        /// Applies saved form XML to the page by element id. Children of the document's second
        /// child node that match no element are skipped, and so are tags other than input, select
        /// and textarea.
        /// </summary>
        public override void AutoFillForm(byte[] formData)
        {

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(new MemoryStream(formData));
            foreach (XmlNode node in xdoc.ChildNodes[1].ChildNodes)
            {
                HtmlElement domEntity = wbMain.Document.GetElementById(node.Attributes["id"].Value);

                if (domEntity != null)
                {
                    switch (domEntity.TagName.ToLower())
                    {
                        case "input":
                            switch (domEntity.GetAttribute("type").ToLower())
                            {
                                case "text":
                                    domEntity.SetAttribute("value", node.Attributes["value"].Value);
                                    if (domEntity.GetAttribute("RichText") == "true")
                                    {
                                        // A rich-text input also shows its value in a sibling div,
                                        // e.g. "ctl00_ContentPlaceHolder1_EB12" maps to
                                        // "ctl00_ContentPlaceHolder1_div12"; the div is skipped if
                                        // it is absent.
                                        string divid = node.Attributes["id"].Value.Replace("_EB", "_div");
                                        HtmlElement divEntity = wbMain.Document.GetElementById(divid);
                                        if (divEntity != null)
                                        {
                                            divEntity.InnerHtml = node.Attributes["value"].Value;
                                        }
                                    }
                                    break;
                                case "radio":
                                case "checkbox":
                                    // Only the exact string "True" checks the box or radio; any
                                    // other value clears it.
                                    if (node.Attributes["checked"].Value == "True")
                                    {
                                        domEntity.SetAttribute("checked", "checked");
                                    }
                                    else
                                    {
                                        domEntity.SetAttribute("checked", "");
                                    }
                                    break;
                            }
                            break;
                        case "select":
                            foreach (HtmlElement elem in domEntity.Children)
                            {
                                // Selects the first option whose value equals the saved one; if
                                // none matches, the selection is left unchanged.
                                if (elem.TagName.ToLower() == "option" && node.Attributes["value"].Value == elem.GetAttribute("value"))
                                {
                                    elem.SetAttribute("selected", "selected");
                                    break;
                                }
                            }
                            break;
                        case "textarea":
                            domEntity.SetAttribute("value", node.Attributes["value"].Value);
                            break;
                    }


                }
            }
        }

        /// <summary>
        /// Looks up the display name of an evaluation-method Mark in the template and returns "" if
        /// there is none. The filter stays set on the table's shared DefaultView after the method
        /// returns.
        /// </summary>
        protected string ShowNote(string Mark)
        {
            string Note = "";
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["PingBiao_Eval_PingBiaoBF"].DefaultView;
            dv.RowFilter = " Mark='" + Mark.Replace("'", "''") + "' ";
            if (dv.Count > 0)
            {
                Note = dv[0]["BidName"].ToString();
            }
            return Note;
        }

        /// <summary>
        /// 获取当前节点下各项情况
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns>当某一项为空值即String.Empty</returns>
        public List<String[]> GetZDXMGaiKuang(string NodeName)
        {
            // Returns an empty list unless the current template code is "hrzdzgyswmbfb" and its
            // ZDXTBiaoDuanInfo.xml exists.
            List<String[]> arr = new List<string[]>();
            if (!GlobalCache.Instance.CurTemplate.TemplateCode.Equals("hrzdzgyswmbfb"))
            {
                return arr;
            }
            // The relative path is appended directly, so TemplateSavaPath has to end with a
            // backslash.
            string path = GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + @"ZDXTBiaoDuanInfo\ZDXTBiaoDuanInfo.xml";
            if (!File.Exists(path))
            {
                return arr;
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            XmlNodeList xnl = xml.SelectNodes(@"/xmlroot/" + NodeName);
            int sum = xnl.Count;// -整数型：集合内包含元素数目
            foreach (XmlNode node in xnl)
            {
                // Each matching node yields three strings. For a NodeName other than ZhiFuInfo or
                // CFInfo, the array is still added, but its entries stay null.
                string[] m_arr = new string[3];
                if (NodeName.Equals("ZhiFuInfo"))
                {
                    m_arr[0] = GetNodeValue(node, "zhifutype");
                    m_arr[1] = GetNodeValue(node, "zhifubili");
                    m_arr[2] = GetNodeValue(node, "remark");
                }
                else if (NodeName.Equals("CFInfo"))
                {
                    m_arr[0] = GetNodeValue(node, "chufatype");
                    m_arr[1] = GetNodeValue(node, "dengji");
                    m_arr[2] = GetNodeValue(node, "cuoshi");

                }
                arr.Add(m_arr);
            }
            return arr;
        }


        /// <summary>
        /// 获取节点下指定名称子节点的文本，找不到时返回空字符串
        /// </summary>
        /// <param name="node"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            // Only direct children are checked; names are compared case-insensitively, the first
            // match wins, and a null node or no match gives "".
            if (node == null) return "";
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return childNode.InnerText;
                }
            }
            return "";
        }
    }
}
