/*
 * Hosts a step-by-step workspace for producing the 招标文件正文 or 答疑文件 output: four image panels along
 * the top each swap a different user control into panelInfo, which is cleared first so only one
 * step view shows at a time. The ClientGuid and cFileType inherited from BaseForm are handed to
 * each control, and each control gets this form as its Tag. The print button looks up the stored
 * body PDF and, when present, the list PDF attached to ClientGuid, merges them into one PDF in the
 * work folder's temp directory and opens it in frmSignature.
 */
namespace BrivoFen.UI
{
    using BrivoFen.Bizlogic;
    using BrivoFen.Bizlogic.AccessDAL;
    using BrivoFen.Bizlogic.Common;
    using BrivoFen.Bizlogic.Component;
    using BrivoFen.Bizlogic.Entities;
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

    public class frmShengChengZBFile_ZW : BaseForm
    {
        /// <summary>
        /// These panels act as buttons; btnCreate and btnPrint only get a background image when
        /// cFileType is 招标文件正文 or 答疑文件.
        /// </summary>
        protected Panel btnConvert;
        protected Panel btnCreate;
        protected Panel btnPrint;
        protected Panel btnSignature;
        private IContainer components;
        protected Panel panelInfo;

        public frmShengChengZBFile_ZW()
        {
            InitializeComponent();
        }

        protected virtual void btnConvert_Click(object sender, EventArgs e)
        {
            LoaducFileCheck();
        }

        protected virtual void btnCreate_Click(object sender, EventArgs e)
        {
            LoaducFinalFileCreateInfo();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; null yields
        /// an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        protected virtual void btnPrint_Click(object sender, EventArgs e)
        {
            DB_ZHGL_AttachInfo_YeWu uu = new DB_ZHGL_AttachInfo_YeWu();
            DataView dvFile = new DataView();
            string autoid;
            // Any other file type leaves dvFile as an empty view, so the method warns and falls
            // back to the convert view below.
            if (cFileType.ToString() == "招标文件正文")
            {
                autoid = GlobalParams.SF_招标正文;
                dvFile = new DBHelper().Query_Table("select Guid from ZHGL_AttachInfo where ParentGuid ='" + EscapeSql(ClientGuid) + "' and IsDelete = 0 and AutoID =" + GlobalParams.SF_招标正文 + "").DefaultView;
            }
            else if (cFileType.ToString() == "答疑文件")
            {
                autoid = GlobalParams.SF_答疑正文;
                dvFile = new DBHelper().Query_Table("select Guid from ZHGL_AttachInfo where ParentGuid ='" + EscapeSql(ClientGuid) + "' and IsDelete = 0 and AutoID =" + GlobalParams.SF_答疑正文 + "").DefaultView;
            }

            if (dvFile.Count == 0)
            {
                EpMsgBox.ShowWarning("没有找到正文的文件，请重新确认！");
                LoaducFinalFileConvertInfo();
                return;
            }

            string strGuid = "";
            // Only the first matching row is used if several attachments share this ParentGuid and
            // AutoID.
            strGuid = dvFile[0]["Guid"].ToString();
            BSTool.FileToTemp(strGuid);

            //判断清单文件
            //得到当前模板配置信息
            DataView dv = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ModuleConfig"].DefaultView;
            // When the template has a DZBBT_QDFILE config row, a list PDF attachment is mandatory
            // and its absence stops the method here with a warning.
            dv.RowFilter = "ConfigCode='DZBBT_QDFILE'";

            if (dv.Count > 0)
            {
                dvFile = new DBHelper().Query_Table("select Guid from ZHGL_AttachInfo where ParentGuid ='" + EscapeSql(ClientGuid) + "' and IsDelete = 0 and AutoID =" + GlobalParams.SF_清单文件PDF + "").DefaultView;
                if (dvFile.Count == 0)
                {
                    EpMsgBox.ShowWarning("没有找到清单文件文件，请先生成对应PDF文件！");
                    LoaducFinalFileConvertInfo();
                    return;
                }
            }


            //准备合并正文
            string strBuFile= GlobalParams.SF_清单文件PDF;
            // The merge reads each input as <Guid>.pdf from this temp folder under the current
            // section's WorkDir.
            string strPath = System.IO.Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "temp");
            Dictionary<string, string> dicFile = new Dictionary<string, string>();


            dicFile.Add("正文", System.IO.Path.Combine(strPath, strGuid + ".pdf"));

            // Queried again whether or not the config requires it, so an existing list PDF is
            // merged even when it is not mandatory.
            dvFile = new DBHelper().Query_Table("select Guid from ZHGL_AttachInfo where ParentGuid ='" + EscapeSql(ClientGuid) + "' and IsDelete = 0 and AutoID =" + GlobalParams.SF_清单文件PDF + "").DefaultView;
            if (dvFile.Count > 0)
            {
             strBuFile= System.Convert.ToString(dvFile[0]["Guid"]);
            BSTool.FileToTemp(strBuFile);

            dicFile.Add("清单", System.IO.Path.Combine(strPath, strBuFile + ".pdf"));
        }

        // Example: body Guid "A" and list Guid "B" give temp\AB.pdf; without a list file strBuFile
        // keeps the SF_清单文件PDF value, so the name becomes "A" followed by that value.
        string strNewFileName=    strGuid + strBuFile;
            string strPDFFile = System.IO.Path.Combine(strPath, strNewFileName + ".pdf");
            PDFOper oper = new PDFOper();
            oper.MergePDFFiles(dicFile, strPDFFile, false);
            // frmSignature receives the merged file's name without its extension.
            frmSignature frm_QianMing_BJ = new frmSignature(strNewFileName, 6);
            frm_QianMing_BJ.ShowDialog();
            frm_QianMing_BJ.Dispose();
            frm_QianMing_BJ.Close();
        }

        /// <summary>
        /// Appends to the formatted section name the text after the first "&lt;" in the first
        /// FileType row's FileName, or 专家版 when there is no "&lt;"; for example, "X&lt;ABC&gt;"
        /// adds "ABC&gt;". For 答疑文件 the whole name is upper-cased and 专家版 replaced by 后答疑版.
        /// </summary>
        protected virtual string GetFileName(FileType cFileType)
        {
            DB_BiaoDuanInfo dbBiaoDuan = new DB_BiaoDuanInfo();
            string strfilename = dbBiaoDuan.GetFormateName();
            string strTag = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["FileType"].DefaultView[0]["FileName"].ToString();
            strTag = strTag.Contains("<") ? strTag.Substring(strTag.IndexOf("<") + 1) : "专家版";
            strfilename += strTag;
            if (cFileType.ToString() == "答疑文件")
            {
                strfilename = strfilename.ToUpper().Replace("专家版", "后答疑版");
            }
            return strfilename;
        }

        
        /// <summary>
        /// Shows the convert view, the same view btnPrint_Click falls back to when a file is
        /// missing.
        /// </summary>
        protected virtual void btnSignature_Click(object sender, EventArgs e)
        {
            LoaducFinalFileConvertInfo();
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
        /// The file-check view is shown first; button images then come from the resources of the
        /// file type, chosen by cFileType.
        /// </summary>
        protected virtual void frmShengChengZBFile_Load(object sender, EventArgs e)
        {
            LoaducFileCheck();

            ResourceManager manager = new ResourceManager(typeof(file));
            this.btnSignature.BackgroundImage = (Image)manager.GetObject("签名文件");
            this.btnConvert.BackgroundImage = (Image)manager.GetObject("转换标书文件");
            if (cFileType == FileType.招标文件正文)
            {
                this.btnCreate.BackgroundImage = (Image)manager.GetObject("制作封包文件");
                this.btnPrint.BackgroundImage = (Image)manager.GetObject("演示生成的封包文件");
            }
            else if(cFileType == FileType.答疑文件)
            {
                this.btnCreate.BackgroundImage = (Image)manager.GetObject("制作后答疑文件");
                this.btnPrint.BackgroundImage = (Image)manager.GetObject("演示生成的后答疑文件");


            }
        }

        /// <summary>
        /// The panels are added to pnlMain, inherited from BaseForm, and each Click is wired to a
        /// virtual handler so a subclass can change the action.
        /// </summary>
        private void InitializeComponent()
        {
            btnConvert = new Panel();
            btnSignature = new Panel();
            btnCreate = new Panel();
            btnPrint = new Panel();
            panelInfo = new Panel();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(panelInfo);
            pnlMain.Controls.Add(btnPrint);
            pnlMain.Controls.Add(btnCreate);
            pnlMain.Controls.Add(btnSignature);
            pnlMain.Controls.Add(btnConvert);
            pnlMain.Size = new Size(923, 471);
            // 
            // btnConvert
            // 
            btnConvert.Cursor = Cursors.Hand;
            btnConvert.Location = new Point(12, 16);
            btnConvert.Name = "btnConvert";
            btnConvert.Size = new Size(242, 42);
            btnConvert.TabIndex = 1;
            btnConvert.Click += btnConvert_Click;
            // 
            // btnSignature
            // 
            btnSignature.Cursor = Cursors.Hand;
            btnSignature.Location = new Point(253, 16);
            btnSignature.Name = "btnSignature";
            btnSignature.Size = new Size(218, 42);
            btnSignature.TabIndex = 2;
            btnSignature.Click += btnSignature_Click;
            // 
            // btnCreate
            // 
            btnCreate.Cursor = Cursors.Hand;
            btnCreate.Location = new Point(470, 16);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new Size(253, 42);
            btnCreate.TabIndex = 3;
            btnCreate.Click += btnCreate_Click;
            // 
            // btnPrint
            // 
            btnPrint.Cursor = Cursors.Hand;
            btnPrint.Location = new Point(722, 16);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(211, 42);
            btnPrint.TabIndex = 4;
            btnPrint.Click += btnPrint_Click;
            // 
            // panelInfo
            // 
            panelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelInfo.Location = new Point(12, 70);
            panelInfo.Name = "panelInfo";
            panelInfo.Size = new Size(899, 372);
            panelInfo.TabIndex = 7;
            // 
            // frmShengChengZBFile_ZW
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            ClientSize = new Size(931, 504);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmShengChengZBFile";
            ShowTitle = false;
            Text = "frmShengChengZBFile";
            TitleText = "frmShengChengZBFile";
            VisibleTitle = false;
            Load += frmShengChengZBFile_Load;
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each Loaduc method clears panelInfo first, so the new control replaces whatever step was
        /// shown.
        /// </summary>
        public virtual void LoaducFileCheck()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFileCheck c = new ucZBDYFileCheck();
            c.Dock = DockStyle.Fill;
            c.ClientGuid = ClientGuid;
            c.cFileType = cFileType;
            c.Tag = this;
            this.panelInfo.Controls.Add(c);
        }

        public virtual void LoaducFinalFileConvertInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileConvertInfo c = new ucZBDYFinalFileConvertInfo();
            c.Dock = DockStyle.Top;
            c.ClientGuid = ClientGuid;
            // The convert view takes its type from FinalFileKind.Template, while the create view
            // uses FinalFileKind.Of.
            c.cFileType = FinalFileKind.Template(cFileType);
            this.panelInfo.Controls.Add(c);
            // Binding runs after the control is in panelInfo but before Tag is assigned here, so
            // it cannot use this form through Tag.
            c.BindConvertData();
            c.Tag = this;
            c.SetCssAndLayout();

        }

        public virtual void LoaducFinalFileCreateInfo()
        {
            this.panelInfo.Controls.Clear();
            ucZBDYFinalFileCreateInfo c = new ucZBDYFinalFileCreateInfo();
            c.Dock = DockStyle.Fill;
            c.ClientGuid = ClientGuid;
            c.cFileType = FinalFileKind.Of(cFileType);
            c.Tag = this;
            this.panelInfo.Controls.Add(c);
        }
    }
}
