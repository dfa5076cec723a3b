/*
 * Runs the final-document step for a tender or clarification. BindConvertData fills dgvConvert
 * with a row for the main text and, when the template has a bill upload menu, a row for the bill
 * PDF, each showing whether a converted attachment exists and whether it is stamped. Grid clicks
 * are routed by row index and column name to convert, sign or download. Each action that changes
 * attachments ends with BindConvertData and SetCssAndLayout, so the grid re-reads the database.
 * Row positions depend on IsOnlyQDFB, since in that mode the main-text row is left out and the
 * bill row becomes row 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.EventArgs;
using System.Resources;
using BrivoFen.Resource;
using System.Drawing;
using System.IO;
using BrivoFen.Bizlogic.Logic;
using static BrivoFen.Bizlogic.ProcessEventArgs;
using Alvorio.CtlSkin;
using BrivoFen.UI.publicfrm;
using System.Collections;
using BrivoFen.Bizlogic.OfficeUtil;

namespace BrivoFen.UI.MIREVEX
{
    public class ucZBDYFinalFileConvertInfo : BrivoFen.UI.ucZBDYFinalFileConvertInfo
    {
        /// <summary>
        /// Rebuilds the grid from the attachment table. The stamp and convert icons are placed on
        /// each row as the clickable images of those two columns.
        /// </summary>
        public override void BindConvertData()
        {
            ResourceManager rm = new ResourceManager(typeof(Resource.file));

            Image imgqz = (Image)rm.GetObject("stamp");
            Image imglkConvert = (Image)rm.GetObject("convert24");

            DataTable dt = new DataTable();
            dt.Columns.Add("XuHao");
            dt.Columns.Add("FileCategory");
            dt.Columns.Add("IsConverted");
            dt.Columns.Add("IsQianZhang");
            dt.Columns.Add("QianZhang", typeof(Image));
            dt.Columns.Add("lkConvert", typeof(Image));
            DBHelper hpr = new DBHelper();

            // Attachments are read newest first by Row_ID, so after a type filter dv[0] is the
            // latest attachment of that type. Its IsQianZhang value decides the stamped column.
            DataView dv = hpr.Query_Table("SELECT RowGuid,IsQianZhang,ClientType FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid='" + EscapeSql(ClientGuid) + "' Order By Row_ID desc").DefaultView;

            DataRow dr = dt.NewRow();
            dr["QianZhang"] = imgqz;
            dr["lkConvert"] = imglkConvert;
            // Any file type but the tender and the clarification leaves the row without
            // a number or category, and it is still added unless only the bill of quantities is
            // shown.
            if (cFileType == FileType.ZBDocument)
            {
                dr["XuHao"] = "1";
                if (GlobalCache.Instance.CurTemplate.IsZGYS)
                {
                    dr["FileCategory"] = "预审正文";
                }
                else
                {
                    dr["FileCategory"] = "招标正文";
                }

                // Converted means at least one main-text attachment of this type exists. Stamped
                // additionally needs the newest one's IsQianZhang to be "1"; any other value shows
                // 否.
                dv.RowFilter = " ClientType='" + GlobalParams.SF_招标正文 + "' ";
                if (dv.Count == 0)
                {
                    dr["IsConverted"] = "否";
                    dr["IsQianZhang"] = "否";
                }
                else
                {
                    dr["IsConverted"] = "是";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        dr["IsQianZhang"] = "是";
                    }
                    else
                    {
                        dr["IsQianZhang"] = "否";
                    }
                }

            }
            else if (cFileType == FileType.DYDocument)
            {
                dr["XuHao"] = "1";
                dr["FileCategory"] = "答疑正文";

                dv.RowFilter = " ClientType='" + GlobalParams.SF_答疑正文 + "' ";
                if (dv.Count == 0)
                {
                    dr["IsConverted"] = "否";
                    dr["IsQianZhang"] = "否";
                }
                else
                {
                    dr["IsConverted"] = "是";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        dr["IsQianZhang"] = "是";
                    }
                    else
                    {
                        dr["IsQianZhang"] = "否";
                    }
                }
            }

            // In bill-only mode the main-text row is built but not added, which moves the bill row
            // to index 0. The click handler depends on that position.
            if (!GlobalCache.Instance.IsOnlyQDFB())
            {
                dt.Rows.Add(dr);
            }

            DataView dvQD = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_MenuManage"].DefaultView;
            // The bill row exists only when the template menu has one of the two list upload pages
            // for a ZB module. Without it, outside bill-only mode the grid has a single row and
            // row index 1 cannot be clicked.
            dvQD.RowFilter = " ( ModuleUrl like '%UploadQingDan.aspx%' or ModuleUrl like '%UploadMutliFileQD.aspx%' ) and ModuleType like '%ZB%'";
            if (dvQD.Count > 0)
            {
                DataRow dr1 = dt.NewRow();
                // The displayed number stays "2" even in bill-only mode, where this is the only
                // row.
                dr1["XuHao"] = "2";
                dr1["FileCategory"] = "工程量清单";
                dr1["QianZhang"] = imgqz;
                dr1["lkConvert"] = imglkConvert;
                dv.RowFilter = " ClientType='" + GlobalParams.SF_清单文件PDF + "' ";
                if (dv.Count == 0)
                {
                    dr1["IsConverted"] = "否";
                    dr1["IsQianZhang"] = "否";
                }
                else
                {
                    dr1["IsConverted"] = "是";
                    if (dv[0]["IsQianZhang"].ToString() == "1")
                    {
                        dr1["IsQianZhang"] = "是";
                    }
                    else
                    {
                        dr1["IsQianZhang"] = "否";
                    }
                }
                dt.Rows.Add(dr1);
            }

            // Selection is cleared so no row looks selected after a rebind.
            dgvConvert.DataSource = dt;
            dgvConvert.ClearSelection();
        }

        /// <summary>
        /// Passes the arguments unchanged to BSTool. Callers treat false as a stop and skip the
        /// rebind and the success message.
        /// </summary>
        public override bool ConvertZWandSave(FileType cFileType, string ClientGuid, string OldClientGuid)
        {
            return BSTool.ConvertZhengWenAndSave(cFileType,ClientGuid,OldClientGuid);
        }

        /// <summary>
        /// Header clicks and clicks outside link or image columns are ignored. Every handled case
        /// returns after acting, so at most one action runs per click.
        /// </summary>
        protected override void dgvConvert_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (!(dgvConvert.Columns[e.ColumnIndex] is DataGridViewLinkColumn) && !(dgvConvert.Columns[e.ColumnIndex] is DataGridViewImageColumn))
            {
                return;
            }

            // Stamping needs a certificate. If no certificate serial number is present, the CA
            // dialog opens and any result other than OK cancels the click; other columns skip this
            // step.
            if (dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
            {
                if (string.IsNullOrEmpty(ZBContext.Instance.CAContext.GetCertSN()))
                {
                    using (CAMode frmCA = new CAMode())
                    {
                        if (frmCA.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
            }

            //清标版的转换485
            if (GlobalCache.Instance.IsOnlyQDFB())
            {
                // Bill-only mode: row 0 is the bill row, so stamp, download and convert all act on
                // the bill PDF.
                DB_ZHGL_AttachInfo_YeWu dbAttach = new DB_ZHGL_AttachInfo_YeWu();
                DataView dv485 = new DataView();

                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    // When no bill PDF is stored yet, stamping converts the bill first, moving the
                    // progress bar from 0 to 100 around the conversion. It then always opens the
                    // signature form on the bill PDF.
                    dv485 = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "' ");
                    if (dv485.Count == 0)
                    {
                        GlobalCache.Instance.OnInitProcessBar("清单转换", "准备", 100, 0, SowType.None);
                        ConvertQDandSave(ClientGuid, cFileType, this);
                        GlobalCache.Instance.OnInitProcessBar("清单转换", "", 100, 100, SowType.None);
                        BindConvertData();
                        SetCssAndLayout();
                        EpMsgBox.ShowInformation("清单转换成功！");
                    }

                    dv485 = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "' ");
                    using (frmSignature frm = new frmSignature(ClientGuid, GlobalParams.SF_清单文件PDF, 7))
                    {
                        frm.ShowDialog();
                        // Once the signature form closes, its open PDF is released. The grid is
                        // then rebuilt so the stamped state is read again.
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                    }
                    BindConvertData();
              
                    SetCssAndLayout();
                    return;
                }

                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, GlobalParams.SF_清单文件PDF);
                    return;
                }

                // Convert always runs again, even when a bill PDF already exists.
                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    GlobalCache.Instance.OnInitProcessBar("清单转换", "准备", 100, 0, SowType.None);
                    ConvertQDandSave(ClientGuid, cFileType, this);
                    GlobalCache.Instance.OnInitProcessBar("清单转换", "", 100, 100, SowType.None);
                    BindConvertData();
                    SetCssAndLayout();
                    EpMsgBox.ShowInformation("清单转换成功！");
                    return;
                }
            }
            else
            {
                //评标办法检查
                if (new DB_PingBiao_Parameter().GetModel(clientGuid) == null)
                {
                    // Outside bill-only mode no action proceeds without an evaluation method. The
                    // exception carries ExceptionType.MsgBox.
                    throw new BrivoFen.Bizlogic.Common.EpToolException("尚未设置评标办法，请先设置评标办法！", EpToolException.ExceptionType.MsgBox);
                }
                DB_ZHGL_AttachInfo_YeWu dbAttach = new DB_ZHGL_AttachInfo_YeWu();
                DataView dvz = new DataView();

                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    // The main-text attachment type follows cFileType: tender text for ZBDocument,
                    // clarification text otherwise.
                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "' ");
                    if (dvz.Count == 0)
                    {
                        // With FanBenType "0" the main text is not converted here. The user is
                        // pointed to the main-text menu, and the click ends without opening the
                        // signature form.
                        if (GlobalCache.Instance.CurTemplate.FanBenType == "0")
                        {
                            if (cFileType == FileType.DYDocument)
                            {
                                EpMsgBox.ShowInformation("请转到答疑正文菜单导入或者修改！");
                            }
                            else
                            {
                                EpMsgBox.ShowInformation("请转到招标正文菜单导入或者修改！");
                            }
                            return;
                        }

                        //答疑正文更新，答疑文件列表可以倒序
                        string oldClientGuid = "";
                        if (cFileType == FileType.DYDocument)
                        {

                            // For a clarification, earlier clarifications are ordered by DyNum
                            // descending, so the first value is the nearest lower number, e.g.
                            // DyNum 2 when the current one is 3. When none exists, the current bid
                            // section's GUID is passed instead.
                            oldClientGuid = Convert.ToString(new DBHelper().GetSingle("Select DyGuid from  ZBGL_DyList where DyNum < (Select DyNum from ZBGL_DyList where DyGuid='" + EscapeSql(ClientGuid) + "') order by DyNum desc"));
                            if (string.IsNullOrEmpty(oldClientGuid))
                            {
                                oldClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                            }
                        }

                        // A failed conversion ends the click before the signature form opens.
                        if (!ConvertZWandSave(cFileType, ClientGuid, oldClientGuid))
                        {
                            return;
                        }
                        BindConvertData();
                        SetCssAndLayout();
                        EpMsgBox.ShowInformation("正文转换成功！");
                    }

                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "' ");
                    using (frmSignature frm = new frmSignature(ClientGuid, cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文, 7))
                    {
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                    }
                    BindConvertData();
                    SetCssAndLayout();
                    return;
                }

                // Here row 1 is the bill row and behaves as row 0 does in bill-only mode.
                if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "QianZhang")
                {
                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "' ");
                    if (dvz.Count == 0)
                    {
                        GlobalCache.Instance.OnInitProcessBar("清单转换", "准备", 100, 0, SowType.None);
                        ConvertQDandSave(ClientGuid, cFileType, this);
                        GlobalCache.Instance.OnInitProcessBar("清单转换", "", 100, 100, SowType.None);
                        BindConvertData();
                        SetCssAndLayout();
                        EpMsgBox.ShowInformation("清单转换成功！");
                    }

                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_清单文件PDF + "' ");
                    using (frmSignature frm = new frmSignature(ClientGuid, GlobalParams.SF_清单文件PDF, 7))
                    {
                        frm.ShowDialog();
                        frm.CloseOpenPDFFile();
                        frm.Dispose();
                        frm.Close();
                    }
                    BindConvertData();
                  
                    SetCssAndLayout();
                    return;
                }

                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文);
                    return;
                }

                if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "Download")
                {
                    DownloadFile(ClientGuid, GlobalParams.SF_清单文件PDF);
                    return;
                }

                if (e.RowIndex == 0 && dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    // Convert on row 0 re-runs the main-text conversion only when FanBenType is
                    // not "0". It uses the same previous-clarification lookup as the stamp path.
                    if (GlobalCache.Instance.CurTemplate.FanBenType != "0")
                    {
                        string oldClientGuid = "";
                        if (cFileType == FileType.DYDocument)
                        {

                            oldClientGuid = Convert.ToString(new DBHelper().GetSingle("Select DyGuid from  ZBGL_DyList where DyNum < (Select DyNum from ZBGL_DyList where DyGuid='" + EscapeSql(ClientGuid) + "') order by DyNum desc"));
                            if (string.IsNullOrEmpty(oldClientGuid))
                            {
                                oldClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                            }
                        }

                        if (!ConvertZWandSave(cFileType, ClientGuid, oldClientGuid))
                        {
                            return;
                        }

                        BindConvertData();
                        SetCssAndLayout();
                        EpMsgBox.ShowInformation("正文转换成功！");
                        return;
                    }
                    // With FanBenType "0" nothing is converted. If a main-text attachment exists,
                    // the grid is refreshed and the success message shown; otherwise the user is
                    // told to make the text in its menu.
                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + (cFileType == FileType.ZBDocument ? GlobalParams.SF_招标正文 : GlobalParams.SF_答疑正文) + "'");
                    if (dvz.Count == 0)
                    {
                        EpMsgBox.ShowInformation("请转到招标正文菜单制作或者重新制作招标正文！");
                        return;
                    }
                    BindConvertData();
                    SetCssAndLayout();
                    EpMsgBox.ShowInformation("正文转换成功！");
                    return;
                }

                if (e.RowIndex == 1 && dgvConvert.Columns[e.ColumnIndex].Name == "lkConvert")
                {
                    // Unlike the stamp path, this conversion runs without the progress bar calls.
                    ConvertQDandSave(ClientGuid, cFileType, this);
                    BindConvertData();
                    SetCssAndLayout();
                    EpMsgBox.ShowInformation("清单转换成功！");
                    return;
                }

            }


        }


        /// <summary>
        /// Exports the first stored attachment of ClienType for this client. The bill PDF is
        /// written as is, while other types are zipped together with their Word counterpart. It
        /// returns true only after a file is written, and false when nothing is stored or the
        /// dialog is cancelled.
        /// </summary>
        protected override bool DownloadFile(string ClientGuid, string ClienType)
        {


            DB_ZHGL_AttachInfo_YeWu dbAttach = new DB_ZHGL_AttachInfo_YeWu();
            DataView dv = new DataView();
            dv = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(ClienType) + "' ");

            if (dv.Count > 0)
            {
                byte[] bWordYSFile = null;
                // Word bytes are fetched only for the tender and clarification main-text types,
                // each from its matching Word attachment.
                if (ClienType == GlobalParams.SF_招标正文)
                {
                    DataView dvz = new DataView();
                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_招标Word正文 + "' ");
                    bWordYSFile = dvz[0]["Content"] as byte[];
                }
                else if (ClienType == GlobalParams.SF_答疑正文)
                {
                    DataView dvz = new DataView();
                    dvz = dbAttach.Select(" and ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + GlobalParams.SF_答疑Word正文 + "' ");
                    bWordYSFile = dvz[0]["Content"] as byte[];
                }

                SaveFileDialog fd = new SaveFileDialog();
                byte[] bYSFile = dv[0]["Content"] as byte[];
                fd.Reset();
                fd.CheckPathExists = true;
                string sFileName = "";
                // Tender and supplementary tender files keep their stored name. Other types get
                // the GetFormateName prefix, and the Word tender text under pre-review gets the
                // fixed 资审文件正文.doc ending.
                if (ClienType == GlobalParams.SF_招标文件 || ClienType == GlobalParams.SF_补充招标文件)
                {
                    sFileName = Convert.ToString(dv[0]["AttachFileName"]);
                }
                else if (ClienType == GlobalParams.SF_招标Word正文)
                {
                    if (GlobalCache.Instance.CurTemplate.IsZGYS)
                    {
                        sFileName = new DB_BiaoDuanInfo().GetFormateName() + "资审文件正文.doc";
                    }
                    else
                    {
                        sFileName = new DB_BiaoDuanInfo().GetFormateName() + Convert.ToString(dv[0]["AttachFileName"]);
                    }
                }
                else
                {
                    sFileName = new DB_BiaoDuanInfo().GetFormateName() + Convert.ToString(dv[0]["AttachFileName"]);
                }


                string FName;
                if (ClienType == GlobalParams.SF_清单文件PDF)
                {
                    FName = sFileName;
                }
                else
                {
                    // Every "pdf" in the name becomes "zip", e.g. prefix + 正文.pdf becomes prefix +
                    // 正文.zip. The length does not change, so the indexes taken from sFileName
                    // below still fit FName.
                    FName = sFileName.Replace("pdf", "zip");
                    fd.FileName = FName;
                }

                fd.FileName = FName;
                // The extension is cut from FName at sFileName's last dot, giving e.g. .zip and
                // the filter 支持文件类型(*.zip)|*.zip.
                string filter = FName.Substring(sFileName.LastIndexOf('.'), sFileName.Length - sFileName.LastIndexOf('.'));
                fd.Filter = "支持文件类型(*" + filter + ")|*" + filter;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    if (ClienType == GlobalParams.SF_清单文件PDF)
                    {
                        File.WriteAllBytes(fd.FileName, bYSFile);
                    }
                    else
                    {
                        string AttachPath = ComFunction.ReplaceFileName(new DB_BiaoDuanInfo().GetFormateName());
                        // The staging folder sits under the bid section's work directory, named
                        // from the cleaned GetFormateName. Files already in it are deleted first,
                        // so the zip holds only the PDF and Word file written next.
                        string DirPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + AttachPath;
                        //如果目录不存在，则创建
                        if (Directory.Exists(DirPath))
                        {
                            foreach (string oldFile in Directory.GetFiles(DirPath))
                            {
                                Delete(oldFile);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(DirPath);
                        }
                        File.WriteAllBytes(DirPath + "\\" + AttachPath + Convert.ToString(dv[0]["AttachFileName"]), bYSFile);
                        // The Word copy takes the PDF's name with pdf replaced by doc. Every file
                        // then in the folder is zipped to the chosen path.
                        File.WriteAllBytes(DirPath + "\\" + AttachPath + Convert.ToString(dv[0]["AttachFileName"]).Replace("pdf", "doc"), bWordYSFile);
                        ArrayList arrFile = new ArrayList();
                        arrFile.AddRange(System.IO.Directory.GetFiles(DirPath));

                        new ZipFile().MakeZipFile(DirPath, arrFile.ToArray(typeof(string)) as string[], fd.FileName, 5, "", "");
                    }

                    EpMsgBox.ShowInformation("导出成功！");
                    // Explorer opens with the saved file selected.
                    System.Diagnostics.Process.Start("Explorer", "/select," + fd.FileName);
                    return true;
                }
            }
            else
            {
                EpMsgBox.ShowWarning("还没生成文件，请先点击转换！");
            }
            return false;
        }
        /// <summary>
        /// Returns the MD5 of the file's contents as 32 lowercase hex characters, two per byte. Any
        /// failure, such as a missing file, is rethrown as a plain Exception whose message includes
        /// the original one.
        /// </summary>
        public static string GetMD5Hash(string fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5Hash() fail,error:" + ex.Message);
            }
        }
        /// <summary>
        /// 删除文件但不删除文件夹的方法
        /// </summary>
        /// <param name="TmpPath">物理路径</param>
        public void Delete(string TmpPath)
        {
            // Only removes a single file path; called on a directory it does nothing because
            // File.Exists is false.
            if (File.Exists(TmpPath))
            {
                // Up to three attempts are made, since n++ < 3 runs the body with n at 1, 2 and 3.
                // A failed delete waits 100 ms and clears a read-only attribute before retrying,
                // and the third failure rethrows the delete error. A successful delete reaches
                // break.
                int n = 0;
                while (n++ < 3)
                {
                    try
                    {
                        File.Delete(TmpPath);
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(100);//延迟0.1秒

                        try
                        {
                            if ((File.GetAttributes(TmpPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                File.SetAttributes(TmpPath, FileAttributes.Normal);
                        }
                        catch (Exception)
                        {
                        }
                        if (n == 3)
                            throw ex;

                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
