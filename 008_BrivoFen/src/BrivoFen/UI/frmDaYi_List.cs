/*
 * Shows the stored GlobalParams.SF_答疑说明文件 attachment for the current ClientGuid in a FileShowCtl
 * viewer and lets the user import a replacement. On Load, the import button's caption is filled
 * with a row count read from db_zhgl_supplier for ClientGuid. On Shown, the viewer opens the
 * stored file. An import runs through toolBtnExport_Click and then DocToDB, which turns Word input
 * into a PDF before storing it with BSTool.FileToDB. On success, the click handler reloads the
 * viewer and calls BSTool.DeleteFinalFile.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Resource;
using AlvorioWinLib.Common;
namespace BrivoFen.UI
{
    public class frmDaYi_List : BaseForm
    {
        private ResourceManager resources_menubar;
        private System.ComponentModel.IContainer components;
        protected ToolStrip toolStrip1;
        protected ToolStripButton toolBtnExport;
        protected ToolStripSeparator toolStripSeparator1;
        protected ToolStripLabel toolStripLabel1;
        protected FileShowCtl basePdf1;

        public frmDaYi_List()
        {
            resources_menubar = new ResourceManager(typeof(MenuBar));
            InitializeComponent();
            // The image is assigned after InitializeComponent because the button does not exist
            // until that call creates it.
            this.toolBtnExport.Image = (Image)resources_menubar.GetObject("daoru");

        }

        private void frmUploadCQExplain_Shown(object sender, EventArgs e)
        {
            basePdf1.PDFViewMode = 6;
            // Shown fires after the form is first displayed, so the file is opened into a viewer
            // that already exists on screen.
            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_答疑说明文件, basePdf1, true);

        }

        public override void SaveEpForm()
        {

        }

        public override void CloseEpForm()
        {
            // The viewer's file is closed before the control is disposed, and both happen before
            // the form closes.
            basePdf1.CloseFile();
            basePdf1.Dispose();
            this.Close();
        }

        protected virtual void frmDaYi_List_Load(object sender, EventArgs e)
        {
            // Single quotes in ClientGuid are doubled and a null ClientGuid becomes an empty
            // string before being placed in the SQL literal; Convert.ToString turns a null result
            // into an empty string.
            string dyCount = Convert.ToString(new DBHelper().GetSingle("select count(gys_clientguid) from db_zhgl_supplier where zhgl_clientguid='" + (ClientGuid ?? "").Replace("'", "''") + "' "));
            this.toolBtnExport.Text = "导入文件（已导入" + ComFunction.GetChsNum(dyCount) + "份）";
        }

        protected virtual void toolBtnExport_Click(object sender, EventArgs e)
        {
            // Disabling the clicked button blocks a second import while this one runs; the finally
            // block re-enables it on every path, including early returns and exceptions.
            ToolStripButton tool = (ToolStripButton)sender;
            tool.Enabled = false;
            try
            {
                using (OpenFileDialog openDialog = new OpenFileDialog())
                {
                    openDialog.Filter = GlobalCache.Instance.IsWord03 ? "Word 文件（*.doc）|*.doc" : @"Word 文件（*.doc,*.docx,*.pdf）|*.doc;*.docx;*.pdf";
                    if (openDialog.ShowDialog() == DialogResult.OK)
                    {
                        string docPath = openDialog.FileName;

                        // This catches an empty name or a file removed after it was picked; the
                        // return still passes through the finally block.
                        if (docPath == "" || !File.Exists(docPath))
                        {
                            EpMsgBox.ShowError("文件不存在！");
                            return;
                        }
                        if (DocToDB(docPath))
                        {
                            //打开文件
                            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_答疑说明文件, basePdf1, true);
                            BSTool.DeleteFinalFile(cFileType, ClientGuid);//删除有限制的
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog, conversion or storage are logged and shown here instead
                // of leaving the handler.
                GlobalCache.Instance.Log.Error("回复文件导入错误", ex);
                MsgBox.ShowError("错误：" + ex.Message);
            }
            finally
            {
                tool.Enabled = true;
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.TEXT);
            }
        }

        /// <summary>
        /// Returns true only when FileToDB reports success. A failed conversion returns false
        /// without storing anything. For example, "D:\x\a.DOCX" lower-cases to a name ending in
        /// ".docx", so it is converted to WorkDir\&lt;rowGuid&gt;.pdf, while "a.PDF" is stored
        /// directly.
        /// </summary>
        public bool DocToDB(string filePath)
        {
            bool bol = false;
            // The row guid is fetched first because it both names the converted PDF and keys the
            // stored record.
            string rowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_答疑说明文件);

            if (!filePath.ToLower().EndsWith(".pdf"))
            {
                GlobalCache.Instance.OnInitProcessBar("回复文件转化", "开始转化", 100, 0, ProcessEventArgs.SowType.TEXT);
                GlobalCache.Instance.OnProcess("开始转化", 10);
                string pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + rowGuid + @".pdf";
                string rt = new ZtbFileExternalProxy().ConvertFile2PDF(filePath, pdfPath, true);
                // A non-empty string from ConvertFile2PDF is treated as failure: the progress bar
                // is reset and nothing is stored.
                if (!string.IsNullOrEmpty(rt))
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.TEXT);
                    return false;
                }
                bol = new BSTool().FileToDB(pdfPath, GlobalParams.SF_答疑说明文件, ClientGuid, "pdf", rowGuid, "答疑说明书文件", true);
                GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.TEXT);
            }
            else
            {
                // A PDF is stored straight from the chosen path, with no copy into the work
                // directory.
                bol = new BSTool().FileToDB(filePath, GlobalParams.SF_答疑说明文件, ClientGuid, "pdf", rowGuid, "答疑说明书文件", true);
            }

            return bol;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.toolBtnExport = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.basePdf1 = new FileShowCtl();
            this.pnlMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.basePdf1);
            this.pnlMain.Controls.Add(this.toolStrip1);
            this.pnlMain.Size = new Size(1018, 509);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(250, 250, 250);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolBtnExport,
                this.toolStripSeparator1,
                this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(2);
            this.toolStrip1.Size = new Size(1018, 28);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnExport
            // 
            this.toolBtnExport.ImageTransparentColor = Color.Magenta;
            this.toolBtnExport.Name = "toolBtnExport";
            this.toolBtnExport.Size = new Size(36, 21);
            this.toolBtnExport.Text = "Import";
            this.toolBtnExport.Click += new EventHandler(this.toolBtnExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(561, 21);
            this.toolStripLabel1.Text = "Note";
            // 
            // basePdf1
            // 
            this.basePdf1.Dock = DockStyle.Fill;
            this.basePdf1.Location = new Point(0, 28);
            this.basePdf1.Name = "basePdf1";
            this.basePdf1.PDFViewMode = 6;
            this.basePdf1.Size = new Size(1018, 481);
            this.basePdf1.TabIndex = 3;
            // 
            // frmDaYi_List
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1026, 542);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmDaYi_List";
            this.ShowTitle = false;
            this.Text = "frmDaYi_List";
            this.TitleText = "frmDaYi_List";
            this.VisibleTitle = false;
            this.Load += new EventHandler(this.frmDaYi_List_Load);
            this.Shown += new EventHandler(this.frmUploadCQExplain_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
