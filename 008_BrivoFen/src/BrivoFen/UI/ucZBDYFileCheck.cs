/*
 * Builds a read-only check list for the current template and shows it in a grid. When the control
 * loads, ucFileCheck_Load runs up to three checks in turn: attachments listed in the stored
 * template data, the chosen evaluation method, and the quantities of leaf bill rows for
 * ClientGuid. Each check adds rows with a running sequence number, and the finished table is then
 * bound to dgvFileCheck. ClientGuid must be set before Load fires, since two of the checks read
 * it. On each cell paint SetCssAndLayout rescans the grid and turns red any text cell whose value
 * contains "未通过" or "未选择".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Resource;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using System.Xml;
using System.IO;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.Common;

namespace BrivoFen.UI
{
    public class ucZBDYFileCheck : UserControl
    {
        /// <summary>
        /// Container for designer components; Dispose only touches it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected EpDataGridView dgvFileCheck;
        private DataGridViewTextBoxColumn FileCheckXuHao;
        private DataGridViewTextBoxColumn FileCheckMiaoShu;
        private DataGridViewTextBoxColumn FileCheckIsError;

        public ucZBDYFileCheck()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the grid only exists once that method has
            // created it.
            dgvFileCheck.SetDefaultStyle();
        }

        /// <summary>
        /// Backing field for ClientGuid; read during Load by the evaluation-method and quantity
        /// checks.
        /// </summary>
        protected string clientGuid;

        protected virtual void ucFileCheck_Load(object sender, EventArgs e)
        {
            DataTable dtFileCheck = new DataTable();
            dtFileCheck.Columns.Add("FileCheckXuHao");              //序
            dtFileCheck.Columns.Add("FileCheckMiaoShu");            //描述
            dtFileCheck.Columns.Add("FileCheckIsError");            //是否有错误

            // Sequence number shared by all three checks; each added row takes the current value
            // and then increments it, so numbering stays continuous even when a check is skipped.
            int iXuHao = 1;
            #region 检查附件
            if (GlobalCache.Instance.CurTemplate.FanBenType != "清单") //是清单的情况下，跳过，以免后面清单循环报错，直接GPB第三列为DBNull 2013-08-28
            {
                if (GlobalCache.Instance.CurTemplate.dsTemplate.Tables["T_QDGF"].DefaultView.Count > 0)
                {
                    // Only the first row of the T_QDGF view is read; its QDData bytes are read as
                    // an XML DataSet whose QDFJ table lists the attachments checked below.
                    byte[] bContent = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["T_QDGF"].DefaultView[0]["QDData"] as byte[];

                    if (bContent != null && bContent.Length > 0)
                    {
                        DataSet dsTemplate = new DataSet();
                        dsTemplate.ReadXml(new MemoryStream(bContent));

                        //获取超出当前清单文件 所关联的 附件
                        DataView dv_QDFJ = dsTemplate.Tables["QDFJ"].DefaultView;
                        string strQDGFGuids = "";
                        // Builds a quoted, comma-separated Guid list with single quotes doubled,
                        // e.g. Guids a and b give 'a','b', for the IN filter below.
                        foreach (DataRowView drvQDGF in new DBHelper().Query_Table(" select Guid from app_T_QDGF ").DefaultView)
                        {
                            strQDGFGuids += (strQDGFGuids.Length > 0 ? "," : "") + "'" + Convert.ToString(drvQDGF["Guid"]).Replace("'", "''") + "'";
                        }
                        // With no Guids the filter is left off, so every QDFJ row is checked.
                        if (strQDGFGuids.Length > 0)
                        {
                            dv_QDFJ.RowFilter = "Guid not in (" + strQDGFGuids + ")";
                        }

                        //从C3中获取 清单文件所对应的附件 Byte[]
                        DB_ZHGL_AttachInfo_YeWu bllZHGLAttachInfoYeWu = new DB_ZHGL_AttachInfo_YeWu();
                        // Attachment records selected by these two values of that column; each
                        // one's content is fetched and parsed below.
                        DataView dv_Atth = bllZHGLAttachInfoYeWu.Select("( C3_468831_7249 = 3 or C3_468831_7249 = 5 )");


                        // Collects rows from every parsed attachment; only Name and Id are read by
                        // the match further down.
                        DataTable dtAllAtth = new DataTable();
                        dtAllAtth.Columns.Add("Name");
                        dtAllAtth.Columns.Add("Id");
                        dtAllAtth.Columns.Add("RowGuid");
                        byte[] bContentAtt = null;

                        XmlDocument xmlDe = new XmlDocument();
                        // With a null resolver, loading does not fetch external resources
                        // referenced by the XML.
                        xmlDe.XmlResolver = null;
                        foreach (DataRowView drv in dv_Atth)
                        {
                            bContentAtt = bllZHGLAttachInfoYeWu.GetContentByRowGuid(drv["RowGuid"].ToString());
                            if (bContentAtt != null && bContentAtt.Length > 0)
                            {
                                try
                                {
                                    // Loading as XmlDocument first means content that is not
                                    // well-formed XML throws into the empty catch, so that
                                    // attachment adds nothing and the loop goes on.
                                    xmlDe.Load(new MemoryStream(bContentAtt));
                                    DataSet ds = new DataSet();
                                    ds.ReadXml(new MemoryStream(bContentAtt));

                                    // Only the first table of each attachment's DataSet is
                                    // imported.
                                    foreach (DataRow dr in ds.Tables[0].Rows)
                                    {
                                        dtAllAtth.ImportRow(dr);
                                    }

                                }
                                catch
                                { }
                            }
                        }

                        DataView dv_UsedAtth = dtAllAtth.DefaultView;

                        // One result row per remaining QDFJ entry, each described from its
                        // FileName.
                        foreach (DataRowView drvQDFJ in dv_QDFJ)
                        {
                            DataRow drError = dtFileCheck.NewRow();
                            drError["FileCheckXuHao"] = iXuHao;
                            drError["FileCheckMiaoShu"] = Convert.ToString(drvQDFJ["FileName"]) + "文件中有附件未使用";

                            // The filter is replaced on each pass, so it only ever holds the
                            // current Name; quotes are doubled to keep the expression valid.
                            dv_UsedAtth.RowFilter = "Name = '" + Convert.ToString(drvQDFJ["Name"]).Replace("'", "''") + "'";

                            // Passes only when the first matching row has a non-empty Id; e.g.
                            // Name "x" matched by a row with Id "7" gives "通过", while no match or
                            // an empty Id gives "未通过", which is painted red.
                            if (dv_UsedAtth.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dv_UsedAtth[0]["Id"])))
                            {
                                drError["FileCheckIsError"] = "通过";
                            }
                            else
                            {
                                drError["FileCheckIsError"] = "未通过";
                            }
                            dtFileCheck.Rows.Add(drError);
                            iXuHao++;
                        }
                    }
                }
            }
            #endregion

            #region 检查评标办法
            // When IsOnlyQDFB returns true no evaluation-method row is added and numbering carries
            // on from the attachment rows.
            if (!GlobalCache.Instance.IsOnlyQDFB())
            {
                DataRow drError1 = dtFileCheck.NewRow();
                drError1["FileCheckXuHao"] = iXuHao;
                drError1["FileCheckMiaoShu"] = "评标办法文件是否设置";
                //评标参数
                DB_PingBiao_Parameter bllPingBiaoParameter = new DB_PingBiao_Parameter();
                PingBiao_Parameter modelParameter = bllPingBiaoParameter.GetModel(ClientGuid);
                if (modelParameter != null)
                {
                    string strName = "已选择";

                    PBBF bllPBBF = new PBBF();
                    DataView dvSel = bllPBBF.GetPBBFList();
                    // Looks up the display name by the saved PingBiaoBF Guid; if nothing matches,
                    // the text stays plain "已选择".
                    dvSel.RowFilter = "Guid = '" + modelParameter.PingBiaoBF + "'";
                    if (dvSel.Count > 0)
                    {
                        // E.g. a match named M yields "已选择 [M] " with a trailing space.
                        strName = strName + " [" + Convert.ToString(dvSel[0]["Name"]) + "] ";
                    }

                    drError1["FileCheckIsError"] = strName;
                }
                else
                {
                    // With no saved parameters the result is the "未选择" text that
                    // SetCssAndLayout paints red.
                    drError1["FileCheckIsError"] = "未选择";
                }
                dtFileCheck.Rows.Add(drError1);
                iXuHao++;
            }
            #endregion

            // 检查清单工程量是否为0
            string strClientGuid = (ClientGuid ?? "").Replace("'", "''");

            // The quantity row is added only when this scalar converts to a number above zero; a
            // null ClientGuid was already turned into an empty string.
            if (Convert.ToInt32(new DBHelper().GetSingle(SqlConvert.SelectNotNull("select * from app_T_QDGF where C2_469446_12253 = '" + strClientGuid + "' "))) > 0)
            {
                DataView dvQD = new DBHelper().Query_Table(" select * from app_T_QDGF where C2_469446_12253 = '" + strClientGuid + "' ").DefaultView;

                // AddXHIsLeaf supplies the IsLeaf column that the next filter depends on.
                ComFunction.AddXHIsLeaf(dvQD);
                double dZeroGCl = 0;
                dvQD.RowFilter = "IsLeaf = 'true'";
                // Sums dblQuantity over leaf rows, skipping values that do not parse as double;
                // e.g. leaves 2.5, 3 and blank give 5.5.
                foreach (DataRowView drvQD in dvQD)
                {
                    double dValue = 0;
                    if (double.TryParse(drvQD["dblQuantity"].ToString(), out dValue))
                    {
                        dZeroGCl = dZeroGCl + dValue;
                    }
                }
                {
                    DataRow drError1 = dtFileCheck.NewRow();
                    drError1["FileCheckXuHao"] = iXuHao;
                    drError1["FileCheckMiaoShu"] = "清单工程量是否存在";
                    // Shows the summed value, e.g. "存在【5.5】个工程量"; this text never contains the
                    // red-marking words.
                    drError1["FileCheckIsError"] = "存在【"+ dZeroGCl.ToString() +"】个工程量";
                    dtFileCheck.Rows.Add(drError1);
                    iXuHao++;
                }
            }

            // Bound last so the grid shows the finished table; the column DataPropertyName values
            // set in InitializeComponent must match the three column names added at the start.
            dgvFileCheck.DataSource = dtFileCheck;
        }

        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }

        private FileType cfiletype;
        public FileType cFileType
        {
            get { return cfiletype; }
            set { cfiletype = value; }
        }

        /// <summary>
        /// Fires for every cell painted, and each time rescans the whole grid.
        /// </summary>
        private void dgvFileCheck_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            SetCssAndLayout();
        }

        /// <summary>
        /// Walks all rows and cells; only text-box cells are tested, and only their fore colour is
        /// changed.
        /// </summary>
        public void SetCssAndLayout()
        {
            for (int i = 0; i < dgvFileCheck.Rows.Count; i++)
            {
                DataGridViewRow dr = dgvFileCheck.Rows[i];
                for (int c = 0; c < dr.Cells.Count; c++)
                {
                    if (dr.Cells[c] is DataGridViewTextBoxCell)
                    {
                        // The check is a substring match. The colour is never set back, so a cell
                        // stays red once marked.
                        if (Convert.ToString(dr.Cells[c].EditedFormattedValue).Contains("未通过") || Convert.ToString(dr.Cells[c].EditedFormattedValue).Contains("未选择"))
                        {
                            dr.Cells[c].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid with three read-only, unsortable columns bound by DataPropertyName, and
        /// wires CellPainting and the control's Load event, which drives ucFileCheck_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle xuHaoStyle = new DataGridViewCellStyle();
            this.dgvFileCheck = new EpDataGridView();
            this.FileCheckXuHao = new DataGridViewTextBoxColumn();
            this.FileCheckMiaoShu = new DataGridViewTextBoxColumn();
            this.FileCheckIsError = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvFileCheck
            // 
            this.dgvFileCheck.AllowUserToAddRows = false;
            this.dgvFileCheck.AllowUserToDeleteRows = false;
            this.dgvFileCheck.AllowUserToResizeColumns = false;
            this.dgvFileCheck.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.AliceBlue;
            this.dgvFileCheck.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvFileCheck.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvFileCheck.BackgroundColor = SystemColors.Window;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFileCheck.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvFileCheck.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFileCheck.Columns.AddRange(new DataGridViewColumn[] {
            this.FileCheckXuHao,
            this.FileCheckMiaoShu,
            this.FileCheckIsError});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = SystemColors.Highlight;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFileCheck.DefaultCellStyle = defaultStyle;
            this.dgvFileCheck.Dock = DockStyle.Fill;
            this.dgvFileCheck.Location = new Point(0, 0);
            this.dgvFileCheck.Name = "dgvFileCheck";
            this.dgvFileCheck.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFileCheck.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dgvFileCheck.RowHeadersVisible = false;
            this.dgvFileCheck.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dgvFileCheck.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 192);
            this.dgvFileCheck.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvFileCheck.RowTemplate.Height = 23;
            this.dgvFileCheck.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFileCheck.Size = new Size(638, 368);
            this.dgvFileCheck.TabIndex = 7;
            this.dgvFileCheck.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvFileCheck_CellPainting);
            // 
            // FileCheckXuHao
            // 
            this.FileCheckXuHao.DataPropertyName = "FileCheckXuHao";
            xuHaoStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.FileCheckXuHao.DefaultCellStyle = xuHaoStyle;
            this.FileCheckXuHao.HeaderText = "序";
            this.FileCheckXuHao.Name = "FileCheckXuHao";
            this.FileCheckXuHao.ReadOnly = true;
            this.FileCheckXuHao.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.FileCheckXuHao.Width = 60;
            // 
            // FileCheckMiaoShu
            // 
            this.FileCheckMiaoShu.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FileCheckMiaoShu.DataPropertyName = "FileCheckMiaoShu";
            this.FileCheckMiaoShu.HeaderText = "描述";
            this.FileCheckMiaoShu.Name = "FileCheckMiaoShu";
            this.FileCheckMiaoShu.ReadOnly = true;
            this.FileCheckMiaoShu.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FileCheckIsError
            // 
            this.FileCheckIsError.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FileCheckIsError.DataPropertyName = "FileCheckIsError";
            this.FileCheckIsError.HeaderText = "是否有错误";
            this.FileCheckIsError.MinimumWidth = 100;
            this.FileCheckIsError.Name = "FileCheckIsError";
            this.FileCheckIsError.ReadOnly = true;
            this.FileCheckIsError.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ucZBDYFileCheck
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvFileCheck);
            this.Name = "ucZBDYFileCheck";
            this.Size = new Size(638, 368);
            this.Load += new EventHandler(this.ucFileCheck_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileCheck)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
