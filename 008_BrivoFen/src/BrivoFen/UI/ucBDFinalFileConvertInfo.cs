/*
 * Shows, for one client GUID, a two-row grid reporting whether the ceiling-price explanation file
 * and the bill-of-quantities PDF exist as attachments, and whether they are signed.
 * BindConvertData loads the client's ZHGL_AttachInfo_YeWu rows once and narrows them by ClientType
 * to fill each row's status text. Cell clicks are routed by row index and column name to
 * regeneration, download or the signature dialog. Each of those actions then rebinds the grid, and
 * SetCssAndLayout recolours it. ClientGuid must be set before binding, because every query filters
 * on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using System.IO;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;

namespace BrivoFen.UI
{
    /// <summary>
    /// Row 0 is always the ceiling-price file and row 1 the list PDF; the click handler depends on
    /// that fixed order.
    /// </summary>
    public class ucBDFinalFileConvertInfo : UserControl
    {
        /// <summary>
        /// InitializeComponent creates dgvConvert, so it must run before SetDefaultStyle is applied
        /// to it.
        /// </summary>
        public ucBDFinalFileConvertInfo()
        {
            InitializeComponent();
            dgvConvert.SetDefaultStyle();
        }

        /// <summary>
        /// 客户端GUID（竞标人GUID、流标人GUID）
        /// </summary>
        string clientGuid = "";
        /// <summary>
        /// 客户端GUID（竞标人GUID、流标人GUID）
        /// </summary>
        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }
        /// <summary>
        /// Backing field for cFileType, which the click handler passes on to ConvertQDandSave.
        /// </summary>
        FileType cfiletype;
        /// <summary>
        /// 文件类型：招标文件，投标文件，澄清文件，标段文件，流标文件
        /// </summary>
        public FileType cFileType
        {
            set { cfiletype = value; }
            get { return cfiletype; }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null yields an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 转换为浏览器格式
        /// </summary>
        public virtual void BindConvertData()
        {
            // A config value of "1" for IsQianZhang hides the signature-status column and relabels
            // the QianZhang column header; any other value keeps both as designed.
            bool isQianZhang = true;
            if (Frame_Config.GetConfigValue("IsQianZhang") == "1")
                isQianZhang = false;

            if (!isQianZhang)
            {
                IsQianZhang.Visible = false;
                QianZhang.HeaderText = "下载文件";
            }
            // The same two image objects are shared by every row: "Add" fills the QianZhang column
            // and "preView" fills lkConvert.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrivoFen.Resource.file));
            Image iconCanConvert = (Image)resources.GetObject("Add"); 
            Image iconConverted = (Image)resources.GetObject("preView"); 


            // These names must match the grid columns' DataPropertyName values for binding to fill
            // them; Download and DaoChu get no data column.
            DataTable dt = new DataTable();
            dt.Columns.Add("XuHao");
            dt.Columns.Add("FileCategory");
            dt.Columns.Add("IsConverted");
            dt.Columns.Add("IsQianZhang");
            dt.Columns.Add("QianZhang", typeof(Image));
            dt.Columns.Add("lkConvert", typeof(Image));


            // A single query fetches all of the client's attachments, and the view's RowFilter is
            // then reassigned for each file type to reuse that result.
            DataView dv = new DBHelper().Query_Table("select * from ZHGL_AttachInfo_YeWu where  ClientGuid='" + EscapeSql(ClientGuid) + "'").DefaultView;

            DataRow row = dt.NewRow();
            row["XuHao"] = "1";
            row["FileCategory"] = "最高限价说明文件";
            row["QianZhang"] = iconCanConvert;
            row["lkConvert"] = iconConverted;
            dv.RowFilter = "ClientType='" + GlobalParams.SF_最高限价说明文件 + "'";
            // With no matching attachment, both statuses read "未生成"; with several matches, only
            // the first row's IsQianZhang value is read.
            if (dv.Count == 0)
            {
                row["IsConverted"] = "未生成";
                row["IsQianZhang"] = "未生成";
            }
            else
            {
                row["IsConverted"] = "已生成";
                // A file counts as signed only when the stored IsQianZhang text is exactly "1";
                // empty or any other value shows it as unsigned.
                if (dv[0]["IsQianZhang"].ToString() == "1")
                {
                    row["IsQianZhang"] = "已生成";
                }
                else
                {
                    row["IsQianZhang"] = "未生成";
                }
            }
            dt.Rows.Add(row);

            // This row lands at index 1, which is the row the click handler's conversion and
            // signing branches for the list PDF target.
            DataRow row2 = dt.NewRow();
            row2["XuHao"] = "2";
            row2["FileCategory"] = "清单文件PDF";
            row2["QianZhang"] = iconCanConvert;
            row2["lkConvert"] = iconConverted;
            dv.RowFilter = "ClientType='" + GlobalParams.SF_清单文件PDF + "'";
            if (dv.Count == 0)
            {
                row2["IsConverted"] = "未生成";
                row2["IsQianZhang"] = "未生成";
            }
            else
            {
                row2["IsConverted"] = "已生成";
                if (dv[0]["IsQianZhang"].ToString() == "1")
                {
                    row2["IsQianZhang"] = "已生成";
                }
                else
                {
                    row2["IsQianZhang"] = "未生成";
                }
            }
            dt.Rows.Add(row2);
            // Replacing the whole data source on each call is what lets the other methods refresh
            // statuses simply by calling this again.
            dgvConvert.DataSource = dt;
            dgvConvert.ClearSelection();
        }



        /// <summary>
        /// 设置列宽度
        /// </summary>
        private void SetColumnWidth()
        {

        }

        //检查清单xml文件是否存在，存在则写入工作目录
        private bool CheckQDXML()
        {
            bool IsSucesse = false;
            // The file name is appended directly to WorkDir without adding a separator.
            string cPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "招标文件清单.XML";
            string cDBPath = "Select AttachContent From [ZHGL_AttachInfo_YeWu] Where ClientGuid='" + EscapeSql(ClientGuid) + "' And ClientType='" + GlobalParams.SF_清单文件XML + "' ";
            // If no list XML attachment exists, nothing is written and false is returned.
            if (new DBHelper().Exists(cDBPath))
            {
                string cWorkDir = GlobalCache.Instance.CurBiaoDuan.WorkDir + "Work\\";
                if (!Directory.Exists(cWorkDir))
                {
                    Directory.CreateDirectory(cWorkDir);
                }
                cDBPath = @"Select AttachContent From [ZHGL_AttachInfo_YeWu] Where ClientGuid='" + EscapeSql(ClientGuid) + "' And ClientType='" + GlobalParams.SF_清单文件XML + "' ";
                // The cast assumes AttachContent comes back as a byte array.
                byte[] byteFile = (byte[])new DBHelper().GetSingle(cDBPath);
                File.WriteAllBytes(cPath, byteFile);
                IsSucesse = true;
            }
            return IsSucesse;
        }

        /// <summary>
        /// 清单转换：转换清单文件
        /// </summary>
        private bool ConvertBDQD()
        {
            // The list XML must already be on disk; without it the user is told and false is
            // returned.
            if (!CheckQDXML())
            {
                EpMsgBox.ShowInformation("程序设计出错：未生成清单XML文件");
                return false;
            }
            //文件存放位置
            string cPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "招标文件清单.XML";
            string cSavePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"附件\";

            //清单封面路径：存在自定义文件就使用自定义文件
            string cFengMianHtmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"附件\" + new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单封面) + ".pdf";
            if (!File.Exists(cFengMianHtmlPath))
            {
                cFengMianHtmlPath = "";
            }
            FileOpi.CreateDir(cSavePath, false);
            // The output PDF is named after the list-PDF attachment's row GUID, so the database
            // step below updates or inserts that same row.
            string strClientFileGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
            cSavePath = cSavePath + "\\" + strClientFileGuid + ".pdf";//生成PDF全路径：GUID.pdf

            int cPdfVersion = -1;

            // The XML at cPath is processed first and then rendered to the PDF at cSavePath.
            BSTool.ConvertToXMLQD(BSTool.CM_招标, null, cPdfVersion, cPath);

            BSTool.XmlQDToPDF(BSTool.CM_招标, cPath, "", cFengMianHtmlPath, cSavePath, this, true);

            //入库
            if (new DBHelper().Exists("Select AttachContent From ZHGL_AttachInfo_YeWu Where RowGuid='" + EscapeSql(strClientFileGuid) + "' "))
            {
                byte[] content = null;
                if (File.Exists(cSavePath))
                {
                    content = File.ReadAllBytes(cSavePath);
                }
                else
                {
                    throw new EpToolException("未生成文件", EpToolException.ExceptionType.ExceptionAndLog);
                }

                new DB_ZHGL_AttachInfo_YeWu().UpdateContentByAttachGuid(strClientFileGuid, content, false, "");
            }
            else
            {
                ZHGL_AttachInfo_YeWu model = new ZHGL_AttachInfo_YeWu();
                model.RowGuid = strClientFileGuid;
                model.Attach_ConnectionStringName = "";
                model.UploadUserGuid = "";
                model.ContentType = ".pdf";
                model.UploadUserDisplayName = "";
                model.UploadDateTime = System.DateTime.Now.ToString();
                model.AttachFileName = "清单.pdf";
                model.ClientGuid = ClientGuid;
                model.ClientType = GlobalParams.SF_清单文件PDF;
                model.AuditStatus = "";
                model.UploadDWName = "";
                model.UploadDWGuid = "";
                model.PartType = "";
                model.IsQianZhang = "";
                byte[] content = null;
                if (File.Exists(cSavePath))
                {
                    content = File.ReadAllBytes(cSavePath);
                }
                else
                {
                    throw new EpToolException("未生成文件", EpToolException.ExceptionType.ExceptionAndLog);
                }
                // AttachLength is the byte count of the PDF that was just read.
                model.AttachLength = content.Length;
                model.Content = content;
                new DB_ZHGL_AttachInfo_YeWu().Add(model);
            }
            EpMsgBox.ShowInformation("清单转换完成！！");

            // Rebinding shows the new "已生成" status.
            BindConvertData();
            return true;
        }




        /// <summary>
        /// 单元格单击事件
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        protected virtual void dgvConvert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Header cells report RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;



            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();

            //点击转换
            if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
            {
                ConvertQDandSave(ClientGuid, cFileType, this);
                BindConvertData();
                SetCssAndLayout();
                EpMsgBox.ShowInformation("清单转换完成！");
            }
            //下载附件
            else if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "Download")
            {
                DownloadFile(ClientGuid, GlobalParams.SF_最高限价说明文件);
            }
            //下载附件
            else if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "Download")
            {
                DownloadFile(ClientGuid, GlobalParams.SF_清单文件PDF);
            }

            //电子签章
            if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
            {
                // Row 0 cannot be signed until its attachment row exists; the user gets a warning
                // instead.
                if (db.GetRowGuid(ClientGuid, GlobalParams.SF_最高限价说明文件) == "")
                {
                    EpMsgBox.ShowWarning("请转换成功后，再进行签章！");
                    return;
                }
                frmSignature f = new frmSignature(ClientGuid, GlobalParams.SF_最高限价说明文件, 7);
                f.ShowDialog();
                // CloseOpenPDFFile runs after the modal dialog returns, and before the form is
                // disposed.
                f.CloseOpenPDFFile();
                f.Dispose();

                f.Close();
                // Rebinding and then recolouring makes the new signature status visible.
                BindConvertData();
                SetCssAndLayout();
                return;
            }
            //电子签章
            if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
            {
                // Unlike row 0, a missing list PDF is generated first rather than rejected, and
                // the signature dialog then opens.
                if (db.GetRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF) == "")
                {
                    ConvertQDandSave(ClientGuid, cFileType, this);
                    BindConvertData();
                    SetCssAndLayout();
                }
                string strRowGuid = db.GetRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);

                frmSignature f = new frmSignature(ClientGuid, GlobalParams.SF_清单文件PDF, 7);
                f.ShowDialog();
                f.CloseOpenPDFFile();
                f.Dispose();
                f.Close();
                BindConvertData();
                SetCssAndLayout();
            }
        }
        /// <summary>
        /// This overridable hook passes its arguments and this control to
        /// BSTool.ConvertQingDanAndSave; the sender argument is not used here.
        /// </summary>
        protected virtual void ConvertQDandSave(string ClientGuid, FileType cFileType, object sender)
        {
            BSTool.ConvertQingDanAndSave(ClientGuid, cFileType, this, true);
        }

        /// <summary>
        /// Returns true only when an attachment matches and the user confirms the save dialog; with
        /// no match it shows a warning and returns false.
        /// </summary>
        private bool DownloadFile(string ClientGuid, string ClienType)
        {
            DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
            DataView dv = new DataView();
            dv = db.Select(" ClientGuid ='" + EscapeSql(ClientGuid) + "' and  ClientType ='" + EscapeSql(ClienType) + "'");
            if (dv.Count > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // The content is fetched before the dialog, so it is loaded even if the user
                // cancels.
                byte[] filecontent = db.GetContentByClientGuidClientType(ClientGuid, ClienType);
                sfd.Reset();
                sfd.CheckPathExists = true;
                string filename = "";
                // Tender and supplementary tender files keep their stored name, except that a
                // tender under an IsZGYS template becomes "招标文件". Every other type gets the
                // GetFormateName prefix.
                if (ClienType == GlobalParams.SF_招标文件 || ClienType == GlobalParams.SF_补充招标文件)
                {
                    if (ClienType == GlobalParams.SF_招标文件)
                    {
                        if (GlobalCache.Instance.CurTemplate.IsZGYS)
                        {
                            filename = "招标文件";
                        }
                        else
                        {
                            filename = Convert.ToString(dv[0]["AttachFileName"]);
                        }
                    }
                    else
                    {
                        filename = Convert.ToString(dv[0]["AttachFileName"]);
                    }
                }
                else
                {
                    filename = new DB_BiaoDuanInfo().GetFormateName() + Convert.ToString(dv[0]["AttachFileName"]);
                }
                
                sfd.FileName = filename; //设置文件名
                
                
                // The extension is taken from the last dot, e.g. "清单.pdf" gives ".pdf" and the
                // filter "文本文件(*.pdf)|*.pdf".
                string fileType = filename.Substring(filename.LastIndexOf('.'), filename.Length - filename.LastIndexOf('.'));
                sfd.Filter = "文本文件(*" + fileType + ")|*" + fileType;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllBytes(sfd.FileName, filecontent);
                    return true;
                }
            }
            else
            {
                EpMsgBox.ShowWarning("没有可供下载的文件！");
            }
            return false;
        }


        public void SetCssAndLayout()
        {
            // Every text cell is checked, so any cell holding "已生成" turns blue and "未生成" turns
            // red, whichever column it is in.
            for (int i = 0; i < dgvConvert.Rows.Count; i++)
            {
                DataGridViewRow row = dgvConvert.Rows[i];
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    if (row.Cells[j] is DataGridViewTextBoxCell)
                    {
                        if (Convert.ToString(row.Cells[j].EditedFormattedValue) == "已生成")
                        {
                            row.Cells[j].Style.ForeColor = Color.Blue;
                        }
                        else if (Convert.ToString(row.Cells[j].EditedFormattedValue) == "未生成")
                        {
                            row.Cells[j].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }

            //没有配置电子签章
            if (string.IsNullOrEmpty(Frame_Config.GetConfigValue("CAServerUrl")))
            {
                dgvConvert.Columns["IsQianZhang"].Visible = false;
                dgvConvert.Columns["QianZhang"].Visible = false;
            }


        }

        /// <summary>
        /// The hand cursor shows over the lkConvert and QianZhang columns in any data row.
        /// </summary>
        private void dgvConvert_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            //改变鼠标，可点击
            if (dgvConvert.Columns["lkConvert"].Index == e.ColumnIndex || dgvConvert.Columns["QianZhang"].Index == e.ColumnIndex)
            {
                this.Cursor = Cursors.Hand;
                return;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Recolouring on every cell paint keeps the colours correct after any rebind, at the cost
        /// of looping over all cells for each painted cell.
        /// </summary>
        private void dgvConvert_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            SetCssAndLayout();
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then defers to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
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
            this.Download = new System.Windows.Forms.DataGridViewLinkColumn();
            this.IsConverted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lkConvert = new System.Windows.Forms.DataGridViewImageColumn();
            this.DaoChu = new System.Windows.Forms.DataGridViewImageColumn();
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
            this.Download,
            this.IsConverted,
            this.lkConvert,
            this.DaoChu,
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
            this.dgvConvert.Size = new System.Drawing.Size(667, 91);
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
            // Download
            // 
            this.Download.DataPropertyName = "Download";
            this.Download.HeaderText = "下载";
            this.Download.Name = "Download";
            this.Download.ReadOnly = true;
            this.Download.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Download.Text = "下载";
            this.Download.UseColumnTextForLinkValue = true;
            this.Download.Visible = false;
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
            // DaoChu
            // 
            this.DaoChu.DataPropertyName = "DaoChu";
            this.DaoChu.HeaderText = "导出";
            this.DaoChu.Name = "DaoChu";
            this.DaoChu.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DaoChu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DaoChu.Visible = false;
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
            // ucBDFinalFileConvertInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvConvert);
            this.Name = "ucBDFinalFileConvertInfo";
            this.Size = new System.Drawing.Size(667, 91);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConvert)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Protected so that derived controls can reach the grid and the two signature columns, as
        /// BindConvertData does when it hides IsQianZhang.
        /// </summary>
        protected Alvorio.CtlSkin.EpDataGridView dgvConvert;
        private System.Windows.Forms.DataGridViewTextBoxColumn XuHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileCategory;
        /// <summary>
        /// Created hidden, so the download branches in the click handler need this column to be
        /// shown first.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn Download;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsConverted;
        private System.Windows.Forms.DataGridViewImageColumn lkConvert;
        /// <summary>
        /// Created hidden and never filled by BindConvertData.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn DaoChu;
        protected System.Windows.Forms.DataGridViewTextBoxColumn IsQianZhang;
        protected System.Windows.Forms.DataGridViewImageColumn QianZhang;
    }
}
