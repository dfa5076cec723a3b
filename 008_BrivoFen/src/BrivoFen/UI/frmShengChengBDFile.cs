/*
 * Hosts three image panels used as buttons above panelInfo, which holds one child control at a
 * time. Load paints the button images from the resources of type file and opens the convert-info
 * control. btnSignature reopens that control and btnCreate swaps in the create-info control, each
 * child getting this form's ClientGuid, cFileType and the form itself in Tag. btnPrint looks up
 * two stored attachments for the client, merges them into one PDF under the work folder and opens
 * frmSignature on it. It stops with a warning when either attachment is missing.
 */
namespace BrivoFen.UI
{
    using AlvorioXSDCheck;
    using BrivoFen.Bizlogic;
    using BrivoFen.Bizlogic.AccessDAL;
    using BrivoFen.Bizlogic.Common;
    using BrivoFen.Bizlogic.Component;
    using BrivoFen.Bizlogic.Logic;
    using BrivoFen.Resource;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public class frmShengChengBDFile : BaseForm
    {
        private IContainer components;
        protected Panel btnSignature;
        protected Panel btnCreate;
        protected Panel btnPrint;
        protected Panel panelInfo;

        public frmShengChengBDFile()
        {
            this.InitializeComponent();
        }

        protected virtual void ShengChengBDFile_Load(object sender, EventArgs e)
        {
            // Images are looked up by name at run time, so a name missing from the resources
            // leaves that BackgroundImage null instead of failing at compile time.
            ResourceManager manager = new ResourceManager(typeof(file));
            btnSignature.BackgroundImage = (Image) manager.GetObject("btnSignature");
            btnCreate.BackgroundImage = (Image) manager.GetObject("btnCreate");
            btnPrint.BackgroundImage = (Image) manager.GetObject("btnPrint");
            LoaducFinalFileConvertInfo();
        }

        protected virtual void btnPrint_Click(object sender, EventArgs e)
        {
            string targetDir = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "生成备案文件");
            FileOpi.CreateDir(targetDir, false);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string rowGuid = new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(base.ClientGuid, GlobalParams.SF_清单文件PDF);
            // Both attachments are required and are checked in this order. A missing first one
            // also reloads the convert-info control, while a missing second one only shows the
            // warning.
            if (!string.IsNullOrEmpty(rowGuid))
            {
                BSTool.FileToTemp(rowGuid);
                dictionary.Add("清单文件PDF", Path.Combine(targetDir, rowGuid + ".pdf"));
            }
            else
            {
                EpMsgBox.ShowWarning("请先生成并签章清单文件。");
                this.LoaducFinalFileConvertInfo();
                return;
            }
            string str2 = new DB_ZHGL_AttachInfo_YeWu().GetRowGuid(base.ClientGuid, GlobalParams.SF_最高限价说明文件);
            if (!string.IsNullOrEmpty(str2))
            {
                BSTool.FileToTemp(str2);
                dictionary.Add("最高限价说明文件", Path.Combine(targetDir, str2 + ".pdf"));
            }
            else
            {
                EpMsgBox.ShowWarning("请先生成并签章最高限价说明文件。");
                return;
            }
            // The merged file is named by joining the two row GUIDs: rows "A" and "B" give
            // "AB.pdf" in targetDir, and frmSignature receives the same "AB".
            string guid = rowGuid + str2;
            string destFile = Path.Combine(targetDir, guid + ".pdf");
            new PDFOper().MergePDFFiles(dictionary, destFile, false);
            frmSignature signature = new frmSignature(guid, 6);
            // ShowDialog blocks until the signature window closes, and only after that is its open
            // PDF closed and the window disposed.
            signature.ShowDialog();
            signature.CloseOpenPDFFile();
            signature.Dispose();
            signature.Close();
        }

        public virtual void LoaducFinalFileConvertInfo()
        {
            // Clearing drops the previous child from the panel. The new control is added to the
            // panel before BindConvertData and SetCssAndLayout run on it.
            this.panelInfo.Controls.Clear();
            ucBDFinalFileConvertInfo info = new ucBDFinalFileConvertInfo();
            info.Dock = DockStyle.Top;
            info.ClientGuid = base.ClientGuid;
            info.cFileType = this.cFileType;
            info.Tag = this;
            this.panelInfo.Controls.Add(info);
            info.BindConvertData();
            info.SetCssAndLayout();
        }

        private void btnSignature_Click(object sender, EventArgs e)
        {
            this.LoaducFinalFileConvertInfo();
        }

        protected virtual void LoaducFinalFileCreateInfo()
        {
            this.panelInfo.Controls.Clear();
            ucBDFinalFileCreateInfo info = new ucBDFinalFileCreateInfo();
            info.Dock = DockStyle.Fill;
            info.ClientGuid = base.ClientGuid;
            info.cFileType = this.cFileType;
            info.Tag = this;
            this.panelInfo.Controls.Add(info);
        }   

        private void btnCreate_Click(object sender, EventArgs e)
        {
            this.LoaducFinalFileCreateInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels are placed inside the inherited pnlMain with layout suspended until the end;
        /// their background images are set in Load, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSignature = new Panel();
            this.btnCreate = new Panel();
            this.btnPrint = new Panel();
            this.panelInfo = new Panel();
            this.pnlMain.SuspendLayout();
            base.SuspendLayout();
            this.pnlMain.Controls.Add(this.panelInfo);
            this.pnlMain.Controls.Add(this.btnPrint);
            this.pnlMain.Controls.Add(this.btnCreate);
            this.pnlMain.Controls.Add(this.btnSignature);
            this.pnlMain.Size = new Size(0x3fa, 0x1d5);
            this.btnSignature.Cursor = Cursors.Hand;
            this.btnSignature.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnSignature.Location = new Point(14, 0x10);
            this.btnSignature.Name = "btnSignature";
            this.btnSignature.Size = new Size(0xf2, 0x2a);
            this.btnSignature.TabIndex = 2;
            this.btnSignature.Click += new EventHandler(this.btnSignature_Click);
            this.btnCreate.Cursor = Cursors.Hand;
            this.btnCreate.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnCreate.Location = new Point(0xff, 0x10);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(0x106, 0x2a);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            this.btnPrint.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnPrint.Location = new Point(0x204, 0x10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0xfd, 0x2a);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.panelInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.panelInfo.Location = new Point(14, 0x4e);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new Size(990, 380);
            this.panelInfo.TabIndex = 8;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.ClientSize = new Size(0x402, 0x1f6);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmShengChengBDFile";
            base.ShowTitle = false;
            base.Text = "生成备案文件";
            base.TitleText = "生成备案文件";
            base.VisibleTitle = false;
            base.Load += new EventHandler(this.ShengChengBDFile_Load);
            this.pnlMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
