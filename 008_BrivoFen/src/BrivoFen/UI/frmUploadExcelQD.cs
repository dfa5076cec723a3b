/*
 * A four-tab form for building a bill of quantities as one PDF. The user uploads a list workbook,
 * an explanation workbook and a Word cover. Each file is stored as an attachment row keyed by
 * ClientGuid and a client type, and its converted PDF is shown in a viewer control. The tabs then
 * merge cover, explanation and list into one final PDF. Uploads go through ToDB, which converts
 * non-PDF sources into a "_new" work folder and stores them through BSTool.FileToDB. Every change
 * to an input goes through QDorSMChanged, which deletes the stored final PDF so it must be
 * generated again. The Shown handler fills the cover, explanation and list paths that
 * GenFinalQingDan and DoAfterGuiFeiComplate later read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;
using CCWin;
using iTextSharp.text;
using System.IO;
using BrivoFen.Resource;
using BrivoFen.UI.GCQD.GFSJ;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.UI.GCQD;
using Alvorio.CtlSkin;

namespace BrivoFen.UI
{
    public partial class frmUploadExcelQD : BaseForm
    {
        #region 变量

        /// <summary>
        /// Filled in Load with the paths GetQDPath returns for the current ClientGuid.
        /// </summary>
        private string[] filePath;
        private int zjPos = -1;

        /// <summary>
        /// Row GUID of the final merged PDF, read in Load; GenFinalQingDan uses it as the merged
        /// file's name in the work folder.
        /// </summary>
        protected string QDPdfGuid = "";
        /// <summary>
        /// Row GUID of the PDF converted from the list workbook, read in Load; GenFinalQingDan uses
        /// it to name the copy it writes from the database before merging.
        /// </summary>
        protected string QDXmlGuid = "";

        /// <summary>
        /// Path returned when the explanation viewer is opened; set to "" by tsbDeleteSM_Click and
        /// passed to InsertPDF as the second part of the merge.
        /// </summary>
        private string QDZongSMPath = "";

        /// <summary>
        /// Path returned when the cover viewer is opened; set to "" by tsbDeleteCover_Click and
        /// inserted first in the merged PDF.
        /// </summary>
        private string QDCoverPath = "";
        /// <summary>
        /// Path of the converted list PDF as opened in basePdfExcel; DoAfterGuiFeiComplate writes
        /// into this file, and the clear button resets it to "".
        /// </summary>
        protected string QDXmlPath = "";
		
		public Document				document;	// the document
        private iTextSharp.text.pdf.PdfWriter pdfwriter;
        public iTextSharp.text.pdf.PdfWriter Pdfwriter
        {
            get { return pdfwriter; }
            set { pdfwriter = value; }
        }

		/// <summary>
		/// One generator instance is reused for each generation; GenFinalQingDan opens it, inserts
		/// the parts and closes it in a finally block.
		/// </summary>
		private PDFGenerate			pdfGenerate			= new PDFGenerate();
		
		/// <summary>
		/// Toolbar icons are looked up here by key, with "img16" for upload buttons and "Close" for
		/// clear buttons.
		/// </summary>
		private ResourceManager		resources_menubar	= new ResourceManager(typeof(BrivoFen.Resource.MenuBar));
        #endregion

        #region 生成清单的变量

        /// <summary>
        /// startPos and Percent map a sub-step's 0–100 progress into a slice of the overall bar;
        /// see QDConvertProcess.
        /// </summary>
        private int startPos = 0;//进度条的ui长度
        private int Percent = 100;
        private IContainer components;
        private OpenFileDialog openFileDialogSelectQD;
        private OpenFileDialog openFileDialogSelectSM;
        private ToolStrip miniToolStrip;
        public EpTabPage tabGenerateQD;
        private FileShowCtl basePdfFinal;
        private ToolStrip toolStrip4;
        public ToolStripButton toolBtnSCQD;
        public EpTabPage tabSelectQD;
        private FileShowCtl basePdfExcel;
        private ToolStrip tstripQD;
        private ToolStripButton toolBtnOpen;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbtnClearSelect;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel lblQDTips;
        protected EpTabPage tabZongSM;
        private FileShowCtl basePdfSM;
        private ToolStrip toolStrip3;
        private ToolStripButton toolBtnSMFile;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsbDeleteSM;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel2;
        protected EpTabPage tabPageCover;
        private FileShowCtl basePdfCover;
        private ToolStrip toolStrip2;
        private ToolStripButton toolBtnExport;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbDeleteCover;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        public EpTabControl tabUploadQD;
        #endregion

        public frmUploadExcelQD()
        {
            InitializeComponent();

            // Icons are assigned after InitializeComponent, because the buttons only exist once it
            // has run.
            this.toolBtnSCQD.Image = (System.Drawing.Image)resources_menubar.GetObject("img16");
            this.toolBtnSMFile.Image = (System.Drawing.Image)resources_menubar.GetObject("img16");
            this.toolBtnOpen.Image = (System.Drawing.Image)resources_menubar.GetObject("img16");
            this.toolBtnExport.Image = (System.Drawing.Image)resources_menubar.GetObject("img16");

            this.tsbtnClearSelect.Image = (System.Drawing.Image)resources_menubar.GetObject("Close");
            this.tsbDeleteCover.Image = (System.Drawing.Image)resources_menubar.GetObject("Close");
            this.tsbDeleteSM.Image = (System.Drawing.Image)resources_menubar.GetObject("Close");                                 
        }

        private void InitTabpage()
        {
            tabUploadQD.SetDefaultStyle();
        }

        protected virtual void frmUploadMutliFileQD_Load(object sender, EventArgs e)
        {
            // Load reads the stored paths and the two row GUIDs for this client; the method is
            // virtual so a derived form can replace it.
            String[] paths = new DB_ZHGL_AttachInfo_YeWu().GetQDPath(ClientGuid);
            this.filePath = paths;
            QDPdfGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_清单文件PDF);
            QDXmlGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_Excel清单文件PDF);           
        }

        #region 清单的上传、生成和固化
        /// <summary>
        /// Lets the user pick the list workbook, stores it with its converted PDF, shows the PDF
        /// and clears any final output. The file filter follows IsWord03: .xls when set, .xlsx
        /// otherwise.
        /// </summary>
        private void ImportQingDan()
        {
            openFileDialogSelectQD.FileName = "";
            openFileDialogSelectQD.Multiselect = true;
            DataTable dt = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["清单文件"];

            openFileDialogSelectQD.Filter = GlobalCache.Instance.IsWord03 ? "Excel 文档(*.xls)|*.xls" : "Excel 文档(*.xlsx)|*.xlsx";
            // The dialog allows multiple selection, but only FileName is passed on, which is the
            // first selected file.
            if (openFileDialogSelectQD.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // With the Excel list type, ToDB stores both the original workbook and its
                    // converted PDF; on false nothing else on the form changes.
                    if(!this.ToDB(openFileDialogSelectQD.FileName, GlobalParams.SF_清单文件Excel))
                    {
                        MsgBox.ShowError("无法打开清单文件");
                        return;
                    }

                    EpMsgBox.ShowInformation("清单上传成功");

                    // The viewer is reopened from the stored converted PDF rather than from the
                    // picked file.
                    QDXmlPath = PDFOper.OpenPDFOnBasePDF(this.ClientGuid,
                        GlobalParams.SF_Excel清单文件PDF, this.basePdfExcel, false);

                    // 删掉当前项目的清单pdf
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件PDF + "' ");

                    // The final PDF now reflects an old list, so it and its viewer are cleared.
                    QDorSMChanged();
                }
                catch(Exception ex)
                {
                    GlobalCache.Instance.Log.Error("无法打开清单文件", ex);
                    MsgBox.ShowError("无法打开清单文件" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs after any input upload. It removes the final-PDF rows for this client, closes the
        /// final viewer and deletes the final file, in that order.
        /// </summary>
        private void QDorSMChanged()
        {
            //清单或说明文件变化时，删除DB中保存的所有pdf，重新上传
            new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件PDF + "' ");

            this.basePdfFinal.CloseFile();
            BSTool.DeleteFinalFile(cFileType, ClientGuid);
        }

        /// <summary>
        /// Unlike QDorSMChanged, this leaves the database rows and the final viewer alone and only
        /// deletes the final file.
        /// </summary>
        private void QDPDFChanged()
        {
            BSTool.DeleteFinalFile(cFileType, ClientGuid);
        }
        #endregion
        #region 清单说明文件和清单封面文件
        /// <summary>
        /// Same flow as ImportQingDan, for the explanation workbook, with single selection.
        /// </summary>
        private void ImportSMFile()
        {
            openFileDialogSelectSM.FileName = "";

			// The filter is set every time because ImportCover reuses the same dialog with a Word
			// filter.
			openFileDialogSelectSM.Filter = GlobalCache.Instance.IsWord03 ? "Excel 文档(*.xls)|*.xls" : "Excel 文档(*.xlsx)|*.xlsx";
			if(openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if(!ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单说明文件))
                    {
                        MsgBox.ShowError("导入清单说明文件失败");
                        return;
                    }
                    EpMsgBox.ShowInformation("导入清单说明文件成功");

                    // The explanation row stored by ToDB holds the converted PDF, which is what
                    // the viewer shows.
                    QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单说明文件, basePdfSM, false);
                    QDorSMChanged();
                }
                catch(Exception ex)
                {
                    GlobalCache.Instance.Log.Error("导入清单说明文件失败", ex);
                    MsgBox.ShowError("导入清单说明文件失败" + ex.Message);
                }
            }

        }
        /// <summary>
        /// The cover accepts only .doc files, whatever IsWord03 is set to.
        /// </summary>
        private void ImportCover()
        {
            openFileDialogSelectSM.FileName = "";
            openFileDialogSelectSM.Filter = "Word 文档(*.doc)|*.doc";
            if(openFileDialogSelectSM.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if(!ToDB(openFileDialogSelectSM.FileName, GlobalParams.SF_清单封面))
                    {
                        MsgBox.ShowError("导入清单封面文件失败");
                        return;
                    }
                    EpMsgBox.ShowInformation("导入清单封面文件成功");

                    QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
                    QDorSMChanged();
                }
                catch(Exception ex)
                {
                    GlobalCache.Instance.Log.Error("导入清单封面文件失败", ex);
                    MsgBox.ShowError("导入清单封面文件失败" + ex.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores a file as an attachment row of the given client type and returns whether the
        /// store succeeded. Unknown types return false before any database or file work. For the
        /// explanation, cover and list types, a source that is not already a PDF is first converted
        /// to a PDF in the "_new" work folder.
        /// </summary>
        private bool ToDB(string filePath, string clientType)
        {
            string blType = "";
            string isExist = "";

            if(clientType == GlobalParams.SF_清单文件Excel)
            {
                // The extension is the text after the last '.', for example "C:\q\list.v2.xlsx"
                // gives "excel:xlsx".
                string[] arrStr = filePath.Split('.');
                int num = arrStr.Length;
                string kzmingType = arrStr[num - 1];
                blType = "excel:" + kzmingType;
                isExist = "Y";
            }
            else if(clientType == GlobalParams.SF_清单说明文件)
            {
                blType = "excel";
                isExist = "Y";
            }
            else if(clientType == GlobalParams.SF_清单文件PDF)
            {
                blType = "pdf";
                isExist = "Y";
            }
            else if(clientType == GlobalParams.SF_清单封面)
            {
                blType = "word";
                isExist = "Y";
            }
            else
            {
                return false;
            }

            // The GUID is fetched before conversion because it also names the converted file:
            // WorkDir\_new\{guid}.pdf.
            string pdfRowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, clientType);
            if(clientType == GlobalParams.SF_清单说明文件 || clientType == GlobalParams.SF_清单封面 || clientType == GlobalParams.SF_清单文件Excel)
            {
                // The file name is the segment after the last backslash and is used only for the
                // case-insensitive ".pdf" test.
                string[] temp = filePath.Split('\\');
                string bm = temp[temp.Length - 1];

                string newWorkDir = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\_new";
                FileOpi.CreateDir(newWorkDir, false);
                newWorkDir = newWorkDir + "\\" + pdfRowGuid + ".pdf";
                // File.Copy without the overwrite flag throws if the target exists, so a leftover
                // file from an earlier upload is removed first.
                if(File.Exists(newWorkDir))
                {
                    File.Delete(newWorkDir);
                }
                if(bm.ToLower().EndsWith(".pdf"))
                {
                    File.Copy(filePath, newWorkDir);
                }
                else
                {
                    // Progress is shown on a 0–100 bar and moves to 10 and then 40 before
                    // conversion starts.
                    GlobalCache.Instance.OnInitProcessBar("文档转换", "正在将转换文档，请稍候...", 100, 0,
                        ProcessEventArgs.SowType.BarVisable);
                    GlobalCache.Instance.OnProcess("正在将转换文档，请稍候...", 10);

                    GlobalCache.Instance.OnProcess("文档转换", 40);

                    String sr = new ZtbFileExternalProxy().ConvertFile2PDF(filePath, newWorkDir, true);
                    // A non-empty string from ConvertFile2PDF is treated as failure: the bar is
                    // hidden and nothing is stored.
                    if(!string.IsNullOrEmpty(sr))
                    {
                        GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.BarVisable);
                        return false;
                    }

                    // The list type stores two rows: the original workbook under its own type with
                    // the first GUID, then the converted PDF under the Excel-PDF type with a
                    // second GUID. The method returns the result of the second store.
                    if(clientType == GlobalParams.SF_清单文件Excel)
                    {
                        //添加上传的清单文件，作为预览
                        new BSTool().FileToDB(filePath, clientType, ClientGuid, isExist,
                            pdfRowGuid, blType, true);

                        //转化后所得pdf用于打印
                        pdfRowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, GlobalParams.SF_Excel清单文件PDF);
                        bool resultopttmp = new BSTool().FileToDB(newWorkDir, GlobalParams.SF_Excel清单文件PDF, ClientGuid, isExist,
                            pdfRowGuid, "清单封面，清单说明或清单文件已经修改！正在处理中…", true);
                        GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.BarVisable);
                        return resultopttmp;
                    }
                }
                // For the cover and explanation, and for a list that was already a PDF, the stored
                // row holds the PDF in the work folder, not the source file.
                filePath = newWorkDir;
            }
            bool tmpres = new BSTool().FileToDB(filePath, clientType, ClientGuid, isExist,
                pdfRowGuid, blType, true);
            // Every path that reaches the store hides the progress bar, whether the store
            // succeeded or not.
            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0, ProcessEventArgs.SowType.BarVisable);
            return tmpres;
        }
        #region 界面打开关闭事件
        public override void SaveEpForm()
        {

        }

        public override void CloseEpForm()
        {
            // Each viewer's file is closed before its control is disposed, and only then does the
            // base close run.
            basePdfSM.CloseFile();
            basePdfFinal.CloseFile();
            basePdfExcel.CloseFile();
            basePdfCover.CloseFile();

            basePdfSM.Dispose();
            basePdfFinal.Dispose();
            basePdfExcel.Dispose();
            basePdfCover.Dispose();

            base.CloseEpForm();
        }

        private void frmUploadQD_Shown(object sender, EventArgs e)
        {
            // Opens all four viewers from the stored rows when the form first appears and records
            // the cover, explanation and list paths; the final viewer's path is not kept.
            basePdfCover.PDFViewMode = 6;
            QDCoverPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单封面, basePdfCover, false);
            basePdfSM.PDFViewMode = 6;
            QDZongSMPath = PDFOper.OpenPDFOnBasePDF(ClientGuid,
                GlobalParams.SF_清单说明文件, basePdfSM, false);
            basePdfExcel.PDFViewMode = 6;
            QDXmlPath = PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_Excel清单文件PDF,
                basePdfExcel, false);
            basePdfFinal.PDFViewMode = 6;
            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF,
                basePdfFinal, false);

        }

		/// <summary>
		/// 生成最终的清单
		/// </summary>
		protected virtual void GenFinalQingDan()
        {
            // Merges cover, explanation and list into one PDF, stores it as the final row, and
            // refreshes the final and list viewers. At least one stored list-workbook row is
            // needed; without one the user is sent to the upload tab and the bar is reset.
            GlobalCache.Instance.OnInitProcessBar("生成清单", "正在生成清单，请稍候...", 100, 0,
                   ProcessEventArgs.SowType.BarVisable);

            if (new DB_ZHGL_AttachInfo_YeWu().Select("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件Excel + "' ").Count == 0)
            {
                MsgBox.ShowInformation("清单文件不能为空!");
                this.tabUploadQD.SelectedTab = tabSelectQD;
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.BarVisable);
                return;
            }


            // Both viewers are closed before the work-folder files are deleted and rewritten
            // below.
            basePdfExcel.CloseFile();
            this.basePdfFinal.CloseFile();
            // Both file names come from the GUIDs read in Load, for example
            // WorkDir\{QDXmlGuid}.pdf for the list part.
            string path = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + QDXmlGuid + ".pdf";
            string saveFile = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\" + QDPdfGuid + ".pdf";

            // The list part is always rewritten from the database, so the merge uses the stored
            // converted PDF and not a leftover file.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            if (!File.Exists(path))
            {
                byte[] buffer = new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(this.ClientGuid, GlobalParams.SF_Excel清单文件PDF);
                File.WriteAllBytes(path, buffer);
            }

 			FileStream fs = null;
			try
            {
				// The output stream is returned through fs, and a missing writer is reported as an
				// exception before anything is inserted.
				pdfGenerate.NewDocumentFor416(saveFile, out fs);
				if(pdfGenerate.Pdfwriter == null)
                {
                    throw new Exception("未指定输出的pdf文件!");
                }

                {
                    //步骤一:插入清单封面
                    pdfGenerate.OpenPdf();
                    // The insertion order sets the page order: cover, then explanation, then list.
                    pdfGenerate.InsertPDF(QDCoverPath, "清单封面");

                    //步骤二:插入清单说明
                    pdfGenerate.InsertPDF(QDZongSMPath, "清单说明");

                    //步骤三:插入清单文件
                    pdfGenerate.InsertPDF(path, "清单文件");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The document and stream are closed even when a step fails; the exception still
                // reaches the caller.
                pdfGenerate.ClosePdf();
                if (fs != null)
                {
                    fs.Close();
                }
            }

            GlobalCache.Instance.OnProcess("生成清单文件", 90);

            // The merged file is stored as the final-PDF row, and the final viewer is then opened
            // from that row.
            ToDB(saveFile, GlobalParams.SF_清单文件PDF);
            PDFOper.OpenPDFOnBasePDF(ClientGuid, GlobalParams.SF_清单文件PDF, this.basePdfFinal, false);

            //需要打开basepdf的Excel控件;
            QDXmlPath = PDFOper.OpenPDFOnBasePDF(ClientGuid,
                GlobalParams.SF_Excel清单文件PDF, this.basePdfExcel, false);

            GlobalCache.Instance.OnProcess("生成清单文件成功", 100);
            // After the new row is stored, the final file kept by BSTool is deleted.
            QDPDFChanged();
            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.BarVisable);
        }
    #endregion

        public virtual void QDConvertProcess(string msg, int value)
        {
            // Integer math with the multiply before the divide; with startPos 50, Percent 50 and
            // value 40: 50 + 40*50/100 = 70.
            value = startPos + value * Percent / 100;
            GlobalCache.Instance.OnProcess(msg, value);
        }

    /// <summary>
    /// Stores a file under the given type using that type's row GUID. The list-workbook type is
    /// always recorded as "excel:xls", and types other than the two handled ones store empty type
    /// strings.
    /// </summary>
    private bool PdfToDB(string path, string ClientType)
        {
            string pdfRowGuid = new DB_ZHGL_AttachInfo_YeWu().GetAutoRowGuid(ClientGuid, ClientType);
            string isExist = "";
            string blType = "";
            if(ClientType == GlobalParams.SF_清单文件PDF)
            {
                isExist = "Y";
                blType = "pdf";
            }
            else if(ClientType == GlobalParams.SF_清单文件Excel)
            {
                isExist = "Y";
                blType = "excel:xls";
            }
            return new BSTool().FileToDB(path, ClientType, ClientGuid, isExist, pdfRowGuid, blType, true);
        }

        #region==============================界面的三个控制按钮事件===========================
        private void toolBtnOpen_Click(object sender, EventArgs e)
        {
            ImportQingDan();
        }

        private void toolBtnExport_Click(object sender, EventArgs e)
        {
            ImportCover();
        }

        private void toolBtnSMFile_Click(object sender, EventArgs e)
        {
            ImportSMFile();
        }

        private void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            GenFinalQingDan();
        }

        /// <summary>
        /// Takes the saved data string from the finished frmGuiFei and writes it into the file at
        /// QDXmlPath. It then stores that file as the list-workbook row and clears the final
        /// output, so QDXmlPath must already be set by Shown or ImportQingDan.
        /// </summary>
        public void DoAfterGuiFeiComplate(frmGuiFei frm)
        {
            string sRet = frm.GetSavedGFSJInfo();

            BSTool.SaveGFSJXMLInfo(QDXmlPath, sRet);

            PdfToDB(QDXmlPath, GlobalParams.SF_清单文件Excel);
            QDorSMChanged();
        }

        private void tsbtnClearSelect_Click(object sender, EventArgs e)
        {
            // Acts only when the list viewer shows a file and the user confirms. It then deletes
            // the final file and the workbook, converted-PDF and final-PDF rows.
            if(basePdfExcel.strNewFileName != "")
            {
                if(EpMsgBox.ShowQuestionYesNo("确认要删除所选清单文件吗？") == true)
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件Excel + "' ");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_Excel清单文件PDF + "' ");
                   
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件PDF + "' ");

                    basePdfExcel.CloseFile();
                    this.basePdfFinal.CloseFile();
                    QDXmlPath = "";
                }
            }
        }

        private void tsbDeleteCover_Click(object sender, EventArgs e)
        {
            // Same pattern for the cover: the cover row and the final-PDF row are removed, and
            // QDCoverPath is reset so a later merge gets "".
            if(basePdfCover.strNewFileName != "")
            {
                if(EpMsgBox.ShowQuestionYesNo("确认要删除所选清单封面吗？") == true)
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单封面 + "' ");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件PDF + "' ");

                    basePdfCover.CloseFile();
                    this.basePdfFinal.CloseFile();
                    QDCoverPath = "";
                }
            }
        }

        private void tsbDeleteSM_Click(object sender, EventArgs e)
        {
            // Same pattern for the explanation: its row and the final-PDF row are removed, and
            // QDZongSMPath is reset.
            if(basePdfSM.strNewFileName != "")
            {
                if(EpMsgBox.ShowQuestionYesNo("确认要删除所选清单说明文件吗？") == true)
                {
                    BSTool.DeleteFinalFile(cFileType, ClientGuid);
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单说明文件 + "' ");
                    new DB_ZHGL_AttachInfo_YeWu().Delete("ClientGuid='" + ClientGuid + "' and ClientType ='" + GlobalParams.SF_清单文件PDF + "' ");

                    basePdfSM.CloseFile();
                    this.basePdfFinal.CloseFile();
                    QDZongSMPath = "";
                }
            }
        }
        #endregion

		#region CCWin设计器生成代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; the base form
            // handles the rest.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadExcelQD));
            this.openFileDialogSelectQD = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogSelectSM = new System.Windows.Forms.OpenFileDialog();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.tabGenerateQD = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfFinal = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSCQD = new System.Windows.Forms.ToolStripButton();
            this.tabSelectQD = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfExcel = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.tstripQD = new System.Windows.Forms.ToolStrip();
            this.toolBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnClearSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.lblQDTips = new System.Windows.Forms.ToolStripLabel();
            this.tabZongSM = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfSM = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolBtnSMFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteSM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tabPageCover = new Alvorio.CtlSkin.EpTabPage();
            this.basePdfCover = new BrivoFen.Bizlogic.Component.FileShowCtl();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolBtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteCover = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tabUploadQD = new Alvorio.CtlSkin.EpTabControl();
            this.pnlMain.SuspendLayout();
            this.tabGenerateQD.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.tabSelectQD.SuspendLayout();
            this.tstripQD.SuspendLayout();
            this.tabZongSM.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabPageCover.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabUploadQD.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabUploadQD);
            this.pnlMain.Size = new System.Drawing.Size(1131, 592);
            // 
            // openFileDialogSelectQD
            // 
            this.openFileDialogSelectQD.RestoreDirectory = true;
            // 
            // openFileDialogSelectSM
            // 
            this.openFileDialogSelectSM.RestoreDirectory = true;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(69, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(1125, 25);
            this.miniToolStrip.TabIndex = 6;
            // 
            // tabGenerateQD
            // 
            this.tabGenerateQD.BackColor = System.Drawing.Color.White;
            this.tabGenerateQD.Controls.Add(this.basePdfFinal);
            this.tabGenerateQD.Controls.Add(this.toolStrip4);
            this.tabGenerateQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGenerateQD.Location = new System.Drawing.Point(0, 30);
            this.tabGenerateQD.Name = "tabGenerateQD";
            this.tabGenerateQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabGenerateQD.Size = new System.Drawing.Size(1131, 562);
            this.tabGenerateQD.TabIndex = 3;
            this.tabGenerateQD.TabItemImage = null;
            this.tabGenerateQD.Text = "生成最终清单";
            // 
            // basePdfFinal
            // 
            this.basePdfFinal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfFinal.Location = new System.Drawing.Point(3, 31);
            this.basePdfFinal.Name = "basePdfFinal";
            this.basePdfFinal.PDFViewMode = 6;
            this.basePdfFinal.Size = new System.Drawing.Size(1125, 528);
            this.basePdfFinal.TabIndex = 7;
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSCQD});
            this.toolStrip4.Location = new System.Drawing.Point(3, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip4.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip4.TabIndex = 6;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolBtnSCQD
            // 
            this.toolBtnSCQD.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSCQD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSCQD.Name = "toolBtnSCQD";
            this.toolBtnSCQD.Size = new System.Drawing.Size(60, 21);
            this.toolBtnSCQD.Text = "生成清单";
            this.toolBtnSCQD.Click += new System.EventHandler(this.toolBtnSCQD_Click);
            // 
            // tabSelectQD
            // 
            this.tabSelectQD.BackColor = System.Drawing.Color.White;
            this.tabSelectQD.Controls.Add(this.basePdfExcel);
            this.tabSelectQD.Controls.Add(this.tstripQD);
            this.tabSelectQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSelectQD.Location = new System.Drawing.Point(0, 30);
            this.tabSelectQD.Name = "tabSelectQD";
            this.tabSelectQD.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectQD.Size = new System.Drawing.Size(1131, 562);
            this.tabSelectQD.TabIndex = 0;
            this.tabSelectQD.TabItemImage = null;
            this.tabSelectQD.Text = "上传报价清单";
            // 
            // basePdfExcel
            // 
            this.basePdfExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfExcel.Location = new System.Drawing.Point(3, 31);
            this.basePdfExcel.Name = "basePdfExcel";
            this.basePdfExcel.PDFViewMode = 6;
            this.basePdfExcel.Size = new System.Drawing.Size(1125, 528);
            this.basePdfExcel.TabIndex = 5;
            // 
            // tstripQD
            // 
            this.tstripQD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tstripQD.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tstripQD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnOpen,
            this.toolStripSeparator2,
            this.tsbtnClearSelect,
            this.toolStripSeparator4,
            this.lblQDTips});
            this.tstripQD.Location = new System.Drawing.Point(3, 3);
            this.tstripQD.Name = "tstripQD";
            this.tstripQD.Padding = new System.Windows.Forms.Padding(2);
            this.tstripQD.Size = new System.Drawing.Size(1125, 28);
            this.tstripQD.TabIndex = 4;
            this.tstripQD.Text = "toolStrip2";
            // 
            // toolBtnOpen
            // 
            this.toolBtnOpen.ForeColor = System.Drawing.Color.Black;
            this.toolBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnOpen.Name = "toolBtnOpen";
            this.toolBtnOpen.Size = new System.Drawing.Size(36, 21);
            this.toolBtnOpen.Text = "上传";
            this.toolBtnOpen.Click += new System.EventHandler(this.toolBtnOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbtnClearSelect
            // 
            this.tsbtnClearSelect.ForeColor = System.Drawing.Color.Black;
            this.tsbtnClearSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClearSelect.Name = "tsbtnClearSelect";
            this.tsbtnClearSelect.Size = new System.Drawing.Size(36, 21);
            this.tsbtnClearSelect.Text = "清除";
            this.tsbtnClearSelect.Click += new System.EventHandler(this.tsbtnClearSelect_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 24);
            // 
            // lblQDTips
            // 
            this.lblQDTips.ForeColor = System.Drawing.Color.Red;
            this.lblQDTips.Name = "lblQDTips";
            this.lblQDTips.Size = new System.Drawing.Size(515, 21);
            this.lblQDTips.Text = "提示：选择报价清单文件时，报价清单文件中有且只能有一个工作表，名称可以任意。";
            // 
            // tabZongSM
            // 
            this.tabZongSM.BackColor = System.Drawing.Color.White;
            this.tabZongSM.Controls.Add(this.basePdfSM);
            this.tabZongSM.Controls.Add(this.toolStrip3);
            this.tabZongSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabZongSM.Location = new System.Drawing.Point(0, 30);
            this.tabZongSM.Name = "tabZongSM";
            this.tabZongSM.Padding = new System.Windows.Forms.Padding(3);
            this.tabZongSM.Size = new System.Drawing.Size(1131, 562);
            this.tabZongSM.TabIndex = 1;
            this.tabZongSM.TabItemImage = null;
            this.tabZongSM.Text = "编辑清单说明";
            // 
            // basePdfSM
            // 
            this.basePdfSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfSM.Location = new System.Drawing.Point(3, 31);
            this.basePdfSM.Name = "basePdfSM";
            this.basePdfSM.PDFViewMode = 6;
            this.basePdfSM.Size = new System.Drawing.Size(1125, 528);
            this.basePdfSM.TabIndex = 6;
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnSMFile,
            this.toolStripSeparator7,
            this.tsbDeleteSM,
            this.toolStripSeparator3,
            this.toolStripLabel2});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip3.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip2";
            // 
            // toolBtnSMFile
            // 
            this.toolBtnSMFile.ForeColor = System.Drawing.Color.Black;
            this.toolBtnSMFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSMFile.Name = "toolBtnSMFile";
            this.toolBtnSMFile.Size = new System.Drawing.Size(36, 21);
            this.toolBtnSMFile.Text = "上传";
            this.toolBtnSMFile.Click += new System.EventHandler(this.toolBtnSMFile_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteSM
            // 
            this.tsbDeleteSM.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteSM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSM.Name = "tsbDeleteSM";
            this.tsbDeleteSM.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteSM.Text = "清除";
            this.tsbDeleteSM.Click += new System.EventHandler(this.tsbDeleteSM_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(561, 21);
            this.toolStripLabel2.Text = "提示：提供清单说明文件时，需要符合标准模板规范【Excel模板文件，不能有图片、印章】";
            // 
            // tabPageCover
            // 
            this.tabPageCover.BackColor = System.Drawing.Color.White;
            this.tabPageCover.Controls.Add(this.basePdfCover);
            this.tabPageCover.Controls.Add(this.toolStrip2);
            this.tabPageCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageCover.Location = new System.Drawing.Point(0, 30);
            this.tabPageCover.Name = "tabPageCover";
            this.tabPageCover.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCover.Size = new System.Drawing.Size(1131, 562);
            this.tabPageCover.TabIndex = 4;
            this.tabPageCover.TabItemImage = null;
            this.tabPageCover.Text = "编辑清单封面";
            // 
            // basePdfCover
            // 
            this.basePdfCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePdfCover.Location = new System.Drawing.Point(3, 31);
            this.basePdfCover.Name = "basePdfCover";
            this.basePdfCover.PDFViewMode = 6;
            this.basePdfCover.Size = new System.Drawing.Size(1125, 528);
            this.basePdfCover.TabIndex = 8;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnExport,
            this.toolStripSeparator6,
            this.tsbDeleteCover,
            this.toolStripSeparator1,
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip2.Size = new System.Drawing.Size(1125, 28);
            this.toolStrip2.TabIndex = 7;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolBtnExport
            // 
            this.toolBtnExport.ForeColor = System.Drawing.Color.Black;
            this.toolBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnExport.Name = "toolBtnExport";
            this.toolBtnExport.Size = new System.Drawing.Size(36, 21);
            this.toolBtnExport.Text = "上传";
            this.toolBtnExport.Click += new System.EventHandler(this.toolBtnExport_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 24);
            // 
            // tsbDeleteCover
            // 
            this.tsbDeleteCover.ForeColor = System.Drawing.Color.Black;
            this.tsbDeleteCover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteCover.Name = "tsbDeleteCover";
            this.tsbDeleteCover.Size = new System.Drawing.Size(36, 21);
            this.tsbDeleteCover.Text = "清除";
            this.tsbDeleteCover.Click += new System.EventHandler(this.tsbDeleteCover_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(500, 21);
            this.toolStripLabel1.Text = "提示：提供清单封面文件时，需要符合标准模板规范【Word模板文件】";
            // 
            // tabUploadQD
            // 
            this.tabUploadQD.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.tabUploadQD.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tabUploadQD.Controls.Add(this.tabPageCover);
            this.tabUploadQD.Controls.Add(this.tabZongSM);
            this.tabUploadQD.Controls.Add(this.tabSelectQD);
            this.tabUploadQD.Controls.Add(this.tabGenerateQD);
            this.tabUploadQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabUploadQD.HeadBack = null;
            this.tabUploadQD.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.tabUploadQD.ItemSize = new System.Drawing.Size(140, 30);
            this.tabUploadQD.Location = new System.Drawing.Point(0, 0);
            this.tabUploadQD.Name = "tabUploadQD";
            this.tabUploadQD.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowDown")));
            this.tabUploadQD.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageArrowHover")));
            this.tabUploadQD.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseHover")));
            this.tabUploadQD.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageCloseNormal")));
            this.tabUploadQD.PageDown = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageDown")));
            this.tabUploadQD.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(155)))), ((int)(((byte)(225)))));
            this.tabUploadQD.PageHover = ((System.Drawing.Image)(resources.GetObject("tabUploadQD.PageHover")));
            this.tabUploadQD.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.tabUploadQD.PageNorml = null;
            this.tabUploadQD.SelectedIndex = 0;
            this.tabUploadQD.Size = new System.Drawing.Size(1131, 592);
            this.tabUploadQD.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabUploadQD.TabIndex = 0;
            // 
            // frmUploadExcelQD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1139, 625);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUploadExcelQD";
            this.ShowTitle = false;
            this.Text = null;
            this.TitleText = null;
            this.VisibleTitle = false;
            this.Load += new System.EventHandler(this.frmUploadMutliFileQD_Load);
            this.Shown += new System.EventHandler(this.frmUploadQD_Shown);
            this.pnlMain.ResumeLayout(false);
            this.tabGenerateQD.ResumeLayout(false);
            this.tabGenerateQD.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.tabSelectQD.ResumeLayout(false);
            this.tabSelectQD.PerformLayout();
            this.tstripQD.ResumeLayout(false);
            this.tstripQD.PerformLayout();
            this.tabZongSM.ResumeLayout(false);
            this.tabZongSM.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPageCover.ResumeLayout(false);
            this.tabPageCover.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabUploadQD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }


}
