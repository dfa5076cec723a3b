/*
 * Drives the template grid of the form that starts a new project. Clicking a row's refresh column
 * reruns the template update against the database and reloads the form. Clicking one of the first
 * columns reads a memo for that template and shows the row's web address. TabPageNew2New checks
 * and confirms the entered fields, asks for a save path, then builds a workspace directory,
 * database and section record before saving. State passes through the fields index,
 * strUpdateBDUrl, _BiaoDuan and selDataRowView and through GlobalCache.Instance, and
 * btnWebList_Click relies on strUpdateBDUrl, which the cell click sets.
 */
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    public partial class frmNewZB : BaseForm
    {
        #region 操作
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, and
        /// turns null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes a 1-based row number into the first cell after each row paints. Row index 0 shows
        /// 1. Setting the value paints the row again, so it is set only while it differs: else the
        /// rows repaint without end and a DoEvents of a dialog above (the template download) never
        /// returns.
        /// </summary>
        private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!Equals((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value, e.RowIndex + 1))
                (sender as DataGridView).Rows[e.RowIndex].Cells[0].Value = e.RowIndex + 1;
        }
        /// <summary>
        /// 下载评审模型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dgTemplates_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Row index -1 is the header row, so only clicks on data rows in the refresh column go
            // on.
            if (e.RowIndex > -1 && e.ColumnIndex == colRefresh.Index)
            {
                // Keeps the clicked row number in the form's index field.
                index = e.RowIndex;
                // Reads the selected row rather than e.RowIndex, so a row must be selected; with
                // none, SelectedRows[0] throws.
                DataRowView drv = dgv.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = drv["TemplateName"].ToString();
                string newFileCode = new DBHelper().GetSingle(@"SELECT Alvorio_EditWord_Data FROM  Alvorio_PingShenDef WHERE RowGuid='" + EscapeSqlValue(drv["BaseTemplateGuid"].ToString()) + @"'").ToString();
                string strVE = "";
                // The returned code is compared below with the stored OldFileCode to decide
                // whether anything changed; strVE is filled by reference and not used here.
                string sNewCode = Template.UpdateTemplate(drv["TemplateCode"].ToString(), newFileCode, ref strVE);
                // The XML declaration is stripped before comparing, so a stored value saved
                // without the declaration still matches the same content.
                if (drv["OldFileCode"].ToString() != sNewCode.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""))
                {
                    // Stores the new code and clears InValid, then deletes source rows of the
                    // affected file versions, then resets EndDataImport. The form's Shown handler
                    // then reloads the grid from this new state.
                    new DBHelper().ExecuteSql(@"UPDATE  Alvorio_PingShenDef  SET OldFileCode='" + EscapeSqlValue(sNewCode.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "")) + @"',InValid='0' where BaseTemplateGuid='" + EscapeSqlValue(drv["BaseTemplateGuid"].ToString()) + @"'");
                    new DBHelper().ExecuteSql(@"delete from Alvorio_PingShenSource where FileVersionGuid in (SELECT FileVersionGuid FROM Alvorio_PingShenSource WHERE BaseTemplateGuid='" + EscapeSqlValue(drv["BaseTemplateGuid"].ToString()) + @"')");
                    new DBHelper().ExecuteSql(@"UPDATE  Alvorio_PingShenDef  SET EndDataImport=0 where BaseTemplateGuid='" + EscapeSqlValue(drv["BaseTemplateGuid"].ToString()) + @"'");
                    frmNewZB_Shown(sender, e);
                }
            }
        }

        private void dgTemplates_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shows a hand cursor over the clickable column of data rows and the default cursor
            // everywhere else, header included.
            if (e.ColumnIndex == colRefresh2.Index && e.RowIndex > -1)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 招标文件版本选中
        /// </summary>
        protected virtual void dgTemplates_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are ignored, so the row lookups below always get a real row.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (e.RowIndex > -1 && e.ColumnIndex == 0 || e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                DataRowView drv = dgv.SelectedRows[0].DataBoundItem as DataRowView;
                string rsuMemo = "";
                // A missing or empty RsuMemo for the template row falls back to "local" before it
                // is passed on to UpdateFanBenMC.
                object rsuMemoObj = new DBHelper(0).GetSingle(@"SELECT RsuMemo FROM Alvorio_PingShenDef WHERE RowGuid='" + EscapeSqlValue(drv["templyid"].ToString()) + @"'");
                if (rsuMemoObj == null || rsuMemoObj.ToString() == "")
                {
                    rsuMemo = "local";
                }
                else
                {
                    rsuMemo = rsuMemoObj.ToString();
                }

                UpdateFanBenMC(rsuMemo);
            }
            // This value comes from the clicked row, unlike the memo lookup, which uses the
            // selected row.
            object obj = (dgv.Rows[e.RowIndex].DataBoundItem as DataRowView)["UseZbTempCode_Url"];
            if (obj == null)
            {
                txtWebUrl.Text = "";
                return;
            }
            strUpdateBDUrl = obj.ToString();
            if (strUpdateBDUrl != "" && strUpdateBDUrl.StartsWith(@"http://"))
            {
                txtWebUrl.Text = strUpdateBDUrl.Split('/')[0] + @"/" + strUpdateBDUrl.Split('/')[2];
                btnWebList.Visible = true;
            }
            else
            {
                // For an empty or non-http address the list button is hidden, and txtWebUrl keeps
                // its earlier text.
                btnWebList.Visible = false;
            }

        }


        /// <summary>
        /// 轮播文件发生改变后,开始创建目录，数据表，数据
        /// </summary>
        protected virtual void TabPageNew2New(object sender)
        {
            string dirName = "";
            // Without a selected template the routine only shows an error and stops.
            if (dgTemplates.SelectedRows.Count > 0)
            {
                string temp = "";
                // CheckIllegal hands back a cleaned text in temp. The six fields are checked in
                // order, and the first failure ends the whole routine without further messages.
                if (CheckIllegal(txtProjectName.Text, out temp, label4.Text))
                {
                    txtProjectName.Text = temp;
                }
                else
                {
                    return;
                }
                if (CheckIllegal(txtProjectNo.Text, out temp, label3.Text))
                {
                    txtProjectNo.Text = temp;
                }
                else
                {
                    return;
                }
                if (CheckIllegal(txtBiaoDuanName.Text, out temp, label1.Text))
                {
                    txtBiaoDuanName.Text = temp;
                }
                else
                {
                    return;
                }
                if (CheckIllegal(txtBiaoDuanNo.Text, out temp, label2.Text))
                {
                    txtBiaoDuanNo.Text = temp;
                }
                else
                {
                    return;
                }
                if (CheckIllegal(txtJianSheDanWei.Text, out temp, label5.Text))
                {
                    txtJianSheDanWei.Text = temp;
                }
                else
                {
                    return;
                }
                if (CheckIllegal(txtDaiLiName.Text, out temp, label6.Text))
                {
                    txtDaiLiName.Text = temp;
                }
                else
                {
                    return;
                }
                // Every empty required field adds its label to one message, so the user sees all
                // of them at once. txtDaiLiName is not required.
                bool flg = false;
                string sms = "";
                if (this.txtProjectName.Text == "")
                {
                    flg = true;
                    sms += label4.Text + "不允许为空.\n\r";
                }
                if (this.txtProjectNo.Text == "")
                {
                    flg = true;
                    sms += label3.Text + "不允许为空.\n\r";
                }
                if (this.txtBiaoDuanName.Text == "")
                {
                    flg = true;
                    sms += label1.Text + "不允许为空.\n\r";
                }
                if (this.txtBiaoDuanNo.Text == "")
                {
                    flg = true;
                    sms += label2.Text + "不允许为空.\n\r";
                }
                if (this.txtJianSheDanWei.Text == "")
                {
                    flg = true;
                    sms += label5.Text + "不允许为空.\n\r";
                }
                if (flg)
                {
                    EpMsgBox.ShowInformation(sms);
                    return;
                }
                DataRowView drv = dgTemplates.SelectedRows[0].DataBoundItem as DataRowView;
                GlobalCache.Instance.CurTemplate.TemplateName = drv["templyname"].ToString();
                GlobalCache.Instance.CurTemplate.TemplateCode = drv["usezbtempcode"].ToString();
                // The template row's Alvorio_EditWord_Data value serves as the file version guid.
                // It is used for validation here and stored as TemplateGuid later.
                string FileVersionGuid = new DBHelper(0).GetSingle(@"SELECT Alvorio_EditWord_Data FROM  Alvorio_PingShenDef WHERE RowGuid='" + EscapeSqlValue(drv["templyid"].ToString()) + @"'").ToString();
                //进行模板校验
                Template.DoTemplateValidate(GlobalCache.Instance.CurTemplate.TemplateCode, FileVersionGuid);
                #region 获取项目名称
                string biaoName = "";
                // Avoids repeating the project number. With ProjectNo "P01", a BiaoDuanNo of
                // "P01-2" gives dirName "P01-2", while "2" gives "P012".
                if (txtBiaoDuanNo.Text.Contains(txtProjectNo.Text))
                {
                    dirName = txtBiaoDuanNo.Text;
                }
                else
                {
                    dirName = txtProjectNo.Text + txtBiaoDuanNo.Text;
                }
                biaoName = txtProjectName.Text + txtBiaoDuanName.Text;
                string projectName = "";
                // Builds the save file name the same way from the names, passed through
                // FileOpi.FormatFileName.
                if (txtBiaoDuanName.Text.Contains(txtProjectName.Text))
                {
                    projectName = FileOpi.FormatFileName(txtBiaoDuanName.Text);
                }
                else
                {
                    projectName = FileOpi.FormatFileName(txtProjectName.Text + txtBiaoDuanName.Text);
                }
                #endregion
                // The confirmation lists all six fields and the template name. Cancel returns
                // without touching DialogResult, so the form stays open.
                if (!EpMsgBox.ShowQuestionOKCancel(label4.Text + "【" + txtProjectName.Text + @"】" + label3.Text + "【" + txtProjectNo.Text + @"】" + label1.Text +
                    "【" + txtBiaoDuanName.Text + @"】" + label2.Text + "【" + txtBiaoDuanNo.Text + @"】" + label5.Text + "【"
                    + txtJianSheDanWei.Text + @"】" + label6.Text + "【" + txtDaiLiName.Text + @"】" + "【" + drv["templyname"].ToString() + "】"))
                {
                    return;
                }
                else
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.RestoreDirectory = true;
                        dlg.AddExtension = true;
                        dlg.CheckPathExists = true;
                        dlg.OverwritePrompt = true;
                        dlg.ShowHelp = false;
                        dlg.Filter = GlobalParams.SaveProFileFilter;
                        dlg.RestoreDirectory = true;

                        // Keeps at most 50 characters of the name before the extension is added.
                        if (projectName.Length > 50)
                        {
                            projectName = projectName.Substring(0, 50);
                        }
                        dlg.FileName = projectName + GlobalParams.ProFileExt1;

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // OverwritePrompt has already made the user confirm, so an existing
                            // file at the chosen path is deleted before the project is created
                            // there.
                            if (File.Exists(dlg.FileName.ToString()))
                            {
                                File.Delete(dlg.FileName);
                            }
                            GlobalCache.Instance.CurBiaoDuan.SaveProFilePath = dlg.FileName.ToString();
                        }
                        else
                        {
                            // Cancelling the save dialog sets the form result to Cancel and
                            // creates nothing.
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }


                }
                GlobalCache.Instance.CurBiaoDuan.WorkProName = biaoName;
                GlobalCache.Instance.CurTemplate.TemplateGuid = FileVersionGuid;
                // The progress bar runs from 0 to 100 and is advanced to 20, 40 and 60 as the
                // stages below finish.
                GlobalCache.Instance.OnInitProcessBar("项目初始化进度", "准备开始创建 项目目录", 100, 0, ProcessEventArgs.SowType.ProcessText);
                GlobalCache.Instance.OnProcess("目录初始化", 20);
                // The directory, its database, the WorkDir setting and the sql subfolder are
                // created in this order. The database and subfolder both live inside the new
                // directory.
                FileOpi.CreateDir(FileOpi.GetWorkSpaceDir() + @"\" + dirName, true);

                FileOpi.CreateTemplateDB(FileOpi.GetWorkSpaceDir() + @"\" + dirName + @"\" + GlobalCache.Instance.MDBName);//创建数据库
                GlobalCache.Instance.CurBiaoDuan.WorkDir = FileOpi.GetWorkSpaceDir() + @"\" + dirName;
                DirectoryOpi.Exists(GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\sql", true);

                SaveThread.CopyTBFileCssAndJs();

                try
                {
                    // A section record is written only when the template data set holds the
                    // PingShenDef table. Its file version guid comes from that table's first row,
                    // and a fresh RowGuid also becomes the current section guid.
                    DataSet ds = GlobalCache.Instance.CurTemplate.dsTemplate;
                    //开始插入Epoint_PingShenDef数据
                    if (ds.Tables.Contains(GlobalStringTable.AlvorioPingShenDef))
                    {
                        _BiaoDuan.RowGuid = Guid.NewGuid().ToString();
                        _BiaoDuan.ProjectName = txtProjectName.Text;
                        _BiaoDuan.ProjectNo = txtProjectNo.Text;
                        _BiaoDuan.BiaoDuanName = txtBiaoDuanName.Text;
                        _BiaoDuan.BiaoDuanNo = txtBiaoDuanNo.Text;
                        _BiaoDuan.FileVersionGuid = ds.Tables[GlobalStringTable.AlvorioPingShenDef].Rows[0]["FileVersionGuid"].ToString();
                        _BiaoDuan.FileVersionName = GlobalCache.Instance.CurTemplate.TemplateName;
                        _BiaoDuan.CreateDate = DateTime.Now;
                        _BiaoDuan.UseZBTempCode = GlobalCache.Instance.CurTemplate.TemplateCode;
                        _BiaoDuan.ToolVersion = Frame_Config.GetConfigValue("DBVersionNo");
                        _BiaoDuan.JianSheDanWei = txtJianSheDanWei.Text;
                        _BiaoDuan.DaiLiName = txtDaiLiName.Text;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid = _BiaoDuan.RowGuid;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanName = txtBiaoDuanName.Text;
                        GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo = txtBiaoDuanNo.Text;
                        GlobalCache.Instance.CurBiaoDuan.BdClientGuid = "";
                        new DB_BiaoDuanInfo().Add(_BiaoDuan);
                    }
                    GlobalCache.Instance.OnProcess("创建 项目目录 成功.", 40);
                }
                catch (Exception ex)
                {
                    // If filling or adding the record throws, the new workspace directory is
                    // removed and the exception is raised again.
                    FileOpi.DeleteDir(FileOpi.GetWorkSpaceDir() + @"\" + dirName);
                    throw ex;
                }
            }
            else
            {
                EpMsgBox.ShowError("轮播校验文件不存在.");
                return;
            }
            #region 保存检验文件
            // The save and the history entry run only after the directory and record steps have
            // succeeded. The history entry uses the path chosen in the save dialog.
            new SaveThread().ProcessSave(false, true);

            GlobalCache.Instance.OnProcess("创建 项目目录 成功.", 60);
            //保存到历史记录
            new SaveThread().InsertHistory(GlobalCache.Instance.CurBiaoDuan.SaveProFilePath);
            #endregion

            // Closes the form as OK once the project has been created and saved.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 打开下载的文本列表中打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnWebList_Click(object sender, EventArgs e)
        {
            // With no address from the grid click there is nothing to list, so the user is told
            // and nothing opens.
            if (strUpdateBDUrl == "")
            {
                EpMsgBox.ShowInformation("既无本地导入文件也无服务端下载文件无法查看.");
                return;
            }
            // The list form comes from a shared lookup and is disposed when the using block ends.
            using (frmBiaoDuanList win = ControlMethod.GetFormFromHash(ControlHashTable.frmBiaoDuanList) as frmBiaoDuanList)
            {
                win.Url = strUpdateBDUrl;

                if (win.ShowDialog() == DialogResult.OK)
                {
                    // Copies the chosen entry's values both into _BiaoDuan, with RowGuid taken
                    // from the entry, and into the matching _Url text boxes. The whole row is kept
                    // in selDataRowView.
                    selDataRowView = win.drvBDInfo;
                    _BiaoDuan.RowGuid = selDataRowView["RowGuid"].ToString();
                    txtProNo_Url.Text = _BiaoDuan.ProjectNo = selDataRowView["ProjectNo"].ToString();
                    txtProName_Url.Text = _BiaoDuan.ProjectName = selDataRowView["ProjectName"].ToString();
                    txtBDNo_Url.Text = _BiaoDuan.BiaoDuanNo = selDataRowView["BiaoDuanNo"].ToString();
                    txtBDName_Url.Text = _BiaoDuan.BiaoDuanName = selDataRowView["BiaoDuanName"].ToString();
                    txtZhaoBiaoDaiLi_Url.Text = _BiaoDuan.DaiLiName = selDataRowView["DaiLiName"].ToString();
                    txtJianSheDanWei_Url.Text = _BiaoDuan.JianSheDanWei = selDataRowView["JianSheDanWei"].ToString();
                }
                // Closed whatever the dialog result, before the using block disposes it.
                win.Close();
            }

        }
        #endregion
    }
}
