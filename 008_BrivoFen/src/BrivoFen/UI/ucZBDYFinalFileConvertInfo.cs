/*
 * Shows a small grid of generated attachments for the current ClientGuid and lets the user
 * generate, sign or download each one. BindConvertData builds an in-memory table of up to two rows
 * from ZHGL_AttachInfo_YeWu records and the cached template, and binds it to dgvConvert.
 * SetCssAndLayout then colours the "有"/"无" cells and hides columns. dgvConvert_CellContentClick
 * picks an action from the row index and column name: ConvertZWandSave, ConvertQDandSave,
 * frmSignature or DownloadFile. After any generation or signing it rebinds and restyles.
 * ClientGuid and cFileType must be set before binding or clicking, because every query and branch
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic;
using BrivoFen.UI;
using System.IO;

namespace BrivoFen.UI
{
    public class ucZBDYFinalFileConvertInfo : UserControl
    {
        /// <summary>
        /// Key for every attachment and template query this control issues; set through ClientGuid
        /// and quoted through SqlText before it enters SQL.
        /// </summary>
        protected string clientGuid = "";

        /// <summary>
        /// Its ToString is compared with "zbtemplate" and "dytemplate" to choose the body-text row
        /// label and the attachment types used for generation, signing and download.
        /// </summary>
        private FileType cfiletype;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected, like the handlers, so subclasses can reach the grid when they override
        /// binding or click handling.
        /// </summary>
        protected Alvorio.CtlSkin.EpDataGridView dgvConvert;
        private System.Windows.Forms.DataGridViewTextBoxColumn XuHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileCategory;
        protected System.Windows.Forms.DataGridViewTextBoxColumn IsConverted;
        private System.Windows.Forms.DataGridViewImageColumn lkConvert;
        private System.Windows.Forms.DataGridViewLinkColumn Download;
        /// <summary>
        /// Protected because BindConvertData hides this column and relabels QianZhang depending on
        /// configuration.
        /// </summary>
        protected System.Windows.Forms.DataGridViewTextBoxColumn IsQianZhang;
        protected System.Windows.Forms.DataGridViewImageColumn QianZhang;

        /// <summary>
        /// SetDefaultStyle runs after InitializeComponent, because the grid only exists once the
        /// designer code has created it.
        /// </summary>
        public ucZBDYFinalFileConvertInfo()
        {
            InitializeComponent();
            this.dgvConvert.SetDefaultStyle();
        }

        public string ClientGuid
        {
            set { clientGuid = value; }
            get { return clientGuid; }
        }

        public FileType cFileType
        {
            set { this.cfiletype = value; }
            get { return this.cfiletype; }
        }

        /// <summary>
        /// Rebuilds the grid from scratch on every call; the click handler calls it again after
        /// each generation or signing so the status columns reflect the database.
        /// </summary>
        public virtual void BindConvertData()
        {
            // The local starts true and becomes false only when config "IsZGYS" equals "1". In
            // that case the IsQianZhang column is hidden, the QianZhang header is replaced and the
            // QianZhang image is swapped below.
            bool IsZgys = true;

            //判断控制是否是做供应商的客户端
            if (Frame_Config.GetConfigValue("IsZGYS") == "1")
            {
                IsZgys = false;
            }

            if (!IsZgys)
            {
                IsQianZhang.Visible = false;
                QianZhang.HeaderText = "标书已上传至服务器";
            }


            // Both rows get the same two Image instances, loaded once per bind from the file
            // resources.
            System.Resources.ResourceManager re = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.file));
            Image imgloading = (Image)re.GetObject("loading_car_1");
            Image imgdownload = (Image)re.GetObject("Download");
            if (!IsZgys)
            {
                System.Resources.ResourceManager re1 = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.MenuBar));
                imgloading = (Image)re1.GetObject("已上传");
            }
            // These column names match the DataPropertyName of the designer columns, so binding
            // fills them. Download has no data column; its link column shows its own Text through
            // UseColumnTextForLinkValue.
            DataTable dtgrid = new DataTable();
            dtgrid.Columns.Add("XuHao");
            dtgrid.Columns.Add("FileCategory");
            dtgrid.Columns.Add("IsConverted");
            dtgrid.Columns.Add("IsQianZhang");
            dtgrid.Columns.Add("QianZhang", typeof(System.Drawing.Image));
            dtgrid.Columns.Add("lkConvert", typeof(System.Drawing.Image));

            // One query loads every attachment record for the client. Each later RowFilter
            // replaces the previous one rather than combining with it, so the same view is reused
            // for each attachment type without querying again.
            DataView dv = new Bizlogic.Component.DBHelper().Query_Table("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "'").DefaultView;

            DataRow otherRow = dtgrid.NewRow();
            otherRow["QianZhang"] = imgloading;
            otherRow["lkConvert"] = imgdownload;
            // A cFileType other than these two leaves XuHao, FileCategory and the status cells
            // empty, but the row is still added unless IsOnlyQDFB is true.
            if (cFileType.ToString() == "zbtemplate")
            {
                otherRow["XuHao"] = "1";
                // This label follows CurTemplate.IsZGYS, which is separate from the config-based
                // IsZgys flag above.
                if ((GlobalCache.Instance.CurTemplate.IsZGYS))
                {
                    otherRow["FileCategory"] = "招标Word正文";
                }
                else
                {
                    otherRow["FileCategory"] = "招标正文";
                }
                dv.RowFilter = "AttachType='" + GlobalParams.SF_招标正文 + "'";
                // IsConverted is "有" when any record of the type exists. IsQianZhang is read from
                // the first matching record only: "1" gives "有", and any other value, including
                // DBNull, gives "无".
                if (dv.Count == 0)
                {
                    otherRow["IsConverted"] = "无";
                    otherRow["IsQianZhang"] = "无";
                }
                else
                {
                    otherRow["IsConverted"] = "有";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        otherRow["IsQianZhang"] = "有";
                    }
                    else
                    {
                        otherRow["IsQianZhang"] = "无";
                    }
                }
            }
            else if (cFileType.ToString() == "dytemplate")
            {
                otherRow["XuHao"] = "1";
                otherRow["FileCategory"] = "答疑Word正文";
                dv.RowFilter = "AttachType='" + GlobalParams.SF_答疑正文 + "'";
                if (dv.Count == 0)
                {
                    otherRow["IsConverted"] = "无";
                    otherRow["IsQianZhang"] = "无";
                }
                else
                {
                    otherRow["IsConverted"] = "有";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        otherRow["IsQianZhang"] = "有";
                    }
                    else
                    {
                        otherRow["IsQianZhang"] = "无";
                    }
                }
            }

            // In IsOnlyQDFB mode the body row is skipped, so the list-file row, if present, lands
            // at index 0; the click handler's IsOnlyQDFB branch relies on this.
            if(!GlobalCache.Instance.IsOnlyQDFB())
                dtgrid.Rows.Add(otherRow);

            // The list-file row is added only when the cached template has at least one
            // ZBDY_QDTemplateInfo row with IsQDChangeToTextDY=1. Its XuHao stays "2" even when it
            // ends up at index 0.
            DataView dvtmpl = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBDY_QDTemplateInfo"].DefaultView;
            dvtmpl.RowFilter = "IsQDChangeToTextDY=1";
            if (dvtmpl.Count > 0)
            {
                DataRow QDRow = dtgrid.NewRow();
                QDRow["XuHao"] = "2";
                QDRow["FileCategory"] = "清单文件";
                QDRow["QianZhang"] = imgloading;
                QDRow["lkConvert"] = imgdownload;
                dv.RowFilter = "AttachType='" + GlobalParams.SF_清单文件PDF + "'";
                if (dv.Count == 0)
                {
                    QDRow["IsConverted"] = "无";
                    QDRow["IsQianZhang"] = "无";
                }
                else
                {
                    QDRow["IsConverted"] = "有";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        QDRow["IsQianZhang"] = "有";
                    }
                    else
                    {
                        QDRow["IsQianZhang"] = "无";
                    }
                }
                dtgrid.Rows.Add(QDRow);
            }

            // Assigning a new table replaces the previous binding; ClearSelection keeps any row
            // from showing as selected after the rebind.
            this.dgvConvert.DataSource = dtgrid;
            this.dgvConvert.ClearSelection();
        }

        /// <summary>
        /// Header clicks (row index -1) and clicks on text columns are ignored. The action is then
        /// chosen from the row index together with the clicked column's Name, so row meaning
        /// depends on how BindConvertData laid the rows out.
        /// </summary>
        protected virtual void dgvConvert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if ((this.dgvConvert.Columns[e.ColumnIndex] is DataGridViewLinkColumn) == false && (this.dgvConvert.Columns[e.ColumnIndex] is DataGridViewImageColumn) == false)
            {
                return;
            }
            // Here the grid holds only the list-file row, so row 0 always means the SF_清单文件PDF
            // attachment.
            if(GlobalCache.Instance.IsOnlyQDFB())
            {
                DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
                DataView dv = new DataView();

                // If no list-file PDF record exists yet, it is generated first, with the progress
                // bar moved from 0 to 100. The signing form then opens modally. CloseOpenPDFFile
                // runs before Dispose, and the grid is rebound afterwards to show the new signing
                // status.
                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    {
                        dv = db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + GlobalParams.SF_清单文件PDF + "'");
                        if (dv.Count == 0)
                        {
                            GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "获取清单文件中，请稍后...", 100, 0, ProcessEventArgs.SowType.ShowProcess);
                            ConvertQDandSave(ClientGuid, cFileType, this);
                            GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "", 100, 100, ProcessEventArgs.SowType.ShowProcess);
                            BindConvertData();
                            SetCssAndLayout();
                            EpMsgBox.ShowInformation("生成成功！");
                        }
                        db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + GlobalParams.SF_清单文件PDF + "'");
                        frmSignature frm = new frmSignature(ClientGuid, GlobalParams.SF_清单文件PDF, 7);
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                        BindConvertData();
                        SetCssAndLayout();
                    }
                    return;
                }

                // Downloads the list-file PDF; DownloadFile warns and returns when no record
                // exists.
                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, GlobalParams.SF_清单文件PDF);
                    return;
                }

                // Regenerates unconditionally, replacing whatever was generated before, then
                // rebinds and restyles.
                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "获取清单文件中，请稍后...", 100, 0, ProcessEventArgs.SowType.ShowProcess);
                    ConvertQDandSave(ClientGuid, cFileType, this);
                    GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "", 100, 100, ProcessEventArgs.SowType.ShowProcess);
                    BindConvertData();
                    SetCssAndLayout();
                    EpMsgBox.ShowInformation("生成成功！");

                    return;
                }
            }
            else
            {
                // Every action in this branch, downloads included, requires a
                // DB_PingBiao_Parameter model for the client; without one an EpToolException is
                // thrown before anything else happens.
                var bdb = new DB_PingBiao_Parameter().GetModel(clientGuid);
                if (bdb == null)
                {
                    throw new EpToolException("招标书不存在,请在完成招标书中完成本次投标后再生成投标文件！", EpToolException.ExceptionType.CustomException);
                }

                DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
                DataView dv = new DataView();
                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    {
                        // Any cFileType other than "zbtemplate" is treated as answer text here, so
                        // the attachment type is SF_答疑正文.
                        dv = db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + (cFileType.ToString() == "zbtemplate" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "'");
                        if (dv.Count == 0)
                        {
                            // Generation is refused when FanBenType is "废标", and the handler
                            // returns before the signing form opens. This check applies only when
                            // no record exists; an existing record still goes to signing.
                            if (GlobalCache.Instance.CurTemplate.FanBenType == "废标")
                            {
                                if (cFileType.ToString() == "dytemplate")
                                {
                                    EpMsgBox.ShowInformation("当前标段已经废标!\n在废标时答疑标书不必生成，请返回！");
                                    return;
                                }
                                EpMsgBox.ShowInformation("当前标段已经废标!\n在废标时招标标书不必生成，请返回！");
                                return;
                            }

                            //答疑生成标段号
                            string OldBDguid = "";
                            // For dytemplate, the first BDGuid in ZBDY_Template for the client is
                            // used, falling back to CurBiaoDuan.BiaoDuanGuid when that is null or
                            // empty. For zbtemplate it stays "", and it is passed as
                            // ConvertZWandSave's third argument.
                            if (cFileType.ToString() == "dytemplate")
                            {
                                OldBDguid = Convert.ToString(new DBHelper().GetSingle("select top 1 BDGuid from ZBDY_Template where ClientGuid='" + SqlText(ClientGuid) + "'"));
                                if (string.IsNullOrEmpty(OldBDguid))
                                {
                                    OldBDguid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                                }
                            }

                            // A false result shows an error and stops, so the signing form never
                            // opens on a missing PDF.
                            if (!ConvertZWandSave(cFileType, ClientGuid, OldBDguid))
                            {
                                EpMsgBox.ShowError("生成PDF失败，请再重试");
                                return;
                            }
                            BindConvertData();
                            SetCssAndLayout();
                            EpMsgBox.ShowInformation("报表格式文件生成成功！");
                        }
                        db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + (cFileType.ToString() == "zbtemplate" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "'");
                        frmSignature frm = new frmSignature(ClientGuid, cFileType.ToString() == "zbtemplate" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文, 7);
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                        BindConvertData();
                        SetCssAndLayout();
                    }
                    return;
                }
                // Row 1 exists only outside IsOnlyQDFB mode and when the list-file row was added;
                // it follows the same generate-then-sign flow as the list file above.
                if (e.RowIndex == 1 && this.dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    {
                        dv = db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + GlobalParams.SF_清单文件PDF + "'");
                        if (dv.Count == 0)
                        {
                            GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "获取清单文件中，请稍后...", 100, 0, ProcessEventArgs.SowType.ShowProcess);
                            ConvertQDandSave(ClientGuid, cFileType, this);
                            GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "", 100, 100, ProcessEventArgs.SowType.ShowProcess);
                            BindConvertData();
                            SetCssAndLayout();
                            EpMsgBox.ShowInformation("生成成功！");
                        }
                        db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + GlobalParams.SF_清单文件PDF + "'");
                        frmSignature frm = new frmSignature(ClientGuid, GlobalParams.SF_清单文件PDF, 7);
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                        BindConvertData();
                        SetCssAndLayout();
                    }
                    return;
                }

                // The download uses the Word body types, not the PDF types that signing uses;
                // DownloadFile names SF_招标Word正文 files specially.
                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, cFileType.ToString() == "zbtemplate" ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文);
                    return;
                }

                if (e.RowIndex == 1 && this.dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, GlobalParams.SF_清单文件PDF);
                    return;
                }

                if (e.RowIndex == 0 && this.dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    #region  有签名
                    // When FanBenType is not "废标" the body text is always regenerated, whether or
                    // not a record exists.
                    if (!(GlobalCache.Instance.CurTemplate.FanBenType == "废标"))
                    {
                        //答疑生成标段号
                        string OldBDguid = "";
                        if (cFileType.ToString() == "dytemplate")
                        {
                            OldBDguid = Convert.ToString(new DBHelper().GetSingle("select top 1 BDGuid from ZBDY_Template where ClientGuid='" + SqlText(ClientGuid) + "'"));
                            if (string.IsNullOrEmpty(OldBDguid))
                            {
                                OldBDguid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                            }
                        }

                        if (!ConvertZWandSave(cFileType, ClientGuid, OldBDguid))
                        {
                            EpMsgBox.ShowError("生成PDF失败，请再重试");
                            return;
                        }
                        BindConvertData();
                        SetCssAndLayout();
                        EpMsgBox.ShowInformation("报表格式文件生成成功！");
                    }
                    #endregion
                    #region  无签名
                    else
                    {
                        //是否已经生成
                        {
                            // When FanBenType is "废标" nothing is generated. The handler only
                            // checks for an existing signed record (IsQianZhang='1'): if none
                            // exists it shows a notice, and if one does it rebinds and reports
                            // success.
                            dv = db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + (cFileType.ToString() == "zbtemplate" ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "' and IsQianZhang='1'");
                            if (dv.Count == 0)
                            {
                                EpMsgBox.ShowInformation("当前标段为废标，无需签名！");
                            }
                            else
                            {
                                BindConvertData();
                                SetCssAndLayout();
                                EpMsgBox.ShowInformation("报表格式文件生成成功！");
                            }
                        }
                    }
                    #endregion
                    return;
                }

                // Same list-file regeneration as row 0 in IsOnlyQDFB mode, which applies here
                // because the body row sits at index 0.
                if (e.RowIndex == 1 && this.dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "获取清单文件中，请稍后...", 100, 0, ProcessEventArgs.SowType.ShowProcess);
                    ConvertQDandSave(ClientGuid, cFileType, this);
                    GlobalCache.Instance.OnInitProcessBar("获取清单文件中，请稍后...", "", 100, 100, ProcessEventArgs.SowType.ShowProcess);
                    BindConvertData();
                    SetCssAndLayout();
                    EpMsgBox.ShowInformation("生成成功！");
                    return;
                }
            }
        }

        /// <summary>
        /// Virtual hook for body-text generation; the handler treats false as failure. The third
        /// parameter receives the BDGuid value chosen in the handler, despite its name.
        /// </summary>
        public virtual bool ConvertZWandSave(FileType cFileType, string ClientGuid, string OldClientGuid)
        {
           return BSTool.ConvertZhengWenAndSave(cFileType, ClientGuid, OldClientGuid);
        }

        /// <summary>
        /// Passes this control as the sender and true as the final flag to
        /// BSTool.ConvertQingDanAndSave.
        /// </summary>
        protected virtual void ConvertQDandSave(string ClientGuid, FileType cFileType, object sender)
        {
            BSTool.ConvertQingDanAndSave(ClientGuid, cFileType, sender, true);
        }

        /// <summary>
        /// Forwards a progress message and value to GlobalCache.Instance.OnProcess.
        /// </summary>
        public virtual void QDConvertProcess(string msg, int value)
        {
            GlobalCache.Instance.OnProcess(msg, value);
        }

        /// <summary>
        /// Returns true only when a record exists and the user confirms the save dialog. A missing
        /// record shows a warning, and both that and a cancelled dialog return false.
        /// </summary>
        protected virtual bool DownloadFile(string ClientGuid, string ClienType)
        {
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            DataView dv = new DataView();
            dv = db.Select("select * from ZHGL_AttachInfo_YeWu where ClientGuid ='" + SqlText(ClientGuid) + "' and AttachType ='" + SqlText(ClienType) + "'");

            if (dv.Count > 0)
            {
                SaveFileDialog diglog = new SaveFileDialog();
                // The content is fetched before the dialog is shown, so it is loaded even when the
                // user cancels.
                byte[] tmpcontent = db.GetContentByClientGuidClientType(ClientGuid, ClienType);
                diglog.Reset();
                diglog.CheckPathExists = true;

                string filename = "";

                // File and supplementary file types keep their stored AttachName unchanged. A Word
                // body under an IsZGYS template gets the formatted name plus a fixed
                // "BDWord正文.doc". Every other type gets the formatted name prefixed to AttachName.
                if (ClienType == GlobalParams.SF_招标文件 || ClienType == GlobalParams.SF_补充招标文件)
                {
                    filename = Convert.ToString(dv[0]["AttachName"]);

                }
                else if (ClienType == GlobalParams.SF_招标Word正文)
                {
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        filename = new DB_BiaoDuanInfo().GetFormateName() + "BDWord正文.doc";
                    }
                    else
                    {
                        filename = new DB_BiaoDuanInfo().GetFormateName() + Convert.ToString(dv[0]["AttachName"]);
                    }
                }
                else
                {
                    filename = new DB_BiaoDuanInfo().GetFormateName() + Convert.ToString(dv[0]["AttachName"]);
                }

                diglog.FileName = filename;
                // Takes everything from the last '.' to the end. For example, "XBDWord正文.doc"
                // gives ".doc" and the filter "(*.doc)|*.doc". The name must contain a '.'; with
                // none, LastIndexOf returns -1 and Substring throws.
                string fileslsx = filename.Substring(filename.LastIndexOf('.'), filename.Length - filename.LastIndexOf('.'));
                diglog.Filter = "(*" + fileslsx + ")|*" + fileslsx;
                if (diglog.ShowDialog() == DialogResult.OK)
                {
                    // WriteAllBytes overwrites an existing file at the chosen path. Explorer is
                    // then started with /select so the saved file is highlighted.
                    System.IO.File.WriteAllBytes(diglog.FileName, tmpcontent);
                    EpMsgBox.ShowInformation("下载成功");
                    System.Diagnostics.Process.Start("explorer.exe", "/select," + diglog.FileName);
                    return true;
                }
            }
            else
            {
                EpMsgBox.ShowWarning("附件不存在！");
            }
            return false;
        }

        /// <summary>
        /// Only text cells whose displayed value is exactly "有" (blue) or "无" (red) are recoloured;
        /// other values keep the default colour. The signing columns are hidden when config "WSSJ"
        /// is null or empty.
        /// </summary>
        public void SetCssAndLayout()
        {
            for (int i = 0; i < dgvConvert.Rows.Count; i++)
            {
                DataGridViewRow dr = dgvConvert.Rows[i];
                for (int j = 0; j < dr.Cells.Count; j++)
                {
                    if (dr.Cells[j] is DataGridViewTextBoxCell)
                    {
                        if (Convert.ToString(dr.Cells[j].EditedFormattedValue) == "有")
                        {
                            dr.Cells[j].Style.ForeColor = Color.Blue;
                        }
                        else if (Convert.ToString(dr.Cells[j].EditedFormattedValue) == "无")
                        {
                            dr.Cells[j].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(Frame_Config.GetConfigValue("WSSJ")))
            {
                this.dgvConvert.Columns["IsQianZhang"].Visible = false;
                this.dgvConvert.Columns["QianZhang"].Visible = false;
            }
        }

        /// <summary>
        /// Shows the hand cursor over the lkConvert and QianZhang image columns; the Download link
        /// column is not included. Header rows return early and leave the current cursor unchanged.
        /// </summary>
        private void dgvConvert_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (this.dgvConvert.Columns["lkConvert"].Index == e.ColumnIndex || this.dgvConvert.Columns["QianZhang"].Index == e.ColumnIndex)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the full restyling pass for every painted cell, so each paint walks all rows and
        /// cells; with at most two rows here the pass is short.
        /// </summary>
        private void dgvConvert_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            SetCssAndLayout();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose; the base
            // class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column Names set here are what the click and mouse handlers compare against, and each
        /// DataPropertyName matches a column built in BindConvertData. The three grid event
        /// handlers are attached here as well.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvConvert = new Alvorio.CtlSkin.EpDataGridView();
            this.XuHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsConverted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lkConvert = new System.Windows.Forms.DataGridViewImageColumn();
            this.Download = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IsQianZhang = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QianZhang = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConvert)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConvert
            // 
            this.dgvConvert.AllowUserToAddRows = false;
            this.dgvConvert.AllowUserToDeleteRows = false;
            this.dgvConvert.AllowUserToResizeColumns = false;
            this.dgvConvert.AllowUserToResizeRows = false;
            this.dgvConvert.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConvert.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvConvert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConvert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConvert.ColumnHeadersHeight = 30;
            this.dgvConvert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvConvert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XuHao,
            this.FileCategory,
            this.IsConverted,
            this.lkConvert,
            this.Download,
            this.IsQianZhang,
            this.QianZhang});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.InfoText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConvert.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvConvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConvert.EnableHeadersVisualStyles = false;
            this.dgvConvert.Location = new System.Drawing.Point(0, 0);
            this.dgvConvert.Name = "dgvConvert";
            this.dgvConvert.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvConvert.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvConvert.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvConvert.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            this.dgvConvert.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            this.dgvConvert.RowTemplate.Height = 30;
            this.dgvConvert.Size = new System.Drawing.Size(667, 128);
            this.dgvConvert.TabIndex = 8;
            this.dgvConvert.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConvert_CellContentClick);
            this.dgvConvert.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvConvert_CellMouseMove);
            this.dgvConvert.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvConvert_CellPainting);
            // 
            // XuHao
            // 
            this.XuHao.DataPropertyName = "XuHao";
            this.XuHao.FillWeight = 53.29949F;
            this.XuHao.HeaderText = "序号";
            this.XuHao.Name = "XuHao";
            this.XuHao.ReadOnly = true;
            this.XuHao.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // FileCategory
            // 
            this.FileCategory.DataPropertyName = "FileCategory";
            this.FileCategory.FillWeight = 107.7834F;
            this.FileCategory.HeaderText = "文件类别";
            this.FileCategory.Name = "FileCategory";
            this.FileCategory.ReadOnly = true;
            // 
            // IsConverted
            // 
            this.IsConverted.DataPropertyName = "IsConverted";
            this.IsConverted.FillWeight = 107.7834F;
            this.IsConverted.HeaderText = "是否生成";
            this.IsConverted.Name = "IsConverted";
            this.IsConverted.ReadOnly = true;
            this.IsConverted.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lkConvert
            // 
            this.lkConvert.DataPropertyName = "lkConvert";
            this.lkConvert.HeaderText = "生成";
            this.lkConvert.Name = "lkConvert";
            this.lkConvert.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Download
            // 
            this.Download.DataPropertyName = "Download";
            this.Download.HeaderText = "下载";
            this.Download.Name = "Download";
            this.Download.ReadOnly = true;
            this.Download.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Download.Text = "下载";
            this.Download.UseColumnTextForLinkValue = true;
            // 
            // IsQianZhang
            // 
            this.IsQianZhang.DataPropertyName = "IsQianZhang";
            this.IsQianZhang.FillWeight = 107.7834F;
            this.IsQianZhang.HeaderText = "是否签章";
            this.IsQianZhang.Name = "IsQianZhang";
            this.IsQianZhang.ReadOnly = true;
            this.IsQianZhang.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // QianZhang
            // 
            this.QianZhang.DataPropertyName = "QianZhang";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.QianZhang.DefaultCellStyle = dataGridViewCellStyle4;
            this.QianZhang.FillWeight = 107.7834F;
            this.QianZhang.HeaderText = "签章";
            this.QianZhang.Name = "QianZhang";
            this.QianZhang.ReadOnly = true;
            this.QianZhang.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.QianZhang.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ucZBDYFinalFileConvertInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvConvert);
            this.Name = "ucZBDYFinalFileConvertInfo";
            this.Size = new System.Drawing.Size(667, 128);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConvert)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
