/*
 * For the templates coded HRSZZBZGYS and SZZBFB, these two overrides of the base upload form seed
 * the document body from the template and export a Word template package. When the form is shown
 * and no stored attachment exists for the PDF client type, the template's original Word bytes go
 * to a temp .doc file. That file is converted to PDF, and both files are saved as attachments for
 * this ClientGuid, replacing rows of the same client type. Whatever the template, the form then
 * loads the stored PDF attachment into basePdf. The export button copies a bundled zip into a
 * folder the user picks, and for other templates it defers to the base handler.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Logic;
using static BrivoFen.Bizlogic.Logic.BSTool;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Both overrides branch on the same two template codes read from
    /// GlobalCache.Instance.CurTemplate.
    /// </summary>
    [ZBUIAttribute(true)]
    public class frmUploadZWFile_UseInit : global::BrivoFen.UI.frmUploadZWFile_UseInit
    {
        /// <summary>
        /// The base handler is not called. Seeding runs only when no attachment row exists or its
        /// Content is null, so later openings just display what is stored.
        /// </summary>
        protected override void frmDocCanEdit_Shown(object sender, EventArgs e)
        {
            // ZBDocument maps to SF_招标正文 and any other cFileType to SF_答疑正文. strClientType2 below
            // pairs each with the matching Word type.
            string strClientType = this.cFileType == FileType.ZBDocument?GlobalParams.SF_招标正文:GlobalParams.SF_答疑正文;
            if (GlobalCache.Instance.CurTemplate.TemplateCode == "HRSZZBZGYS" || GlobalCache.Instance.CurTemplate.TemplateCode == "SZZBFB")
            {
                string strClientType2 = this.cFileType == FileType.ZBDocument ? GlobalParams.SF_招标Word正文 : GlobalParams.SF_答疑Word正文;

                DataView dv = new DB_ZHGL_AttachInfo_YeWu().Select(this.ClientGuid, strClientType);
                // Only the first row of the returned view is checked.
                if (dv.Count == 0 || dv[0]["Content"]==null)//首次自动上传原始正文
                {
                    // This stays empty when the template has no table, no row or empty content, so
                    // the File.Exists check below fails and nothing is uploaded.
                    string tempFilePath = "";
                    DataTable dtOriginalZhengWenContent = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["OriginalZhengWenContent"];
                    if (dtOriginalZhengWenContent != null)
                    {
                        DataView dvOriginalZhengWenContent = dtOriginalZhengWenContent.DefaultView;
                        if (dvOriginalZhengWenContent.Count > 0)
                        {
                            byte[] originalContent = dvOriginalZhengWenContent[0]["OriginalContent"] as Byte[];
                            if (originalContent != null && originalContent.Length > 0)
                            {
                                // A fresh GUID file name keeps each seeding run from overwriting
                                // an earlier temp file.
                                tempFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".doc";
                                FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\", false);
                                File.WriteAllBytes(tempFilePath, originalContent);
                            }
                        }
                    }
                    if (File.Exists(tempFilePath))
                    {
                        try
                        {
                            ZHGL_AttachInfo_YeWu cDB_ZHGL_AttachInfo = new ZHGL_AttachInfo_YeWu();
                            cDB_ZHGL_AttachInfo.RowGuid = cDB_ZHGL_AttachInfo.AttachGuid = Guid.NewGuid().ToString();

                            cDB_ZHGL_AttachInfo.ClientType = strClientType;
                            cDB_ZHGL_AttachInfo.ClientGuid = this.ClientGuid;
                            cDB_ZHGL_AttachInfo.AttachFileName = GlobalParams.FN_招标文件正文PDF;
                            byte[] ZhaoBiaoZhengWenPDF = null;

                            ZHGL_AttachInfo_YeWu cDB_ZHGL_AttachInfo2 = new ZHGL_AttachInfo_YeWu();
                            cDB_ZHGL_AttachInfo2.RowGuid = cDB_ZHGL_AttachInfo2.AttachGuid = Guid.NewGuid().ToString();

                            cDB_ZHGL_AttachInfo2.ClientType = strClientType2;
                            cDB_ZHGL_AttachInfo2.ClientGuid = this.ClientGuid;
                            cDB_ZHGL_AttachInfo2.AttachFileName = GlobalParams.FN_招标文件正文Word;
                            byte[] ZhaoBiaoZhengWenWord = null;
                            if (File.Exists(tempFilePath))
                            {
                                string tempFolder = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                                FileOpi.CreateDir(tempFolder, false);
                                // The PDF target has a fixed name and is deleted first, so a file
                                // left by an earlier run cannot be read back as this run's output.
                                string tempFilePath2 = tempFolder + "\\招标正文.pdf";
                                File.Delete(tempFilePath2);
                                // 添加进度条
                                GlobalCache.Instance.OnInitProcessBar("文件转换中", "初始化", 100, 0, ProcessEventArgs.SowType.正常结束);
                                GlobalCache.Instance.OnProcess("初始化", 10);

                                #region 正文文档PDF
                                // A non-empty return is an error message. It is shown, but
                                // execution continues, and if no PDF was produced, ReadAllBytes
                                // throws and the catch block reports it.
                                string result = new ZtbFileExternalProxy().ConvertFile2PDF(tempFilePath, tempFilePath2, true);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    MsgBox.ShowError(result);
                                }
                                #endregion
                                ZhaoBiaoZhengWenPDF = File.ReadAllBytes(tempFilePath2);
                                ZhaoBiaoZhengWenWord = File.ReadAllBytes(tempFilePath);
                            }
                            cDB_ZHGL_AttachInfo.AttachLength = ZhaoBiaoZhengWenPDF.Length;
                            cDB_ZHGL_AttachInfo.Content = ZhaoBiaoZhengWenPDF;
                            cDB_ZHGL_AttachInfo2.AttachLength = ZhaoBiaoZhengWenWord.Length;
                            cDB_ZHGL_AttachInfo2.Content = ZhaoBiaoZhengWenWord;
                            // Rows for this client type and ClientGuid are removed before Add,
                            // keeping one attachment per type. Single quotes are doubled so values
                            // stay inside the quoted filter literals, and null becomes an empty
                            // string.
                            new DB_ZHGL_AttachInfo_YeWu().Delete(" and ClientType='" + (strClientType ?? "").Replace("'", "''") + "' and ClientGuid='" + (this.ClientGuid ?? "").Replace("'", "''") + "'");
                            new DB_ZHGL_AttachInfo_YeWu().Add(cDB_ZHGL_AttachInfo);

                            new DB_ZHGL_AttachInfo_YeWu().Delete(" and ClientType='" + (strClientType2 ?? "").Replace("'", "''") + "' and ClientGuid='" + (this.ClientGuid ?? "").Replace("'", "''") + "'");
                            new DB_ZHGL_AttachInfo_YeWu().Add(cDB_ZHGL_AttachInfo2);
                            DeleteFinalFile(this.cFileType, this.ClientGuid);
                            GlobalCache.Instance.OnProcess("加载成功", 100);
                            GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.正常结束);
                        }
                        catch (System.Exception ex)
                        {
                            GlobalCache.Instance.Log.Error("加载出错，错误信息！", ex);
                            MsgBox.ShowError("加载出错，错误信息：" + ex.Message);
                        }

                    }
                }
            }
            basePdf.PDFViewMode = 6;
            // This loads the attachment stored under strClientType: either what the seeding step
            // just saved or what was already stored.
            PDFOper.OpenPDFOnBasePDF(this.ClientGuid, strClientType, this.basePdf, false);
        }

        /// <summary>
        /// For the two template codes, this exports the zip from the application's word模板 folder
        /// and returns without calling the base handler.
        /// </summary>
        protected override void toolBtnExport_Click(object sender, EventArgs e)
        {
            if (GlobalCache.Instance.CurTemplate.TemplateCode == "HRSZZBZGYS"|| GlobalCache.Instance.CurTemplate.TemplateCode== "SZZBFB")
            {
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = "请选择导出word模板文件存放目录";
          
                // Cancelling the dialog ends the export with nothing copied.
                if (folderBrowser.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The source path is built from the template code, while the target name below
                // uses the template name.
                string filePath = Application.StartupPath + "\\word模板\\" + GlobalCache.Instance.CurTemplate.TemplateCode + "\\模板.zip";

                string newFilePath = folderBrowser.SelectedPath + "\\" + GlobalCache.Instance.CurTemplate.TemplateName + "模板.zip";
    

                if (File.Exists(filePath))
                {

                    // There are three outcomes: a plain copy when the name is free, an overwrite
                    // after the user confirms, or otherwise a copy under a time-stamped name.
                    if (!File.Exists(newFilePath))
                    {
                        File.Copy(filePath, newFilePath);
                    }
                    else
                    {
                        if (MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                        {
                            File.Copy(filePath, newFilePath, true);
                        }
                        else
                        {
                            // Hour, minute and second are joined without padding; for example,
                            // 14:30:05 gives TemplateName + "14305" + "模板.zip".
                            newFilePath = folderBrowser.SelectedPath + "\\" + GlobalCache.Instance.CurTemplate.TemplateName +DateTime.Now.Hour.ToString()+ DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + "模板.zip";
                            File.Copy(filePath, newFilePath);
                        }
                    }
                    MsgBox.ShowInformation("模板文件导出成功，保存在："+ folderBrowser.SelectedPath);
                    System.Diagnostics.Process.Start("Explorer", folderBrowser.SelectedPath);
                }
                else
                {
                    // This is reached when no bundled zip exists for this template code.
                    EpMsgBox.ShowWarning("未提供模板内容！");
                }
                return;
            }
            // Other templates keep the base export behaviour.
            base.toolBtnExport_Click(sender, e);
        }
    }
}
