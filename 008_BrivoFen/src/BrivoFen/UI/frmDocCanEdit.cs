/*
 * Shows a client's Word attachment as a PDF and lets the user import, export, edit or delete it.
 * The form's param dictionary supplies EType, the ClientType key of the Word record, and Title,
 * used to name stored files; the PDF copy is stored under EType plus "pdf" for the same
 * ClientGuid. When shown, a missing Word record is seeded from the template table and a missing
 * PDF is made by converting the Word bytes in the work directory, then basePdf opens the PDF.
 * Import, edit and delete change both records and then call BSTool.DeleteZhengWenAndFinalFile.
 */
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Resource;

namespace BrivoFen.UI
{
	public class frmDocCanEdit : BaseForm
	{
		/// <summary>
		/// Set only by import, to WorkDir\RelatedFiles\&lt;EType&gt;pdf.pdf, the local PDF whose
		/// bytes are then stored.
		/// </summary>
		public string pdfPath = "";

		private IContainer components;

		protected ToolStripButton toolBtnExport;

		protected ToolStripSeparator toolStripSeparator1;

		protected ToolStripButton toolBtnImport;

		protected ToolStripSeparator toolStripSeparator2;

		protected ToolStripLabel toolStripLabel1;

		protected FileShowCtl basePdf;

		protected ToolStripSeparator toolStripSeparator3;

		protected ToolStripButton tsbDelete;

		protected ToolStrip toolStrip2;

		protected ToolStripButton toolBtnEdit;

		protected ToolStripSeparator toolStripSeparator4;

		public frmDocCanEdit()
		{
			InitializeComponent();
			// Button icons come from the resources of the MenuBar type.
			ResourceManager resourceManager = new ResourceManager(typeof(MenuBar));
			toolBtnImport.Image = (Image)resourceManager.GetObject("db");
			toolBtnExport.Image = (Image)resourceManager.GetObject("out");
			tsbDelete.Image = (Image)resourceManager.GetObject("delspfile");
			toolBtnEdit.Image = (Image)resourceManager.GetObject("word");
		}

		/// <summary>
		/// Ensures a Word record and its PDF record exist, then shows the PDF; edit calls it again
		/// to reload the viewer.
		/// </summary>
		protected virtual void frmDocCanEdit_Shown(object sender, EventArgs e)
		{
			if (!base.DesignMode)
			{
				string text = ((Dictionary<string, object>)base.param)["EType"].ToString();
				string text2 = ((Dictionary<string, object>)base.param)["Title"].ToString().TrimEnd();
				// Template key is EType from two characters after the first underscore: for
				// "ab_X123" IndexOf gives 2, so Substring(4) yields "123"; with no underscore, -1
				// + 2 = 1 drops only the first character.
				string text3 = text.Substring(text.IndexOf("_") + 2);
				DataView dataView = new DB_ZHGL_AttachInfo_YeWu().Select("ClientType='" + EscapeFilterValue(text) + "' and ClientGuid='" + EscapeFilterValue(base.ClientGuid) + "'");
				// With no stored Word record, the template file, if any, is copied in as
				// Title.doc.
				if (dataView.Count == 0)
				{
					DataView defaultView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["zhgl_RepateItemData"].DefaultView;
					defaultView.RowFilter = "ClientGuid='" + text3 + "'";
					if (defaultView.Count > 0)
					{
						byte[] array = defaultView[0]["FileContent"] as byte[];
						ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), text, base.ClientGuid, text2 + ".doc", array, "");
						// Re-query so the PDF step below sees the newly seeded Word record.
						dataView = new DB_ZHGL_AttachInfo_YeWu().Select("ClientType='" + EscapeFilterValue(text) + "' and ClientGuid='" + EscapeFilterValue(base.ClientGuid) + "'");
						BSTool.DeleteZhengWenAndFinalFile(cFileType, base.ClientGuid);
					}
				}
				string s = text + "pdf";
				// A PDF is built only when none is stored and a Word record exists; a stored PDF
				// is reused as is.
				if (new DB_ZHGL_AttachInfo_YeWu().Select("ClientType='" + EscapeFilterValue(s) + "' and ClientGuid='" + EscapeFilterValue(base.ClientGuid) + "'").Count == 0 && dataView.Count != 0)
				{
					byte[] contentByClientGuidClientType = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(base.ClientGuid, text);
					string text4 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + Guid.NewGuid().ToString() + ".doc";
					DirectoryOpi.Exists(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\", isdeleteold: true);
					string text5 = text4 + ".pdf";
					File.WriteAllBytes(text4, contentByClientGuidClientType);
					GlobalCache.Instance.OnInitProcessBar("正在转换PDF文件...", "正在转换PDF文件...", 100, 0);
					GlobalCache.Instance.OnProcess("正在转换PDF文件...", 10);
					// Removes any leftover output so the converter writes a fresh file.
					if (File.Exists(text5))
					{
						File.Delete(text5);
					}
					// A non-empty string from the converter counts as failure: the progress bar is
					// reset and the viewer is not opened.
					if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text4, text5, true)))
					{
						GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
						return;
					}
					GlobalCache.Instance.OnProcess("正在加载打开文件，请稍候..", 80);
					ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), text + "pdf", base.ClientGuid, text2 + ".pdf", File.ReadAllBytes(text5), "");
					GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
				}
				// Opens the stored record EType + "pdf" in the viewer.
				basePdf.PDFViewMode = 6;
				string title = ((Dictionary<string, object>)base.param)["EType"].ToString() + "pdf";
				PDFOper.OpenPDFOnBasePDF(base.ClientGuid, title, basePdf, isFillArg: false);
			}
		}

		public override void CloseEpForm()
		{
			// The viewer's file is closed before the control is disposed, and both before the base
			// form closes.
			basePdf.CloseFile();
			basePdf.Dispose();
			base.CloseEpForm();
		}

		/// <summary>
		/// Exports the template's file bytes from zhgl_RepateItemData, not the stored attachment,
		/// to a user-chosen path.
		/// </summary>
		protected virtual void toolBtnExport_Click(object sender, EventArgs e)
		{
			string text = ((Dictionary<string, object>)base.param)["EType"].ToString();
			string text2 = text.Substring(text.IndexOf("_") + 2);
			DataView defaultView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["zhgl_RepateItemData"].DefaultView;
			defaultView.RowFilter = "ClientGuid='" + text2 + "'";
			if (defaultView.Count == 0)
			{
				EpMsgBox.ShowInformation("该附件未包含模板文件。");
			}
			else if (defaultView[0]["FileContent"] == null || defaultView[0]["FileContent"] == DBNull.Value)
			{
				EpMsgBox.ShowWarning("没有打开文件可导出");
			}
			else if (defaultView.Count > 0)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = "文档|*.doc; *.docx";
				// Default file name is the BiaoDuanName, an underscore, and the trimmed Title.
				saveFileDialog.FileName = GlobalCache.Instance.CurBiaoDuan.BiaoDuanName + "_" + ((Dictionary<string, object>)base.param)["Title"].ToString().Trim();
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					byte[] buffer = defaultView[0]["FileContent"] as byte[];
					string fileName = saveFileDialog.FileName;
					try
					{
						// An existing file is deleted and rewritten; any IO exception is shown as
						// an error message.
						if (File.Exists(fileName))
						{
							File.Delete(fileName);
						}
						File.WriteAllBytes(fileName, buffer);
						EpMsgBox.ShowInformation("成功导出文档，位置：" + fileName);
					}
					catch (Exception ex)
					{
						EpMsgBox.ShowError("文档不能打开，请检查文档内容及模板内容" + ex.Message);
					}
				}
			}
			else
			{
				throw new EpToolException("该附件未上传相应的Word文档(该提示可能由于数据库出现异常)", EpToolException.ExceptionType.ChickInfo);
			}
		}

		/// <summary>
		/// Imports a Word or PDF file, stores a PDF rendering plus the original file, and shows the
		/// PDF.
		/// </summary>
		protected virtual void toolBtnImport_Click(object sender, EventArgs e)
		{
			string empCliendid = ((Dictionary<string, object>)base.param)["EType"].ToString();
			string clientType = empCliendid + "pdf";
			string contents = ((Dictionary<string, object>)base.param)["Title"].ToString().TrimEnd();
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.FileName = "";
			openFileDialog.Filter = (GlobalCache.Instance.IsWord03 ? "Word文件(*.doc)|*.doc|PDF文件(*.pdf)|*.pdf" : "Word文件(*.docx)|*.docx|PDF文件(*.pdf)|*.pdf");
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The extension, dot included, is kept on the GUID-named work copy so the type
				// check and converter see it.
				string text = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("."));
				string text2 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + Guid.NewGuid().ToString() + text;
				File.Copy(openFileDialog.FileName, text2);
				(sender as ToolStripButton).Enabled = false;
				try
				{
					byte[] array2 = null;
					byte[] array = null;
					if (File.Exists(text2))
					{
						array = File.ReadAllBytes(text2);
						string text3 = text2;
						text3 = text3.Substring(text3.LastIndexOf('.') + 1).ToLower();
						pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\RelatedFiles";
						FileOpi.CreateDir(pdfPath, isDelete: false);
						pdfPath = pdfPath + "\\" + clientType + ".pdf";
						GlobalCache.Instance.OnInitProcessBar("正在转换PDF文件...", "正在转换PDF文件...", 100, 0);
						GlobalCache.Instance.OnProcess("正在转换PDF文件...", 10);
						// The lower-cased extension picks the path: a PDF is copied as is, .doc or
						// .docx are converted, anything else is refused.
						if (text3 == "pdf")
						{
							File.Copy(text2, pdfPath, overwrite: true);
						}
						else if (text3 == "doc" || text3 == "docx")
						{
							if (File.Exists(pdfPath))
							{
								File.Delete(pdfPath);
							}
							if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text2, pdfPath, true)))
							{
								GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
								return;
							}
						}
						else
						{
							GlobalCache.Instance.OnInitProcessBar("正在转换PDF文件...", "", 0, 0);
							MsgBox.ShowWarning("文档类型不正确！");
							return;
						}
						array2 = File.ReadAllBytes(pdfPath);
					}
					// The PDF is stored under EType + "pdf" as Title.pdf; the picked file's own
					// bytes, even a PDF, go under EType with the picked file's name.
					ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), clientType, base.ClientGuid, contents + ".pdf", array2, "");
					ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), empCliendid, base.ClientGuid, Path.GetFileName(openFileDialog.FileName), array, "");
					PDFOper.OpenPDFOnBasePDF(base.ClientGuid, clientType, basePdf, isFillArg: false);
					BSTool.DeleteZhengWenAndFinalFile(cFileType, base.ClientGuid);
					GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
				}
				catch (Exception ex)
				{
					GlobalCache.Instance.Log.Error("打开文档", ex);
					MsgBox.ShowError("文档不能打开，请检查文档内容及模板内容" + ex.Message);
				}
				finally
				{
					(sender as ToolStripButton).Enabled = true;
				}
			}
		}

		/// <summary>
		/// Deletion needs a file loaded in the viewer and the user's confirmation.
		/// </summary>
		protected virtual void tsbDelete_Click(object sender, EventArgs e)
		{
			if (basePdf.strNewFileName == null || basePdf.strNewFileName == "")
			{
				MessageBox.Show("没有文档可以删除");
			}
			else if (basePdf.strNewFileName != null && EpMsgBox.ShowQuestionYesNo("确定要删除当前附件吗？") && basePdf.strNewFileName != "")
			{
				string text = ((Dictionary<string, object>)base.param)["EType"].ToString();
				string empClientType = text + "pdf";
				// Both the PDF and the Word records are removed, then the viewer is closed and its
				// file name cleared.
				ProjectFileInfo.DeleteFiles(empClientType, base.ClientGuid);
				ProjectFileInfo.DeleteFiles(text, base.ClientGuid);
				basePdf.CloseFile();
				basePdf.strNewFileName = null;
				BSTool.DeleteZhengWenAndFinalFile(cFileType, base.ClientGuid);
			}
		}

		/// <summary>
		/// Writes the stored Word file to the work directory, lets the user edit it, then converts
		/// and stores it again.
		/// </summary>
		protected virtual void toolBtnEdit_Click(object sender, EventArgs e)
		{
			string text = ((Dictionary<string, object>)base.param)["EType"].ToString();
			string text2 = ((Dictionary<string, object>)base.param)["Title"].ToString().TrimEnd();
			DataView dataView = new DB_ZHGL_AttachInfo_YeWu().Select("ClientType='" + EscapeFilterValue(text) + "' and ClientGuid='" + EscapeFilterValue(base.ClientGuid) + "'");
			if (dataView.Count == 0)
			{
				MsgBox.ShowInformation("先打开文档再进行文档编辑");
				return;
			}
			byte[] files = ProjectFileInfo.GetFiles(text, base.ClientGuid);
			string text3 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + Guid.NewGuid().ToString() + ".doc";
			string text4 = text3 + ".pdf";
			File.WriteAllBytes(text3, files);
			// The dialog is modal, so conversion starts only after it closes and then reads the
			// edited file from the same path.
			new WaitWordExit
			{
				WordPath = text3
			}.ShowDialog();
			GlobalCache.Instance.OnInitProcessBar("正在转换PDF文件...", "正在转换PDF文件...", 100, 0);
			GlobalCache.Instance.OnProcess("正在转换PDF文件...", 10);
			if (File.Exists(text4))
			{
				File.Delete(text4);
			}
			if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(text3, text4, true)))
			{
				GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
				return;
			}
			byte[] content = File.ReadAllBytes(text4);
			byte[] content2 = File.ReadAllBytes(text3);
			string empClientGuid = text + "pdf";
			GlobalCache.Instance.OnProcess("正在加载打开文件，请稍候..", 80);
			// The Word record keeps the file name of the first record found earlier.
			ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), text, base.ClientGuid, dataView[0]["AttachFileName"].ToString(), content2, "");
			ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), text + "pdf", base.ClientGuid, text2 + ".pdf", content, "");
			GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
			// Rerunning the Shown handler reloads the viewer; both records now exist, so it does
			// no seeding or conversion.
			frmDocCanEdit_Shown(this, EventArgs.Empty);
			BSTool.DeleteZhengWenAndFinalFile(cFileType, base.ClientGuid);
			PDFOper.OpenPDFOnBasePDF(base.ClientGuid, empClientGuid, basePdf, isFillArg: false);
		}

		/// <summary>
		/// Doubles single quotes so a value fits inside a quoted filter literal: "O'Neil" becomes
		/// "O''Neil"; null stays null.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the toolbar holds import, export, edit and delete with a red notice
		/// label, basePdf fills the rest, and the Shown handler is wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolBtnImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolBtnExport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolBtnEdit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.basePdf = new BrivoFen.Bizlogic.Component.FileShowCtl();
			this.pnlMain.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.basePdf);
			this.pnlMain.Controls.Add(this.toolStrip2);
			this.pnlMain.Size = new System.Drawing.Size(1076, 614);
			// 
			// toolStrip2
			// 
			this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnImport,
            this.toolStripSeparator1,
            this.toolBtnExport,
            this.toolStripSeparator3,
            this.toolBtnEdit,
            this.toolStripSeparator2,
            this.tsbDelete,
            this.toolStripSeparator4,
            this.toolStripLabel1});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Padding = new System.Windows.Forms.Padding(2);
			this.toolStrip2.Size = new System.Drawing.Size(1076, 28);
			this.toolStrip2.TabIndex = 9;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolBtnImport
			// 
			this.toolBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolBtnImport.Name = "toolBtnImport";
			this.toolBtnImport.Size = new System.Drawing.Size(60, 22);
			this.toolBtnImport.Text = "导入doc";
			this.toolBtnImport.Click += new System.EventHandler(this.toolBtnImport_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolBtnExport
			// 
			this.toolBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolBtnExport.Name = "toolBtnExport";
			this.toolBtnExport.Size = new System.Drawing.Size(93, 22);
			this.toolBtnExport.Text = "导出doc到桌面";
			this.toolBtnExport.Click += new System.EventHandler(this.toolBtnExport_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolBtnEdit
			// 
			this.toolBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolBtnEdit.Name = "toolBtnEdit";
			this.toolBtnEdit.Size = new System.Drawing.Size(36, 22);
			this.toolBtnEdit.Text = "编辑";
			this.toolBtnEdit.Click += new System.EventHandler(this.toolBtnEdit_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbDelete
			// 
			this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Size = new System.Drawing.Size(36, 22);
			this.tsbDelete.Text = "删除";
			this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(498, 22);
			this.toolStripLabel1.Text = "注意：文档内容一定要和下对应列表中的模板内容保持一致，否则编辑时会出错。";
			// 
			// basePdf
			// 
			this.basePdf.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePdf.Location = new System.Drawing.Point(0, 28);
			this.basePdf.Name = "basePdf";
			this.basePdf.PDFViewMode = 6;
			this.basePdf.Size = new System.Drawing.Size(1076, 586);
			this.basePdf.TabIndex = 10;
			// 
			// frmDocCanEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1084, 647);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmDocCanEdit";
			this.ShowTitle = false;
			this.Text = "frmDocCanEdit";
			this.TitleText = "frmDocCanEdit";
			this.VisibleTitle = false;
			this.Shown += new System.EventHandler(this.frmDocCanEdit_Shown);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
