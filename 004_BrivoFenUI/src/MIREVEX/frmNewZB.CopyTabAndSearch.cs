/*
 * Implements the confirm paths of a new-project dialog: copying a packaged project into a fresh
 * workspace, reopening a project from the history list, and searching and showing template lists.
 * The copy path cleans six text fields, unzips the source package into a folder under the
 * workspace directory, and updates the copied section record. It then either strips or re-keys the
 * Q&A (DyList) data, depending on whether any Q&A rows exist, asks for a save path and saves
 * through SaveThread. Search turns the selected combo values into a RowFilter over dvUseTemplates,
 * and RefreshTemplateInfo regroups the matching rows into numbered per-SBU blocks through
 * GetDatas. State is shared through GlobalCache.Instance (current section, template, work dir,
 * progress bar) and form fields such as sbudt, pairsSBU, dvUseTemplates and index; closing without
 * an OK result clears the cached work dir.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using AlvorioCaDotNet;
using AlvorioWinLib.Common;

using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using Alvorio.Controls;

namespace BrivoFen.UI.MIREVEX
{
    public partial class frmNewZB : BaseForm
    {
        #region 方法 复制 点击确认
        //复制工程新建工程
        protected virtual void TabPageCopy2New(object sender)
        {
            #region 用zip方式复制
            // The source path comes from a text control. An empty path only warns and returns,
            // while a path to a file that does not exist throws a user-error exception for the
            // caller to handle.
            string copyFile = ((Control)txtCopyPrjPath).Text;
            if (string.IsNullOrEmpty(copyFile))
            {
                MsgBox.ShowWarning("请挑选工程路径！");
                return;
            }
            if (!File.Exists(copyFile))
            {
                throw (new EpToolException("该工程文件不存在！", EpToolException.ExceptionType.UserError));
            }

            string newPrjName = "";
            // Each of the six fields goes through CheckIllegal in turn. True writes the cleaned
            // value back into its box; false stops the whole copy at that field, so later fields
            // are not checked. The same out variable is reused for every field.
            if (CheckIllegal(((Control)txtCopyPrjName).Text, out newPrjName, lbCopyPrjName.Text))
            {
                ((Control)txtCopyPrjName).Text = newPrjName;
            }
            else
            {
                return;
            }
            if (CheckIllegal(((Control)txtCopyPrjNo).Text, out newPrjName, lbCopyPrjNo.Text))
            {
                ((Control)txtCopyPrjNo).Text = newPrjName;
            }
            else
            {
                return;
            }
            if (CheckIllegal(((Control)txtCopyBDName).Text, out newPrjName, lbCopyBDName.Text))
            {
                ((Control)txtCopyBDName).Text = newPrjName;
            }
            else
            {
                return;
            }
            if (CheckIllegal(((Control)txtCopyBDNo).Text, out newPrjName, lbCopyBDNo.Text))
            {
                ((Control)txtCopyBDNo).Text = newPrjName;
            }
            else
            {
                return;
            }
            if (CheckIllegal(((Control)txtCopyJSDW).Text, out newPrjName, lbCopyJSDW.Text))
            {
                ((Control)txtCopyJSDW).Text = newPrjName;
            }
            else
            {
                return;
            }
            if (CheckIllegal(((Control)txtCopyZBDL).Text, out newPrjName, lbCopyZBDL.Text))
            {
                ((Control)txtCopyZBDL).Text = newPrjName;
            }
            else
            {
                return;
            }

            // The required check runs on the already cleaned texts. The agent box is not in this
            // list, so it may stay blank. Every missing label is collected into one message; for
            // example, an empty name and an empty number give two "必填" lines shown together.
            bool flagShow = false;
            string msgShow = "";
            if (((Control)txtCopyPrjName).Text == "")
            {
                flagShow = true;
                msgShow += lbCopyPrjName.Text + "必填！\n";
            }
            if (((Control)txtCopyPrjNo).Text == "")
            {
                flagShow = true;
                msgShow += lbCopyPrjNo.Text + "必填！\n";
            }

            if (((Control)txtCopyBDName).Text == "")
            {
                flagShow = true;
                msgShow += lbCopyBDName.Text + "必填！\n";
            }
            if (((Control)txtCopyBDNo).Text == "")
            {
                flagShow = true;
                msgShow += lbCopyBDNo.Text + "必填！\n";
            }
            if (((Control)txtCopyJSDW).Text == "")
            {
                flagShow = true;
                msgShow += lbCopyJSDW.Text + "必填！\n";
            }
            if (flagShow)
            {
                EpMsgBox.ShowInformation(msgShow);
                return;
            }

            // The progress bar is set up as a percentage out of 100; the OnProcess calls below
            // report stages against it.
            GlobalCache.Instance.OnInitProcessBar("新建", "文件新建中...", 100, 0, ProcessEventArgs.SowType.Percent);
            GlobalCache.Instance.OnProcess("复制工程数据", 20);

            FileInfo projectFile = new FileInfo(copyFile);
            // The workspace folder name joins the project name and the section name, e.g. "A" +
            // "B" gives "AB". The same string is also the default file name in the save dialog
            // further down.
            string bdname = ((Control)txtCopyPrjName).Text + ((Control)txtCopyBDName).Text;
            GlobalCache.Instance.CurBiaoDuan.WorkProName = bdname;
            string workspace = FileOpi.GetWorkSpaceDir() + "\\" + bdname;

            FileOpi.CreateDir(workspace, true);

            // The package is extracted straight into the workspace folder; the checks that follow
            // look for specific database files among the extracted content.
            new ZipFile().UnZipFile(copyFile, workspace + "\\", "");

            // MDBName switches to db.accdb only when that file was extracted; otherwise the cached
            // name is kept and used as the target of the conversion below.
            if (File.Exists(workspace + "\\db.accdb"))
            {
                GlobalCache.Instance.MDBName = "db.accdb";
            }

            #region 单个数据表数据库
            try
            {
                // When the package holds final.db, it is saved as the accdb named by MDBName. Any
                // exception is logged, shown with its message, and ends the copy before any record
                // is touched.
                if (File.Exists(workspace + "\\final.db"))
                {
                    new DBHelper().SaveAsACCDB(workspace + "\\final.db", workspace + "\\" + GlobalCache.Instance.MDBName);
                }
            }
            catch (System.Exception ex)
            {
                GlobalCache.Instance.Log.Error("此文件无法打开，请联系系统管理员！", ex);
                MsgBox.ShowError("此文件无法打开，请联系系统管理员：" + ex.Message);
                return;
            }
            #endregion

            GlobalCache.Instance.OnProcess("工程信息初始化", 20);
            //初始化内存变量
            GlobalCache.Instance.CurBiaoDuan.WorkDir = workspace;
            DB_BiaoDuanInfo biaoDuan = new DB_BiaoDuanInfo();
            // The existing section record is loaded and edited in place, so fields the form does
            // not show (GUIDs, template code, tool version) carry over unchanged.
            var preMDL = biaoDuan.GetSingleModel(); //先保留原先的信息

            // The template name is filled from the record only when the cache has none; validation
            // then runs with the record's template code and version GUID.
            if (string.IsNullOrEmpty(GlobalCache.Instance.CurTemplate.TemplateName))
            {
                GlobalCache.Instance.CurTemplate.TemplateName = preMDL.FileVersionName;
            }
            Template.DoTemplateValidate(preMDL.UseZBTempCode, preMDL.FileVersionGuid);
            preMDL.BiaoDuanName = ((Control)txtCopyBDName).Text;
            preMDL.BiaoDuanNo = ((Control)txtCopyBDNo).Text;
            preMDL.JianSheDanWei = ((Control)txtCopyJSDW).Text;
            preMDL.ProjectName = ((Control)txtCopyPrjName).Text;
            preMDL.ProjectNo = ((Control)txtCopyPrjNo).Text;
            preMDL.DaiLiName = ((Control)txtCopyZBDL).Text;
            biaoDuan.Update(preMDL);
            //同步全局变量信息
            GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = preMDL.RowGuid;
            GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = preMDL.BiaoDuanName;
            GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = preMDL.BiaoDuanNo;
            GlobalCache.Instance.CurBiaoDuan.BdClientGuid = preMDL.BdGuid;
            GlobalCache.Instance.CurTemplate.TemplateCode = preMDL.UseZBTempCode;
            GlobalCache.Instance.CurTemplate.TemplateGuid = preMDL.FileVersionGuid;
            GlobalCache.Instance.CurTemplate.TemplateName = preMDL.FileVersionName;

            // When the record's tool version compares lower than the configured "Version"
            // (CompareVersion < 0), the stored SQL schema is upgraded from the old version to the
            // current one; equal or newer versions skip this.
            string currentVersion = Frame_Config.GetConfigValue("Version");
            if (ComFunction.CompareVersion(preMDL.ToolVersion, currentVersion) < 0)
            {
                SaveThread.UpdateSqlVersion(preMDL.ToolVersion, currentVersion);
            }

            #region 新增工程自动删除部分dyList及附件
            DB_ZBGL_DyList tmpDyList = new DB_ZBGL_DyList();
            // Rows are ordered by DyNum descending, so in the non-empty branch Rows[0] is the Q&A
            // with the highest DyNum.
            DataTable tempDataTable = tmpDyList.GetList(" 1=1 order by  DyNum desc").Tables[0];

            // No Q&A rows: attachments tied to the section are removed and, for FanBenType "1",
            // the values embedded in the template attachments are rewritten.
            if (tempDataTable.Rows.Count == 0)
            {
                GlobalCache.Instance.OnInitProcessBar("从最招标文件新建工程", "", 100, 0, ProcessEventArgs.SowType.Percent);
                //删除标底信息和附件
                DB_BiaoDuanInfo db_biaoduan = new DB_BiaoDuanInfo();
                BiaoDuanInfo bdinfo = db_biaoduan.GetSingleModel();
                string bdId = bdinfo.BdGuid;
                DB_ZHGL_AttachInfo_YeWu za = new DB_ZHGL_AttachInfo_YeWu();
                // Removes every attachment whose ClientGuid equals the section's BdGuid; EscapeSql
                // doubles any quote in the id before it is placed inside the literal.
                za.Delete(" and ClientGuid='" + EscapeSql(bdId) + "' ");


                DB_ZBGL_ZtbScanFile zf = new DB_ZBGL_ZtbScanFile();

                DB_ZBGL_TBFileNodes tn = new DB_ZBGL_TBFileNodes();

                GlobalCache.Instance.OnProcess("删除标底", 30);

                //新增工程自动删除部分dyList及附件

                Dyinfo biaodown = new Dyinfo();
                DB_ZBGL_DyList td = new DB_ZBGL_DyList();
                // An empty filter selects all rows; each one is removed through Dyinfo.DeleteDy by
                // its DyGuid.
                DataView dvDy = td.Select("");
                foreach (DataRowView rowView in dvDy)
                {
                    string dyGuid = Convert.ToString(rowView["DyGuid"]);

                    biaodown.DeleteDy(dyGuid);
                }

                GlobalCache.Instance.OnProcess("删部分招标", 60);

                String clientGuid = bdinfo.RowGuid;
                // This second delete is keyed on the record's RowGuid rather than BdGuid and is
                // limited to three attachment types: tender file, tender text and bill PDF.
                za.Delete(" and ClientGuid='" + EscapeSql(clientGuid) + "' and ( ClientType='" + GlobalParams.SF_招标文件 +
                             "'  or ClientType='" + GlobalParams.SF_招标正文 + "'  or ClientType='" +
                             GlobalParams.SF_清单文件PDF + "') ");
                // Only template type "1" rewrites the form values into ZB attachments; the
                // progress call after it runs either way.
                if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
                {
                    UpDateVIPData();
                }
                GlobalCache.Instance.OnProcess("删部分招标", 100);
            }
            else
            {
                DB_BiaoDuanInfo db_biaoduan = new DB_BiaoDuanInfo();
                BiaoDuanInfo bdinfo = db_biaoduan.GetSingleModel();
                string bdId = bdinfo.BdGuid;
                DB_ZHGL_AttachInfo_YeWu za = new DB_ZHGL_AttachInfo_YeWu();
                za.Delete(" and ClientGuid='" + EscapeSql(bdId) + "' ");


                DB_ZBGL_ZtbScanFile zf = new DB_ZBGL_ZtbScanFile();

                DB_ZBGL_TBFileNodes tn = new DB_ZBGL_TBFileNodes();

                //删除标底
                Dyinfo biaodown = new Dyinfo();
                DB_ZBGL_DyList td = new DB_ZBGL_DyList();
                string clientGuid = bdinfo.RowGuid;
                // With Q&A rows present, the Dy entry keyed by the section RowGuid is removed
                // first, and UpdateClientGuid is then called with the section RowGuid and the
                // DyGuid of the latest Q&A.
                biaodown.DeleteDy(clientGuid);
                //跟新新标段的dyguid
                String newdyguid = tempDataTable.Rows[0]["DyGuid"].ToString();
                za.UpdateClientGuid(clientGuid, newdyguid);


                #region 同步评标数据

                // The evaluation parameters of the latest Q&A are re-added with the section
                // RowGuid as both ClientGuid and RowGuid. The Copy calls that follow each take the
                // latest DyGuid and then the section RowGuid, bringing that Q&A's data across to
                // the section.
                PingBiao_Parameter PBPara = new DB_PingBiao_Parameter().GetModel(newdyguid);
                GlobalCache.Instance.OnInitProcessBar("从最后一次答疑新建工程", "评标办法复制中", 100, 0, ProcessEventArgs.SowType.Percent);
                PBPara.ClientGuid = clientGuid;
                PBPara.RowGuid = clientGuid;
                new DB_PingBiao_Parameter().Add(PBPara); //用答疑的评标办法

                GlobalCache.Instance.OnProcess("评分点复制中", 10);
                new DB_PingBiao_PFD().Copy(newdyguid, clientGuid);

                GlobalCache.Instance.OnProcess("废标条款复制中", 25);
                new DB_PingBiao_ZB_FBTK().Copy(newdyguid, clientGuid);
                new DB_HWQingDan().Copy(newdyguid, clientGuid);

                #endregion
                #region 替换投标文件组成

                GlobalCache.Instance.OnProcess("投标文件组成复制中", 45);
                new DB_ZBGL_TBFileNodes().Copy(newdyguid, clientGuid);
                GlobalCache.Instance.OnProcess("投标文件其他材料复制中", 65);
                new DB_ZBGL_TBFileOtherNodes().Copy(newdyguid, clientGuid);
                #endregion
                GlobalCache.Instance.OnProcess("投标所需扫描件复制中", 75);

                new DB_ZBGL_ZtbScanFile().Copy(newdyguid, clientGuid);

                GlobalCache.Instance.OnProcess("关联附件复制中", 85);
                // Attachments are copied with supplementary tender files excluded.
                new DB_ZHGL_AttachInfo_YeWu().Copy(newdyguid, clientGuid, " And ClientType <> '" + GlobalParams.SF_补充招标文件 + "' And ClientType <> '" + GlobalParams.SF_补充招标文件 + "'");


                // After the copy, four attachment types on the section are cleared; the Q&A
                // description file is added to the three types removed in the other branch.
                za.Delete(" and ClientGuid='" + EscapeSql(clientGuid) + "' and ( ClientType='" + GlobalParams.SF_招标文件 + "'  or ClientType='" + GlobalParams.SF_招标正文 + "'  or ClientType='" + GlobalParams.SF_清单文件PDF + "' or ClientType='" + GlobalParams.SF_答疑说明文件 + "') ");

                #region 删部分dyList
                // Once their data has been copied, every Q&A row is deleted through DeleteDy, so
                // the new project keeps none.
                DataView dvDy = td.Select("");

                foreach (DataRowView rowView in dvDy)
                {
                    string dyGuid = Convert.ToString(rowView["DyGuid"]);

                    biaodown.DeleteDy(dyGuid);
                }
                #endregion

            }
            #endregion

            // The dialog filter comes from GlobalParams.SaveProFileFilter, and the suggested name
            // is the workspace folder name built above.
            using (SaveFileDialog navFileDialog = new SaveFileDialog())
            {
                navFileDialog.RestoreDirectory = true;
                navFileDialog.AddExtension = true;
                navFileDialog.CheckPathExists = true;
                navFileDialog.OverwritePrompt = true;
                navFileDialog.ShowHelp = false;
                navFileDialog.Filter = GlobalParams.SaveProFileFilter;
                navFileDialog.RestoreDirectory = true;
                navFileDialog.FileName = bdname;

                #region 用户指定另存为
                if (navFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // If the user declines to overwrite, the dialog is marked as cancelled and
                    // nothing is saved.
                    if (File.Exists(navFileDialog.FileName.ToString()))
                    {
                        // On Yes, the existing file is deleted here, before ProcessSave runs.
                        if (EpMsgBox.ShowQuestionYesNo("该工程文件已存在，是否覆盖？"))
                        {
                            File.Delete(navFileDialog.FileName);
                        }
                        else
                        {
                            ((Form)this).DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    // The chosen path is stored on the cached section; InsertHistory later records
                    // it from there.
                    GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = navFileDialog.FileName.ToString();
                }
                else
                {
                    ((Form)this).DialogResult = DialogResult.Cancel;
                    return;
                }
                #endregion
            }

            SaveThread savePrjFile = new SaveThread();
            // The project is saved only after a path is chosen. The saved path is then added to
            // history, and DialogResult OK closes the form with WorkDir kept.
            savePrjFile.ProcessSave(false, true);
            GlobalCache.Instance.OnProcess("工程信息初始化", 60);
            savePrjFile.InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            ((Form)this).DialogResult = DialogResult.OK;
            #endregion
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled so the value can sit
        /// inside a quoted SQL literal, e.g. O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Rewrites the XML content of section attachments whose ClientType starts with "ZB" and is
        /// 38 characters long. Each element whose control maps to a known field name in the
        /// template's ZhengWenContent control list receives the matching form text, converted
        /// through BSTool.ToDBC, and the attachment content is saved back by Row_ID.
        /// </summary>
        public void UpDateVIPData()
        {
            string tempPath = GlobalCache.Instance.CurBiaoDuan.WorkDir;
            string db3path = tempPath + "\\db.db3";

            // The two filters differ only in the length function: LENGTH for the db3 file, LEN for
            // accdb. The presence of db.db3 in the work dir chooses between them and also sets the
            // DBType field.
            string strWhere = "and ClientType like 'ZB%' and LENGTH(ClientType) = 38 ";
            if (File.Exists(db3path))
            {
                DBType = "db3";
            }
            else
            {
                DBType = "accdb";
                strWhere = "and ClientType like 'ZB%' and LEN(ClientType) = 38 ";
            }
            // The control map comes from the DSContent bytes of the first ZhengWenContent row.
            // With no row or empty bytes, the method returns before touching any attachment.
            DataView zhengWenFormat = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView;
            byte[] zwFileContent = null;
            if (zhengWenFormat.Count > 0)
            {
                zwFileContent = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZhengWenContent"].DefaultView[0]["DSContent"] as byte[];

            }
            if (zwFileContent == null || zwFileContent.Length == 0)
            {
                return;
            }

            DataSet ds = new DataSet();
            // The bytes are read as XML into a DataSet; its "Control" table is filtered per
            // element below to find the field name bound to each control id.
            ds.ReadXml(new MemoryStream(zwFileContent));
            DataView dv_FullControl = ds.Tables["Control"].DefaultView;
            DB_ZHGL_AttachInfo_YeWu _AttachInfo = new DB_ZHGL_AttachInfo_YeWu();
            DataView dv_Attach = _AttachInfo.Select(strWhere);
            byte[] content = null;
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops external resources from being resolved during Load. One
            // XmlDocument is reused, and each Load replaces its content.
            doc.XmlResolver = null;
            foreach (DataRowView drv in dv_Attach)
            {
                // Attachments with empty content, or content that fails to parse as XML, are
                // skipped without being changed.
                content = _AttachInfo.GetContentByRowGuid(drv["RowGuid"].ToString());
                if (content == null || content.Length == 0)
                {
                    continue;
                }
                try
                {
                    doc.Load(new MemoryStream(content));
                }
                catch
                {
                    continue;
                }
                // The second top-level node is taken as the root, which expects one node, such as
                // an XML declaration, before the root element.
                XmlNode el_Patrentroot = doc.ChildNodes[1];
                foreach (XmlNode ele_item in el_Patrentroot.ChildNodes)
                {

                    // The prefix "ctl00_ContentPlaceHolder1_EB" is stripped from each id before
                    // lookup, e.g. "ctl00_ContentPlaceHolder1_EB12" becomes "12". It is matched
                    // only against rows whose sysTableName is '引用Y', and the first match wins.
                    dv_FullControl.RowFilter = "  sysTableName='引用Y' and  id='" + ele_item.Attributes["id"].Value.Replace("ctl00_ContentPlaceHolder1_EB", "") + "'  ";
                    if (dv_FullControl.Count > 0)
                    {
                        // The field name picks the source box; names outside these six cases leave
                        // the element's value unchanged.
                        switch (Convert.ToString(dv_FullControl[0]["sysFieldName"]))
                        {
                            case "项目名称":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyPrjName).Text);
                                break;
                            case "项目编号":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyPrjNo).Text);
                                break;
                            case "标段名称":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyBDName).Text);
                                break;
                            case "标段编号":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyBDNo).Text);
                                break;
                            case "招标人":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyJSDW).Text);
                                break;
                            case "招标代理":
                                ele_item.Attributes["value"].Value = BSTool.ToDBC(((Control)txtCopyZBDL).Text);
                                break;
                        }
                    }
                }
                // The document is written back to a string and encoded as UTF-8 without a
                // byte-order mark. The whole attachment is then rewritten even when no value
                // changed.
                StringWriter sw = new StringWriter();
                XmlTextWriter xw = new XmlTextWriter(sw);
                doc.WriteTo(xw);
                content = new UTF8Encoding().GetBytes(sw.ToString());
                _AttachInfo.UpdateContent(content, " and Row_ID=" + Convert.ToString(drv["Row_ID"]) + "   ");
            }
        }




        /// <summary>
        /// 理清历史双击时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dgvHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a row takes the same path as pressing OK on the history tab.
            tabPageHistory2New(sender);
        }
        /// <summary>
        /// 理清历史2新建工程
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void tabPageHistory2New(object sender)
        {
            if (dgvHistory.SelectedRows.Count == 0)
            {
                EpMsgBox.ShowInformation("尚未选中历史工程文件！");
                return;
            }
            // The path is read from the first selected row's dgvHistoryName cell, using its edited
            // formatted value.
            string path = Convert.ToString(dgvHistory.SelectedRows[0].Cells["dgvHistoryName"].EditedFormattedValue);
            if (!File.Exists(path))
            {
                // For a missing file, Yes removes the entry from the stored history and from the
                // grid. Either answer returns without a dialog result, so the form stays open.
                if (EpMsgBox.ShowQuestionYesNo("链接无效，是否移除链接？"))
                {
                    new SaveThread().RemoveHistory(path);
                    dgvHistory.Rows.Remove(dgvHistory.SelectedRows[0]);
                    return;
                }
                else
                    return;
            }
            else this.param.Add("ProjectDBPath", path);
            ((Form)this).DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 历史的string转dt
        /// </summary>
        /// <param name="his"></param>
        /// <param name="ColunmnName"></param>
        /// <returns></returns>
        protected DataTable StringArr2DataTable(string[] his, string ColunmnName)
        {
            // Builds a one-column table in reverse order of the array, e.g. ["a","b","c"] gives
            // rows c, b, a; an empty array gives an empty table with only the column.
            DataTable dt = new DataTable();

            dt.Columns.Add(ColunmnName);
            for (int i = his.Length - 1; i >= 0; i--)
            {
                DataRow dr = dt.NewRow();

                dr[ColunmnName] = his[i];
                dt.Rows.Add(dr);
            }

            return dt;
        }


        /// <summary>
        /// Sets fixed captions on three groups of labels. The copy tab's captions are the label
        /// names TabPageCopy2New passes to CheckIllegal, where the "招标代理" text makes the agent
        /// field optional.
        /// </summary>
        public virtual  void UpdateFanBenMC(string type)
        {
            label2.Text = "标段编号";
            label1.Text = "标段名称";
            label5.Text = "招标人";
            label6.Text = "招标代理";

            label11.Text = "标段编号";
            label12.Text = "标段名称";
            label8.Text = "招标人";
            label7.Text = "招标代理";

            lbCopyBDName.Text = "标段名称";
            lbCopyBDNo.Text = "标段编号";
            lbCopyJSDW.Text = "招标人";
            lbCopyZBDL.Text = "招标代理";
        }

        /// <summary>
        /// Returns false only when the user refuses the replacement or the cleaned value is empty
        /// or only dots; agent fields are accepted even when empty.
        /// </summary>
        public static bool CheckIllegal(string oldContent, out string newContent, string labelName)
        {

            bool flag = true;
            // Cleaning runs ReplaceIllegal and then removes every space. Any difference from the
            // input triggers the question, e.g. "A B" becomes "AB" and asks even with no illegal
            // character.
            newContent = SCFile.ReplaceIllegal(oldContent);
            newContent = newContent.Replace(" ", "");
            if (!newContent.Equals(oldContent))
            {
                // The cleaned value is returned through out whatever the answer is; only the flag
                // records a refusal.
                if (MsgBox.ShowQuestionOKCancel(labelName + " 中带有非法字符,是否自动替换？\nwindows系统中的非法字符包括\\/:<>*\"|?;,•·&") == true)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            // Agent-type labels return here, before the empty check, which makes these fields
            // optional.
            if (labelName.Contains("招标代理") || labelName.Contains("执行机构") || labelName.Contains("招标（采购）代理机构"))
            {
                return flag;
            }
            // Trimming dots means values such as "..." count as empty; outside the agent labels
            // handled above, this warns and returns false.
            if (string.IsNullOrEmpty(newContent.Trim('.')))
            {
                if (labelName == "招标代理")
                {
                    flag = true;
                    return flag;
                }
                else
                {
                    MsgBox.ShowWarning(labelName + " 中无实际值，请重新输入");
                    flag = false;
                }
            }
            return flag;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {


            // OK is dispatched to the handler of the selected tab. The copy and history handlers
            // shown here set DialogResult OK themselves when they succeed.
            if (tabControlNew.SelectedTab == tabPageNew)
            {
                this.TabPageNew2New(sender);
            }
            if (this.tabControlNew.SelectedTab == tabPageGet)
            {
                this.TabPageGet2New(sender);
            }
            else if (this.tabControlNew.SelectedTab == tabPageCopy)
            {
                this.TabPageCopy2New(sender);
            }
            else if (this.tabControlNew.SelectedTab == tabPageHistory)
            {
                this.tabPageHistory2New(sender);
            }
        }

        private void frmNewZB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with any result other than OK clears the cached WorkDir, so a workspace set
            // during an abandoned copy is not kept as current.
            if (((Form)this).DialogResult != DialogResult.OK)
            {
                GlobalCache.Instance.CurBiaoDuan.WorkDir = "";
            }
        }
        #endregion

        #region RUN BUY

        /// <summary>
        /// 搜索条件
        /// </summary>
        protected virtual void btnSearch_Click(object sender, EventArgs e)
        {

            // The button stays disabled during the search and is re-enabled on every return path
            // below.
            btnSearch.Enabled = false; //增加按钮防止连续点击导致下载重复标段问题

            string sbuid = cBoxSBU.SelectedValue.ToString(); //当前SBUID
            string zbtype = cBoxZBType.SelectedValue.ToString(); //招标类型编号
            string pbbf = cBoxPBBF.SelectedValue.ToString(); //评标办法编号
            string zbsituation = cBoxZBSituation.SelectedValue.ToString(); //招标情况编号
            string provid = cBoxRegion.SelectedValue.ToString(); //省份编号

            // When the four category filters are all blank (the province is not checked here), the
            // filter is cleared and the full list is shown through the "-1" mode.
            if (sbuid == "" && zbtype == "" && pbbf == "" && zbsituation == "")
            {
                dvUseTemplates.RowFilter = "";
                RefreshTemplateInfo(dvUseTemplates, "-1", "-1"); //首次加载
                btnSearch.Enabled = true;
                return;
            }
            // Without a network connection the search ends silently, leaving the grid as it was.
            if (!new Net().NetWorkStatus())
            {
                btnSearch.Enabled = true;
                return;
            }

            // dvTemp refers to the same DataView object as dvUseTemplates, so the RowFilter set
            // through it also filters dvUseTemplates.
            DataView dvTemp = dvUseTemplates;//中间过度DV集，缓存区

            string orStr = "";


            //显示所有招标文件模版
            Dictionary<string, string> orderdic = QUAROVOExpandMenthod.SearchFBInfo(sbuid, provid, zbtype, pbbf, zbsituation);
            // Builds an OR filter from the semicolon lists, skipping empty pieces, e.g. "A;B;"
            // adds "UseZBTempCode = 'A' or UseZBTempCode = 'B' or ".
            foreach (KeyValuePair<string, string> pair in orderdic)
            {
                if (!string.IsNullOrEmpty(pair.Value))
                {
                    var templates = pair.Value.Split(';');
                    for (int i = 0; i < templates.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(templates[i].ToString()) && !templates[i].ToString().Equals(";"))
                        {
                            orStr += "UseZBTempCode = '" + templates[i].ToString() + "' or ";
                        }
                    }
                }
            }
            if (orStr == "") //没有数据
            {
                dgTemplates.DataSource = null;
                btnSearch.Enabled = true;
                return;
            }
            // TrimEnd strips any trailing 'o', 'r' and space characters. Each clause ends with a
            // quote, so only the last " or " is removed, e.g. "... = 'B' or " becomes "... = 'B'".
            dvTemp.RowFilter = orStr.TrimEnd("or ".ToCharArray());
            // When only an SBU is chosen, mode "0" shows that SBU's block from sbudt; any other
            // combination rebuilds the grouped table from the filtered rows.
            if (sbuid != "" && zbtype == "" && pbbf == "" && zbsituation == "" && provid == "")//第一行
            {
                RefreshTemplateInfo(dvTemp, "0", sbuid);
            }
            else
            {
                RefreshTemplateInfo(dvTemp, "", sbuid);
            }

            btnSearch.Enabled = true;
        }




        /// <summary>
        /// 通过SBUType来创建table
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="type"></param>
        /// <param name="sbutype"></param>
        public void RefreshTemplateInfo(DataView dv, string type, string sbutype)
        {
            // "-1" shows all of sbudt, "0" shows one SUBType's rows, and any other value regroups
            // the rows of dv under per-SBU headers.
            DataTable dt = new DataTable();
            if (type == "-1") //首次加载
            {
                dt = sbudt.DefaultView.ToTable();
            }

            else if (type == "0") //第一行
            {
                // This filter is applied to sbudt's default view only while the table is taken.
                sbudt.DefaultView.RowFilter = "SUBType='" + sbutype + "'";

                dt = sbudt.DefaultView.ToTable();
                sbudt.DefaultView.RowFilter = "";
            }
            else
            {
                try
                {
                    // Each SBU in pairsSBU gets an empty clone of sbudt, named after the SBU, and
                    // a counter starting at 1.
                    dt = sbudt.Clone();
                    Dictionary<string, DataTable> subDic = new Dictionary<string, DataTable>();
                    Dictionary<string, int> rowConutDic = new Dictionary<string, int>();

                    foreach (KeyValuePair<string, string> pair in pairsSBU)
                    {
                        DataTable subTable = new DataTable();
                        subTable = sbudt.Clone();
                        subTable.TableName = pair.Value;
                        subDic.Add(pair.Key, subTable);//添加子数据集
                        int rowCount = 1;
                        rowConutDic.Add(pair.Key, rowCount);
                    }
                    // dv.ToTable() is evaluated once when the loop starts, so re-filtering
                    // dvUseTemplates (the same view) inside the loop does not change the rows
                    // being walked. Each row's code narrows dvUseTemplates to find its SUBType and
                    // details.
                    foreach (DataRow drv in dv.ToTable().Rows)
                    {
                        dvUseTemplates.RowFilter = "UseZBTempCode='" + drv["UseZBTempCode"]?.ToString() + "'";

                        string sbuType = dvUseTemplates[0]["SUBType"].ToString();
                        // The counter numbers templates within their SBU: the first row of an SBU
                        // gets 1, the next 2, and so on.
                        int rowCount = rowConutDic[sbuType];
                        GetDatas(sbuType, pairsSBU[sbuType], subDic[sbuType], drv, dvUseTemplates, rowConutDic[sbuType]);
                        rowCount++;
                        rowConutDic[sbuType] = rowCount;
                    }
                    // The SBU tables are merged in dictionary order. Any exception during grouping
                    // is caught, and whatever dt holds at that point is shown.
                    foreach (KeyValuePair<string, DataTable> pair in subDic)
                    {
                        dt.Merge(pair.Value, true);
                    }

                }
                catch (Exception) { }
            }

            // The filter is cleared so dvUseTemplates shows all rows again for later searches.
            dvUseTemplates.RowFilter = "";

            //加载招标文件信息
            dgTemplates.AutoGenerateColumns = false;



            // Both grids are bound to the same table, with columns defined at design time rather
            // than generated.
            dgTemplates.DataSource = dt;

            dgvTemplate_Url.AutoGenerateColumns = false;
            dgvTemplate_Url.DataSource = dt;
            if (dgTemplates.Rows.Count > 0)
                dgTemplates.SelectedRows[0].Selected = false;

            //获得版本类型
            projectType = dv[0][9].ToString();
            //获得和目标上线名称
            areaname = dv[0][4].ToString().ToLower();
            UpdateFanBenMC(projectType);
            // The stored index reselects and scrolls to an earlier row only when it still lies
            // within the grid's rows.
            if (index >= 0 && index < dgTemplates.RowCount)
            {
                dgTemplates.Rows[index].Selected = true;
                dgTemplates.FirstDisplayedScrollingRowIndex = index;
            }

        }
        /// <summary>
        /// The first call for a non-empty SUBType adds a header row carrying the SBU name. Each
        /// template row is then numbered XHNew = "SUBType.n", e.g. SUBType "2" with Rowcount 3
        /// gives "2.3"; an empty SUBType puts Rowcount in XH instead and adds no header. Template
        /// details come from the first row of the filtered dvUseTemplates, and version fields come
        /// from drv through upper-case column names.
        /// </summary>
        public void GetDatas(string SUBType, string SUBName, DataTable subTable, DataRow drv, DataView dvUseTemplates, int Rowcount)
        {
            if (subTable.Rows.Count == 0 && !string.IsNullOrEmpty(SUBType))
            {
                DataRow Row = subTable.NewRow();
                Row["XH"] = SUBType;
                Row["UseZBTempName"] = SUBName;
                Row["SUBType"] = SUBType;
                subTable.Rows.Add(Row);
            }
            DataRow newRow1 = subTable.NewRow();
            if (string.IsNullOrEmpty(SUBType))
            {
                newRow1["XH"] = Rowcount;
                newRow1["XHNew"] = "";
            }
            else
            {
                newRow1["XHNew"] = SUBType + "." + Rowcount.ToString();
            }
            newRow1["RowGuid"] = dvUseTemplates[0]["RowGuid"];
            newRow1["ZtbFileType"] = dvUseTemplates[0]["ZtbFileType"];
            newRow1["Remark"] = dvUseTemplates[0]["Remark"];
            newRow1["IsOpen"] = dvUseTemplates[0]["IsOpen"];
            newRow1["UpdateBDUrl"] = dvUseTemplates[0]["UpdateBDUrl"];
            newRow1["ProjectType"] = dvUseTemplates[0]["ProjectType"];
            newRow1["FileVersionGuid"] = drv["FILEVERSIONGUID"];
            newRow1["AreaName"] = drv["AREANAME"];
            newRow1["UseZBTempCode"] = drv["USEZBTEMPCODE"];
            newRow1["UseZBTempName"] = drv["USEZBTEMPNAME"];
            newRow1["Version"] = drv["VERSION"];
            newRow1["SUBType"] = SUBType;
            subTable.Rows.Add(newRow1);
        }

        /// <summary>
        /// Returns a one-row table with sbudt's schema, naming the SBU and setting XH to str
        /// followed by SUBType, e.g. "A" and "1" give "A1".
        /// </summary>
        public DataTable GetAddRow(string SUBType, string SUBName, DataTable sbudt, string str)
        {
            DataTable returnDt = new DataTable();
            returnDt = sbudt.Clone();
            DataRow Row = returnDt.NewRow();
            Row["UseZBTempName"] = SUBName;
            Row["XH"] = str + SUBType;
            Row["SUBType"] = SUBType;
            returnDt.Rows.Add(Row);
            return returnDt;
        }

        #endregion








    }//类结束
}
