/*
 * Shows the stored GlobalParams.SF_最高限价说明文件 attachment for the current ClientGuid in a FileShowCtl
 * viewer and lets the user import or delete it. The viewer opens the file when the form is first
 * shown. Import picks a Word file, and DocToDB converts it to a PDF in the current work directory
 * and stores it under a row guid. A successful import reloads the viewer. Both a successful import
 * and a delete call BSTool.DeleteFinalFile.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Resource;

namespace BrivoFen.UI
{
    public class frmUploadBDExplain : BaseForm
    {
        private ResourceManager resources_menubar;
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBtnZGJImport;
        private FileShowCtl basePdf1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbDelete;

        public frmUploadBDExplain()
        {
            resources_menubar = new ResourceManager(typeof(MenuBar));
            InitializeComponent();
            // Both toolbar images are loaded from MenuBar resources after InitializeComponent has
            // created the buttons.
            this.toolBtnZGJImport.Image = (Image)resources_menubar.GetObject("daoru");

            this.tsbDelete.Image = (Image)resources_menubar.GetObject("del");
        }

        private void frmUploadBDExplain_Shown(object sender, EventArgs e)
        {
            basePdf1.PDFViewMode = 6;
            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_最高限价说明文件, basePdf1, false);
        }


        public override void SaveEpForm()
        {

        }

        public override void CloseEpForm()
        {
            basePdf1.CloseFile();
            basePdf1.Dispose();
            // The viewer is closed and disposed first, then closing is handed to the base form.
            base.CloseEpForm();
        }

        private void toolBtnZGJImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                // The filter offers only Word types, but DocToDB still handles a name ending in
                // ".pdf" by storing that file without conversion.
                openDialog.Filter = GlobalCache.Instance.IsWord03 ? "Word 文件（*.doc）|*.doc" : @"Word 文件（*.doc,*.docx）|*.doc;*.docx";
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    string docPath = openDialog.FileName;
                    if (DocToDB(docPath))
                    {
                        //打开文件
                        PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_最高限价说明文件, basePdf1, false);
                        BSTool.DeleteFinalFile(cFileType, ClientGuid);//删除有限制的
                    }
                }
            }
        }

        /// <summary>
        /// The progress bar starts before any work. pdfPath defaults to WorkDir\&lt;rowGuid&gt;.pdf
        /// and is replaced by docPath for PDF input, so one FileToDB call serves both branches. The
        /// bar is reset on both exits, and the method returns FileToDB's result.
        /// </summary>
        private bool DocToDB(string docPath)
        {
            GlobalCache.Instance.OnInitProcessBar("最高限价说明文件转化", "开始转化", 100, 0, ProcessEventArgs.SowType.TEXT);
            GlobalCache.Instance.OnProcess("开始转化", 10);
            string rowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_最高限价说明文件);
            string pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\" + rowGuid + @".pdf";
            // ToLower lets names such as "A.PDF" take the direct-storage branch.
            if (!docPath.ToLower().EndsWith(".pdf"))
            {
                string rt = new ZtbFileExternalProxy().ConvertFile2PDF(docPath, pdfPath, true);
                // A non-empty string from ConvertFile2PDF means failure: nothing is stored and
                // false is returned.
                if (!string.IsNullOrEmpty(rt))
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.TEXT);
                    return false;
                }
            }
            else
            {
                pdfPath = docPath;
            }
            bool bol = new BSTool().FileToDB(pdfPath, GlobalParams.SF_最高限价说明文件, ClientGuid, "pdf", rowGuid, "开标会议资料说明书文件", true);
            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.TEXT);
            return bol;
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // A non-empty strNewFileName is taken to mean a file is loaded; otherwise the click
            // does nothing and no prompt appears.
            if (basePdf1.strNewFileName != "")
            {
                if (EpMsgBox.ShowQuestionYesNo("确定是否删？"))
                {
                    // This deletes every attachment row of this type for the current ClientGuid,
                    // with quotes in ClientGuid doubled. DeleteFinalFile then runs, and the
                    // viewer's file is closed so the screen matches the deleted state.
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + GlobalParams.SF_最高限价说明文件 + "' and ClientGuid='" + (ClientGuid ?? "").Replace("'", "''") + "'");

                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    basePdf1.CloseFile();
                }
            }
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
            this.toolBtnZGJImport = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbDelete = new ToolStripButton();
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
            this.pnlMain.Size = new Size(970, 468);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(250, 250, 250);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolBtnZGJImport,
                this.toolStripSeparator2,
                this.tsbDelete,
                this.toolStripSeparator1,
                this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(2);
            this.toolStrip1.Size = new Size(970, 28);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolBtnZGJImport
            // 
            this.toolBtnZGJImport.BackColor = Color.FromArgb(250, 250, 250);
            this.toolBtnZGJImport.ForeColor = Color.Black;
            this.toolBtnZGJImport.ImageTransparentColor = Color.Magenta;
            this.toolBtnZGJImport.Name = "toolBtnZGJImport";
            this.toolBtnZGJImport.Size = new Size(36, 22);
            this.toolBtnZGJImport.Text = "Import";
            this.toolBtnZGJImport.ToolTipText = "Import file";
            this.toolBtnZGJImport.Click += new EventHandler(this.toolBtnZGJImport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbDelete
            // 
            this.tsbDelete.ForeColor = Color.Black;
            this.tsbDelete.ImageTransparentColor = Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new Size(36, 22);
            this.tsbDelete.Text = "Delete";
            this.tsbDelete.Click += new EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(585, 22);
            this.toolStripLabel1.Text = "Note";
            // 
            // basePdf1
            // 
            this.basePdf1.Dock = DockStyle.Fill;
            this.basePdf1.Location = new Point(0, 28);
            this.basePdf1.Name = "basePdf1";
            this.basePdf1.PDFViewMode = 6;
            this.basePdf1.Size = new Size(970, 440);
            this.basePdf1.TabIndex = 3;
            // 
            // frmUploadBDExplain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(978, 501);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmUploadBDExplain";
            this.ShowTitle = false;
            this.Text = "Explanation file";
            this.TitleText = "Explanation file";
            this.VisibleTitle = false;
            this.Shown += new EventHandler(this.frmUploadBDExplain_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
