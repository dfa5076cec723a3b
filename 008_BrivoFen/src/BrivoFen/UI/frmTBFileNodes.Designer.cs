namespace BrivoFen.UI
{
    partial class frmTBFileNodes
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.scTBNodes = new System.Windows.Forms.SplitContainer();
            this.olvTBFileNodes = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnSort = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnXuHao = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnNodeName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsNeedScanFile = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsMustReq = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnIsNeed = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnTemplateRowGuid = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnNodeCode = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnViewFile = new BrightIdeasSoftware.OLVColumn();
            this.pnlMain.SuspendLayout();
            this.scTBNodes.Panel1.SuspendLayout();
            this.scTBNodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvTBFileNodes)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlMain.Controls.Add(this.scTBNodes);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(1090, 569);
            // 
            // scTBNodes
            // 
            this.scTBNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTBNodes.Location = new System.Drawing.Point(0, 0);
            this.scTBNodes.Name = "scTBNodes";
            this.scTBNodes.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scTBNodes.Panel1
            // 
            this.scTBNodes.Panel1.Controls.Add(this.olvTBFileNodes);
            this.scTBNodes.Size = new System.Drawing.Size(1090, 569);
            this.scTBNodes.SplitterDistance = 368;
            this.scTBNodes.TabIndex = 0;
            // 
            // olvTBFileNodes
            // 
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnSort);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnXuHao);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnNodeName);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsNeedScanFile);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsMustReq);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnIsNeed);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnTemplateRowGuid);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnNodeCode);
            this.olvTBFileNodes.AllColumns.Add(this.olvColumnViewFile);
            this.olvTBFileNodes.AllowColumnReorder = true;
            this.olvTBFileNodes.AllowDrop = true;
            this.olvTBFileNodes.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.olvTBFileNodes.BackColor = System.Drawing.SystemColors.Window;
            this.olvTBFileNodes.CheckedAspectName = "IsNeed";
            this.olvTBFileNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnSort,
            this.olvColumnXuHao,
            this.olvColumnNodeName,
            this.olvColumnIsNeedScanFile,
            this.olvColumnIsMustReq,
            this.olvColumnIsNeed,
            this.olvColumnViewFile});
            this.olvTBFileNodes.Cursor = System.Windows.Forms.Cursors.Default;
            this.olvTBFileNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.olvTBFileNodes.EmptyListMsg = "";
            this.olvTBFileNodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.olvTBFileNodes.FullRowSelect = true;
            this.olvTBFileNodes.GroupWithItemCountFormat = "{0}({1})";
            this.olvTBFileNodes.GroupWithItemCountSingularFormat = "{0}({1})";
            this.olvTBFileNodes.HeaderUsesThemes = false;
            this.olvTBFileNodes.HideSelection = false;
            this.olvTBFileNodes.Location = new System.Drawing.Point(0, 0);
            this.olvTBFileNodes.Name = "olvTBFileNodes";
            this.olvTBFileNodes.OverlayImage.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.olvTBFileNodes.OverlayText.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.olvTBFileNodes.OverlayText.BorderColor = System.Drawing.Color.DarkRed;
            this.olvTBFileNodes.OverlayText.BorderWidth = 4F;
            this.olvTBFileNodes.OverlayText.InsetX = 10;
            this.olvTBFileNodes.OverlayText.InsetY = 35;
            this.olvTBFileNodes.OverlayText.Rotation = 20;
            this.olvTBFileNodes.OverlayText.Text = "";
            this.olvTBFileNodes.OverlayText.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.olvTBFileNodes.OwnerDraw = true;
            this.olvTBFileNodes.RowHeight = 25;
            this.olvTBFileNodes.SelectColumnsOnRightClick = false;
            this.olvTBFileNodes.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.olvTBFileNodes.ShowFilterMenuOnRightClick = false;
            this.olvTBFileNodes.ShowHeaderInAllViews = false;
            this.olvTBFileNodes.ShowImagesOnSubItems = true;
            this.olvTBFileNodes.ShowItemToolTips = true;
            this.olvTBFileNodes.ShowSortIndicators = false;
            this.olvTBFileNodes.Size = new System.Drawing.Size(1090, 368);
            this.olvTBFileNodes.SortGroupItemsByPrimaryColumn = false;
            this.olvTBFileNodes.SpaceBetweenGroups = 20;
            this.olvTBFileNodes.TabIndex = 3;
            this.olvTBFileNodes.UseAlternatingBackColors = true;
            this.olvTBFileNodes.UseCompatibleStateImageBehavior = false;
            this.olvTBFileNodes.UseHyperlinks = true;
            this.olvTBFileNodes.UseSubItemCheckBoxes = true;
            this.olvTBFileNodes.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnSort
            // 
            this.olvColumnSort.AspectName = "Sort";
            this.olvColumnSort.IsVisible = false;
            this.olvColumnSort.Text = "排序";
            this.olvColumnSort.ToolTipText = "";
            this.olvColumnSort.Width = 0;
            // 
            // olvColumnXuHao
            // 
            this.olvColumnXuHao.AspectName = "XuHao";
            this.olvColumnXuHao.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnXuHao.Sortable = false;
            this.olvColumnXuHao.Text = "序号";
            this.olvColumnXuHao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // olvColumnNodeName
            // 
            this.olvColumnNodeName.AspectName = "NodeName";
            this.olvColumnNodeName.AspectToStringFormat = "{0}";
            this.olvColumnNodeName.FillsFreeSpace = true;
            this.olvColumnNodeName.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnNodeName.IsTileViewColumn = true;
            this.olvColumnNodeName.Sortable = false;
            this.olvColumnNodeName.Text = "章节名称";
            this.olvColumnNodeName.Width = 400;
            // 
            // olvColumnIsNeedScanFile
            // 
            this.olvColumnIsNeedScanFile.AspectName = "IsNeedScanFile";
            this.olvColumnIsNeedScanFile.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeedScanFile.IsEditable = false;
            this.olvColumnIsNeedScanFile.Sortable = false;
            this.olvColumnIsNeedScanFile.Text = "需要扫描件";
            this.olvColumnIsNeedScanFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeedScanFile.Width = 146;
            // 
            // olvColumnIsMustReq
            // 
            this.olvColumnIsMustReq.AspectName = "IsMustReq";
            this.olvColumnIsMustReq.Groupable = false;
            this.olvColumnIsMustReq.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsMustReq.Sortable = false;
            this.olvColumnIsMustReq.Text = "必须响应";
            this.olvColumnIsMustReq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsMustReq.Width = 89;
            // 
            // olvColumnIsNeed
            // 
            this.olvColumnIsNeed.AspectName = "IsNeed";
            this.olvColumnIsNeed.CheckBoxes = true;
            this.olvColumnIsNeed.Groupable = false;
            this.olvColumnIsNeed.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeed.Sortable = false;
            this.olvColumnIsNeed.Text = "是否编制";
            this.olvColumnIsNeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnIsNeed.ToolTipText = "";
            this.olvColumnIsNeed.Width = 94;
            // 
            // olvColumnTemplateRowGuid
            // 
            this.olvColumnTemplateRowGuid.AspectName = "TemplateRowGuid";
            this.olvColumnTemplateRowGuid.DisplayIndex = 5;
            this.olvColumnTemplateRowGuid.IsVisible = false;
            this.olvColumnTemplateRowGuid.Text = "模板标识";
            this.olvColumnTemplateRowGuid.Width = 13;
            // 
            // olvColumnNodeCode
            // 
            this.olvColumnNodeCode.AspectName = "FileCatalog";
            this.olvColumnNodeCode.DisplayIndex = 5;
            this.olvColumnNodeCode.IsVisible = false;
            this.olvColumnNodeCode.Text = "编码";
            // 
            // olvColumnViewFile
            // 
            this.olvColumnViewFile.AspectName = "ViewFile";
            this.olvColumnViewFile.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnViewFile.IsEditable = false;
            this.olvColumnViewFile.Sortable = false;
            this.olvColumnViewFile.Text = "查看文件";
            this.olvColumnViewFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumnViewFile.Width = 111;
            // 
            // frmTBFileNodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1090, 569);
            this.Name = "frmTBFileNodes";
            this.ShowTitle = false;
            this.Text = "投标文件目录";
            this.Load += new System.EventHandler(this.frmTBFileNodes_Load);
            this.pnlMain.ResumeLayout(false);
            this.scTBNodes.Panel1.ResumeLayout(false);
            this.scTBNodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.olvTBFileNodes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.SplitContainer scTBNodes;
        protected BrightIdeasSoftware.ObjectListView olvTBFileNodes;
        public BrightIdeasSoftware.OLVColumn olvColumnSort;
        public BrightIdeasSoftware.OLVColumn olvColumnXuHao;
        public BrightIdeasSoftware.OLVColumn olvColumnNodeName;
        public BrightIdeasSoftware.OLVColumn olvColumnIsNeed;
        private BrightIdeasSoftware.OLVColumn olvColumnIsMustReq;
        private BrightIdeasSoftware.OLVColumn olvColumnTemplateRowGuid;
        private BrightIdeasSoftware.OLVColumn olvColumnNodeCode;
        public BrightIdeasSoftware.OLVColumn olvColumnViewFile;
        public BrightIdeasSoftware.OLVColumn olvColumnIsNeedScanFile;
    }
}
