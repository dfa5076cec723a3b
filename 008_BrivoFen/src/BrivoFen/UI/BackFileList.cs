/*
 * Lists backup project files from the backUp folder under the application's startup path in a
 * grid, and opens Explorer on the one the user picks. When the current section has no work project
 * name, a chooser dialog first asks which project to show. InitDataGrid filters the files by
 * project name plus a timestamp suffix, and ReplaceRegSymbol makes that name usable inside the
 * pattern.
 */
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
    public class BackFileList : BrivoFen.Bizlogic.Component.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private EpButton btnExit;
        private EpButton btnSave;
        private EpDataGridView dgvList;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;

        public BackFileList()
        {
            InitializeComponent();
            //设置样式
            dgvList.SetDefaultStyle();
        }
        private void BackFileList_Load(object sender, EventArgs e)
        {
            string OriginalPath = Application.StartupPath + "\\backUp";
            //没有备份目录会自动创建
            if (!Directory.Exists(OriginalPath))
            {
                Directory.CreateDirectory(OriginalPath);
            }
            string[] fileList = null;
            // With a current project, its name filters the list directly. Otherwise the distinct
            // project names are derived from the file names, e.g. "A_12345678_123456.pro" becomes
            // "A".
            if (!(string.IsNullOrEmpty(GlobalCache.Instance.CurBiaoDuan.WorkProName)))
            {
                fileList = Directory.GetFiles(OriginalPath);
                InitDataGrid(fileList);
            }
            else
            {
                fileList = Directory.GetFiles(OriginalPath);
                System.Collections.ArrayList xmlst = new System.Collections.ArrayList();
                foreach (string f in fileList)
                {
                    //获取文件文件名
                    string source = f.Substring(OriginalPath.Length + 1);
                    //去掉后缀
                    if (source.EndsWith(".pro"))
                        source = source.Substring(0, source.Length - 4);
                    source = new Regex("_\\d{8}_\\d{6}").Replace(source, "");
                    if (!xmlst.Contains(source))
                    {
                        xmlst.Add(source);
                    }
                }
                //项目选择窗口
                frmChooseBackProjectList frm = new frmChooseBackProjectList();
                frm.xmlst = xmlst;
                // If the chooser is cancelled, the grid stays empty.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitDataGrid(fileList, frm.SelXM);
                }
            }
        }
        #region 初始化DataGrid
        /// <summary>
        /// Keeps only paths matching escaped name + "_\d{8}_\d{6}" + extension, numbering kept rows
        /// from 1. The pattern is unanchored, so it may match anywhere in the full path. An empty
        /// xmName falls back to the current project name.
        /// </summary>
        private void InitDataGrid(string[] filePath, string xmName = "")
        {
            dgvList.Rows.Clear();
            int row = 1;
            string prjName = "";
            if (!string.IsNullOrEmpty(xmName))
            {
                prjName = xmName;
            }
            else
            {
                prjName = GlobalCache.Instance.CurBiaoDuan.WorkProName;
            }
            string ext = "." + GlobalParams.SaveProFileExtends;
            foreach (string item in filePath)
            {
                DataGridViewRow dr = new DataGridViewRow();
                // The extension is removed from the name before escaping, so a name given with or
                // without it builds the same pattern.
                Regex rg = new Regex(ReplaceRegSymbol(prjName.Replace(ext, "")) + "_\\d{8}_\\d{6}" + ext);
                if (rg.IsMatch(item))
                {
                    dr.CreateCells(this.dgvList);
                    // Cell order follows Column1..Column3 as added in InitializeComponent: number,
                    // path, last write time.
                    dr.Cells[0].Value = row;
                    dr.Cells[1].Value = item;
                    dr.Cells[2].Value = new FileInfo(item).LastWriteTime;//设置日期
                    this.dgvList.Rows.Add(dr);
                    row++;
                }
            }
        }

        /// <summary>
        /// Prefixes each listed metacharacter with a backslash, e.g. "R(1)" gives "R\(1\)". The
        /// backslash is handled first so the escapes added afterwards are not doubled.
        /// </summary>
        public string ReplaceRegSymbol(string prjName)
        {
            string[] patten = { "\\", "*", "#", "?", "[", "]", "{", "}", "(", ")", "^", "$" };
            for (int i = 0; i < patten.Length; i++)
            {
                prjName = prjName.Replace(patten[i], "\\" + patten[i]);
            }
            return prjName;
        }


        #endregion


        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvList.SelectedCells.Count == 0)
            {
                MessageBox.Show("请选择一个恢复文件!");
                return;
            }
            // The path comes from the second selected cell's value.
            string backFilePath = dgvList.SelectedCells[1].Value.ToString();
            MsgBox.ShowWarning("系统将打开项目文件列表!您选择的备份文件是：\n\r");
            //打开Windows资源管理器，并定位到xx/xx路径下，并选中当前文件xxx.pro
            Process.Start("explorer.exe", "/select," + backFilePath);
        }

        /// <summary>
        /// Double-clicking a cell runs the same path as the OK button.
        /// </summary>
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.btnSave_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnSave carries DialogResult.OK and btnExit DialogResult.Cancel, so either can close the
        /// form when it is shown modally. btnExit is also the Escape key target.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column1Style = new DataGridViewCellStyle();
            this.dgvList = new EpDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.btnSave = new EpButton(this.components);
            this.btnExit = new EpButton(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnSave);
            this.pnlMain.Controls.Add(this.dgvList);
            this.pnlMain.Padding = new Padding(0, 0, 0, 33);
            this.pnlMain.Size = new Size(692, 363);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(231, 246, 253);
            this.dgvList.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvList.BackgroundColor = SystemColors.Window;
            this.dgvList.BorderStyle = BorderStyle.Fixed3D;
            this.dgvList.ColumnFont = null;
            this.dgvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(247, 246, 239);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvList.ColumnHeadersHeight = 26;
            this.dgvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvList.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvList.ColumnSelectForeColor = SystemColors.HighlightText;
            this.dgvList.DefaultCellBackColor = SystemColors.Window;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = Color.White;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvList.DefaultCellStyle = cellStyle;
            this.dgvList.Dock = DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.GridColor = SystemColors.GradientActiveCaption;
            this.dgvList.HeadFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvList.HeadSelectForeColor = SystemColors.HighlightText;
            this.dgvList.Location = new Point(0, 0);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowsStyle.ForeColor = SystemColors.WindowText;
            rowsStyle.SelectionBackColor = SystemColors.Highlight;
            rowsStyle.SelectionForeColor = SystemColors.HighlightText;
            this.dgvList.RowsDefaultCellStyle = rowsStyle;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new Size(692, 363);
            this.dgvList.TabIndex = 0;
            this.dgvList.TitleBack = null;
            this.dgvList.TitleBackColorBegin = Color.FromArgb(129, 138, 153);
            this.dgvList.TitleBackColorEnd = Color.FromArgb(129, 138, 153);
            this.dgvList.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // Column1
            // 
            column1Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = column1Style;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "文件路径";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "备份时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSave.BackColor = Color.Transparent;
            this.btnSave.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.DownBack = null;
            this.btnSave.Location = new Point(530, 335);
            this.btnSave.MouseBack = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.NormlBack = null;
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "确定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExit.BackColor = Color.Transparent;
            this.btnExit.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.DownBack = null;
            this.btnExit.Location = new Point(611, 335);
            this.btnExit.MouseBack = null;
            this.btnExit.Name = "btnExit";
            this.btnExit.NormlBack = null;
            this.btnExit.Size = new Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "取消";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // BackFileList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.BackColor = Color.White;
            this.CancelButton = this.btnExit;
            this.ClientSize = new Size(700, 396);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackFileList";
            this.Shadow = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "备份文件列表";
            this.TitleText = "备份文件列表";
            this.Load += new EventHandler(this.BackFileList_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
