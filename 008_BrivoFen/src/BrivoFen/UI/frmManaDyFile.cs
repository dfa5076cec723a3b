// 功能：顯示Access數據DB_ZBGL_DyList裏的動態文件信息


using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using System;
using System.Data;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    /// <summary>
    /// Lists the records of DB_ZBGL_DyList in a grid and lets the user delete one of them. The
    /// constructor builds the controls, loads the icons and fills the grid through ShowDyFile.
    /// ShowDyFile copies each record into a new table: the raw DyName goes into the number column,
    /// and a display name is made from it with ComFunction.GetChsNum. Clicking a row's delete image
    /// checks that row's number against the grid's row count and asks for confirmation. It then
    /// deletes the record through Dyinfo, raises the "Change_DY" notice on GlobalCache and reloads
    /// the grid.
    /// </summary>
    public class frmManaDyFile :BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Alvorio.CtlSkin.EpDataGridView dgvDyFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn DyNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateDate;
        private System.Windows.Forms.DataGridViewImageColumn DelFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn DyGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)){ components.Dispose(); }
            base.Dispose(disposing);
        }
        public frmManaDyFile() {
            InitializeComponent();
            System.Drawing.Icon appIcon = new System.Resources.ResourceManager(typeof(Resource.file)).GetObject("AppIcon") as System.Drawing.Icon; this.Icon = appIcon;
            System.Drawing.Image img = new System.Resources.ResourceManager(typeof(Resource.MenuBar)).GetObject("图标_删除") as System.Drawing.Image;
            DelFile.Image = img;
            this.dgvDyFile.SetDefaultStyle();
            // This must come after InitializeComponent, because it binds to dgvDyFile, which is
            // created there.
            ShowDyFile();
        }
       /// <summary>
       /// 顯示動態文件
       /// </summary>
        public void ShowDyFile() {
            DataView dv = new DB_ZBGL_DyList().Select("");
            DataTable dtDataLoad = new DataTable();
            dtDataLoad.Columns.Add("DyNum");
            dtDataLoad.Columns.Add("DyName");
            dtDataLoad.Columns.Add("DyGuid");
            dtDataLoad.Columns.Add("ID");
            dtDataLoad.Columns.Add("CreateDate");
            foreach (DataRowView row in dv)
            {
                DataRow WzRow = dtDataLoad.NewRow();
                // The click handler later runs Convert.ToInt32 on this text, so DyName must hold
                // numeric text. For example, DyName "3" gives DyNum "3" and the name "（" +
                // GetChsNum("3") + "）文件".
                WzRow["DyNum"] = row["DyName"].ToString();
                WzRow["DyName"] = "（" + ComFunction.GetChsNum(row["DyName"].ToString()) + "）文件";
                WzRow["DyGuid"] = row["DyGuid"].ToString();
                WzRow["ID"] = row["ID"].ToString();
                WzRow["CreateDate"] = row["CreateDate"].ToString();
                dtDataLoad.Rows.Add(WzRow);
            }
            this.dgvDyFile.DataSource = dtDataLoad;
            // This clears the selection after binding, so no row shows as selected on load.
            this.dgvDyFile.ClearSelection(); 
        }

        private void dgvDyFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The handler is wired to CellContentClick, so it only reacts to clicks on a cell's
            // content.
            if (this.dgvDyFile.Columns[e.ColumnIndex] is DataGridViewLinkColumn|| this.dgvDyFile.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                // DelFile's Name is set to "删除文件", so this string has to match it. RowIndex -1 is
                // the header row.
                if ((e.RowIndex >-1)&& (this.dgvDyFile.Columns[e.ColumnIndex].Name == "删除文件"))
                {
                   
                    string sDyguid = Convert.ToString(this.dgvDyFile.Rows[e.RowIndex].Cells["DyGuid"].EditedFormattedValue);
                    // Rows whose number is below the row count are refused. With four rows,
                    // numbers 1 to 3 are blocked and only number 4 can be deleted.
                    if (Convert.ToInt32(this.dgvDyFile.Rows[e.RowIndex].Cells["DyNum"].EditedFormattedValue) < this.dgvDyFile.Rows.Count)
                    {
                        EpMsgBox.ShowInformation("此文件是必需文件，不能刪除該動態文件");
                       
                        return;
                    }
                    if (EpMsgBox.ShowQuestionYesNo("是否刪除選中的動態文件及該文件下相應的工程？"))
                    {
                        try
                        {
                            Dyinfo dy = new Dyinfo();
                            dy.DeleteDy(sDyguid);
                            // Other listeners on GlobalCache are told about the change before this
                            // grid reloads.
                            GlobalCache.Instance.OnChange(this, new EpNoticeEventArgs(true, "Change_DY"));
                        }
                        catch { throw; }
                        // The grid is only reloaded after the user answers Yes.
                        ShowDyFile();
                    }
                }

            }
        }

        private void dgvDyFile_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 5 && e.RowIndex > -1)
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                // Headers and cells outside the tested column set the cursor back to the default.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDyFile = new Alvorio.CtlSkin.EpDataGridView();
            this.DyNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DelFile = new System.Windows.Forms.DataGridViewImageColumn();
            this.DyGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDyFile)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dgvDyFile);
            this.pnlMain.Size = new System.Drawing.Size(576, 348);
            // 
            // dgvDyFile
            // 
            this.dgvDyFile.AllowUserToAddRows = false;
            this.dgvDyFile.AllowUserToDeleteRows = false;
            this.dgvDyFile.AllowUserToResizeColumns = false;
            this.dgvDyFile.AllowUserToResizeRows = false;
            this.dgvDyFile.AlternatingCellBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvDyFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDyFile.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDyFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDyFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDyFile.ColumnFont = null;
            this.dgvDyFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(129, 138, 153);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDyFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDyFile.ColumnHeadersHeight = 28;
            this.dgvDyFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDyFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DyNum,
            this.DyName,
            this.CreateDate,
            this.DelFile,
            this.DyGuid,
            this.ID});
            this.dgvDyFile.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDyFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDyFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDyFile.EnableHeadersVisualStyles = false;
            this.dgvDyFile.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvDyFile.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvDyFile.HeadForeColor = System.Drawing.Color.White;
            this.dgvDyFile.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvDyFile.Location = new System.Drawing.Point(0, 0);
            this.dgvDyFile.Name = "dgvDyFile";
            this.dgvDyFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDyFile.RowHeadersVisible = false;
            this.dgvDyFile.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvDyFile.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDyFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            this.dgvDyFile.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            this.dgvDyFile.RowTemplate.Height = 23;
            this.dgvDyFile.Size = new System.Drawing.Size(576, 348);
            this.dgvDyFile.TabIndex = 2;
            this.dgvDyFile.TitleBack = null;
            this.dgvDyFile.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvDyFile.TitleBackColorEnd = System.Drawing.Color.FromArgb(83, 196, 242);
            this.dgvDyFile.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDyFile_CellClick);
            this.dgvDyFile.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDyFile_CellMouseMove);
            // 
            // DyNum
            // 
            this.DyNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DyNum.DataPropertyName = "DyNum";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DyNum.DefaultCellStyle = dataGridViewCellStyle5;
            this.DyNum.FillWeight = 12F;
            this.DyNum.HeaderText = "序号";
            this.DyNum.Name = "DyNum";
            this.DyNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DyNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DyName
            // 
            this.DyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DyName.DataPropertyName = "DyName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DyName.DefaultCellStyle = dataGridViewCellStyle6;
            this.DyName.FillWeight = 40F;
            this.DyName.HeaderText = "动态文件名称";
            this.DyName.Name = "DyName";
            this.DyName.ReadOnly = true;
            this.DyName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CreateDate
            // 
            this.CreateDate.DataPropertyName = "CreateDate";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CreateDate.DefaultCellStyle = dataGridViewCellStyle7;
            this.CreateDate.FillWeight = 36F;
            this.CreateDate.HeaderText = "创建时间";
            this.CreateDate.Name = "CreateDate";
            this.CreateDate.ReadOnly = true;
            // 
            // DelFile
            // 
            this.DelFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DelFile.FillWeight = 12F;
            this.DelFile.HeaderText = "删除文件";
            this.DelFile.Name = "删除文件";
            this.DelFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // DyGuid
            // 
            this.DyGuid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DyGuid.DataPropertyName = "DyGuid";
            this.DyGuid.HeaderText = "DyGuid";
            this.DyGuid.Name = "DyGuid";
            this.DyGuid.Visible = false;
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // frmManaDyFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 381);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmManaDyFile";
            this.Shadow = true;
            this.ShowTitle = false;
            this.Text = "动态文件管理";
            this.TitleText = "动态文件管理";
            this.VisibleTitle = false;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDyFile)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
