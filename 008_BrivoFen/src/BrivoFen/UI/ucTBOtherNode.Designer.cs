namespace BrivoFen.UI
{
    partial class ucTBOtherNode
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsAddNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增材料ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除选中材料ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tsXXPS = new System.Windows.Forms.ToolStrip();
            this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.dgvOtherFile = new Alvorio.CtlSkin.EpDataGridView();
            this.XuHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewFile = new System.Windows.Forms.DataGridViewImageColumn();
            this.DelFile = new System.Windows.Forms.DataGridViewImageColumn();
            this.TemplateRowGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Row_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsAddNode.SuspendLayout();
            this.tsXXPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherFile)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsAddNode
            // 
            this.cmsAddNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增材料ToolStripMenuItem,
            this.删除选中材料ToolStripMenuItem});
            this.cmsAddNode.Name = "cmsAddNode";
            this.cmsAddNode.Size = new System.Drawing.Size(149, 48);
            this.cmsAddNode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsAddNode_ItemClicked);
            // 
            // 新增材料ToolStripMenuItem
            // 
            this.新增材料ToolStripMenuItem.Name = "新增材料ToolStripMenuItem";
            this.新增材料ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.新增材料ToolStripMenuItem.Text = "新增材料";
            // 
            // 删除选中材料ToolStripMenuItem
            // 
            this.删除选中材料ToolStripMenuItem.Name = "删除选中材料ToolStripMenuItem";
            this.删除选中材料ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除选中材料ToolStripMenuItem.Text = "删除选中材料";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // tsXXPS
            // 
            this.tsXXPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tsXXPS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsXXPS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAdd,
            this.toolStripSeparator3,
            this.toolStripLabel1});
            this.tsXXPS.Location = new System.Drawing.Point(0, 0);
            this.tsXXPS.Name = "tsXXPS";
            this.tsXXPS.Padding = new System.Windows.Forms.Padding(2);
            this.tsXXPS.Size = new System.Drawing.Size(812, 28);
            this.tsXXPS.TabIndex = 29;
            this.tsXXPS.Text = "toolStrip1";
            // 
            // tsbtnAdd
            // 
            this.tsbtnAdd.ForeColor = System.Drawing.Color.Black;
            this.tsbtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAdd.Name = "tsbtnAdd";
            this.tsbtnAdd.Size = new System.Drawing.Size(192, 21);
            this.tsbtnAdd.Text = "导入其他材料（Word文档）";
            this.tsbtnAdd.Click += new System.EventHandler(this.AddFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(560, 21);
            this.toolStripLabel1.Text = "提示：导入的文件大小不能超过25M，且不能为空文件，导入前请关闭该文件";
            // 
            // dgvOtherFile
            // 
            this.dgvOtherFile.AllowUserToAddRows = false;
            this.dgvOtherFile.AllowUserToDeleteRows = false;
            this.dgvOtherFile.AllowUserToResizeColumns = false;
            this.dgvOtherFile.AllowUserToResizeRows = false;
            this.dgvOtherFile.AlternatingCellBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvOtherFile.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOtherFile.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOtherFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOtherFile.ColumnFont = null;
            this.dgvOtherFile.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOtherFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOtherFile.ColumnHeadersHeight = 28;
            this.dgvOtherFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOtherFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XuHao,
            this.NodeName,
            this.ViewFile,
            this.DelFile,
            this.TemplateRowGuid,
            this.Row_ID});
            this.dgvOtherFile.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.ContextMenuStrip = this.cmsAddNode;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOtherFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOtherFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOtherFile.EnableHeadersVisualStyles = false;
            this.dgvOtherFile.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvOtherFile.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvOtherFile.HeadForeColor = System.Drawing.Color.White;
            this.dgvOtherFile.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.Location = new System.Drawing.Point(0, 28);
            this.dgvOtherFile.Name = "dgvOtherFile";
            this.dgvOtherFile.ReadOnly = true;
            this.dgvOtherFile.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvOtherFile.RowHeadersVisible = false;
            this.dgvOtherFile.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOtherFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            this.dgvOtherFile.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            this.dgvOtherFile.RowTemplate.Height = 23;
            this.dgvOtherFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOtherFile.Size = new System.Drawing.Size(812, 318);
            this.dgvOtherFile.TabIndex = 30;
            this.dgvOtherFile.TitleBack = null;
            this.dgvOtherFile.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvOtherFile.TitleBackColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.dgvOtherFile.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellClick);
            this.dgvOtherFile.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellDoubleClick);
            this.dgvOtherFile.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOtherFile_CellEndEdit);
            this.dgvOtherFile.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOtherFile_CellMouseMove);
            // 
            // XuHao
            // 
            this.XuHao.DataPropertyName = "XuHao";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.XuHao.DefaultCellStyle = dataGridViewCellStyle5;
            this.XuHao.HeaderText = "序号";
            this.XuHao.Name = "XuHao";
            this.XuHao.ReadOnly = true;
            this.XuHao.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.XuHao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.XuHao.Width = 70;
            // 
            // NodeName
            // 
            this.NodeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NodeName.DataPropertyName = "NodeName";
            this.NodeName.HeaderText = "材料名称";
            this.NodeName.Name = "NodeName";
            this.NodeName.ReadOnly = true;
            this.NodeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NodeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ViewFile
            // 
            this.ViewFile.DataPropertyName = "ViewFile";
            this.ViewFile.HeaderText = "预览";
            this.ViewFile.Name = "ViewFile";
            this.ViewFile.ReadOnly = true;
            this.ViewFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ViewFile.Width = 70;
            // 
            // DelFile
            // 
            this.DelFile.DataPropertyName = "DelFile";
            this.DelFile.HeaderText = "删除";
            this.DelFile.Name = "DelFile";
            this.DelFile.ReadOnly = true;
            this.DelFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DelFile.Width = 70;
            // 
            // TemplateRowGuid
            // 
            this.TemplateRowGuid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TemplateRowGuid.DataPropertyName = "TemplateRowGuid";
            this.TemplateRowGuid.HeaderText = "TemplateRowGuid";
            this.TemplateRowGuid.Name = "TemplateRowGuid";
            this.TemplateRowGuid.ReadOnly = true;
            this.TemplateRowGuid.Visible = false;
            // 
            // Row_ID
            // 
            this.Row_ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Row_ID.DataPropertyName = "Row_ID";
            this.Row_ID.HeaderText = "Row_ID";
            this.Row_ID.Name = "Row_ID";
            this.Row_ID.ReadOnly = true;
            this.Row_ID.Visible = false;
            // 
            // ucTBOtherNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.dgvOtherFile);
            this.Controls.Add(this.tsXXPS);
            this.Name = "ucTBOtherNode";
            this.Size = new System.Drawing.Size(812, 346);
            this.cmsAddNode.ResumeLayout(false);
            this.tsXXPS.ResumeLayout(false);
            this.tsXXPS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.ContextMenuStrip cmsAddNode;
        private System.Windows.Forms.ToolStripMenuItem 新增材料ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除选中材料ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tsXXPS;
        private System.Windows.Forms.ToolStripButton tsbtnAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public Alvorio.CtlSkin.EpDataGridView dgvOtherFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn XuHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NodeName;
        private System.Windows.Forms.DataGridViewImageColumn ViewFile;
        private System.Windows.Forms.DataGridViewImageColumn DelFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemplateRowGuid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Row_ID;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
