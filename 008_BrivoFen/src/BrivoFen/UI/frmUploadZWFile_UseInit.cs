/*
 * Shows a stored body PDF in a viewer and lets the user either replace that body by importing a
 * Word file or export the template's Word body to disk. The inherited cFileType and ClientGuid
 * values drive every handler: "ZBDocument" selects the tender attachment types and any other file
 * type selects the clarification ones. Import copies the chosen file into the bid section work
 * directory, converts it to PDF, and then replaces the stored PDF row and the stored Word row for
 * ClientGuid before reloading the viewer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI
{
    public class frmUploadZWFile_UseInit : BaseForm
    {
        private System.Resources.ResourceManager resources_menubar;
        private IContainer components;
        protected ToolStrip toolStrip2;
        protected ToolStripButton toolBtnExport;
        protected ToolStripSeparator toolStripSeparator1;
        protected ToolStripButton toolBtnImport;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Viewer docked below the toolbar; the Shown and import handlers both load into it, and
        /// CloseEpForm closes and disposes it.
        /// </summary>
        protected FileShowCtl basePdf;

        public frmUploadZWFile_UseInit()
        {
            resources_menubar = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.MenuBar));
            InitializeComponent();
        }

        protected virtual void frmDocCanEdit_Shown(object sender, EventArgs e)
        {
            // Reapplies the view mode that InitializeComponent already sets, before the document
            // is opened.
            basePdf.PDFViewMode = 6;
            // "ZBDocument" selects the tender body. Any other file type selects the clarification
            // body.
            string clientType = cFileType.ToString() == "ZBDocument" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文;
            PDFOper.OpenPDFOnBasePDF(ClientGuid, clientType, basePdf, false);
        }

        public override void CloseEpForm()
        {
            // Closes the open document before the control is disposed, then leaves the rest of the
            // close to the base form.
            basePdf.CloseFile();
            basePdf.Dispose();
            base.CloseEpForm();
        }

        /// <summary>
        /// Left empty because import writes its rows straight to the database, so nothing is left
        /// to save.
        /// </summary>
        public override void SaveEpForm()
        {
        }

        protected virtual void toolBtnExport_Click(object sender, EventArgs e)
        {
            // Each of three checks stops with a warning: the WordTemplate table is missing, its
            // default view has no rows, or the first row's Content is not a non-empty byte array
            // (`as` yields null for DBNull).
            DataTable table = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["WordTemplate"];
            if (table == null)
            {
                EpMsgBox.ShowWarning("The template contains no Word body template.");
                return;
            }
            DataView view = table.DefaultView;
            if (view.Count == 0)
            {
                EpMsgBox.ShowWarning("The Word body template has no records.");
                return;
            }
            byte[] content = view[0]["Content"] as byte[];
            if (content == null || content.Length == 0)
            {
                EpMsgBox.ShowWarning("The Word body template is empty.");
                return;
            }
            string typeName = cFileType.ToString() == "ZBDocument" ? "Tender body" : "Clarification body";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = GlobalCache.Instance.IsWord03 ? "Word files (*.doc)|*.doc" : "Word files (*.docx)|*.docx";
            // For bid section "A1", a tender body and Word03 off, this gives "[A1]Tender
            // body.docx".
            dialog.FileName = "[" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanName + "]" + typeName + (GlobalCache.Instance.IsWord03 ? ".doc" : ".docx");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                File.WriteAllBytes(fileName, content);
                EpMsgBox.ShowInformation("Exported to: " + fileName);
            }
        }

        protected virtual void toolBtnImport_Click(object sender, EventArgs e)
        {
            string pdfType = cFileType.ToString() == "ZBDocument" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文;
            string wordType = cFileType.ToString() == "ZBDocument" ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = "";
            dialog.Filter = GlobalCache.Instance.IsWord03 ? "Word files (*.doc)|*.doc" : "Word files (*.docx)|*.docx";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo info = new FileInfo(dialog.FileName);
                // The limit is inclusive: 51,200,000 bytes is accepted, 51,200,001 is rejected.
                if (info.Length > 51200000L)
                {
                    MsgBox.ShowInformation("The selected file is too large.");
                    return;
                }
                // Keeps the extension with its dot, so "body.docx" gives ".docx" and the converter
                // sees the same format.
                string extension = dialog.FileName.Substring(dialog.FileName.LastIndexOf("."));
                // The GUID file name keeps File.Copy from colliding with earlier imports, since
                // File.Copy throws if the target exists.
                string workFile = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + Guid.NewGuid().ToString() + extension;
                File.Copy(dialog.FileName, workFile);
                ((ToolStripButton)sender).Enabled = false;
                try
                {
                    ZHGL_AttachInfo_YeWu pdfAttach = new ZHGL_AttachInfo_YeWu();
                    // RowGuid and AttachGuid share one new GUID.
                    pdfAttach.RowGuid = pdfAttach.AttachGuid = Guid.NewGuid().ToString();
                    pdfAttach.ClientType = pdfType;
                    pdfAttach.ClientGuid = ClientGuid;
                    pdfAttach.AttachFileName = GlobalParams.FN_招标文件正文PDF;
                    byte[] pdfContent = null;
                    ZHGL_AttachInfo_YeWu wordAttach = new ZHGL_AttachInfo_YeWu();
                    wordAttach.RowGuid = wordAttach.AttachGuid = Guid.NewGuid().ToString();
                    wordAttach.ClientType = wordType;
                    wordAttach.ClientGuid = ClientGuid;
                    wordAttach.AttachFileName = GlobalParams.FN_招标文件正文Word;
                    byte[] wordContent = null;
                    if (File.Exists(workFile))
                    {
                        string pdfDir = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\PDF\\";
                        FileOpi.CreateDir(pdfDir, false);
                        // Every import writes to the same Body.pdf, replacing the previous output.
                        string pdfFile = pdfDir + "Body.pdf";
                        GlobalCache.Instance.OnInitProcessBar("Converting", "Converting file...", 100, 0, ProcessEventArgs.SowType.Normal);
                        GlobalCache.Instance.OnProcess("Converting file...", 10);
                        // A non-empty string returned by the converter counts as failure; the
                        // progress bar is reset and no database row is changed.
                        if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(workFile, pdfFile, true)))
                        {
                            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.Normal);
                            return;
                        }
                        pdfContent = File.ReadAllBytes(pdfFile);
                        wordContent = File.ReadAllBytes(workFile);
                    }
                    pdfAttach.AttachLength = pdfContent.Length;
                    pdfAttach.Content = pdfContent;
                    wordAttach.AttachLength = wordContent.Length;
                    wordAttach.Content = wordContent;
                    // Each type is deleted before its new row is added, so only the new row stays
                    // for each type and ClientGuid. Single quotes are doubled for the SQL literal,
                    // so a'b becomes a''b.
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + pdfType.Replace("'", "''") + "' and ClientGuid='" + ClientGuid.Replace("'", "''") + "'");
                    new DB_ZHGL_AttachInfo_YeWu().Add(pdfAttach);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + wordType.Replace("'", "''") + "' and ClientGuid='" + ClientGuid.Replace("'", "''") + "'");
                    new DB_ZHGL_AttachInfo_YeWu().Add(wordAttach);
                    // Reloads the viewer from the PDF row that was just stored, then clears the
                    // final file for this type and client.
                    PDFOper.OpenPDFOnBasePDF(ClientGuid, pdfType, basePdf, false);
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.Normal);
                }
                catch (Exception ex)
                {
                    // Logs the exception and shows its message; the original body rows remain if
                    // the failure comes before the first delete.
                    GlobalCache.Instance.Log.Error("Importing the body file failed.", ex);
                    MsgBox.ShowError("Import failed: " + ex.Message);
                }
                finally
                {
                    ((ToolStripButton)sender).Enabled = true;
                }
            }
        }

        private void frmUploadZWFile_UseInit_Load(object sender, EventArgs e)
        {
            // Export is disabled only when the table is absent; an empty table is caught later by
            // the click handler.
            if (GlobalCache.Instance.CurTemplate.dsTemplate.Tables["WordTemplate"] == null)
            {
                toolBtnExport.Enabled = false;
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

        /// <summary>
        /// Lays out a 28-pixel toolbar on top with the viewer filling the rest of pnlMain. It also
        /// wires Load and Shown, so the export check runs before the PDF is opened.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip2 = new ToolStrip();
            toolBtnImport = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolBtnExport = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel();
            basePdf = new FileShowCtl();
            pnlMain.SuspendLayout();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            pnlMain.Controls.Add(basePdf);
            pnlMain.Controls.Add(toolStrip2);
            pnlMain.Size = new Size(1076, 614);
            toolStrip2.BackColor = Color.FromArgb(250, 250, 250);
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolBtnImport, toolStripSeparator1, toolBtnExport, toolStripSeparator2, toolStripLabel1 });
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Padding = new Padding(2);
            toolStrip2.Size = new Size(1076, 28);
            toolStrip2.TabIndex = 9;
            toolStrip2.Text = "toolStrip2";
            toolBtnImport.ForeColor = Color.Black;
            toolBtnImport.ImageTransparentColor = Color.Magenta;
            toolBtnImport.Name = "toolBtnImport";
            toolBtnImport.Size = new Size(60, 22);
            toolBtnImport.Text = "Import";
            toolBtnImport.Click += new EventHandler(toolBtnImport_Click);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            toolBtnExport.ForeColor = Color.Black;
            toolBtnExport.ImageTransparentColor = Color.Magenta;
            toolBtnExport.Name = "toolBtnExport";
            toolBtnExport.Size = new Size(93, 22);
            toolBtnExport.Text = "Export template";
            toolBtnExport.Click += new EventHandler(toolBtnExport_Click);
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            toolStripLabel1.ForeColor = Color.Red;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(498, 22);
            toolStripLabel1.Text = "Note: the imported Word file replaces the current body.";
            basePdf.Dock = DockStyle.Fill;
            basePdf.Location = new Point(0, 28);
            basePdf.Name = "basePdf";
            basePdf.PDFViewMode = 6;
            basePdf.Size = new Size(1076, 586);
            basePdf.TabIndex = 10;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1084, 647);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmUploadZWFile_UseInit";
            ShowTitle = false;
            Text = "frmUploadZWFile_UseInit";
            TitleText = "frmUploadZWFile_UseInit";
            VisibleTitle = false;
            Load += new EventHandler(frmUploadZWFile_UseInit_Load);
            Shown += new EventHandler(frmDocCanEdit_Shown);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
