/*
 * Loads a list of tender sections from a web service, shows it in a grid and, when the user
 * confirms a row, pushes that section into the local database, the global cache and the open
 * document. The Shown handler fetches and parses the reply and saves it as BiaoDuanInfo.xml under
 * the startup folder and, through saveBiaoDuanInfo, under the current section's template save
 * path. GetZBDInfo later reads that saved copy, so it depends on Shown having succeeded. On
 * confirmation GetZBDInfo stores extended keys in BiaoDuanInfoEx with ExternVal forSZ, and
 * UpDateVIPData, through SetPbbfData, reads those rows back, so the click handler runs them in
 * that order. UpDateVIPData rewrites stored attachment XML and fields of the body shown in a
 * WebBrowser, with GetExternValue as an overridable hook for fields it does not map itself.
 */
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Component = BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI.MIREVEX
{
    [BrivoFen.Bizlogic.ZBUI(true)]
    public class frmBiaoDuanList : BrivoFen.frmBiaoDuanList
    {
        /// <summary>
        /// Fills the grid when the form first appears. If the service call, parsing or saving
        /// fails, the error is logged and shown and the method returns before the grid is bound, so
        /// the list stays empty.
        /// </summary>
        protected override void frmBiaoDuanList_Shown(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            #region 取xml方式
            
            #region 新接口
            // The validation code is computed from a fixed tag followed by the certificate number,
            // login ID and dongle number held by the base form, and the same code is sent to
            // whichever query method is chosen below.
            string ValidateCode = new BrivoFen.Bizlogic.Common.ValidateFun().GetValidateCode("ALVORIO" + strCerNo + loginID + BiaoShuDogNum);
            DataTable dt_ret = new DataTable();
            string strV = "";
            // The UpdateBDUrl app setting takes precedence. Only when it is missing or empty is
            // the URL read from the ZBGL_ZtbFile row whose UseZBTempCode is SZZBFB.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["UpdateBDUrl"]))
            {
                Url = ConfigurationManager.AppSettings["UpdateBDUrl"];
            }
            else
            {
                object updatebdurl = new BrivoFen.Bizlogic.Component.DBHelper(0).GetSingle("Select UpdateBDUrl From ZBGL_ZtbFile Where UseZBTempCode='SZZBFB'");
                Url = updatebdurl.ToString();
            }
            
            // Everything from the service call to saving the XML sits in one try block, so a
            // failure at any of these steps ends in the single error message below.
            try
            {
                Object oj = "";

                cn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService webservice = new cn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService();
                webservice.Url = Url;
                // When IsNeedCADogNum is "3", sections are looked up by dongle number. Any other
                // value, including null, looks them up by certificate number and login ID.
                if (IsNeedCADogNum == "3")
                {
                    oj = webservice.GetBiaoDuanListByBiaoShuDogNum(ValidateCode, "ALVORIO", "", BiaoShuDogNum);
                }
                else
                {
                    oj = webservice.GetBiaoDuanListByCa(ValidateCode, "ALVORIO", "", strCerNo, loginID);
                }
               

                // The reply is handled as XML text. Its UTF-8 bytes feed DataTable.ReadXml, and
                // the same string feeds XmlDocument.LoadXml.
                strV = oj as string;
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(strV));
                /******标段名称有空格报错从xml取数据********************/
                XmlDocument xml = new XmlDocument();
                // ReadXml infers the table layout from the reply. If that throws, the catch branch
                // builds the table by hand from the parsed document instead. On the success path,
                // xml is loaded only so it can be saved below.
                try
                {
                    dt_ret.ReadXml(stream);
                    xml.LoadXml(strV);
                }
                catch (Exception Err)
                {
                    // If the text is not well-formed XML, this LoadXml throws as well, and the
                    // outer catch reports the error.
                    xml.LoadXml(strV);
                    dt_ret = CreateBiaoduanTable(xml);
                }
                // Either way the reply is kept as the section list that GetZBDInfo reads.
                xml.Save(Application.StartupPath + "\\jsbpfdMB\\BiaoDuanInfo.xml");
                // Copies the saved file to ZiBiaoDuanInfo\BiaoDuanInfo.xml under the current
                // section's template save path, overwriting any earlier copy. A failed copy is
                // only logged and does not stop the grid from being filled.
                saveBiaoDuanInfo(Application.StartupPath + "\\jsbpfdMB\\BiaoDuanInfo.xml", "BiaoDuanInfo");
            }
            catch (Exception ex)
            {
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("与网站服务器交互产生错误，请联系系统管理员！", ex);
                MsgBox.ShowError("与网站服务器交互产生错误，请联系系统管理员：" + ex.Message);
                return;
            }
            #endregion
            #endregion

            // With auto-generation off, only the grid's predefined columns are shown. Any extra
            // columns in the reply stay in the table but are not displayed.
            this.dgvBiaoDuanList_Url.AutoGenerateColumns = false;
            // A sequence column is added only when the table lacks one. DataTable column lookup
            // ignores case, so the fallback table's Xh column already satisfies this check.
            // Otherwise three rows get XH 1, 2 and 3.
            if (!dt_ret.Columns.Contains("XH"))
            {
                dt_ret.Columns.Add("XH");
                for (int i = 0; i < dt_ret.Rows.Count; i++)
                {
                    dt_ret.Rows[i]["XH"] = i + 1;
                }
            }
            // Binds through DefaultView, and ClearSelection keeps the first row from appearing
            // pre-selected.
            this.dgvBiaoDuanList_Url.DataSource = dt_ret.DefaultView;
            this.dgvBiaoDuanList_Url.ClearSelection();
            this.dgvBiaoDuanList_Url.RowsDefaultCellStyle.ForeColor = Color.Black;
            this.dgvBiaoDuanList_Url.RowsDefaultCellStyle.BackColor = Color.White;
        }

        /// <summary>
        /// Handles a click on the confirm button of a grid row. Clicks on the header row (RowIndex
        /// -1) are ignored, and so is any cell whose value is not the text 确定.
        /// </summary>
        protected override void dgvBiaoDuanList_Url_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (this.dgvBiaoDuanList_Url[e.ColumnIndex, e.RowIndex].Value.ToString() == "确定")
            {
                // drvBDInfo is a base-form member, so the chosen row stays available to other code
                // after the dialog closes.
                drvBDInfo = this.dgvBiaoDuanList_Url.Rows[e.RowIndex].DataBoundItem as DataRowView;

                // Without an open project file nothing is written and the dialog stays open.
                if (!Component.GlobalCache.Instance.CurBiaoDuan.IsOpenFile())
                {
                    MessageBox.Show("请打开工程文件后，再选择标段信息！");
                    return;
                }
                DataRowView selDataRowView = null;
                // The model returned by GetSingleModel has its six section fields overwritten from
                // the chosen row and is written back with Update. Unlike the cache values set
                // below, these are stored without ToDBC conversion.
                BiaoDuanInfo cBiaoDuanInfo = new DB_BiaoDuanInfo().GetSingleModel();
                DB_BiaoDuanInfo cDB_BiaoDuanInfo = new DB_BiaoDuanInfo();
                //选择的行数据
                selDataRowView = drvBDInfo;
                cBiaoDuanInfo.ProjectNo = selDataRowView["ProjectNo"].ToString();
                cBiaoDuanInfo.ProjectName = selDataRowView["ProjectName"].ToString();
                cBiaoDuanInfo.BiaoDuanNo = selDataRowView["BiaoDuanNo"].ToString();
                cBiaoDuanInfo.BiaoDuanName = selDataRowView["BiaoDuanName"].ToString();
                cBiaoDuanInfo.DaiLiName = selDataRowView["DaiLiName"].ToString();
                cBiaoDuanInfo.JianSheDanWei = selDataRowView["JianSheDanWei"].ToString();
                cDB_BiaoDuanInfo.Update(cBiaoDuanInfo);

                // The cache receives the section name and number after BSTool.ToDBC conversion.
                Component.GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = BSTool.ToDBC(selDataRowView["BiaoDuanName"].ToString());
                Component.GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = BSTool.ToDBC(selDataRowView["BiaoDuanNo"].ToString());
                // The work name is the project name followed directly by the section name, for
                // example "P1" + "S2" gives "P1S2". When CheckFB is true, the result is also
                // passed through ReplaceFileName.
                if (new QUAROVOExpandMenthod().CheckFB())
                {
                    Component.GlobalCache.Instance.CurBiaoDuan.WorkProName = Bizlogic.Common.ComFunction.ReplaceFileName(BSTool.ToDBC(selDataRowView["ProjectName"].ToString() + selDataRowView["BiaoDuanName"].ToString()));

                }
                else
                {
                    Component.GlobalCache.Instance.CurBiaoDuan.WorkProName = BSTool.ToDBC(selDataRowView["ProjectName"].ToString() + selDataRowView["BiaoDuanName"].ToString());
                }

                
                // Must run before UpDateVIPData below: it fills the forSZ rows of BiaoDuanInfoEx
                // that SetPbbfData reads. Errors inside it are reported there and do not stop this
                // handler.
                GetZBDInfo(selDataRowView["BiaoDuanGuid"].ToString(), selDataRowView["BiaoDuanNo"].ToString());//获取子标段信息
                if (new QUAROVOExpandMenthod().CheckFB())
                {
                    // Under the same CheckFB condition, the section GUID is recorded and the item
                    // list is saved to ZDXTBiaoDuanInfo.
                    GetXTBDInfo(selDataRowView["BiaoDuanGuid"].ToString());
                }
                #region //为分本项目更新签字章(V)，订正人、订正时间和封面V数据
                // Only templates whose FanBenType is "1" have their attachments and body fields
                // rewritten with the new section data.
                if (Component.GlobalCache.Instance.CurTemplate.FanBenType == "1")
                {
                    #region //为分本项目更新签字章(V)，订正人、订正时间和封面V数据
                    UpDateVIPData(selDataRowView);
                    #endregion
                }
                #endregion
                // Under the same FanBenType condition, stored signature attachments and generated
                // output are removed, so nothing built for the previously chosen section remains.
                if (Component.GlobalCache.Instance.CurTemplate.FanBenType == "1")
                {
                    // A tender document (ZBDocument) clears the tender-body and bill-PDF
                    // attachment types. Any other file type clears the Q&A-body and bill-PDF
                    // attachment types.
                    if (this.cFileType == Component.FileType.ZBDocument)
                    {
                        //删除招标文件签字章 
                        new DB_ZHGL_AttachInfo_YeWu().Delete("and  ClientType='" + BrivoFen.Bizlogic.Component.GlobalParams.SF_招标正文 + "'");

                        new DB_ZHGL_AttachInfo_YeWu().Delete("and  ClientType='" + BrivoFen.Bizlogic.Component.GlobalParams.SF_清单文件PDF + "'");
                    }
                    else
                    {
                        //删除答疑签字章 
                        new DB_ZHGL_AttachInfo_YeWu().Delete("and  ClientType='" + BrivoFen.Bizlogic.Component.GlobalParams.SF_答疑正文 + "'");

                        new DB_ZHGL_AttachInfo_YeWu().Delete("and  ClientType='" + BrivoFen.Bizlogic.Component.GlobalParams.SF_清单文件PDF + "'");
                    }

                    //删除已生成的正文及结果文件
                    BSTool.DeleteZhengWenAndFinalFile(this.cFileType, this.ClientGuid);
                }

                // Setting DialogResult closes the modal dialog with OK, and this happens even if
                // GetZBDInfo or GetXTBDInfo reported an error.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Fallback parser used when ReadXml fails. It creates a fixed set of text columns and
        /// turns each /xmlroot/BiaoDuanList element into one row numbered from 1. Child values are
        /// taken through GetNodeValue, so a missing child gives an empty string and child names
        /// match regardless of case.
        /// </summary>
        private DataTable CreateBiaoduanTable(XmlDocument xdoc)
        {
            DataTable dt_ret = new DataTable();
            dt_ret.Columns.Add("Xh");
            dt_ret.Columns.Add("ProjectName");
            dt_ret.Columns.Add("ProjectNo");
            dt_ret.Columns.Add("BiaoDuanName");
            dt_ret.Columns.Add("BiaoDuanNo");
            dt_ret.Columns.Add("BiaoDuanGuid");
            dt_ret.Columns.Add("JianSheDanWei");
            dt_ret.Columns.Add("DaiLiName");

            int Xh = 1;
            // The absolute path means a reply whose root is not xmlroot yields a table with
            // columns but no rows.
            foreach (XmlNode node in xdoc.SelectNodes("/xmlroot/BiaoDuanList"))
            {
                DataRow dr = dt_ret.NewRow();
                dr["Xh"] = Xh++;
                dr["ProjectNo"] = GetNodeValue(node, "projectno");
                dr["ProjectName"] = GetNodeValue(node, "projectname");
                dr["BiaoDuanNo"] = GetNodeValue(node, "biaoduanno");
                dr["BiaoDuanName"] = GetNodeValue(node, "biaoduanname");
                dr["BiaoDuanGuid"] = GetNodeValue(node, "biaoduanguid");
                dr["JianSheDanWei"] = GetNodeValue(node, "jianshedanwei");
                dr["DaiLiName"] = GetNodeValue(node, "dailiname");
                dt_ret.Rows.Add(dr);
            }

            return dt_ret;
        }

        //为分本项目更新签字章(V)，订正人、订正时间和封面V数据
        void UpDateVIPData(DataRowView selDataRowView)
        {
            // Takes the body definition from the first row of the template's ZhengWenContent table
            // (DSContent bytes holding a serialized DataSet) and uses its Control table as the map
            // from control ids to field names. That map is used to rewrite ZB attachment XML and
            // then the matching elements of the live HTML body.
            DataView dvZhengWen = Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView;
            byte[] bsZhengWen = null;

            if (dvZhengWen.Count > 0)
            {
                bsZhengWen = Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as byte[];
            }
            // With no body definition the method returns before touching either the attachments or
            // the HTML.
            if (bsZhengWen == null || bsZhengWen.Length == 0)
                return;
            DataSet ds = new DataSet();
            ds.ReadXml(new MemoryStream(bsZhengWen));
            DataView dvControl = ds.Tables["Control"].DefaultView;

            // Relies on Tag holding a control that contains panelMain, which contains pnlMain. The
            // body browser is looked up by the name wbMain inside pnlMain.
            Control panelmainpnlMain = ((Control)this.Tag).Controls["panelMain"].Controls["pnlMain"];

            // htmlDoc stays null when no browser is found. In that case the attachments are still
            // rewritten, but the HTML fields and SetPbbfData are skipped.
            HtmlDocument htmlDoc = null;//正文的html文件对象

            if (panelmainpnlMain != null)
            {
                WebBrowser webbrowser = panelmainpnlMain.Controls["wbMain"] as WebBrowser;
                if (webbrowser != null)
                {
                    htmlDoc = webbrowser.Document;
                }
            }
            #region 将附件值进行修改

            DB_ZHGL_AttachInfo_YeWu dbAttach = new DB_ZHGL_AttachInfo_YeWu();
            DataView dvAttach = dbAttach.Select(SqlConvert.SelectLength(" and ClientType like 'ZB%' and LENGTH(ClientType) = 38 "));
            byte[] bsAttach = null;
            // A single XmlDocument is reused across the loop. Each Load replaces its previous
            // content.
            XmlDocument xdoc = new XmlDocument();


            foreach (DataRowView drv in dvAttach)
            {
                bsAttach = dbAttach.GetContentByRowGuid(drv["RowGuid"].ToString());
                if (bsAttach == null || bsAttach.Length == 0)
                    continue;
                // An attachment whose bytes do not parse as XML is skipped and left unchanged in
                // the database.
                try
                {
                    xdoc.Load(new MemoryStream(bsAttach));
                }
                catch
                {
                    continue;
                }

                // Walks the children of the document's second top-level node, which is the root
                // element when the content begins with an XML declaration. Each child is expected
                // to carry id and value attributes.
                foreach (XmlNode node in xdoc.ChildNodes[1].ChildNodes)
                {
                    // The page prefix is stripped so the id matches the Control table, for example
                    // ctl00_ContentPlaceHolder1_EB12 becomes 12. Only rows whose sysTableName is
                    // 引用Y take part.
                    dvControl.RowFilter = "  sysTableName='引用Y' and  id='" + node.Attributes["id"].Value.Replace("ctl00_ContentPlaceHolder1_EB", "") + "'  ";

                    if (dvControl.Count > 0)
                    {
                        // The field name of the first matching Control row decides which column of
                        // the chosen row is written into the value attribute.
                        switch (Convert.ToString(dvControl[0]["sysFieldName"]))
                        {
                            case "项目名称":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["ProjectName"].ToString());
                                    break;
                                }
                            case "项目编号":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["ProjectNo"].ToString());
                                    break;
                                }
                            case "标段名称":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["BiaoDuanName"].ToString());
                                    break;
                                }

                            case "标段编号":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["BiaoDuanNo"].ToString());

                                    break;
                                }
                            case "招标人":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["JianSheDanWei"].ToString());

                                    break;
                                }
                            case "招标代理":
                                {
                                    node.Attributes["value"].Value = BSTool.ToDBC(selDataRowView["DaiLiName"].ToString());

                                    break;
                                }

                            // Field names without a case here go to GetExternValue. With the base
                            // implementation it returns false and the value is left unchanged.
                            default:
                                {

                                    string strVal = "";
                                    if (GetExternValue(Convert.ToString(dvControl[0]["sysFieldName"]), out strVal))
                                    {
                                        node.Attributes["value"].Value = strVal;
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The document is serialized to a string and encoded as UTF-8, then stored back by
                // Row_ID. Every attachment that parsed is written back, even when none of its
                // nodes matched.
                StringWriter sw = new StringWriter();
                XmlTextWriter xw = new XmlTextWriter(sw);
                xdoc.WriteTo(xw);
                bsAttach = (new UTF8Encoding()).GetBytes(sw.ToString());
                dbAttach.UpdateContent(bsAttach, " and Row_ID=" + Convert.ToString(drv["Row_ID"]) + "   ");
            }
            #endregion
            #region 将正文字段填写控件的值修改
            if (htmlDoc != null)
            {//修改正文文件
                // Replaces the per-id filter left over from the attachment loop, so all 引用Y rows
                // are visited for the HTML body.
                dvControl.RowFilter = " sysTableName='引用Y' ";

                foreach (DataRowView drvControl in dvControl)
                {
                    // The id prefix that was stripped for attachments is added back to find the
                    // element in the page.
                    HtmlElement htmlElement =
                       htmlDoc.GetElementById("ctl00_ContentPlaceHolder1_EB" + Convert.ToString(drvControl["id"]));

                    if (htmlElement != null)
                    {
                        switch (Convert.ToString(drvControl["sysFieldName"]))
                        {
                            case "项目名称":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["ProjectName"].ToString()));
                                    break;
                                }
                            case "项目编号":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["ProjectNo"].ToString()));
                                    break;
                                }
                            case "标段名称":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["BiaoDuanName"].ToString()));
                                    break;
                                }

                            case "标段编号":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["BiaoDuanNo"].ToString()));

                                    break;
                                }
                            case "招标人":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["JianSheDanWei"].ToString()));

                                    break;
                                }
                            case "招标代理":
                                {
                                    htmlElement.SetAttribute("value", BSTool.ToDBC(selDataRowView["DaiLiName"].ToString()));

                                    break;
                                }

                            default:
                                {

                                    string strVal = "";
                                    if (GetExternValue(Convert.ToString(drvControl["sysFieldName"]), out strVal))
                                    {
                                        htmlElement.SetAttribute("value", strVal);
                                    }
                                    break;
                                }
                        }
                    }
                }


                // Fills the evaluation-method fields only after the section fields, and only when
                // a live HTML body exists.
                SetPbbfData(htmlDoc);
            }


            #endregion
        }

        /// <summary>
        /// Overridable hook for field names the two switches do not map. It returns true with a
        /// value to have that value written. The base version always returns false with an empty
        /// string, so such fields keep their content.
        /// </summary>
        protected virtual bool GetExternValue(string sysFieldName, out string val)
        {
            val = "";
            return false;
        }

        #region 评标办法赋值
        /// <summary>
        /// 评标办法数据赋值
        /// </summary>
        /// <param name="htmlDoc"></param>
        private void SetPbbfData(HtmlDocument htmlDoc)
        {
            // Fills evaluation-related fields in the live body from three sources: every forSZ row
            // of BiaoDuanInfoEx, matched by KeyName against each Control node's Mark attribute;
            // the first PingBiao_Parameter row, whose PingBiaoBF code is turned into a method
            // name; and the type-5 PFD rows of this ClientGuid, listed in XH order.
            string TemplateCode = Component.GlobalCache.Instance.CurTemplate.TemplateCode;
            DataView dv = new DBHelper().Query("select * from PingBiao_Parameter").Tables[0].DefaultView;
            DataTable dt = new DB_PingBiao_PFD().GetList("PFDType =5 and ClientGuid = '" + this.ClientGuid + "' order by XH asc").Tables[0];
            byte[] bsZhengWen = Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as byte[];

            if (bsZhengWen == null || bsZhengWen.Length == 0)
                return;
            XmlDocument xdoc = new XmlDocument();
            // Unlike UpDateVIPData, this parses the body bytes as an XmlDocument and walks the
            // children of its first top-level node.
            xdoc.Load(new MemoryStream(bsZhengWen));

            string fileName = "";
            string nodeName = "";
            //【1】正文的值赋值
            DataView extInfoDV = new DBHelper().Query_Table("select KeyName,KeyValue from BiaoDuanInfoEx where ExternVal = 'forSZ'").DefaultView;
            if (extInfoDV.Count > 0)
            {
                foreach (DataRowView keyRow in extInfoDV)
                {
                    nodeName = keyRow["KeyName"].ToString();
                    fileName = keyRow["KeyValue"].ToString();
                    foreach (XmlNode node in xdoc.ChildNodes[0])
                    {
                        // Control nodes whose sysTableName is □ and that have no Mark attribute
                        // are left out.
                        if (node.Name == "Control" && !(node.Attributes["sysTableName"].Value.ToLower() == "□" && node.Attributes["Mark"] == null))
                        {
                            try
                            {
                                // Mark and KeyName are compared without regard to case, so a key
                                // named Abc fills a control marked ABC.
                                if ((node.Name == "Control") && (node.Attributes["Mark"].Value.ToLower() == nodeName.ToLower()))
                                {
                                    SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, fileName, htmlDoc);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception from a single node is shown in a message box
                                // together with that node's sysTableName and id, and the loop
                                // moves on to the next node.
                                AlvorioWinLib.Common.MsgBox.ShowError(node.Attributes["sysTableName"].Value.ToLower() + node.Attributes["id"].Value.ToLower() + ex?.ToString());
                            }
                        }
                    }

                }
            }
            // Builds a numbered list with one line per PFD row, for example two rows give "1.name1
            // remark1\r\n2.name2 remark2\r\n".
            string recheckInfo = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                recheckInfo += (i + 1).ToString() + "." + dt.Rows[i]["PFDName"].ToString() + " " + dt.Rows[i]["PFDRemark"].ToString() + "\r\n";
            }
            string pingbiaoWay = "";
            // Only the first parameter row is read. An unknown code, or no rows at all, leaves
            // pingbiaoWay empty, so the marked fields are then set to an empty string.
            if (dv.Count > 0)
            {
                switch (dv[0]["PingBiaoBF"].ToString())
                {
                    case "ZHPGF_SZ":
                        pingbiaoWay = "综合评估法";
                        break;
                    case "ZDTBJF_SZ":
                        pingbiaoWay = "经评审的最低投标价法";
                        break;
                    case "ZGTBJF_SZ":
                        pingbiaoWay = "经评审的最高投标价法";
                        break;
                    case "SZZGYSHGZ[ZS]":
                        pingbiaoWay = "资格审查办法（合格制）";
                        break;
                    case "SZZGYSYXSLZ[ZS]":
                        pingbiaoWay = "资格审查办法（有限数量制）";
                        break;
                    case "SXFZHPGF_SZ":
                        pingbiaoWay = "双信封综合评估法";
                        break;
                    default:
                        break;
                }
            }

            #region //【1】正文的值赋值
            // Second pass over the same nodes: controls marked zbr_pbbf or zdhq_pbbf receive the
            // method name, and controls marked zbr_zzyq receive the numbered list.
            foreach (XmlNode node in xdoc.ChildNodes[0])
            {
                if (node.Name == "Control" && !(node.Attributes["sysTableName"].Value.ToLower() == "□" && node.Attributes["Mark"] == null))
                {
                    try
                    {
                        if ((node.Name == "Control") && (node.Attributes["Mark"].Value.ToLower() == "zbr_pbbf".ToLower()))
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, pingbiaoWay, htmlDoc);
                        }
                        if ((node.Name == "Control") && (node.Attributes["Mark"].Value.ToLower() == "zdhq_pbbf".ToLower()))
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, pingbiaoWay, htmlDoc);
                        }
                        if ((node.Name == "Control") && (node.Attributes["Mark"].Value.ToLower() == "zbr_zzyq".ToLower()))
                        {
                            SetValue("ctl00_ContentPlaceHolder1_EB" + node.Attributes["id"].Value, recheckInfo, htmlDoc);
                        }
                    }
                    catch (Exception ex)
                    {
                        AlvorioWinLib.Common.MsgBox.ShowError(node.Attributes["sysTableName"].Value.ToLower() + node.Attributes["id"].Value.ToLower() + ex?.ToString());
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// 对正文html控件进行赋值
        /// </summary>
        /// <param name="ID">关联的控件</param>
        /// <param name="Value">要赋值的值</param>
        /// <param name="htmlDoc">模板的句柄</param>
        protected void SetValue(string ID, string Value, HtmlDocument htmlDoc)
        {
            // Sets a page element according to its tag. Text inputs and textareas get their value.
            // A radio button or checkbox is checked when the text of its next sibling equals
            // Value. A select marks every option whose value attribute equals Value. A table
            // checks each input inside it whose next sibling's text equals Value. Nothing is ever
            // unchecked or deselected, and an unknown id or tag is ignored.
            HtmlElement htmlElement = htmlDoc.GetElementById(ID);

            if (htmlElement != null)
            {
                string name = htmlElement.TagName.ToLower();

                #region //根据ID获取控件并赋值
                switch (name)
                {
                    case "input":
                        {
                            string elementType = htmlElement.GetAttribute("type").ToLower();
                            switch (elementType)
                            {
                                case "text":
                                    {
                                        htmlElement.SetAttribute("value", Value);
                                        break;
                                    }
                                case "radio":
                                case "checkbox":
                                    {
                                        if ((htmlElement.NextSibling != null) && (Value == htmlElement.NextSibling.InnerText))
                                        {
                                            htmlElement.SetAttribute("checked", "checked");
                                            break;
                                        }
                                        break;
                                    }
                            }
                            break;
                        }
                    case "select":
                        {
                            foreach (HtmlElement htmloption in htmlElement.Children)
                            {
                                if ((htmloption.TagName.ToLower() == "option") && (Value == htmloption.GetAttribute("value")))
                                {
                                    htmloption.SetAttribute("selected", "selected");
                                }
                            }
                            break;
                        }
                    case "textarea":
                        {
                            htmlElement.SetAttribute("value", Value);
                            break;
                        }
                    case "table":
                        {
                            //增加对表格类型的支持
                            var inputs = htmlElement.GetElementsByTagName("input");
                            foreach (HtmlElement h in inputs)
                            {
                                if (h.TagName.ToLower() == "input")
                                {
                                    if (h.NextSibling != null && Value == h.NextSibling.InnerText)
                                    {
                                        h.SetAttribute("checked", "True");
                                    }
                                }
                            }
                            break;
                        }
                }
                #endregion


            }

        }
        #endregion

        /// <summary>
        /// Returns the InnerText of the first child whose name matches NodeName regardless of case.
        /// It returns an empty string for a null node or when no child matches.
        /// </summary>
        object GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null)
                return "";
            foreach (XmlNode subnode in node.ChildNodes)
            {
                if (subnode.Name.ToLower().Equals(NodeName.ToLower()))
                    return subnode.InnerText;
            }
            return "";
        }

        /// <summary>
        /// Designer layout for the derived form: sets the client size to 606 by 538 and the form
        /// name, suspending layout while the values change.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(606, 538);
            this.Name = "frmBiaoDuanList";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #region 标段保存方法
        /// <summary>
        /// 保存汇总xml方法
        /// </summary>
        public void saveBiaoDuanInfo(string xmlpath, string xmltype)
        {
            // Copies xmlpath to ZiBiaoDuanInfo\<xmltype>.xml under the current section's template
            // save path, overwriting any existing file and creating the folder first. A missing
            // source file does nothing, and other failures are only logged.
            try
            {
                // The folder name is appended directly, so TemplateSavaPath is expected to end
                // with a path separator.
                string TemplateSavaPath = Component.GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZiBiaoDuanInfo";

                if (!File.Exists(xmlpath))
                {
                    return;
                }
                if (!Directory.Exists(TemplateSavaPath))
                {
                    Directory.CreateDirectory(TemplateSavaPath);
                }


                File.Copy(xmlpath, TemplateSavaPath + "\\" + xmltype + ".xml", true);
            }
            catch (Exception ex)
            {
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("保存BiaoDuanInfoxml失败：", ex);
            }
        }
        /// <summary>
        /// 获取子标段信息
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        public void GetZBDInfo(string BiaoDuanGuid, string BiaoDuanNo)
        {
            #region 新接口
            // Uses a local Url resolved with the same precedence as in the Shown handler: the app
            // setting first, then the ZBGL_ZtbFile row.
            string Url = "";
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["UpdateBDUrl"]))
            {

                Url = ConfigurationManager.AppSettings["UpdateBDUrl"];
            }
            else
            {
                object updatebdurl = new BrivoFen.Bizlogic.Component.DBHelper(0).GetSingle("Select UpdateBDUrl From ZBGL_ZtbFile Where UseZBTempCode='SZZBFB'");
                Url = updatebdurl.ToString();
            }
            try
            {
                Object strV = "";
                cn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService webservice = new cn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService();
                webservice.Url = Url;
                // Asks the service for the extended details of one section by its GUID. The
                // following log line records the URL and GUID on every call.
                strV = webservice.GetBiaoDuanInfo(BiaoDuanGuid);
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("webservice.Url：" + webservice.Url + "；BiaoDuanGuid：" + BiaoDuanGuid);
                // A null or empty reply does nothing: no files are written, no rows are stored and
                // no message is shown.
                if (strV != null && strV.ToString() != "")
                {
                    BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx editformcore = new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx();
                    string biaoDuanInfo = strV as string;
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(biaoDuanInfo));
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(biaoDuanInfo);
                    xdoc.Save(Application.StartupPath + "\\jsbpfdMB\\BiaoDuanInfoEx.xml");
                    saveBiaoDuanInfo(Application.StartupPath + "\\jsbpfdMB\\BiaoDuanInfoEx.xml", "BiaoDuanInfoEx");
                    //取正文需要的数据
                    foreach (XmlNode node in xdoc.SelectSingleNode("/xmlroot/BiaoDuanInfo").ChildNodes)
                    {
                        string KeyName = node.Name.ToString();
                        string KeyValue = node.InnerText.ToString();
                        // Upserts each child of /xmlroot/BiaoDuanInfo, using the node name as
                        // KeyName. A key absent under every ExternVal is inserted as forSZ.
                        // Otherwise only the row tagged forSZ is updated. Single quotes are
                        // doubled so the values fit inside the SQL literals.
                        if (Convert.ToInt32(new BrivoFen.Bizlogic.Component.DBHelper().GetSingle("select count(*) from BiaoDuanInfoEx where KeyName='" + KeyName.Replace("'", "''") + "'")) == 0)
                        {
                            editformcore.AddExInfo(KeyName, KeyValue, "forSZ", "");
                        }
                        else
                        {
                            new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("update BiaoDuanInfoEx set KeyValue='" + KeyValue.Replace("'", "''") + "' where KeyName='" + KeyName.Replace("'", "''") + "'and ExternVal='forSZ'");
                        }
                    }

                    //从BiaoDuanInfo中取出当前标段的信息
                    XmlDocument xdoc1 = new XmlDocument();
                    // Reads the list copy saved by the Shown handler, so this step fails, and
                    // lands in the catch below, if that copy is missing.
                    xdoc1.Load(Component.GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZiBiaoDuanInfo\\BiaoDuanInfo.xml");
                    bool isExistsFile = false;

                    foreach (XmlNode node2 in xdoc1.SelectNodes("/xmlroot/BiaoDuanList"))
                    {
                        // Matches the chosen section by number, not by GUID. The matching node
                        // then becomes the only content of the document and is saved as
                        // ZiBiaoDuanInfo.xml.
                        if (BiaoDuanNo.Equals(GetNodeValue(node2, "biaoduanno")))
                        {
                            isExistsFile = true;
                            xdoc1.RemoveAll();
                            xdoc1.AppendChild(node2);
                            xdoc1.Save(Application.StartupPath + "\\jsbpfdMB\\ZiBiaoDuanInfo.xml");
                            saveBiaoDuanInfo(Application.StartupPath + "\\jsbpfdMB\\ZiBiaoDuanInfo.xml", "ZiBiaoDuanInfo");
                            //如果isitem=1，设置要设置使用子标段报价
                            if (GetNodeValue(node2, "isitem").Equals("1"))
                            {
                                // The 子标段报价 key ends up "1" when the section's isitem child is
                                // "1", and "0" in every other case, including when isitem is
                                // absent.
                                string childBD = "1";
                                //插入数据，表明此标段使用子标段报价
                                if (Convert.ToInt32(new BrivoFen.Bizlogic.Component.DBHelper().GetSingle("select count(*) from BiaoDuanInfoEx where KeyName='子标段报价'")) == 0)
                                {
                                    editformcore.AddExInfo("子标段报价", childBD);
                                }
                                else
                                {
                                    new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("update BiaoDuanInfoEx set KeyValue='" + childBD + "' where KeyName='子标段报价'");
                                }
                            }
                            else
                            {
                                string notChildBD = "0";
                                //插入数据，表明此标段不使用子标段报价
                                if (Convert.ToInt32(new BrivoFen.Bizlogic.Component.DBHelper().GetSingle("select count(*) from BiaoDuanInfoEx where KeyName='子标段报价'")) == 0)
                                {
                                    editformcore.AddExInfo("子标段报价", notChildBD);
                                }
                                else
                                {
                                    new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("update BiaoDuanInfoEx set KeyValue='" + notChildBD + "' where KeyName='子标段报价'");
                                }
                            }
                        }
                    }
                    // A missing match is reported but does not stop the method, and the closing
                    // success message still follows.
                    if (!isExistsFile)
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("获取标段信息失败！");
                    }
                    AlvorioWinLib.Common.MsgBox.ShowInformation("获取成功！");
                }

            }
            catch (Exception ex)
            {
                // Errors are logged together with the section GUID and shown to the user. The
                // method then returns normally, so the click handler goes on.
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("与网站服务器交互产生错误，请联系系统管理员！", ex);
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("获取标段信息失败，标段BiaoDuanGuid：" + BiaoDuanGuid);
                AlvorioWinLib.Common.MsgBox.ShowError("与网站服务器交互产生错误，请联系系统管理员：" + ex.Message);
                return;
            }
            #endregion
        }

        public void GetXTBDInfo(string biaoduanguid)
        {
            #region 老接口
            // Saves the section GUID into BiaoDuanInfoEx under the key biaoduanguid, updating the
            // row if one exists. It then fetches the section's item list through a second service
            // proxy and saves it under ZDXTBiaoDuanInfo in the template save path.
            string ExternValue = "";
            try
            {
                BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx bdInfoEx = new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx();
                if (bdInfoEx.IsExKeyExit("biaoduanguid"))
                {
                    bdInfoEx.UpdateExValue("biaoduanguid", biaoduanguid);
                }
                else
                {
                    bdInfoEx.AddExInfo("biaoduanguid", biaoduanguid);
                }

                string Url = System.Configuration.ConfigurationManager.AppSettings["UpdateBDUrl"];
                BrivoFen.UI.MIREVEX.zdcn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService service = new BrivoFen.UI.MIREVEX.zdcn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService();
                // This proxy's URL is replaced only when the app setting is present. There is no
                // fallback to the ZBGL_ZtbFile table here.
                if (!string.IsNullOrEmpty(Url))
                {
                    service.Url = Url;
                }
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Info("参数：url:" + Url);
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Info("参数：ValidateCode:" + ExternValue);
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Info("参数：biaoduanguid:" + biaoduanguid);
                string webMes = service.GetZDBiaoDuanItemsList(ExternValue, "ALVORIO", "", biaoduanguid);
                // An empty reply is only logged here. LoadXml then fails on it, and the catch
                // below shows the error message.
                if (string.IsNullOrEmpty(webMes))
                {
                    BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("未获取到标段明细信息");
                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(webMes);
                string TemplateSavaPath = Component.GlobalCache.Instance.CurBiaoDuan.TemplateSavaPath + "ZDXTBiaoDuanInfo";
                if (!Directory.Exists(TemplateSavaPath))
                {
                    Directory.CreateDirectory(TemplateSavaPath);
                }
                // The saved file is overwritten on each selection, so it always holds the items of
                // the most recently chosen section.
                xdoc.Save(TemplateSavaPath + "\\ZDBiaoDuanItemsList.xml");
            }
            catch (Exception ex)
            {
                BrivoFen.Bizlogic.Component.GlobalCache.Instance.Log.Error("获取的标段明细信息存在问题：", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("获取的标段明细信息存在问题!");
            }
            #endregion
        }
        #endregion
    }
}
