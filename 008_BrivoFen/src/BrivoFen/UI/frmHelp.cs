using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    /// <summary>
    /// Help window that opens the operation guide from the install folder in an embedded viewer
    /// once the form is first shown.
    /// </summary>
    public class frmHelp : BaseForm
    {
        // 必须的设计器变量
        private IContainer components;
        private BrivoFen.Bizlogic.Component.FileShowCtl pdfMain;

        /// <summary>
        /// The strHelpMark argument is not used; every caller gets the same guide.
        /// </summary>
        public frmHelp(string strHelpMark)
        {
            InitializeComponent();
        }

        public override void CloseEpForm()
        {
            // The file is closed before the viewer is disposed, then the base form closes.
            this.pdfMain.CloseFile();
            this.pdfMain.Dispose();
            base.CloseEpForm();
        }

        private void frmHelp_Shown(object sender, EventArgs e)
        {
            String path = Application.StartupPath + "/操作指南.html";
            // If the guide is missing, the user is told and the window closes before the viewer is
            // touched.
            if (!System.IO.File.Exists(path))
            {
                EpMsgBox.ShowInformation("没有找到系统指南文件，请检查是否已安装工具软件！");
                this.Close();
                return;
            }
            this.pdfMain.ShowFile(path, false);
            this.pdfMain.PDFViewMode = 6;
        }

        // 清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        // 设计器支持所需的方法 - 不要
        // 使用代码编辑器修改此方法的内容。
        private void InitializeComponent()
        {
            this.pdfMain = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pdfMain);
            this.pnlMain.Size = new System.Drawing.Size(776, 529);
            // 
            // pdfMain
            // 
            this.pdfMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfMain.Location = new System.Drawing.Point(0, 0);
            this.pdfMain.Name = "pdfMain";
            this.pdfMain.PDFViewMode = 6;
            this.pdfMain.Size = new System.Drawing.Size(776, 529);
            this.pdfMain.TabIndex = 0;
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "frmHelp";
            this.ShowInTaskbar = true;
            this.Text = "操作指南";
            this.TitleText = "操作指南";
            this.Shown += new System.EventHandler(this.frmHelp_Shown);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
