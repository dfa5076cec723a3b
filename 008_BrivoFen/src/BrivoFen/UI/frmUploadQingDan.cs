/*
 * Runs a tabbed workflow for a bill-of-quantities package. A cover and a description document
 * (Word or PDF) are converted to PDF and stored as attachments keyed by ClientGuid and a client
 * type, and the imported list XML is parsed into the grid. Generation validates that XML, builds
 * the final PDF and stores both files. The attachment rows in DB_ZHGL_AttachInfo_YeWu are the
 * shared state: QDCoverPath and QDZongSMPath hold the local PDF paths read back from them and fed
 * into generation, and every change to the list, cover or description goes through QDorSMChanged,
 * which drops the stored final PDF so it must be generated again.
 */
using CCWin.SkinControl;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Resource;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AlvorioXSDCheck;
using Alvorio.CtlSkin;
using ClsEnum = AlvorioXSDCheck.ClsEnum;

namespace BrivoFen.UI
{
	public partial class frmUploadQingDan : BaseForm
	{
		/// <summary>
		/// Last file picked in ImportQingDan; it is assigned only when the dialog returns OK.
		/// </summary>
		protected string filePath;

		/// <summary>
		/// Row guid of the final PDF attachment, fetched in Load; GenFinalQingDan writes the
		/// generated PDF to WorkDir + this guid + ".pdf".
		/// </summary>
		protected string QDPdfGuid;

		/// <summary>
		/// Row guid of the list XML attachment, fetched in Load; the stored XML is written to
		/// WorkDir + this guid + ".xml" before validation.
		/// </summary>
		protected string QDXmlGuid;

		/// <summary>
		/// Local path returned when the description PDF is opened in basePdfSM; empty when there is
		/// none, and passed as is to BSTool.XmlQDToPDF.
		/// </summary>
		protected string QDZongSMPath;

		/// <summary>
		/// Local path returned when the cover PDF is opened in basePdfCover; empty when there is
		/// none, and passed to BSTool.XmlQDToPDF like QDZongSMPath.
		/// </summary>
		protected string QDCoverPath;

		/// <summary>
		/// Starts empty; DoAfterGuiFeiComplate stores the file at this path as the list XML
		/// attachment.
		/// </summary>
		protected string QDXmlPath;

		/// <summary>
		/// Configuration value read once at construction, using the same key that GenFinalQingDan
		/// checks before running the XSD validation.
		/// </summary>
		protected string XSDCheckArea;

		private System.Resources.ResourceManager resources_menubar;

		/// <summary>
		/// Offset added by QDConvertProcess to progress reported during PDF conversion.
		/// </summary>
		protected int startPos;

		/// <summary>
		/// Scale, in percent, that QDConvertProcess applies to conversion progress; GenFinalQingDan
		/// sets startPos 20 and Percent 60, so conversion steps 0 to 100 land between 20 and 80.
		/// </summary>
		protected int Percent;

		protected EpTabControl tabUploadQD;

		protected EpTabPage tabSelectQD;

		protected EpTabPage tabZongSM;

		protected EpTabPage tabGuiFei;

		protected EpTabPage tabGenerateQD;

		protected OpenFileDialog openFileDialogSelectQD;

		protected OpenFileDialog openFileDialogSelectSM;

		protected EpTabPage tabPageCover;

		private FileShowCtl basePdfCover;

		private ToolStrip toolStrip2;

		private ToolStripButton toolBtnExport;

		private ToolStrip toolStrip1;

		protected ToolStripButton toolBtnOpen;

		protected ToolStrip toolStrip3;

		protected ToolStripButton toolBtnSMFile;

		protected FileShowCtl basePdfSM;

		protected FileShowCtl basePdfFinal;

		private ToolStrip toolStrip4;

		protected ToolStripButton toolBtnSCQD;

		protected DataGridView dgvList;

		private ToolStripSeparator toolStripSeparator1;

		protected ToolStripLabel toolStripLabel1;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton tsbtnClearAll;

		private ToolStripSeparator toolStripSeparator4;

		protected ToolStripLabel lblQDTips;

		protected ToolStripLabel toolStripLabel2;

		private DataGridViewTextBoxColumn 序号;

		private DataGridViewTextBoxColumn 文件名;

		private DataGridViewTextBoxColumn 单位工程编号;

		private DataGridViewTextBoxColumn 单位工程名称;

		private DataGridViewTextBoxColumn 工程名称;

		private DataGridViewTextBoxColumn Row_ID;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton tsbDeleteCover;

		private ToolStripSeparator toolStripSeparator5;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripButton tsbDeleteSM;

		protected CheckBox ckbGenZHQDFX;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripButton toolbtnImportExcel;

		/// <summary>
		/// Field defaults are set before InitializeComponent, and button images are assigned after
		/// it, because the buttons exist only once it has run.
		/// </summary>
		public frmUploadQingDan()
		{
			QDPdfGuid = "";
			QDXmlGuid = "";
			QDZongSMPath = "";
			QDCoverPath = "";
			QDXmlPath = "";
			XSDCheckArea = Frame_Config.GetConfigValueFromDB("清单电子章存放地市");
			// Toolbar images come from the MenuBar resources by key; a missing key yields null
			// through the as cast, and the button is left without an image.
			resources_menubar = new System.Resources.ResourceManager(typeof(MenuBar));
			Percent = 100;
			InitializeComponent();
			new DataViewStyle().SetDataViewStyle(dgvList);
			toolBtnSCQD.Image = (resources_menubar.GetObject("生成清单") as Image);
			toolBtnSMFile.Image = (resources_menubar.GetObject("生成清单") as Image);
			toolBtnOpen.Image = (resources_menubar.GetObject("导入文件") as Image);
			toolBtnExport.Image = (resources_menubar.GetObject("导出文件") as Image);
			tsbtnClearAll.Image = (resources_menubar.GetObject("增加标段") as Image);
			InitTabpage();
		}

		/// <summary>
		/// Applies the tab control's default style; it is called at the end of the constructor,
		/// after the tab pages have been created.
		/// </summary>
		private void InitTabpage()
		{
			tabUploadQD.SetDefaultStyle();
		}

		/// <summary>
		/// Removes the fee tab, so four steps remain, and shows the quantity-list checkbox only for
		/// the 工程量清单 file type. It then fills the grid from the stored XML: an empty file name
		/// fails File.Exists, so InitQDDataGrid falls back to the database. Last, it fetches the
		/// row guids that GenFinalQingDan needs for its working file names.
		/// </summary>
		protected virtual void frmUploadMutliFileQD_Load(object sender, EventArgs e)
		{
			((SkinTabControl)tabUploadQD).TabPages.Remove(tabGuiFei);
			ckbGenZHQDFX.Visible = (cFileType == FileType.工程量清单);
			ControlMethod.DrawDataGrid(dgvList);
			InitQDDataGrid("");
			QDPdfGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
			QDXmlGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件XML);
		}

		/// <summary>
		/// Replacing a list that is already shown requires confirmation, because importing
		/// overwrites the stored XML and drops the final PDF.
		/// </summary>
		protected virtual void ImportQingDan()
		{
			if (dgvList.Rows.Count > 0 && !EpMsgBox.ShowQuestionOKCancel("请先确认是否替换原有清单, 若继续, 原有数据将被清除!"))
			{
				return;
			}
			openFileDialogSelectQD.FileName = "";
			openFileDialogSelectQD.Multiselect = true;
			// The dialog filter comes from the template's import-type field, and only the text
			// before the first ★ is used; for example "A★B" gives "A". For the 工程量清单 type, the
			// key-file label is rewritten to an XML one.
			string text = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["xml导入文件类型"].ToString();
			text = text.Split('★')[0];
			if (cFileType == FileType.工程量清单)
			{
				text = text.Replace("标书文件(*.key", "工程量清单文件(*.xml");
			}
			openFileDialogSelectQD.Filter = "标书文件(" + text + ")|" + text;
			// Multiselect is switched back off before the dialog opens, so only one file can be
			// picked.
			openFileDialogSelectQD.Multiselect = false;
			if (openFileDialogSelectQD.ShowDialog() == DialogResult.OK)
			{
				filePath = openFileDialogSelectQD.FileName;
				// text2 is the name after the last separator and text3 drops the final extension;
				// for example C:\a\proj.v1.key gives proj.v1. A name that changes under
				// ReplaceFileName holds forbidden characters and is rejected.
				string text2 = filePath.Substring(filePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				string text3 = text2.Substring(0, text2.LastIndexOf("."));
				if (text3 != ComFunction.ReplaceFileName(text3))
				{
					MsgBox.ShowWarning("标书文件名中不能包含“/\\*?:|\"<>%&”字符！");
					return;
				}
				// Names of 50 characters or more are rejected; 49 are accepted.
				if (text3.Length >= 50)
				{
					MsgBox.ShowWarning("工程文件名字超过50个字符！无法置暗标，导致无法评标系统无法解密，最好修改工程名称，提高时效！");
					return;
				}
				try
				{
					// The grid is parsed first, so a file that fails to parse throws before
					// anything is stored. Only after it parses are the XML stored and the final
					// PDF dropped.
					InitQDDataGrid(filePath);
					PdfToDB(filePath, GlobalParams.SF_清单文件XML);
					QDorSMChanged();
				}
				catch (Exception ex)
				{
					GlobalCache.Instance.Log.Error("导入标书文件失败", ex);
					MsgBox.ShowError("导入标书文件失败");
				}
			}
		}

		/// <summary>
		/// Invalidates generated output after any input changes: it deletes the stored final PDF
		/// attachment, closes the final viewer, and calls BSTool.DeleteFinalFile for this client.
		/// </summary>
		protected void QDorSMChanged()
		{
			new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
			basePdfFinal.CloseFile();
			BSTool.DeleteFinalFile(cFileType, ClientGuid);
		}

		/// <summary>
		/// Virtual hook called at the end of GenFinalQingDan; the base version only calls
		/// BSTool.DeleteFinalFile and leaves the new PDF attachment in place.
		/// </summary>
		protected virtual void QDPDFChanged()
		{
			BSTool.DeleteFinalFile(cFileType, ClientGuid);
		}

		/// <summary>
		/// Rebuilds the grid's table on every call. An empty table is bound first, so the grid is
		/// already cleared when the method returns early because no XML attachment is stored.
		/// </summary>
		protected virtual void InitQDDataGrid(string fileName)
		{
			DataTable dataTable = new DataTable("dtLog");
			dataTable.Columns.Add(new DataColumn("序号", Type.GetType("System.String")));
			dataTable.Columns.Add(new DataColumn("单位工程编号", Type.GetType("System.String")));
			dataTable.Columns.Add(new DataColumn("单位工程名称", Type.GetType("System.String")));
			dataTable.Columns.Add(new DataColumn("Row_ID", Type.GetType("System.String")));
			dgvList.DataSource = dataTable;
			XmlDocument xmlDocument = new XmlDocument();
			// A null resolver stops XmlDocument.Load from fetching external DTDs or entities.
			xmlDocument.XmlResolver = null;
			if (File.Exists(fileName))
			{
				xmlDocument.Load(fileName);
			}
			else
			{
				DB_ZHGL_AttachInfo_YeWu dB_ZHGL_AttachInfo_YeWu = new DB_ZHGL_AttachInfo_YeWu();
				if (dB_ZHGL_AttachInfo_YeWu.Select("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'").Count == 0)
				{
					return;
				}
				byte[] contentByClientGuidClientType = dB_ZHGL_AttachInfo_YeWu.GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
				MemoryStream instance = new MemoryStream(contentByClientGuidClientType);
				xmlDocument.Load(instance);
				instance.Close();
			}
			// The template's 清单版本 picks the parent node and its attribute names; each child of
			// that node becomes one row, numbered from 1 in both 序号 and Row_ID. For example, under
			// the 青岛版本 root unitproject, the third child gets 3 with its dwgcbh and dwgcmc values.
			// Versions that match no branch leave the grid empty.
			if (GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["清单版本"].ToString() == "青岛版本")
			{
				dgvList.Columns["单位工程编号"].HeaderText = "单位工程编号";
				dgvList.Columns["单位工程名称"].HeaderText = "单位工程名称";
				XmlNode xmlNode = xmlDocument.SelectSingleNode("unitproject");
				int num = 1;
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					DataRow dataRow = dataTable.NewRow();
					dataRow["序号"] = num;
					dataRow["Row_ID"] = num;
					dataRow["单位工程编号"] = childNode.Attributes["dwgcbh"].Value;
					dataRow["单位工程名称"] = childNode.Attributes["dwgcmc"].Value;
					dataTable.Rows.Add(dataRow);
					num++;
				}
			}
			else if (GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["清单版本"].ToString() == "广西版本")
			{
				dgvList.Columns["单位工程编号"].HeaderText = "单位工程编号";
				dgvList.Columns["单位工程名称"].HeaderText = "单位工程名称";
				XmlNode xmlNode2 = xmlDocument.SelectSingleNode("qsyj/dwgcfb");
				int num2 = 1;
				foreach (XmlNode childNode2 in xmlNode2.ChildNodes)
				{
					DataRow dataRow2 = dataTable.NewRow();
					dataRow2["序号"] = num2;
					dataRow2["Row_ID"] = num2;
					dataRow2["单位工程编号"] = childNode2.Attributes["dwbm"].Value;
					dataRow2["单位工程名称"] = childNode2.Attributes["dwmc"].Value;
					dataTable.Rows.Add(dataRow2);
					num2++;
				}
			}
			else if (GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["清单版本"].ToString() == "黑龙江FIDIC")
			{
				dgvList.Columns["单位工程编号"].HeaderText = "单位工程编号";
				dgvList.Columns["单位工程名称"].HeaderText = "单位工程名称";
				XmlNode xmlNode3 = xmlDocument.SelectSingleNode("clbdgcl/grpData/tzgm/jhxxInfor");
				int num3 = 1;
				foreach (XmlNode childNode3 in xmlNode3.ChildNodes)
				{
					DataRow dataRow3 = dataTable.NewRow();
					dataRow3["序号"] = num3;
					dataRow3["Row_ID"] = num3;
					dataRow3["单位工程编号"] = childNode3.Attributes["jhxxCode"].Value;
					dataRow3["单位工程名称"] = childNode3.Attributes["jhxxName"].Value;
					dataTable.Rows.Add(dataRow3);
					num3++;
				}
			}
			// Binding again after the rows are added refreshes the grid, and ClearSelection leaves
			// no row highlighted.
			dgvList.DataSource = dataTable;
			dgvList.ClearSelection();
		}

		/// <summary>
		/// Colours each row by its 文件名 text, red for 已生成 and blue for 待生成, and scans every row on
		/// each paint call.
		/// </summary>
		private void dgvList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			for (int i = 0; i < dgvList.Rows.Count; i++)
			{
				DataGridViewRow dataGridViewRow = dgvList.Rows[i];
				if (dataGridViewRow.Cells[1] is DataGridViewTextBoxCell)
				{
					if (Convert.ToString(dataGridViewRow.Cells["文件名"].EditedFormattedValue) == "已生成")
					{
						dataGridViewRow.DefaultCellStyle.ForeColor = Color.Red;
					}
					if (Convert.ToString(dataGridViewRow.Cells["文件名"].EditedFormattedValue) == "待生成")
					{
						dataGridViewRow.DefaultCellStyle.ForeColor = Color.Blue;
					}
				}
			}
		}

		private void dgvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
		}

		/// <summary>
		/// Deletes the XML attachment and the one whose ClientType carries the 经济标 suffix, drops
		/// generated output, then reloads the grid from the database, which now leaves it empty.
		/// </summary>
		private void DeleteQDFileByClick(bool IsDelAll)
		{
			if (dgvList.Rows.Count == 0)
			{
				MsgBox.ShowInformation("请先导入清单！");
				return;
			}
			if (MsgBox.ShowQuestionOKCancel("确认是否删除清单文件?"))
			{
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "经济标'");
				MsgBox.ShowInformation("删除成功！");
				QDorSMChanged();
				InitQDDataGrid("");
			}
		}

		/// <summary>
		/// Dispatches on the clicked item's display text, so renaming a menu item stops its action
		/// from running.
		/// </summary>
		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch (e.ClickedItem.Text)
			{
			case "删除":
				DeleteQDFileByClick(false);
				break;
			case "删除全部":
				DeleteQDFileByClick(true);
				break;
			case "导入":
				ImportQingDan();
				break;
			}
		}

		/// <summary>
		/// Offers .doc or .docx according to GlobalCache.IsWord03. ToDB converts the file to PDF
		/// and stores it, and the stored PDF is then reopened so that QDZongSMPath points to the
		/// local copy used in generation.
		/// </summary>
		private void ImportSMFile()
		{
			openFileDialogSelectSM.FileName = "";
			openFileDialogSelectSM.Filter = (GlobalCache.Instance.IsWord03 ? "Word 97-03文件(*.doc)|*.doc" : "Word文件(*.docx)|*.docx");
			if (openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (!ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单说明文件))
					{
						MsgBox.ShowError("生成清单说明失败");
						return;
					}
					MsgBox.ShowInformation("生成清单说明成功！");
					QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单说明文件, basePdfSM, false);
					QDorSMChanged();
				}
				catch (Exception ex)
				{
					GlobalCache.Instance.Log.Error("生成清单说明失败", ex);
					MsgBox.ShowError("生成清单说明失败" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Same flow as ImportSMFile for the cover, with two extra gates: a .doc must pass
		/// ComFunction.IsImgOK, and the file may be at most 2097152 bytes (2 MiB), so exactly 2 MiB
		/// still passes.
		/// </summary>
		private void ImportCover()
		{
			openFileDialogSelectSM.FileName = "";
			openFileDialogSelectSM.Filter = (GlobalCache.Instance.IsWord03 ? "word 97-03文件(*.doc)|*.doc" : "word文件(*.docx)|*.docx");
			if (openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialogSelectSM.FileName.ToLower().EndsWith(".doc") && !ComFunction.IsImgOK(openFileDialogSelectSM.FileName))
				{
					MsgBox.ShowWarning("目前不支持doc格式的图片文件,请修改word文件为docx格式再导入或重新选择doc准确编写的工程图形清单封面导入！");
					return;
				}
				try
				{
					byte[] array = default(byte[]);
					if (File.Exists(openFileDialogSelectSM.FileName))
					{
						array = File.ReadAllBytes(openFileDialogSelectSM.FileName);
						if (array != null && array.Length > 2097152)
						{
							MsgBox.ShowWarning("您导入的封面文件大于2M，System.IO.PathTooLongException:文件时，此错误表明该文件是适当格式的Web应用程序");
							return;
						}
					}
					if (!ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单封面))
					{
						MsgBox.ShowError("添加封面失败！");
						return;
					}
					MsgBox.ShowInformation("添加封面成功！");
					QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
					QDorSMChanged();
				}
				catch (Exception ex)
				{
					GlobalCache.Instance.Log.Error("添加封面失败！", ex);
					MsgBox.ShowError("添加封面失败！" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Maps the client type to an owner code and owner name and stores the file as an
		/// attachment. An unknown type returns false before anything is written, and an XML list in
		/// an unlisted format gets an empty owner name.
		/// </summary>
		protected bool ToDB(string filePath, string clientType)
		{
			string ownerUnitCode = "";
			string ownerName = "";
			if (clientType == GlobalParams.SF_清单文件XML)
			{
				ownerUnitCode = "qingdan";
				string qDFileFormat = new BSTool().GetQDFileFormat();
				if (qDFileFormat == "青岛版本" || qDFileFormat == "黑龙江FIDIC")
				{
					ownerName = "招标文件";
				}
				else if (qDFileFormat == "广东版本" || qDFileFormat == "广西版本")
				{
					ownerName = "单位工程";
				}
			}
			else if (clientType == GlobalParams.SF_清单说明文件)
			{
				ownerUnitCode = "qingdanzongshuomin";
				ownerName = "清单总说明";
			}
			else if (clientType == GlobalParams.SF_清单文件PDF)
			{
				ownerUnitCode = "qingdanwenjianpdf";
				ownerName = "清单总说明";
			}
			else if (clientType == GlobalParams.SF_清单封面)
			{
				ownerUnitCode = "qingdanfengmian";
				ownerName = "清单总说明";
			}
			else
			{
				return false;
			}
			string autoRowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, clientType);
			// Description and cover files are staged as WorkDir\temp\<row guid>.pdf. Any old copy
			// is deleted first because File.Copy without overwrite throws if the target exists.
			if (clientType == GlobalParams.SF_清单说明文件 || clientType == GlobalParams.SF_清单封面)
			{
				// Only the last backslash-separated segment is tested for a .pdf extension; a PDF
				// is copied, and anything else is converted.
				string[] array = filePath.Split('\\');
				string text = array[array.Length - 1];
				string text2 = GlobalCache.Instance.CurBiaoDuan.WorkDir + "temp\\";
				FileOpi.CreateDir(text2, false);
				text2 = text2 + "\\" + autoRowGuid + ".pdf";
				if (File.Exists(text2))
				{
					File.Delete(text2);
				}
				if (text.ToLower().EndsWith(".pdf"))
				{
					File.Copy(filePath, text2);
				}
				else
				{
					GlobalCache.Instance.OnInitProcessBar("文件转换", "文件转换初始化", 100, 0);
					GlobalCache.Instance.OnProcess("文件转换初始化", 10);
					string text3 = new ZtbFileExternalProxy().ConvertFile2PDF(filePath, text2, true);
					// A non-empty string from ConvertFile2PDF is treated as failure; the progress
					// bar is reset and nothing is stored.
					if (!string.IsNullOrEmpty(text3))
					{
						GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
						return false;
					}
				}
				// From here on, the staged PDF, not the user's original file, is what gets stored.
				filePath = text2;
			}
			bool result = new BSTool().FileToDB(filePath, clientType, ClientGuid, ownerName, autoRowGuid, ownerUnitCode, true);
			GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
			return result;
		}

		/// <summary>
		/// Left empty because each import, delete and generate action already writes to the
		/// database as it runs.
		/// </summary>
		public override void SaveEpForm()
		{
		}

		/// <summary>
		/// Each viewer closes its file before it is disposed, then the base form closes.
		/// </summary>
		public override void CloseEpForm()
		{
			basePdfSM.CloseFile();
			basePdfFinal.CloseFile();
			basePdfCover.CloseFile();
			basePdfSM.Dispose();
			basePdfFinal.Dispose();
			basePdfCover.Dispose();
			base.CloseEpForm();
		}

		/// <summary>
		/// Reopens the three stored PDFs once the form is visible; only the cover and description
		/// paths are kept, because those two feed into generation.
		/// </summary>
		private void frmUploadQD_Shown(object sender, EventArgs e)
		{
			basePdfCover.PDFViewMode = FileShowCtl.ePDFViewMode.PDFCompare;
			QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
			basePdfSM.PDFViewMode = FileShowCtl.ePDFViewMode.PDFCompare;
			QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单说明文件, basePdfSM, false);
			basePdfFinal.PDFViewMode = FileShowCtl.ePDFViewMode.PDFCompare;
			PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF, basePdfFinal, false);
		}

		/// <summary>
		/// Needs a stored XML attachment; without one, it shows the selection tab and stops.
		/// Validation failures and a non-empty ComparerZLJE result throw EpToolException to the
		/// caller, and toolBtnSCQD_Click does not catch it.
		/// </summary>
		protected virtual void GenFinalQingDan()
		{
			GlobalCache.Instance.OnInitProcessBar("解析清单归集", "生成清单初始化", 100, 0);
			if (new DB_ZHGL_AttachInfo_YeWu().Select("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'").Count == 0)
			{
				MsgBox.ShowInformation("没有可生成的清单文件，请导入对应的xml文件！");
				tabUploadQD.SelectedTab = tabSelectQD;
				GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				return;
			}
			string xmlPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + QDXmlGuid + ".xml";
			string text = GlobalCache.Instance.CurBiaoDuan.WorkDir + QDPdfGuid + ".pdf";
			// The working XML is always deleted and rewritten from the database, so validation
			// runs on the stored copy.
			if (File.Exists(xmlPath))
			{
				File.Delete(xmlPath);
			}
			if (!File.Exists(xmlPath))
			{
				byte[] contentByClientGuidClientType = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(ClientGuid, GlobalParams.SF_清单文件XML);
				File.WriteAllBytes(xmlPath, contentByClientGuidClientType);
			}
			string fileFormat = (cFileType == FileType.工程量清单) ? "工程量清单" : "清单";
			GlobalCache.Instance.OnProcess("判断清单数据格式", 20);
			// With no hand-area path, the XSD check runs only if the area is configured; otherwise
			// the area path is given to ComFunction.CheckQDXML with a 广西 format name.
			if (string.IsNullOrEmpty(ZBContext.Instance.QDHandAreaPath))
			{
				string checkArea = Frame_Config.GetConfigValueFromDB("清单电子章存放地市");
				if (!string.IsNullOrEmpty(checkArea))
				{
					string overMessageOut = "";
					List<string> list = new FileXSDCheck().CheckXSDFile(xmlPath, checkArea, GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["清单版本"].ToString(), GlobalCache.Instance.CurTemplate.dsTemplate.Tables["template"].Rows[0]["尺寸版本"].ToString(), Convert.ToInt32((cFileType == FileType.工程量清单) ? ClsEnum.文件类型.工程量清单 : ClsEnum.文件类型.清单).ToString(), GlobalCache.Instance.CurTemplate.TemplateCode, "", "", "", out overMessageOut);
					if (list.Count > 0)
					{
						MethodInfo xSDCheckDescMethod = BSTool.GetXSDCheckDescMethod();
						ValidateFun validateFun = new ValidateFun();
						StringBuilder stringBuilder = new StringBuilder();
						for (int i = 0; i < list.Count; i++)
						{
							// Messages at indexes 0 through ShowInfoMaxCount are kept, which is
							// one more than the limit; for a limit of 10, 11 lines are shown. The
							// count in the exception text still covers the full list.
							if (i > validateFun.ShowInfoMaxCount)
							{
								break;
							}
							string text2 = list[i];
							if (xSDCheckDescMethod != null)
							{
								// When BSTool supplies a description method, each raw message is
								// passed through it by reflection before it is listed.
								text2 = xSDCheckDescMethod.Invoke(null, new object[2]
								{
									"清单",
									text2
								}).ToString();
							}
							stringBuilder.AppendLine(text2);
						}
						GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
						throw new EpToolException("标准" + overMessageOut + "共有" + list.Count + "条错误，未通过清单文件格式校验。" + Environment.NewLine + stringBuilder.ToString(), EpToolException.ExceptionType.业务提示消息);
					}
				}
			}
			else
			{
				string fileFormat2 = (cFileType == FileType.工程量清单) ? "广西版工程量" : "广西版";
				string text3 = ComFunction.CheckQDXML(ZBContext.Instance.QDHandAreaPath, xmlPath, fileFormat2);
				if (!string.IsNullOrEmpty(text3))
				{
					GlobalCache.Instance.Log.Error("广西校验报错 " + text3);
					if (text3.Length > 300)
					{
						// Long reports are cut to 300 characters plus an ellipsis; the full text
						// goes to the log first.
						text3 = text3.Substring(0, 300) + "…";
					}
					throw new EpToolException("广西校验报错 " + text3, EpToolException.ExceptionType.业务提示消息);
				}
			}
			GlobalCache.Instance.OnProcess("生成清单文件", 80);
			// Conversion progress, passed in through this form, is mapped into the 20 to 80 range
			// by QDConvertProcess.
			startPos = 20;
			Percent = 60;
			BSTool.XmlQDToPDF(fileFormat, xmlPath, QDZongSMPath, QDCoverPath, text, this, ckbGenZHQDFX.Checked);
			string text4 = ComparerZLJE(xmlPath);
			// A comparison message aborts every file type except 工程量清单, before either file is
			// stored.
			if (cFileType != FileType.工程量清单 && !string.IsNullOrEmpty(text4))
			{
				throw new EpToolException(text4, EpToolException.ExceptionType.业务提示消息);
			}
			PdfToDB(xmlPath, GlobalParams.SF_清单文件XML);
			GlobalCache.Instance.OnProcess("清单文件置底", 90);
			// ToDB with the PDF client type skips staging and stores the generated PDF directly.
			ToDB(text, GlobalParams.SF_清单文件PDF);
			PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF, basePdfFinal, false);
			GlobalCache.Instance.OnProcess("生成清单完成", 100);
			QDPDFChanged();
			GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
		}

		/// <summary>
		/// Integer mapping from conversion progress to overall progress: with startPos 20 and
		/// Percent 60, a value of 50 becomes 20 + 50*60/100 = 50, and 100 becomes 80.
		/// </summary>
		public virtual void QDConvertProcess(string msg, int value)
		{
			value = startPos + value * Percent / 100;
			GlobalCache.Instance.OnProcess(msg, value);
		}

		/// <summary>
		/// Virtual hook for a comparison check on the list XML; the base returns an empty string,
		/// which GenFinalQingDan treats as passing.
		/// </summary>
		protected virtual string ComparerZLJE(string xmlpath)
		{
			return "";
		}

		/// <summary>
		/// Stores any file as an attachment under a fresh row guid for the type. XML always gets
		/// owner name 招标文件 whatever the format, and any other type is stored with an empty owner
		/// code and name.
		/// </summary>
		protected bool PdfToDB(string path, string ClientType)
		{
			string autoRowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, ClientType);
			string ownerUnitCode = "";
			string text = "";
			if (ClientType == GlobalParams.SF_清单文件PDF)
			{
				text = "清单总说明";
				ownerUnitCode = "qingdanwenjianpdf";
			}
			else if (ClientType == GlobalParams.SF_清单文件XML)
			{
				text = "招标文件";
				ownerUnitCode = "qingdan";
			}
			return new BSTool().FileToDB(path, ClientType, ClientGuid, text, autoRowGuid, ownerUnitCode, true);
		}

		/// <summary>
		/// Acts only on data rows of the column named imgDel. After confirmation, it deletes the
		/// 标段编制文件 attachments whose OwnerUnitCode equals that row's Row_ID, along with the list
		/// XML.
		/// </summary>
		private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			string name = dgvList.Columns[e.ColumnIndex].Name;
			if (!(name == "imgDel"))
			{
				return;
			}
			if (MsgBox.ShowQuestionOKCancel("确认是否删除清单文件?"))
			{
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + GlobalParams.SF_标段编制文件 + "' and OwnerUnitCode='" + dgvList.Rows[e.RowIndex].Cells["Row_ID"].EditedFormattedValue?.ToString() + "' and ClientGuid='" + ClientGuid + "'");
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件XML + "'");
				InitQDDataGrid("");
				QDorSMChanged();
			}
		}

		private void toolBtnOpen_Click(object sender, EventArgs e)
		{
			ImportQingDan();
		}

		private void toolBtnExport_Click(object sender, EventArgs e)
		{
			ImportCover();
		}

		protected void toolBtnSMFile_Click(object sender, EventArgs e)
		{
			ImportSMFile();
		}

		private void toolBtnSCQD_Click(object sender, EventArgs e)
		{
			GenFinalQingDan();
		}

		/// <summary>
		/// Public entry point: stores the file at QDXmlPath as the list XML and drops generated
		/// output.
		/// </summary>
		public void DoAfterGuiFeiComplate()
		{
			PdfToDB(QDXmlPath, GlobalParams.SF_清单文件XML);
			QDorSMChanged();
		}

		/// <summary>
		/// Calls the shared delete with false, so it follows the same path as the 删除 menu item.
		/// </summary>
		private void tsbtnClearAll_Click(object sender, EventArgs e)
		{
			DeleteQDFileByClick(false);
		}

		/// <summary>
		/// Shows a hand cursor over column index 7 on data rows; the header row has index -1.
		/// </summary>
		private void dgvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			Cursor = ((e.ColumnIndex == 7 && e.RowIndex > -1) ? Cursors.Hand : Cursors.Default);
		}

		/// <summary>
		/// Runs only when the viewer holds a file and the user confirms. It removes the cover and
		/// final PDF attachments and clears QDCoverPath, so a later generation receives no cover.
		/// </summary>
		private void tsbDeleteCover_Click(object sender, EventArgs e)
		{
            if (basePdfCover.strNewFileName != "" && EpMsgBox.ShowQuestionYesNo("将删除数据库及上传文件夹中与当前选中清单封面PDF相关的数据，是否确定删除？"))
			{
				BSTool.DeleteFinalFile(cFileType, ClientGuid);
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单封面 + "'");
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
				basePdfCover.CloseFile();
				basePdfFinal.CloseFile();
				QDCoverPath = "";
				QDorSMChanged();
			}
		}

		/// <summary>
		/// Same as the cover delete, for the description: QDZongSMPath is cleared, so a later
		/// generation receives no description.
		/// </summary>
		private void tsbDeleteSM_Click(object sender, EventArgs e)
		{
            if (basePdfSM.strNewFileName != "" && EpMsgBox.ShowQuestionYesNo("将删除数据库及上传文件夹中与当前选中清单说明PDF相关的数据，是否确定删除？"))
			{
				BSTool.DeleteFinalFile(cFileType, ClientGuid);
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单说明文件 + "'");
				new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "'");
				basePdfSM.CloseFile();
				basePdfFinal.CloseFile();
				QDZongSMPath = "";
				QDorSMChanged();
			}
		}

		/// <summary>
		/// Virtual hook for the progress and schedule import button, which the form's layout code
		/// creates hidden; the base does nothing.
		/// </summary>
		protected virtual void toolbtnImportExcel_Click(object sender, EventArgs e)
		{
		}
	}
}
