/*
 * Lists the attachment records stored for the current ClientGuid under client type
 * GlobalParams.SF_招标其他文件, and lets the user add, view, download or delete them. The user can also
 * pull contract files through HRC2P and store them as more records. Added local files are copied
 * into the WorkDir Temp folder as a PDF, or converted to one there, and then stored with
 * BSTool.FileToDB under a fresh GUID. Every add or delete is followed by
 * BSTool.DeleteFinalFile(cFileType, ClientGuid) and a grid reload. The contract sync must run in
 * order: GetC2PToken first fills loginID, c2pToken and octoken, and later steps read those fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using log4net;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using System.Resources;
using System.Configuration;

namespace BrivoFen.UI.MIREVEX
{
    [ZBUI(true)]
    public class frmUPR_ZBOtherFile : BaseForm
    {

        /// <summary>
        /// Used only for the toolbar Import icon set in the constructor; RefreshGrid declares a
        /// local ResourceManager with the same name that shadows this field.
        /// </summary>
        private ResourceManager resources_menubar = new ResourceManager(typeof(Resource.MenuBar));
        /// <summary>
        /// loginID, loginPWD, c2pToken and octoken are filled only by a successful GetC2PToken;
        /// GetC2PContractTemplate and DownloadAttachment read them, so they are unset until that
        /// call succeeds.
        /// </summary>
        string loginID;
        string loginPWD;
        string c2pToken;
        string octoken;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// RefreshGrid fills cells by position 0 to 5 and dgvList_CellMouseMove tests positions 3
        /// and 4, so this column order matters: RowGuid, Xh, AttachFileName, View, Delete,
        /// AllFileName (set in InitializeComponent).
        /// </summary>
        protected Alvorio.CtlSkin.EpDataGridView dgvList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Xh;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttachFileName;
        private System.Windows.Forms.DataGridViewImageColumn View;
        private System.Windows.Forms.DataGridViewImageColumn Delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn AllFileName;
        private System.Windows.Forms.ToolStripButton toolBtnGetC2P;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolBtnJumpC2P;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        public frmUPR_ZBOtherFile()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because dgvList and toolStripButton1 are created
            // there.
            this.dgvList.SetDefaultStyle();
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources_menubar.GetObject("Import")));

        }

        /// <summary>
        /// Rebuilds the grid from scratch on each call, querying rows without their file content.
        /// Hidden column 0 holds the record key, and hidden column 5 holds the full stored name.
        /// The delete, view and download handlers derive extensions and temp paths from column 5.
        /// </summary>
        protected virtual void RefreshGrid()
        {
            this.dgvList.Rows.Clear();
            dgvList.Columns["View"].HeaderText = "查看/下载";
            // The ClientGuid value is embedded in the filter text with single quotes doubled, so a
            // quote inside the value stays inside the string literal.
            DataView dv = new DB_ZHGL_AttachInfo_YeWu().SelectNoContent(" and  clientguid = '" + Convert.ToString(ClientGuid).Replace("'", "''") + "'and clienttype = '" + GlobalParams.SF_招标其他文件 + "'");

            ResourceManager resources_menubar = new ResourceManager(typeof(Resource.MenuBar));
            System.Drawing.Image deleteClick = (System.Drawing.Image)resources_menubar.GetObject("delete16");
            System.Drawing.Image view = (System.Drawing.Image)resources_menubar.GetObject("view16");
            System.Drawing.Image down = (System.Drawing.Image)resources_menubar.GetObject("down16");

            for (int i = 0; i < dv.Count; i++)
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(this.dgvList);
                dgvr.Cells[0].Value = dv[i]["RowGuid"].ToString();
                dgvr.Cells[1].Value = i + 1;
                string fileName = Convert.ToString(dv[i]["AttachFileName"]);
                // The visible name drops only the last extension: "plan.v2.pdf" becomes "plan.v2",
                // and a name with no dot is shown unchanged. getOtherFiles compares new names
                // against this column.
                if (fileName.Contains("."))
                {
                    dgvr.Cells[2].Value = fileName.Substring(0, fileName.LastIndexOf('.'));
                }
                else
                {
                    dgvr.Cells[2].Value = fileName;
                }
                // The comparison is lowercased, so ".PDF" also gets the view icon; every other
                // extension gets the download icon.
                if(dv[i]["AttachFileName"].ToString().ToLower().EndsWith(".pdf"))
                {
                    dgvr.Cells[3].Value = view;
                }
                else
                {
                    dgvr.Cells[3].Value=down;
                }
               
                dgvr.Cells[4].Value = deleteClick;
              
                
                dgvr.Cells[5].Value = fileName;
                this.dgvList.Rows.Add(dgvr);
            }
            // Clears the selection so no row appears highlighted after each reload.
            dgvList.ClearSelection();
            ControlMethod.DrawDataGrid(new DataGridView[] { this.dgvList });
        }


        private void btnUpload_Click(object sender, EventArgs e)
        {
            getOtherFiles();
        }

        /// <summary>
        /// Flow: pick a file, check its size, name length and duplicates, then ToDB,
        /// DeleteFinalFile and RefreshGrid. The filter leaves out .docx when
        /// GlobalCache.Instance.IsWord03 is set.
        /// </summary>
        protected virtual void getOtherFiles()
        {
            string LastFilePath = string.Empty;
            // The GUID is created up front; ToDB uses it as both the temp file name and the record
            // key.
            string rowguid = System.Guid.NewGuid().ToString();
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.Filter = GlobalCache.Instance.IsWord03 ? "支持文件类型(*.doc,*.pdf)|*.doc;*.pdf" : "支持文件类型(*.doc,*.docx,*.pdf)|*.doc;*.docx;*.pdf";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Disabling the button blocks a second upload while conversion runs; every
                    // return path and the catch turn it back on.
                    toolStripButton1.Enabled = false;

                    LastFilePath = openFileDialog1.FileName;
                    FileInfo fileInfo = new FileInfo(LastFilePath);
                    // Integer division drops the remainder: 10,486,783 bytes gives 10240 KB and
                    // passes, while 10,486,784 gives 10241 and is rejected.
                    if (Convert.ToDecimal(fileInfo.Length / 1024) > 10 * 1024)
                    {
                        MsgBox.ShowInformation("导入文件的文件大小最高为10M！");
                        toolStripButton1.Enabled = true;
                        return;
                    }
                    // The base name is the text between the last backslash and the last dot, so
                    // "C:\docs\a.b.docx" gives "a.b". Base names of 50 or more characters are
                    // rejected.
                    string file = LastFilePath.Substring(LastFilePath.LastIndexOf("\\") + 1);
                    string fileName = file.Substring(0, file.LastIndexOf("."));
                    if (fileName.Length >= 50)
                    {
                        MsgBox.ShowWarning("导入的文件名称长度不允许大于50,请修改文件名称！");
                        toolStripButton1.Enabled = true;
                        return;
                    }

                    // The match ignores case and runs against the displayed names, which have no
                    // extension. So "Plan.doc" is refused when "plan.pdf" is already listed.
                    for (int i = 0; i < this.dgvList.Rows.Count; i++)
                    {
                        if (fileName.ToLower() == Convert.ToString(this.dgvList.Rows[i].Cells["AttachFileName"].EditedFormattedValue).ToLower())
                        {
                            MsgBox.ShowInformation("导入文件的文件名相同！");
                            toolStripButton1.Enabled = true;
                            return;
                        }
                    }
                    // The order matters: DeleteFinalFile and the success message run only if ToDB
                    // returns without throwing.
                    ToDB(LastFilePath, rowguid);

                    BSTool.DeleteFinalFile(cFileType, ClientGuid);

                    EpMsgBox.ShowInformation("文件新增成功！");
                    toolStripButton1.Enabled = true;
                    RefreshGrid();
                }
                catch
                {
                    // The button is re-enabled before the exception is rethrown, so a failed
                    // upload does not leave the toolbar disabled.
                    toolStripButton1.Enabled = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// For any name without ".rar", produces WorkDir\Temp\{rowguid}.pdf, by copying a PDF or by
        /// converting anything else. It then stores that file as "application/pdf" under rowguid,
        /// with a display title whose Word extensions are renamed to .pdf.
        /// </summary>
        protected virtual void ToDB(string filePath, string rowguid)
        {
            string[] fileName = filePath.Split('\\');
            string fileTittle = fileName[fileName.Length - 1];
            string saveFilePath = "";
            if (!fileTittle.Contains(".rar"))  //判断文件是否为压缩包文件
            {

                // CreateDir makes sure the Temp folder exists before anything is written to it.
                saveFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                FileOpi.CreateDir(saveFilePath, false);
                saveFilePath = saveFilePath + "\\" + rowguid + ".pdf";
                if (fileTittle.ToLower().EndsWith(".pdf"))
                {
                    // File.Copy here does not overwrite; the target name is a fresh GUID, so it is
                    // new.
                    File.Copy(filePath, saveFilePath);

                }
                else
                {
                    // The progress bar is shown only around the conversion. Both result branches
                    // reset it, so it is cleared before the exception is thrown.
                    GlobalCache.Instance.OnInitProcessBar("文件转换中", "初始化", 100, 0, ProcessEventArgs.SowType.OnlyText);
                    GlobalCache.Instance.OnProcess("转换中", 30);

                    // A non-empty return from ConvertFile2PDF counts as a failed conversion. The
                    // method then throws without writing a database row, so the caller does not
                    // report success.
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(filePath, saveFilePath, true)))
                    {
                        GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.OnlyText);
                        throw new EpToolException("文件转换失败！", EpToolException.ExceptionType.Lvl1W);
                    }
                    else
                    {
                        GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.OnlyText);
                    }
                }
            }

            // Rebuilds the name with only the extension lowercased: "Report.Final.DOCX" becomes
            // "Report.Final.docx".
            string[] ss = fileTittle.Split('.');
            string suffix = ss[ss.Length - 1];   //获取文件后缀名
            string displayName = "";
            for (int h = 0; h < ss.Length - 1; h++)
            {
                displayName = displayName + ss[h] + ".";
            }
            displayName = displayName + suffix.ToLower();

            // ".docx" must be replaced before ".doc"; in the other order "x.docx" would become
            // "x.pdfx".
            fileTittle = SCFile.ReplaceIllegal1(displayName.Replace(".docx", ".pdf").Replace(".doc", ".pdf"));

            BSTool bstool = new BSTool();
            bstool.FileToDB(saveFilePath, GlobalParams.SF_招标其他文件, ClientGuid, "application/pdf", rowguid, fileTittle, false);
        }


        private void frmUPR_ZBOtherFile_Load(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Wired to CellContentClick in InitializeComponent. Header clicks report RowIndex -1 and
        /// are ignored. A confirmed Delete removes the record and its temp file, invalidates the
        /// final file and reloads. View opens PDFs in frmSignature and downloads other files.
        /// </summary>
        protected virtual void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (this.dgvList.Columns[e.ColumnIndex].Name == "Delete" && this.dgvList.Columns[e.ColumnIndex] as DataGridViewImageColumn != null)
            {
                // The confirmation shows the name without its extension, but the removal uses the
                // hidden AllFileName, which keeps it.
                string name = this.dgvList["AttachFileName", e.RowIndex].Value.ToString();
                if (EpMsgBox.ShowQuestionOKCancel("确定要删除\n" + name + "？"))
                {
                    DeleteFile_HR(this.dgvList["RowGuid", e.RowIndex].Value.ToString(), this.dgvList["AllFileName", e.RowIndex].Value.ToString());
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    RefreshGrid();
                }
            }
            else if (this.dgvList.Columns[e.ColumnIndex].Name == "View")
            {
                if (this.dgvList["AllFileName", e.RowIndex].Value.ToString().ToLower().EndsWith(".pdf"))
                {

                    // The record key and the constant 6 are passed as they stand; the dialog is
                    // modal and is disposed after it closes.
                    frmSignature frm = new frmSignature(this.dgvList["RowGuid", e.RowIndex].Value.ToString(), 6);
                    frm.ShowDialog();
                    frm.Dispose();
                    frm.Close();
                }
                else
                {
                    DownloadFile_HR(this.dgvList["RowGuid", e.RowIndex].Value.ToString(), this.dgvList["AllFileName", e.RowIndex].Value.ToString());
                }
            }
        }


        /// <summary>
        /// Deletes the record by rowguid, then removes its temp file. It tries {rowguid}.pdf first
        /// and falls back to the original extension. fileName must contain a dot; otherwise
        /// LastIndexOf returns -1 and Substring throws.
        /// </summary>
        protected void DeleteFile_HR(string rowguid, string fileName)
        {
            string delSql = "Delete from ZHGL_AttachInfo_YeWu where rowguid = '" + Convert.ToString(rowguid).Replace("'", "''") + @"'";
            DBHelper dbHelper = new DBHelper();
            dbHelper.ExecuteSql(delSql);

            // The extension keeps its dot: "a.docx" gives ".docx".
            string ext = fileName.Substring(fileName.LastIndexOf("."), fileName.Length - fileName.LastIndexOf("."));
            string path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Temp\" + rowguid + ".pdf";
            if (!File.Exists(path))
            {
                path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Temp\" + rowguid + ext;
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }



        /// <summary>
        /// Same record delete as DeleteFile_HR, but it only looks for the .pdf temp file.
        /// </summary>
        protected void DeleteFile(string rowguid)
        {
            string delSql = "Delete from ZHGL_AttachInfo_YeWu where rowguid = '" + Convert.ToString(rowguid).Replace("'", "''") + @"'";
            DBHelper dbHelper = new DBHelper();
            dbHelper.ExecuteSql(delSql);

            string path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Temp\" + rowguid + ".pdf";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        /// <summary>
        /// Writes the stored bytes to WorkDir\Temp\{rowguid}{ext} and asks where to save. It then
        /// copies the file there, overwriting any existing one, and deletes the temp file. An empty
        /// or missing content throws before any dialog opens. If the user cancels, the temp copy
        /// stays in place.
        /// </summary>
        protected void DownloadFile_HR(string rowguid, string fileName)
        {
            string ext = fileName.Substring(fileName.LastIndexOf("."), fileName.Length - fileName.LastIndexOf("."));
            string path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\Temp\" + rowguid + ext;

            DB_ZHGL_AttachInfo_YeWu attachBLL = new DB_ZHGL_AttachInfo_YeWu();
            byte[] fileByte = attachBLL.GetContentByRowGuid(rowguid);
            if (fileByte != null && fileByte.Length > 0)
            {
                File.WriteAllBytes(path, fileByte);
            }
            else
            {
                throw new EpToolException("文件尚未生成！", EpToolException.ExceptionType.Lvl1W);
            }
            // This local dialog shadows the saveFileDialog1 field.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The dot is removed for the filter: ".docx" yields the pattern "*.docx".
            ext = ext.Replace(".", "");
            saveFileDialog1.Filter = "支持文件类型(*." + ext + ")|*." + ext;
            saveFileDialog1.FileName = fileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string savePath = saveFileDialog1.FileName;
                File.Copy(path, savePath, true);
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                MsgBox.ShowInformation("下载成功！");
                try
                {
                    // Opens the folder of the saved file; any error from this is swallowed,
                    // because the download has already succeeded.
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(savePath));
                }
                catch (Exception)
                {
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            getOtherFiles();
        }

        private void dgvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Shows a hand cursor over the View (3) and Delete (4) columns on data rows only.
            Cursor = ((e.ColumnIndex == 3 || e.ColumnIndex == 4) && e.RowIndex > -1) ? Cursors.Hand : Cursors.Default;
        }


        /// <summary>
        /// 获取C2P登录token、合同模板、附件
        /// </summary>
        private void toolBtnGetC2P_Click(object sender, EventArgs e)
        {
            // The template fetch, the download and the reload run only after both tokens were
            // obtained.
            if (GetC2PToken())
            {
                GetC2PContractTemplate();
                DownloadC2PContractTemplate();
                RefreshGrid();
            }
        }

        /// <summary>
        /// 获取C2P登录token
        /// </summary>
        /// <returns></returns>
        public bool GetC2PToken()
        {
            // Opens the login dialog. Cancelling sets this form's DialogResult to Cancel and
            // returns false.
            try
            {
                //登录
                frmC2PLogin login = new frmC2PLogin();
                if (login.ShowDialog() != DialogResult.OK)
                {
                    DialogResult = DialogResult.Cancel;
                    return false;
                }
                loginID = login.LoginID;
                loginPWD = login.LoginPWD;

                //获取C2PToken
                C2PToken result = new C2PToken();
                result = new HRC2P().GetToken(loginID, loginPWD);
                if (result == null || string.IsNullOrEmpty(result.accessToken))
                {
                    if (!string.IsNullOrEmpty(result.message))
                    {
                        MsgBox.ShowInformation(result.message);
                    }
                    else
                    {
                        MsgBox.ShowInformation("网络连接异常，请联系管理员！");
                    }
                    // When no token comes back, the message is shown and the method calls itself,
                    // so the login dialog reappears until the user succeeds or cancels.
                    return GetC2PToken();
                }
                //oc登录
                OCToken ocresult = new OCToken();
                // The second token is requested with the login ID only; a failure here also
                // re-prompts for the whole login.
                ocresult = new HRC2P().GetOCToken(loginID);
                if (ocresult == null || string.IsNullOrEmpty(ocresult.access_token))
                {
                    if (!string.IsNullOrEmpty(ocresult.errMsg))
                    {
                        MsgBox.ShowInformation(ocresult.errMsg);
                    }
                    else
                    {
                        MsgBox.ShowInformation("网络连接异常，请联系管理员！");
                    }
                    return GetC2PToken();
                }
                MsgBox.ShowInformation("账号密码校验成功！");

                // Kept in fields for the later calls and also stored through
                // BiaoDuanInfoEx.AddExInfo under "C2PToken" and "OCToken".
                c2pToken = result.accessToken;
                octoken = ocresult.access_token;
                new BiaoDuanInfoEx().AddExInfo("C2PToken", result.accessToken);
                new BiaoDuanInfoEx().AddExInfo("OCToken", ocresult.access_token);

            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation("网络连接异常，请联系管理员！");
                // Any exception ends the attempt with false after a message and a log entry; there
                // is no retry in this path.
                GlobalCache.Instance.Log.Info("账号或者密码校验失败：" + ex?.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取合同模板数据
        /// </summary>
        public void GetC2PContractTemplate()
        {
            // Sends loginID, c2pToken and octoken, so it depends on a prior successful
            // GetC2PToken. Errors are logged and shown but not rethrown, so toolBtnGetC2P_Click
            // still goes on to the download step.
            try
            {
                GlobalCache.Instance.OnInitProcessBar("开始下载合同模板数据", "数据初始化中", 100, 0, ProcessEventArgs.SowType.OnlyText);
                GlobalCache.Instance.OnProcess("数据下载中", 50);

                new HRC2P().GetContractTemplate(loginID, c2pToken, octoken);

                GlobalCache.Instance.OnProcess("获取成功", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.OnlyText);

            }
            catch (Exception ex)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.OnlyText);
                GlobalCache.Instance.Log.Info("合同数据下载失败：", ex);
                MsgBox.ShowInformation("合同数据下载失败！");
            }
        }
        /// <summary>
        /// 下载合同模板，保存、附件
        /// </summary>
        private void DownloadC2PContractTemplate()
        {
            // Shows frmContractList and takes its content as the selection. It downloads the
            // attachments, saves each non-empty path, then records the template info.
            // SaveAttachment rethrows, so one failed save skips the remaining items and
            // SaveC2PInfoEx, and control lands in the catch below.
            try
            {
                frmContractList DQHRSZfrmContractList = new frmContractList();
                if (DQHRSZfrmContractList.ShowDialog() != DialogResult.OK)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                GlobalCache.Instance.OnInitProcessBar("开始下载合同模板和附件", "数据初始化中", 100, 0, ProcessEventArgs.SowType.OnlyText);
                Content data = new Content();
                data = DQHRSZfrmContractList.content;
                GlobalCache.Instance.OnProcess("下载合同附件中", 60);
                //下载合同模板、附件
                List<string> list = DownloadAttachment(data);

                GlobalCache.Instance.OnProcess("完成", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.OnlyText);
                //保存合同模板、附件
                GlobalCache.Instance.OnInitProcessBar("开始保存合同附件", "数据初始化中", 100, 0, ProcessEventArgs.SowType.OnlyText);
                GlobalCache.Instance.OnProcess("合同附件转换保存中....", 60);
                foreach (string item in list)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        SaveAttachment(item);
                    }
                }
                GlobalCache.Instance.OnProcess("保存完成", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.OnlyText);

                // 保存C2P信息到biaoduan.biaoduanex
                SaveC2PInfoEx(data);
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Info("合同模板下载失败：", ex);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.OnlyText);
                MsgBox.ShowInformation("合同模板下载失败！");
            }
        }

        /// <summary>
        /// 保存合同编号和模板ID到BiaoDuanInfoEx
        /// </summary>
        /// <param name="content"></param>
        private void SaveC2PInfoEx(Content content)
        {
            // Insert-or-update for each of the three keys: a key that already exists is
            // overwritten rather than added again.
            BiaoDuanInfoEx infoEx = new BiaoDuanInfoEx();
            if (infoEx.IsExKeyExit("templateNumber"))
                infoEx.UpdateExValue("templateNumber", content.templateNumber);
            else
                infoEx.AddExInfo("templateNumber", content.templateNumber);

            if (infoEx.IsExKeyExit("templateName"))
                infoEx.UpdateExValue("templateName", content.templateName);
            else
                infoEx.AddExInfo("templateName", content.templateName);
            if (infoEx.IsExKeyExit("templateUuid"))
                infoEx.UpdateExValue("templateUuid", content.templateUuid);
            else
                infoEx.AddExInfo("templateUuid", content.templateUuid);
        }
        /// <summary>
        /// Returns local paths in download order. Attachments are downloaded only if they have both
        /// a file key and a name, using octoken. A non-empty downloadUrl adds one more file named
        /// templateName + ".zip". Entries may be null or empty; the caller skips those.
        /// </summary>
        private List<string> DownloadAttachment(Content content)
        {
            List<string> data = new List<string>();
            if (content.attachment != null)
            {
                foreach (Attachment item in content.attachment)
                {
                    if (item != null && !string.IsNullOrEmpty(item.attachmentFileKey) && !string.IsNullOrEmpty(item.attachmentFileName))
                    {
                        string path = new HRC2P().DownloadContractTemplate(item.attachmentFileKey, item.attachmentFileName, octoken);
                        data.Add(path);
                    }
                }
            }

            if (content.downloadUrl != null && !string.IsNullOrEmpty(content.downloadUrl))
            {
                string path = new HRC2P().DownloadAttachment(content.downloadUrl, content.templateName + ".zip");
                data.Add(path);
            }
            return data;
        }




        /// <summary>
        /// 保存附件到数据库
        /// </summary>
        /// <param name="attachmentPath"></param>
        protected void SaveAttachment(string attachmentPath)
        {
            try
            {
                // The size rule matches getOtherFiles: anything over 10240 whole KB is skipped
                // with a message, not thrown.
                if (Convert.ToDecimal(new FileInfo(attachmentPath).Length / 1024) > 10 * 1024)
                {
                    MsgBox.ShowInformation("导入文件的文件大小最高为10M！");
                    return;
                }

                // Unlike getOtherFiles, this length check includes the extension: "contract.docx"
                // counts as 13 characters.
                if (Path.GetFileName(attachmentPath).Length >= 50)
                {
                    MsgBox.ShowWarning("导入的文件名称长度不允许大于50,请修改文件名称！");
                    return;
                }

                // Each file gets its own new GUID as record key. DeleteFinalFile runs only after a
                // successful store.
                if (!ToDB_C2P(attachmentPath, System.Guid.NewGuid().ToString()))
                {
                    MsgBox.ShowWarning("文件转换失败！" + Path.GetFileName(attachmentPath));
                    return;
                }
                BSTool.DeleteFinalFile(cFileType, ClientGuid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //C2P下载的文件保存到数据库
        protected bool ToDB_C2P(string filePath, string rowguid)
        {
            // Files that are not .doc or .docx are stored as they are, with type "application/"
            // plus the extension without its dot, so ".zip" gives "application/zip". Word files
            // are converted to WorkDir\Temp\{rowguid}.pdf first. A non-empty converter result
            // returns false and nothing is stored.
            string fileTitle = Path.GetFileName(filePath);//文件标题
            string fileType = Path.GetExtension(filePath);//文件后缀
            if (!fileType.ToLower().Equals(".docx") && !fileType.ToLower().Equals(".doc"))
            {
                fileType = fileType.Replace(".", "");//附件类型  

                // Every stored title gets the "C2P获取合同文件-" prefix after illegal characters are
                // replaced.
                fileTitle = "C2P获取合同文件-" + SCFile.ReplaceIllegal1(fileTitle);
                BSTool bstool = new BSTool();
                bstool.FileToDB(filePath, GlobalParams.SF_招标其他文件, ClientGuid, "application/" + fileType, rowguid, fileTitle, false);
            }
            else
            {
                string saveFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                FileOpi.CreateDir(saveFilePath, false);
                saveFilePath = saveFilePath + "\\" + rowguid + ".pdf";
                if (fileType.ToLower().EndsWith(".pdf"))
                {
                    File.Copy(filePath, saveFilePath);

                }
                else
                {
                    if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(filePath, saveFilePath, true)))
                    {
                        return false;
                    }
                }
                // As in ToDB, ".docx" is replaced before ".doc" so that the result is ".pdf" and
                // not ".pdfx".
                fileTitle = "C2P获取合同文件-" + SCFile.ReplaceIllegal1(fileTitle.Replace(".docx", ".pdf").Replace(".doc", ".pdf"));
                BSTool bstool = new BSTool();
                bstool.FileToDB(saveFilePath, GlobalParams.SF_招标其他文件, ClientGuid, "application/pdf", rowguid, fileTitle, false);
            }
            return true;
        }
        private void toolBtnJumpC2P_Click(object sender, EventArgs e)
        {
            // When the C2PUrl appSettings entry is missing or empty, the click does nothing.
            string c2pUrl = ConfigurationManager.AppSettings["C2PUrl"];
            if (string.IsNullOrEmpty(c2pUrl))
            {
                return;
            }
            new HRC2P().CallWebBrowserRun(c2pUrl);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets BaseForm release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and grid. The columns are added in the positional order that
        /// RefreshGrid relies on. Grid clicks are routed through CellContentClick, so they fire
        /// only when a cell's content is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUPR_ZBOtherFile));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnGetC2P = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnJumpC2P = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.dgvList = new Alvorio.CtlSkin.EpDataGridView();
            this.RowGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttachFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.View = new System.Windows.Forms.DataGridViewImageColumn();
            this.Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.AllFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.dgvList);
            this.pnlMain.Controls.Add(this.toolStrip1);
            this.pnlMain.Size = new System.Drawing.Size(1004, 528);

            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.RestoreDirectory = true;

            this.saveFileDialog1.RestoreDirectory = true;

            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolBtnGetC2P,
            this.toolStripSeparator3,
            this.toolBtnJumpC2P,
            this.toolStripSeparator4,
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip1.Size = new System.Drawing.Size(1004, 28);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";

            this.toolStripButton1.ForeColor = System.Drawing.Color.Black;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 21);
            this.toolStripButton1.Text = "新增";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);

            this.toolBtnGetC2P.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnGetC2P.ForeColor = System.Drawing.Color.Black;
            this.toolBtnGetC2P.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnGetC2P.Image")));
            this.toolBtnGetC2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnGetC2P.Name = "toolBtnGetC2P";
            this.toolBtnGetC2P.Size = new System.Drawing.Size(82, 21);
            this.toolBtnGetC2P.Text = "同步C2P合同";
            this.toolBtnGetC2P.Click += new System.EventHandler(this.toolBtnGetC2P_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);

            this.toolBtnJumpC2P.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnJumpC2P.ForeColor = System.Drawing.Color.Black;
            this.toolBtnJumpC2P.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnJumpC2P.Image")));
            this.toolBtnJumpC2P.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnJumpC2P.Name = "toolBtnJumpC2P";
            this.toolBtnJumpC2P.Size = new System.Drawing.Size(82, 21);
            this.toolBtnJumpC2P.Text = "跳转C2P系统";
            this.toolBtnJumpC2P.Click += new System.EventHandler(this.toolBtnJumpC2P_Click);

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 24);

            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(513, 21);
            this.toolStripLabel1.Text = "提示：点击新增按钮，选择Word或PDF等文件新增。新增Word前请确保Word文件已经关闭。";

            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(231, 246, 253);
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.ColumnFont = null;
            this.dgvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeight = 26;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowGuid,
            this.Xh,
            this.AttachFileName,
            this.View,
            this.Delete,
            this.AllFileName});
            this.dgvList.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvList.HeadFont = new System.Drawing.Font("宋体", 9F);
            this.dgvList.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvList.Location = new System.Drawing.Point(0, 28);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.dgvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(1004, 500);
            this.dgvList.TabIndex = 5;
            this.dgvList.TitleBack = null;
            this.dgvList.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvList.TitleBackColorEnd = System.Drawing.Color.FromArgb(83, 196, 242);
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            this.dgvList.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvList_CellMouseMove);

            this.RowGuid.HeaderText = "RowGuid";
            this.RowGuid.Name = "RowGuid";
            this.RowGuid.ReadOnly = true;
            this.RowGuid.Visible = false;

            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Xh.DefaultCellStyle = dataGridViewCellStyle5;
            this.Xh.HeaderText = "序号";
            this.Xh.Name = "Xh";
            this.Xh.ReadOnly = true;
            this.Xh.Width = 70;

            this.AttachFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttachFileName.HeaderText = "材料名称";
            this.AttachFileName.Name = "AttachFileName";
            this.AttachFileName.ReadOnly = true;

            this.View.HeaderText = "查看";
            this.View.Name = "View";
            this.View.ReadOnly = true;
            this.View.Resizable = System.Windows.Forms.DataGridViewTriState.True;

            this.Delete.HeaderText = "删除";
            this.Delete.Name = "Delete";
            this.Delete.ReadOnly = true;

            this.AllFileName.HeaderText = "AllFileName";
            this.AllFileName.Name = "AllFileName";
            this.AllFileName.ReadOnly = true;
            this.AllFileName.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1012, 561);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUPR_ZBOtherFile";
            this.ShowTitle = false;
            this.Text = "frmUPR_ZBOtherFile";
            this.TitleText = "frmUPR_ZBOtherFile";
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmUPR_ZBOtherFile_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
