/*
 * Drives a screen whose image panels swap one child control at a time into panelInfo. The
 * file-check control is shown on Load and on btnConvert, the convert-info control on btnSignature,
 * and the create-info control on btnCreate, each handed ClientGuid, cFileType and this form in
 * Tag. Load also picks the btnCreate and btnPrint images from cFileType and the current template.
 * btnPrint queries T_ZB_ZHGL_ATTACHINFO for the client's main-text attachment and, where needed,
 * the list PDF, then merges what it finds into one PDF and opens frmSignature on it.
 */
namespace BrivoFen.UI
{
    using AlvorioWinLib.Common;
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
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public class frmShengChengZBFile : BaseForm
    {
        private IContainer components;
        protected Panel btnConvert;
        protected Panel btnSignature;
        protected Panel btnCreate;
        protected Panel btnPrint;
        protected Panel panelInfo;

        public frmShengChengZBFile()
        {
            this.InitializeComponent();
        }

        protected virtual void frmShengChengZBFile_Load(object sender, EventArgs e)
        {
            // The opaque layer covers pnlMain while the check control and the images load, and
            // HideOpaqueLayer at the end of this method takes it off.
            base.ShowOpaqueLayer(this.pnlMain, 0x7d, true);
            this.LoaducFileCheck();
            ResourceManager manager = new ResourceManager(typeof(file));
            btnSignature.BackgroundImage = (Image) manager.GetObject("btnSignature");
            btnConvert.BackgroundImage = (Image) manager.GetObject("btnConvert");
            // Only ZB and DY set the btnCreate and btnPrint images, so for any other cFileType
            // those two panels get no background image here. For ZB the template's IsZGYS flag
            // chooses between the _ZG and _BA image pairs.
            if (this.cFileType == FileType.ZB)
            {
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    btnCreate.BackgroundImage = (Image) manager.GetObject("btnCreate_ZG");
                    btnPrint.BackgroundImage = (Image) manager.GetObject("btnPrint_ZG");
                }
                else
                {
                    btnCreate.BackgroundImage = (Image) manager.GetObject("btnCreate_BA");
                    btnPrint.BackgroundImage = (Image) manager.GetObject("btnPrint_BA");
                }
            }
            if (this.cFileType == FileType.DY)
            {
                btnCreate.BackgroundImage = (Image) manager.GetObject("btnCreate_DY");
                btnPrint.BackgroundImage = (Image) manager.GetObject("btnPrint_DY");
            }
            base.HideOpaqueLayer();
        }

        protected virtual void LoaducFileCheck()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFileCheck check = new ucZBDYFileCheck();
            check.Dock = DockStyle.Fill;
            check.ClientGuid = base.ClientGuid;
            check.cFileType = this.cFileType;
            check.Tag = this;
            this.panelInfo.Controls.Add(check);
        }

        public virtual void LoaducFinalFileConvertInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileConvertInfo info = new ucZBDYFinalFileConvertInfo();
            info.Dock = DockStyle.Top;
            info.ClientGuid = base.ClientGuid;
            info.cFileType = this.cFileType;
            this.panelInfo.Controls.Add(info);
            info.BindConvertData();
            // Tag is set after BindConvertData, so during that call the control's Tag is not yet
            // this form, unlike the order used in LoaducFileCheck and LoaducFinalFileCreateInfo.
            info.Tag = this;
            info.SetCssAndLayout();
        }

        public virtual void LoaducFinalFileCreateInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileCreateInfo info = new ucZBDYFinalFileCreateInfo();
            info.Dock = DockStyle.Fill;
            info.ClientGuid = base.ClientGuid;
            info.cFileType = this.cFileType;
            info.Tag = this;
            this.panelInfo.Controls.Add(info);
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            this.LoaducFileCheck();
        }

        protected virtual void btnCreate_Click(object sender, EventArgs e)
        {
            this.LoaducFinalFileCreateInfo();
        }

        protected virtual string GetFileName(FileType cFileType)
        {
            string str = new DB_BiaoDuanInfo().GetFormateName();
            // The suffix is the part of the first row's CNAME after its first hyphen, or "ZB" when
            // there is no hyphen: "X-ZB01" gives "ZB01" and "A-B-C" gives "B-C". The T_ZB_SYS_MBZD
            // default view needs at least one row here.
            string str2 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["T_ZB_SYS_MBZD"].DefaultView[0]["CNAME"].ToString();
            str2 = str2.Contains("-") ? str2.Substring(str2.IndexOf("-") + 1) : "ZB";
            str = str + str2;
            // For DY the whole name is upper-cased and every "ZB" becomes "DYZ", including any in
            // the prefix: "p1ZB01" becomes "P1DYZ01".
            if (cFileType.ToString() == "DY")
            {
                str = str.ToUpper().Replace("ZB", "DYZ");
            }
            return str;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: "a'b" becomes
        /// "a''b". A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value == null) ? value : value.Replace("'", "''");
        }

        protected virtual void btnPrint_Click(object sender, EventArgs e)
        {
            // When IsOnlyQDFB is true the click only shows an information message, and nothing is
            // queried or merged.
            if (GlobalCache.Instance.IsOnlyQDFB())
            {
                MsgBox.ShowInformation("当前仅开启清单最高限价备案功能，请点击清单最高限价备案菜单！");
            }
            else
            {
                new DB_ZHGL_AttachInfo_YeWu();
                DataView view = new DataView();
                // The main-text attachment type follows cFileType: SF_招标正文 for ZB and SF_答疑正文 for
                // DY.
                if (this.cFileType.ToString() == "ZB")
                {
                    view = new DBHelper().Query_Table("select * from T_ZB_ZHGL_ATTACHINFO where XMBH='" + EscapeSql(base.ClientGuid) + "' and SF_WJLX='" + GlobalParams.SF_招标正文 + "'").DefaultView;
                }
                else if (this.cFileType.ToString() == "DY")
                {
                    view = new DBHelper().Query_Table("select * from T_ZB_ZHGL_ATTACHINFO where XMBH='" + EscapeSql(base.ClientGuid) + "' and SF_WJLX='" + GlobalParams.SF_答疑正文 + "'").DefaultView;
                }
                // Without a main-text row the user is warned and sent back to the convert-info
                // control. When several rows match, the first row's ROW_GUID is used.
                if (view.Count == 0)
                {
                    EpMsgBox.ShowWarning("请先生成并签章正文文件。");
                    this.LoaducFinalFileConvertInfo();
                }
                else
                {
                    string rowGuid = "";
                    rowGuid = view[0]["ROW_GUID"].ToString();
                    BSTool.FileToTemp(rowGuid);
                    DataView view2 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["T_ZB_SYS_MBMX"].DefaultView;
                    // This RowFilter is set on the DefaultView of the cached template's table,
                    // which is one shared view, so the filter stays in effect on it after this
                    // method returns.
                    view2.RowFilter = "ZDBZ='" + GlobalParams.SF_清单文件PDF + "'";
                    // The list PDF is required only when the template has a T_ZB_SYS_MBMX row
                    // whose ZDBZ equals SF_清单文件PDF.
                    if (view2.Count > 0)
                    {
                        view = new DBHelper().Query_Table("select * from T_ZB_ZHGL_ATTACHINFO where XMBH='" + EscapeSql(base.ClientGuid) + "' and SF_WJLX='" + GlobalParams.SF_清单文件PDF + "'").DefaultView;
                        if (view.Count == 0)
                        {
                            EpMsgBox.ShowWarning("请先生成并签章清单文件。");
                            this.LoaducFinalFileConvertInfo();
                            return;
                        }
                    }
                    // str3 stays "0" when no list PDF exists, so main-text GUID "G" gives
                    // "G0.pdf", and with list row "L" the name is "GL.pdf".
                    string str3 = "0";
                    string str4 = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "生成备案文件");
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    // The main-text PDF goes under the key "最高限价说明文件", the same key
                    // frmShengChengBDFile uses for its second file.
                    dictionary.Add("最高限价说明文件", Path.Combine(str4, rowGuid + ".pdf"));
                    // This lookup runs whatever the template says, so an existing list PDF is
                    // merged even when the template does not require one.
                    DataView view3 = new DBHelper().Query_Table("select * from T_ZB_ZHGL_ATTACHINFO where XMBH='" + EscapeSql(base.ClientGuid) + "' and SF_WJLX='" + GlobalParams.SF_清单文件PDF + "'").DefaultView;
                    if (view3.Count > 0)
                    {
                        str3 = Convert.ToString(view3[0]["ROW_GUID"]);
                        BSTool.FileToTemp(str3);
                        dictionary.Add("清单文件PDF", Path.Combine(str4, str3 + ".pdf"));
                    }
                    string guid = rowGuid + str3;
                    string destFile = Path.Combine(str4, guid + ".pdf");
                    new PDFOper().MergePDFFiles(dictionary, destFile, false);
                    // frmSignature receives the same joined GUID that names the merged file. After
                    // the modal dialog returns, its open PDF is closed and the window disposed.
                    frmSignature signature = new frmSignature(guid, 6);
                    signature.ShowDialog();
                    signature.CloseOpenPDFFile();
                    signature.Dispose();
                    signature.Close();
                }
            }
        }

        protected virtual void btnSignature_Click(object sender, EventArgs e)
        {
            this.LoaducFinalFileConvertInfo();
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
        /// Builds the four button panels and panelInfo inside the inherited pnlMain with layout
        /// suspended. The button images are set in Load, and this form scrolls when its content
        /// overflows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConvert = new Panel();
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
            this.pnlMain.Controls.Add(this.btnConvert);
            this.pnlMain.Size = new Size(0x39b, 0x1ba);
            this.btnConvert.Cursor = Cursors.Hand;
            this.btnConvert.Location = new Point(12, 14);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new Size(0xf2, 0x2a);
            this.btnConvert.TabIndex = 1;
            this.btnConvert.Click += new EventHandler(this.btnConvert_Click);
            this.btnSignature.Cursor = Cursors.Hand;
            this.btnSignature.Location = new Point(0xfd, 14);
            this.btnSignature.Name = "btnSignature";
            this.btnSignature.Size = new Size(0xda, 0x2a);
            this.btnSignature.TabIndex = 2;
            this.btnSignature.Click += new EventHandler(this.btnSignature_Click);
            this.btnCreate.Cursor = Cursors.Hand;
            this.btnCreate.Location = new Point(0x1d6, 14);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(0xfd, 0x2a);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            this.btnPrint.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.Location = new Point(0x2d2, 14);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0xd3, 0x2a);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.panelInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.panelInfo.Location = new Point(12, 70);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new Size(0x383, 0x174);
            this.panelInfo.TabIndex = 7;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            base.BackColor = Color.White;
            base.ClientSize = new Size(0x3a3, 0x1db);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmShengChengZBFile";
            base.ShowTitle = false;
            base.Text = "生成正式文件";
            base.TitleText = "生成正式文件";
            base.VisibleTitle = false;
            base.Load += new EventHandler(this.frmShengChengZBFile_Load);
            this.pnlMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
