/*
 * Shows the rows of the Attachment table in a grid, with upload, download and delete buttons on
 * each row. Upload checks the chosen file's name, size and PDF password, copies it into a
 * catalog/node folder and writes the row. Download copies the stored file into a folder the user
 * picks. Delete removes the file and blanks the row's path and name. Every change ends in
 * InitDvAttachment, which re-queries and rebinds the grid, and that rebinding raises
 * DataBindingComplete to relabel the button cells.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.UI.NewProject
{
	[TBUI("362", true)]
	public class frmXTBiaoDaunQD : BaseForm
	{
		private IContainer components;

		/// <summary>
		/// Grid whose designer columns are matched to the query's columns by DataPropertyName.
		/// </summary>
		protected RowMergeView drgbdinfo;

		private DataGridViewTextBoxColumn XH;

		private DataGridViewTextBoxColumn ZiBiaoDuanName;

		private DataGridViewTextBoxColumn zdbdfw;

		private DataGridViewTextBoxColumn FileName;

		private Alvorio.CtlSkin.EpDataGridViewButtonColumn importBDQD;

		private Alvorio.CtlSkin.EpDataGridViewButtonColumn viewBDQD;

		private Alvorio.CtlSkin.EpDataGridViewButtonColumn deleteBDQD;

		private DataGridViewTextBoxColumn NodeName;

		private DataGridViewTextBoxColumn NodeFileCatalog;

		private DataGridViewTextBoxColumn FilePath;

		public frmXTBiaoDaunQD()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Loads the grid when the form is shown.
		/// </summary>
		public override void ShowLoad()
		{
			this.InitDvAttachment();
		}

		private void InitDvAttachment()
		{
			try
			{
				DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select ID,FileCatalog,OpenNodeName,FileName,NodeName,zdbdfw,FilePath from Attachment");
				// Automatic columns are turned off, so only the designer's columns appear,
				// including the hidden NodeName, FileCatalog and FilePath columns that the click
				// handlers read.
				this.drgbdinfo.AutoGenerateColumns = false;
				this.drgbdinfo.DataSource = dataView;
			}
			catch (Exception ex)
			{
				Golobal.Log.Error("解析附件数据出错", ex);
				MsgBox.ShowError("解析附件数据出错!");
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'Neil
		/// becomes O''Neil. A null value becomes an empty string.
		/// </summary>
		private static string EscapeSql(object value)
		{
			return value == null ? string.Empty : value.ToString().Replace("'", "''");
		}

		private void drgbdinfo_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index is a header click, which has no bound row.
			if (e.RowIndex < 0)
			{
				return;
			}
			DataRowView dataRowView = this.drgbdinfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (e.ColumnIndex == this.importBDQD.Index)
			{
				this.btnImport(dataRowView["ID"].ToString(), dataRowView["FileCatalog"].ToString(), dataRowView["OpenNodeName"].ToString(), dataRowView["NodeName"].ToString());
				return;
			}
			if (e.ColumnIndex == this.viewBDQD.Index)
			{
				string sourcePath = base.TBContext.TemplateSavaPath + dataRowView["FilePath"].ToString();
				if (!File.Exists(sourcePath))
				{
					return;
				}
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					// Picks an unused name in the chosen folder, so an existing file there is not
					// hit by the copy.
					string availableFileName = FileOpi.GetAvailableFileName(folderBrowserDialog.SelectedPath + "\\" + Path.GetFileName(sourcePath));
					File.Copy(sourcePath, availableFileName);
					ComFunction.CallAppExRun("Explorer", "/select," + availableFileName);
					return;
				}
			}
			else if (e.ColumnIndex == this.deleteBDQD.Index)
			{
				if (!File.Exists(base.TBContext.TemplateSavaPath + dataRowView["FilePath"].ToString()))
				{
					return;
				}
				if (!MsgBoxA.ShowQuestionYesNo("是否要删除文件？"))
				{
					return;
				}
				FileOpi.Delete(base.TBContext.TemplateSavaPath + dataRowView["FilePath"].ToString());
				// The row is kept and only its FilePath and FileName are cleared, so the same slot
				// can be uploaded to again. The WHERE clause matches on the four values shown in
				// the clicked row.
				base.TBContext.ProjectFileInfo.ExecuteNonQuery("update Attachment set FilePath='',FileName='' where OpenNodeName='" + EscapeSql(dataRowView["OpenNodeName"]) + "' and NodeName='" + EscapeSql(dataRowView["NodeName"]) + "' and FileName ='" + EscapeSql(dataRowView["FileName"]) + "' and FilePath='" + EscapeSql(dataRowView["FilePath"]) + "' ");
				this.InitDvAttachment();
			}
		}

		/// <summary>
		/// The button columns are not data-bound, so their captions are set again after each
		/// rebind.
		/// </summary>
		private void drgbdinfo_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			for (int i = 0; i < this.drgbdinfo.Rows.Count; i++)
			{
				((Alvorio.CtlSkin.EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[this.viewBDQD.Index]).Value = "下载";
				((Alvorio.CtlSkin.EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[this.importBDQD.Index]).Value = "点击上传";
				((Alvorio.CtlSkin.EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[this.deleteBDQD.Index]).Value = "删除";
			}
		}

		public void btnImport(string id, string fileCatalog, string openNodeName, string nodeName)
		{
			string fileTypes = string.Empty;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// fileTypes is always empty here, so the Excel filter branch is always the one used.
			openFileDialog.Filter = ((string.IsNullOrEmpty(fileTypes) ? "支持文件类型*.xls;*.xlsx;)|*.xls;*.xlsx;" : ("支持文件类型|" + fileTypes)));
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string fileName = openFileDialog.FileName;
			string saveFileName = Path.GetFileName(fileName);
			// Prefixes the node name to the file name. For example, node A1 and list.xlsx give
			// A1list.xlsx.
			saveFileName = nodeName + saveFileName;
			string extension = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLower();
			if (this.IsExitOtherChar(Path.GetFileNameWithoutExtension(fileName)))
			{
				MsgBoxA.ShowWarning("文件名【" + Path.GetFileNameWithoutExtension(fileName) + "】中存在特殊字符，建议去除此文件名称中的特殊字符后重新导入（建议使用中文、英文或数字的组合）!");
				return;
			}
			long length = new FileInfo(fileName).Length;
			// 209715200 bytes is 200 × 1024 × 1024, which matches the "200" passed to the tip.
			if (length > 209715200)
			{
				new MsgTips("W002", new System.Collections.Generic.Dictionary<string, string>
				{
					{
						"FileSize",
						"200"
					}
				}).ShowDialog();
				return;
			}
			if (extension == "pdf" && ComFunction.CheckPDFHasPassword(fileName))
			{
				MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
				return;
			}
			string catalogPath = base.TBContext.TemplateAttachmentPath + fileCatalog;
			if (!Directory.Exists(catalogPath))
			{
				Directory.CreateDirectory(catalogPath);
			}
			string nodePath = catalogPath + "\\" + nodeName;
			if (!Directory.Exists(nodePath))
			{
				Directory.CreateDirectory(nodePath);
			}
			string databasePath = nodePath + "\\" + saveFileName;
			// This relative path is what download and delete later append to TemplateSavaPath.
			string relativePath = "Attachment\\" + fileCatalog + "\\" + nodeName + "\\" + saveFileName;
			string upTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
			// If this ID already has a file name, the user must confirm. Declining returns before
			// any copy or database write.
			if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from Attachment where ID='" + EscapeSql(id) + "' and FileCatalog = '" + EscapeSql(fileCatalog) + "' and NodeName = '" + EscapeSql(nodeName) + "'")) && !MsgBoxA.ShowQuestionYesNo("文件已存在，是否重新导入！"))
			{
				return;
			}
			base.TBContext.FileOpi.Copy(fileName, databasePath, false);
			Alvorio.Data.CommonDataRow commonDataRow = base.TBContext.ProjectFileInfo.GetCommonDataRow("Attachment");
			// The key is set before Init and before the fields are filled, and Update then writes
			// the row.
			commonDataRow.R_KeyField.FieldValue = id;
			commonDataRow.Init();
			commonDataRow["FileName"] = saveFileName;
			commonDataRow["FileCatalog"] = fileCatalog;
			commonDataRow["OpenNodeName"] = openNodeName;
			// Size in whole kilobytes by integer division. For example, 1536 bytes gives "1".
			commonDataRow["FileSize"] = (length / 1024).ToString();
			commonDataRow["UpTime"] = upTime;
			commonDataRow["FilePath"] = relativePath;
			commonDataRow["NodeName"] = nodeName;
			commonDataRow.Update();
			this.InitDvAttachment();
		}

		/// <summary>
		/// Returns true when the name contains any character outside the pattern. A null or empty
		/// name returns false and is let through.
		/// </summary>
		public bool IsExitOtherChar(string str)
		{
			string pattern = "^[a-zA-Z0-9\\u4e00-\\u9fa5&--：（）]+$";
			if (string.IsNullOrEmpty(str))
			{
				return false;
			}
			return !Regex.IsMatch(str, pattern);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.UI.NewProject.frmXTBiaoDaunQD));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.drgbdinfo = new RowMergeView();
			this.XH = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ZiBiaoDuanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.zdbdfw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.importBDQD = new Alvorio.CtlSkin.EpDataGridViewButtonColumn();
			this.viewBDQD = new Alvorio.CtlSkin.EpDataGridViewButtonColumn();
			this.deleteBDQD = new Alvorio.CtlSkin.EpDataGridViewButtonColumn();
			this.NodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NodeFileCatalog = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.drgbdinfo).BeginInit();
			base.SuspendLayout();
			this.mainPanel.Controls.Add(this.drgbdinfo);
			this.mainPanel.Size = new System.Drawing.Size(803, 279);
			this.drgbdinfo.AllowUserToAddRows = false;
			this.drgbdinfo.AllowUserToDeleteRows = false;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(231, 246, 253);
			this.drgbdinfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.drgbdinfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.drgbdinfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.drgbdinfo.BackgroundColor = System.Drawing.SystemColors.Window;
			this.drgbdinfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.drgbdinfo.ColumnFont = null;
			this.drgbdinfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.drgbdinfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.drgbdinfo.ColumnHeadersHeight = 26;
			this.drgbdinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.drgbdinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.XH,
				this.ZiBiaoDuanName,
				this.zdbdfw,
				this.FileName,
				this.importBDQD,
				this.viewBDQD,
				this.deleteBDQD,
				this.NodeName,
				this.NodeFileCatalog,
				this.FilePath
			});
			this.drgbdinfo.ColumnSelectBackColor = System.Drawing.SystemColors.HighlightText;
			this.drgbdinfo.ColumnSelectForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.drgbdinfo.DefaultCellStyle = dataGridViewCellStyle3;
			this.drgbdinfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drgbdinfo.EnableHeadersVisualStyles = false;
			this.drgbdinfo.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.drgbdinfo.HeadFont = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.drgbdinfo.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
			this.drgbdinfo.Location = new System.Drawing.Point(0, 0);
			this.drgbdinfo.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
			this.drgbdinfo.MergeColumnNames = (System.Collections.Generic.List<string>)componentResourceManager.GetObject("drgbdinfo.MergeColumnNames");
			this.drgbdinfo.Name = "drgbdinfo";
			this.drgbdinfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.drgbdinfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.drgbdinfo.RowHeadersVisible = false;
			this.drgbdinfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.drgbdinfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.drgbdinfo.RowTemplate.Height = 40;
			this.drgbdinfo.Size = new System.Drawing.Size(803, 279);
			this.drgbdinfo.TabIndex = 5;
			this.drgbdinfo.TitleBack = null;
			this.drgbdinfo.TitleBackColorBegin = System.Drawing.Color.White;
			this.drgbdinfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(102, 149, 223);
			this.drgbdinfo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.drgbdinfo_CellClick);
			this.drgbdinfo.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.drgbdinfo_DataBindingComplete);
			this.XH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.XH.DataPropertyName = "ID";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.XH.DefaultCellStyle = dataGridViewCellStyle6;
			this.XH.FillWeight = 90.87778f;
			this.XH.HeaderText = "序号";
			this.XH.Name = "XH";
			this.XH.ReadOnly = true;
			this.XH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.XH.Width = 34;
			this.ZiBiaoDuanName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ZiBiaoDuanName.DataPropertyName = "OpenNodeName";
			this.ZiBiaoDuanName.FillWeight = 119.6267f;
			this.ZiBiaoDuanName.HeaderText = "所属标段";
			this.ZiBiaoDuanName.Name = "ZiBiaoDuanName";
			this.ZiBiaoDuanName.ReadOnly = true;
			this.ZiBiaoDuanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.zdbdfw.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.zdbdfw.DataPropertyName = "zdbdfw";
			this.zdbdfw.HeaderText = "标段范围";
			this.zdbdfw.Name = "zdbdfw";
			this.zdbdfw.ReadOnly = true;
			this.zdbdfw.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.FileName.DataPropertyName = "FileName";
			this.FileName.FillWeight = 198.5611f;
			this.FileName.HeaderText = "材料名称";
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			this.FileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.importBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.importBDQD.FillWeight = 62.58654f;
			this.importBDQD.HeaderText = "点击上传";
			this.importBDQD.Name = "importBDQD";
			this.importBDQD.ReadOnly = true;
			this.importBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.importBDQD.Width = 89;
			this.viewBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.viewBDQD.FillWeight = 62.4551f;
			this.viewBDQD.HeaderText = "下载";
			this.viewBDQD.Name = "viewBDQD";
			this.viewBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.viewBDQD.Width = 89;
			this.deleteBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.deleteBDQD.FillWeight = 62.65685f;
			this.deleteBDQD.HeaderText = "删除";
			this.deleteBDQD.Name = "deleteBDQD";
			this.deleteBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.deleteBDQD.Width = 90;
			this.NodeName.DataPropertyName = "NodeName";
			this.NodeName.HeaderText = "NodeName";
			this.NodeName.Name = "NodeName";
			this.NodeName.ReadOnly = true;
			this.NodeName.Visible = false;
			this.NodeFileCatalog.DataPropertyName = "FileCatalog";
			this.NodeFileCatalog.HeaderText = "NodeFileCatalog";
			this.NodeFileCatalog.Name = "NodeFileCatalog";
			this.NodeFileCatalog.ReadOnly = true;
			this.NodeFileCatalog.Visible = false;
			this.FilePath.DataPropertyName = "FilePath";
			this.FilePath.HeaderText = "FilePath";
			this.FilePath.Name = "FilePath";
			this.FilePath.ReadOnly = true;
			this.FilePath.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(811, 312);
			base.Name = "frmXTBiaoDaunQD";
			this.Text = "frmXTBiaoDaunQD";
			base.Controls.SetChildIndex(this.mainPanel, 0);
			this.mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.drgbdinfo).EndInit();
			base.ResumeLayout(false);
		}
	}
}
