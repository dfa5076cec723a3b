/*
 * A WinForms panel that shows the current section's project details and produces the final 最高限价
 * file. The button handler confirms the CA mode and checks that the required PDF attachments exist
 * for ClientGuid. It then verifies the certificate, extracts the uploaded bill-of-quantities file
 * into the work directory and builds the evaluation-method XML from it. Next it creates the final
 * file, caches a copy under the application's Temp folder, replaces the stored attachment row and
 * lets the user save a copy. Callers must set ClientGuid and cFileType, and make Tag a
 * frmShengChengBDFile, before the button is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.DataBuilder;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.UI.Settings.PrintSettings;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;

namespace BrivoFen.UI
{
    /// <summary>
    /// 标段最终文件生成信息界面
    /// </summary>
    public class ucBDFinalFileCreateInfo : UserControl
    {
        /// <summary>
        /// Key used in every ZHGL_AttachInfo_YeWu query here; starts empty until ClientGuid is
        /// assigned.
        /// </summary>
        private string clientGuid = "";
        /// <summary>
        /// Its ToString text decides PDF naming in GetFileName/GetHouZhui and names the cached copy
        /// under Temp.
        /// </summary>
        private BrivoFen.Bizlogic.Component.FileType cfileType;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelInfoCreate;
        protected System.Windows.Forms.GroupBox gpBDInfo;
        protected Alvorio.CtlSkin.EpButton btnFinalCreate;
        protected System.Windows.Forms.Label lbPrjName;
        protected System.Windows.Forms.Label lbPrjNo;
        protected System.Windows.Forms.Label lbMoBan;
        protected System.Windows.Forms.Label lbBDNo;
        protected System.Windows.Forms.Label lbBDName;
        protected System.Windows.Forms.Label lblZBDL;
        protected System.Windows.Forms.Label lblDW;
        protected System.Windows.Forms.Label lblLastGenDate;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.LinkLabel llLastGenSavePath;
        private System.Windows.Forms.ToolTip toolTip;
        public ucBDFinalFileCreateInfo() : base()
        {
            // Builds the controls and hooks up Load, SizeChanged, the button click and the link
            // click.
            InitializeComponent();
        }
        /// <summary>
        /// 传入生成文件的相关情况
        /// </summary>
        public string ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }
        /// <summary>
        /// 生成文件的相关情况
        /// </summary>
        public BrivoFen.Bizlogic.Component.FileType cFileType
        {
            get { return cfileType; }
            set { cfileType = value; }

        }

        #region

        /// <summary>
        /// 获取准备创建的文件名(绝对路径)
        /// </summary>
        /// <param name="cFileType"></param>
        /// <returns></returns>
        protected virtual string GetFileName(FileType cFileType)
        {
            // The name is the section number followed by whatever ZBBiaoshi holds after its first
            // underscore, or "XML" when it has none. Example: BiaoDuanNo "BD01" and ZBBiaoshi
            // "T_x.xml" give "BD01x.xml".
            string path = GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo;
            string zbname = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template_Info"].DefaultView[0]["ZBBiaoshi"].ToString();
            zbname = zbname.Contains("_") ? zbname.Substring(zbname.IndexOf("_") + 1) : "XML";
            path += zbname;

            // Upper-casing happens only in the PDF case: "BD01x.xml" becomes "BD01X.XML" and then
            // "BD01X.PDF".
            if (cFileType.ToString() == "PDF")
            {
                path = path.ToUpper().Replace("XML", "PDF");
            }
            return path;
        }
        /// <summary>
        /// 获取后缀名
        /// </summary>
        /// <param name="cFileType"></param>
        /// <returns></returns>
        protected virtual string GetHouZhui(FileType cFileType)
        {
            // Applies the same suffix rule as GetFileName but without the section number;
            // DownloadFile uses it to build its save-dialog filter.
            string path = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template_Info"].DefaultView[0]["ZBBiaoshi"].ToString();
            path = path.Contains("_") ? path.Substring(path.IndexOf("_") + 1) : "XML";
            if (cFileType.ToString() == "PDF")
            {
                path = path.ToUpper().Replace("XML", "PDF");
            }
            return path;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null yields
            // an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes the uploaded bill-of-quantities content for ClientGuid to WorkDir\TenderList.xml,
        /// or to TenderList.zip when only the Excel type exists, and returns false when neither
        /// exists. It also makes sure WorkDir\TEMP exists, because the click handler uses that
        /// folder as its output directory.
        /// </summary>
        protected bool CheckQDXML(out string path)
        {
            bool b = false;
            // path is set even when the method returns false, so callers must check the return
            // value before using it.
            path = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\TenderList.xml";
            string ph = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\TEMP";
            if (!Directory.Exists(ph))
            {
                Directory.CreateDirectory(ph);
            }
            string sql = @" select * from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlText(ClientGuid) + @"' and ClientType='" + GlobalParams.SF_清单文件XML + @"'";
            // The existence check runs first so the Content read below only happens when a
            // matching row is there.
            if (new DBHelper().Exists(sql))
            {
                sql = @" select Content from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlText(ClientGuid) + @"'  and ClientType='" + GlobalParams.SF_清单文件XML + @"'";

                byte[] obj = (byte[])new DBHelper().GetSingle(sql);
                File.WriteAllBytes(path, obj);
                b = true;
            }
            else
            {
                sql = @" select * from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlText(ClientGuid) + @"'  and ClientType='" + GlobalParams.SF_清单文件Excel + @"'";
                if (new DBHelper().Exists(sql))
                {
                    sql = @" select Content from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlText(ClientGuid) + @"'  and ClientType='" + GlobalParams.SF_清单文件Excel + @"'";
                    byte[] obj = (byte[])new DBHelper().GetSingle(sql);
                    // Replace is case-sensitive and matches the literal "\TenderList.xml" suffix
                    // set above.
                    path = path.Replace(".xml", ".zip");
                    File.WriteAllBytes(path, obj);

                    b = true;
                }
            }
            return b;
        }

        protected virtual void btnFinalCreate_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole run; the finally block re-enables it on
            // every exit, including early returns.
            this.btnFinalCreate.Enabled = false;
            try
            {
                // Any dialog result other than OK cancels generation before anything is checked.
                CAMode f = new CAMode();
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }


                bool show = true;
                // When the "Resource" setting is "1", both modification prompts below are skipped
                // and generation continues.
                if (BrivoFen.Bizlogic.Common.Frame_Config.GetConfigValue("Resource") == "1")
                {
                    show = false;
                }
                // Rows are ordered newest first, so after each RowFilter dv[0] is the latest
                // upload of that type.
                DataView dv = new DBHelper().Query_Table(@" select * from ZHGL_AttachInfo_YeWu where ClientGuid='" + SqlText(ClientGuid) + @"'  order by UploadDateTime desc ").DefaultView;
                dv.RowFilter = @" ClientType='" + GlobalParams.SF_清单文件PDF + @"' ";
                // With no PDF bill of quantities, the parent form reached through Tag is asked to
                // load its conversion view.
                if (dv.Count == 0)
                {
                    EpMsgBox.ShowInformation("预结果无清单文件PDF，请先上传和解析该文件再进行操作！");
                    (this.Tag as frmShengChengBDFile).LoaducFinalFileConvertInfo();
                    return;
                }
                else
                {
                    // A filetype other than "1" triggers the modification prompt; declining it
                    // returns to the conversion view.
                    if (Convert.ToString(dv[0]["filetype"]) != "1")
                    {
                        if (show && !EpMsgBox.ShowQuestion("检测到对清单文件进行了修改操作，当前生成的清单文件的格式将发生改变，如使用EPOINT-PBC之外的软件编辑进行该清单文件修改，可能会出现兼容问题。您还需要继续修改该类资料么？"))
                        {
                            (this.Tag as frmShengChengBDFile).LoaducFinalFileConvertInfo();
                            return;
                        }
                    }
                }


                // Setting a new RowFilter replaces the previous one on the same view.
                dv.RowFilter = @" ClientType='" + GlobalParams.SF_最高限价说明文件 + @"' ";
                if (dv.Count == 0)
                {
                    // Unlike the check above, this early return leaves the current view in place.
                    EpMsgBox.ShowInformation("预结果无最高限价说明文件PDF，请先上传和解析该文件再进行操作！");
                    return;
                }
                else
                {
                    if (Convert.ToString(dv[0]["filetype"]) != "1")
                    {
                        if (show && !EpMsgBox.ShowQuestion("检测到对最高限价说明文件进行了修改操作，当前生成的最高限价说明文件的格式将发生改变，如使用EPOINT-PBC之外的软件编辑进行该文件修改，可能会出现兼容问题。您还需要继续修改该类资料么？"))
                        {
                            (this.Tag as frmShengChengBDFile).LoaducFinalFileConvertInfo();
                            return;
                        }
                    }

                }

                // The progress bar uses a maximum of 100; the stages below report 10, 20, 30, 50,
                // 80 and 100.
                GlobalCache.Instance.OnInitProcessBar("生成最高限价", "正在生成", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.ProgressMax);
                GlobalCache.Instance.OnProcess("验证数字证书", 10);

                GlobalCache.Instance.OnProcess("文件处理中...", 20);

                CaCerInfo outCerInfo = BrivoFen.Bizlogic.ZBContext.Instance.ZtbCaExternalProxy.GetCertInfo(GlobalCache.Instance.CAType,
                    GlobalCache.Instance.Bid_KeyType, "", new Dictionary<string, string>()
            { 
                { "devicetype", "Key" }
            });
                // Any non-empty ErrorInfo from the certificate lookup stops generation after it is
                // shown.
                if (!string.IsNullOrEmpty(outCerInfo.ErrorInfo))
                {
                    MsgBox.ShowError(outCerInfo.ErrorInfo);
                    return;
                }

                SCFile.Instance.CheckAlvorioCAIsOK();

                GlobalCache.Instance.OnProcess("验证评标办法", 30);
                // Same TEMP folder that CheckQDXML creates; it is the working directory for both
                // the XML builder and CreateFinalFile.
                string th = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\TEMP";

                string clientpath = "";
                // The ZJGBanBen template value is lower-cased and stripped of "v" before parsing.
                // For example, "V3.1" becomes "3.1", which is at least 3.0, so the V30 builder
                // runs, while "2.5" picks the older one. The value must parse as at least
                // major.minor.
                if (CheckQDXML(out clientpath))
                {
                    //生成标段评标办法文件
                    if (new Version(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template_Info"].Rows[0]["ZJGBanBen"].ToString().ToLower().Replace("v", "")) >= new Version("3.0"))
                    {
                        SCFile.Instance.CreateBDPBZBxmlV30(GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, th, clientpath, ClientGuid, "");
                    }
                    else
                    {
                        SCFile.Instance.CreateBDPBZBxml(GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid, th, clientpath, ClientGuid, "");
                    }

                }
                else
                {
                    EpMsgBox.ShowError("生成时未发现前期上传的工程清单文件，请检查是否有遗漏操作");
                    return;
                }


                GlobalCache.Instance.OnProcess("文件处理中...", 50);

                //删除老的标书文件信息//插入新的标书文件信息
                ZHGL_AttachInfo_YeWu att = new ZHGL_AttachInfo_YeWu();
                att.ClientGuid = ClientGuid;//最高限价关联的GUID 
                // The extension of this name decides the extension of the cached copy built below.
                att.AttachFileName = this.GetFileName(cFileType);
                att.RowGuid = Guid.NewGuid().ToString();
                // The row and attachment share one new GUID.
                att.AttachGuid = att.RowGuid;
                att.UploadDateTime = DateTime.Now.ToString();
                att.ClientType = BrivoFen.Bizlogic.Component.GlobalParams.SF_最高限价;

                // llLastGenSavePath_Click rebuilds this same cache path to restore a missing saved
                // file.
                string path = System.Windows.Forms.Application.StartupPath + @"\Temp\" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The cache name is the file type's name plus the attachment's extension. For
                // example, cFileType PDF and "BD01X.PDF" give "PDF.PDF".
                string final = path + @"\" + cFileType.ToString() + Path.GetExtension(att.AttachFileName);
                if (File.Exists(final))
                {
                    // File.Copy below is called without overwrite, so an existing cache file would
                    // make it throw.
                    File.Delete(final);
                }
                //生成并获取租后文件
                string file = SCFile.Instance.CreateFinalFile(cFileType, th, "", att.AttachFileName);
                File.Copy(file, final);

                // A missing or zero-length result resets the progress bar and raises
                // EpToolException, which the catch below passes on unchanged.
                if (!File.Exists(file) || new FileInfo(file).Length == 0)
                {
                    GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.ProgressMax);
                    throw new EpToolException("文件生成失败", EpToolException.ExceptionType.Error);
                }

                GlobalCache.Instance.OnProcess("文件处理中...", 80);

                //添加标段最终文件标识。
                DB_ZHGL_AttachInfo_YeWu db = new DB_ZHGL_AttachInfo_YeWu();
                // Removing earlier rows of the same ClientGuid and ClientType before Add keeps a
                // single 最高限价 record per client.
                db.Delete(" ClientGuid='" + SqlText(ClientGuid) + "' and ClientType='" + att.ClientType + "'");
                db.Add(att);


                GlobalCache.Instance.OnProcess("处理完成", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.ProgressMax);

                // DownloadFile returns "" when nothing is saved; in that case no success message
                // is shown and the section record is left unchanged.
                string downPath = DownloadFile(ClientGuid, cFileType, final);
                if (downPath != "")
                {
                    EpMsgBox.ShowInformation("创建及下载成功！");
                    // The saved path and the current time are stored on the section record, then
                    // the labels are refreshed to show them.
                    BiaoDuanInfo bdef = new DB_BiaoDuanInfo().GetSingleModel();
                    //增加标段最终文件创建相关信息
                    bdef.BDLastGenDate = DateTime.Now;
                    bdef.BDLastGenSavePath = downPath;
                    new DB_BiaoDuanInfo().Update(bdef);
                    this.SetInfoAndLayout();
                }
            }
            catch (EpToolException ex)
            {
                // Tool exceptions go to the caller as they are; all other exceptions are logged,
                // reset the progress bar and are wrapped below.
                throw ex;
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("创建出错.", ex);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.ProgressMax);
                throw new EpToolException("创建出错.请联系管理员." + Environment.NewLine + ex.Message, EpToolException.ExceptionType.Error);
            }
            finally
            {
                this.btnFinalCreate.Enabled = true;
            }
        }

        /// <summary>
        /// 下载清单文件
        /// </summary>
        /// <param name="ClientGuid"></param>
        /// <param name="ClienType"></param>
        /// <param name="dpath"></param>
        /// <returns></returns>
        protected virtual string DownloadFile(string ClientGuid, BrivoFen.Bizlogic.Component.FileType ClienType, string dpath)
        {
            // The preferred source is the cached file at dpath. Without it, the stored 最高限价
            // content is read from the database. The method returns the chosen save path, or ""
            // when nothing is written.
            if (File.Exists(dpath))
            {
                SaveFileDialog f = new SaveFileDialog();
                f.Reset();
                f.CheckPathExists = true;
                // The default save name is the section number plus the cached file's extension,
                // for example "BD01.PDF".
                string filename = GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo + Path.GetExtension(dpath);
                f.FileName = filename;


                f.Filter = " files(*" + Path.GetExtension(dpath) + ")|*" + Path.GetExtension(dpath);
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Overwrites any file already at the chosen location.
                    File.Copy(dpath, f.FileName, true);
                    return f.FileName;
                }
            }
            //如果添加文件未生成XML，则查找电子标书
            else
            {
                DB_ZHGL_AttachInfo_YeWu ywDB = new DB_ZHGL_AttachInfo_YeWu();
                // Fallback path when the cached copy is missing: it requires a stored 最高限价 row for
                // this client.
                DataView dv = ywDB.Select(" ClientGuid='" + SqlText(ClientGuid) + "' and ClientType='" + GlobalParams.SF_最高限价 + "'");
                if (dv.Count > 0)
                {
                    SaveFileDialog f = new SaveFileDialog();
                    byte[] a = ywDB.GetContentByClientGuidClientType(ClientGuid, BrivoFen.Bizlogic.Component.GlobalParams.SF_最高限价);
                    // This filter uses the full suffix from GetHouZhui and the cfileType field
                    // rather than the ClienType parameter.
                    f.Filter = " files(*" + GetHouZhui(cfileType) + ")|*" + GetHouZhui(cfileType);

                    string filename = GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo + Path.GetExtension(dpath);
                    f.FileName = filename;
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string p = f.FileName;
                        if (File.Exists(p))
                        {
                            File.Delete(p);
                        }
                        File.WriteAllBytes(f.FileName, a);
                        return f.FileName;
                    }
                    else
                    {
                        // Cancelling the dialog in this path shows a warning and falls through to
                        // return "".
                        EpMsgBox.ShowWarning("请选择正确的文件保存路径!");
                    }
                }
            }
            return "";
        }

        private void ucFinalFileCreateInfo_Load(object sender, EventArgs e)
        {
            // Fills the labels as soon as the control loads.
            SetInfoAndLayout();
        }

        /// <summary>
        /// 设置相关信息
        /// </summary>
        public virtual void SetInfoAndLayout()
        {
            // ZBBiaoshi is passed to ReplaceName to produce the captions for the section, agent
            // and tenderer labels.
            string zbbiaoshi = Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template_Info"].Rows[0]["ZBBiaoshi"]);
            BiaoDuanInfo bdef = new DB_BiaoDuanInfo().GetSingleModel();

            SetLabelText(lbMoBan, "使用模板：" + GlobalCache.Instance.CurTemplate.TemplateName);
            SetLabelText(this.lbPrjName, "项目名称：" + bdef.ProjectName);
            SetLabelText(this.lbPrjNo, "项目编号：" + bdef.ProjectNo);
            SetLabelText(this.lbBDName, BrivoFen.Bizlogic.Common.ComFunction.ReplaceName("!标段名称!", zbbiaoshi) + "：" + bdef.BiaoDuanName);
            SetLabelText(this.lbBDNo, BrivoFen.Bizlogic.Common.ComFunction.ReplaceName("!标段编号!", zbbiaoshi) + "：" + bdef.BiaoDuanNo);
            SetLabelText(this.lblZBDL, BrivoFen.Bizlogic.Common.ComFunction.ReplaceName("!代理人名称!", zbbiaoshi) + "：" + bdef.DaiLiName);
            SetLabelText(this.lblDW, BrivoFen.Bizlogic.Common.ComFunction.ReplaceName("!招标人名称!", zbbiaoshi) + "：" + bdef.JianSheDanWei);
            // The date label keeps its empty designer text unless a non-empty last-generation date
            // is stored.
            if (bdef.BDLastGenDate != null)
            {
                if (bdef.BDLastGenDate.ToString() != "")
                {
                    this.lblLastGenDate.Text = "最后生成时间：" + bdef.BDLastGenDate.ToString();
                }
            }
            // The link holds the last save path; clicking it restores the file if needed and opens
            // Explorer on it.
            this.llLastGenSavePath.Text = bdef.BDLastGenSavePath;

        }
        /// <summary>
        /// 显示Label时对文本进行处理。当文本长度超过容器宽度时，进行浮动提示。
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="text"></param>
        public void SetLabelText(Label lbl, string text)
        {
            // The tooltip carries the full text, because these labels use AutoEllipsis and can be
            // cut off.
            lbl.Text = text;
            toolTip.SetToolTip(lbl, text);
        }

        private void ucFinalFileCreateInfo_SizeChanged(object sender, EventArgs e)
        {
            // Centres the button horizontally within the panel and keeps its vertical position.
            Point p = new Point();
            p.X = this.panelInfoCreate.Location.X + (this.panelInfoCreate.Width - this.btnFinalCreate.Width) / 2;
            p.Y = this.btnFinalCreate.Location.Y;
            this.btnFinalCreate.Location = p;
        }

        private void llLastGenSavePath_Click(object sender, EventArgs e)
        {
            // A missing saved file is first re-copied from the Temp cache named as in
            // btnFinalCreate_Click; File.Copy throws if that cache file is gone too.
            if (!File.Exists(this.llLastGenSavePath.Text))
            {
                File.Copy(System.Windows.Forms.Application.StartupPath + @"\Temp\" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo + @"\" + this.cFileType.ToString() + Path.GetExtension(this.llLastGenSavePath.Text), this.llLastGenSavePath.Text);
            }
            // The "/Select," argument makes Explorer open the folder with the file highlighted.
            System.Diagnostics.Process.Start("Explorer.exe", @"/Select, " + this.llLastGenSavePath.Text);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the button and the tooltip, so disposing it releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: info labels are stacked 27 pixels apart inside a group box docked to
        /// the top, with the button below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelInfoCreate = new System.Windows.Forms.Panel();
            this.gpBDInfo = new System.Windows.Forms.GroupBox();
            this.llLastGenSavePath = new System.Windows.Forms.LinkLabel();
            this.lblLastGenDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbPrjName = new System.Windows.Forms.Label();
            this.lbPrjNo = new System.Windows.Forms.Label();
            this.lbMoBan = new System.Windows.Forms.Label();
            this.lbBDNo = new System.Windows.Forms.Label();
            this.lbBDName = new System.Windows.Forms.Label();
            this.lblZBDL = new System.Windows.Forms.Label();
            this.lblDW = new System.Windows.Forms.Label();
            this.btnFinalCreate = new Alvorio.CtlSkin.EpButton(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelInfoCreate.SuspendLayout();
            this.gpBDInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfoCreate
            // 
            this.panelInfoCreate.BackColor = System.Drawing.Color.White;
            this.panelInfoCreate.Controls.Add(this.gpBDInfo);
            this.panelInfoCreate.Controls.Add(this.btnFinalCreate);
            this.panelInfoCreate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfoCreate.Location = new System.Drawing.Point(0, 0);
            this.panelInfoCreate.Name = "panelInfoCreate";
            this.panelInfoCreate.Size = new System.Drawing.Size(1127, 401);
            this.panelInfoCreate.TabIndex = 11;
            // 
            // gpBDInfo
            // 
            this.gpBDInfo.Controls.Add(this.llLastGenSavePath);
            this.gpBDInfo.Controls.Add(this.lblLastGenDate);
            this.gpBDInfo.Controls.Add(this.label2);
            this.gpBDInfo.Controls.Add(this.lbPrjName);
            this.gpBDInfo.Controls.Add(this.lbPrjNo);
            this.gpBDInfo.Controls.Add(this.lbMoBan);
            this.gpBDInfo.Controls.Add(this.lbBDNo);
            this.gpBDInfo.Controls.Add(this.lbBDName);
            this.gpBDInfo.Controls.Add(this.lblZBDL);
            this.gpBDInfo.Controls.Add(this.lblDW);
            this.gpBDInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpBDInfo.Font = new System.Drawing.Font(this.Font.FontFamily, 9.5F);
            this.gpBDInfo.Location = new System.Drawing.Point(0, 0);
            this.gpBDInfo.Name = "gpBDInfo";
            this.gpBDInfo.Size = new System.Drawing.Size(1127, 295);
            this.gpBDInfo.TabIndex = 10;
            this.gpBDInfo.TabStop = false;
            this.gpBDInfo.Text = "";
            // 
            // llLastGenSavePath
            // 
            this.llLastGenSavePath.AutoSize = true;
            this.llLastGenSavePath.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.llLastGenSavePath.Location = new System.Drawing.Point(135, 246);
            this.llLastGenSavePath.Name = "llLastGenSavePath";
            this.llLastGenSavePath.Size = new System.Drawing.Size(11, 12);
            this.llLastGenSavePath.TabIndex = 26;
            this.llLastGenSavePath.TabStop = true;
            this.llLastGenSavePath.Text = "";
            this.llLastGenSavePath.Click += new System.EventHandler(this.llLastGenSavePath_Click);
            // 
            // lblLastGenDate
            // 
            this.lblLastGenDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastGenDate.AutoEllipsis = true;
            this.lblLastGenDate.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lblLastGenDate.Location = new System.Drawing.Point(26, 219);
            this.lblLastGenDate.Name = "lblLastGenDate";
            this.lblLastGenDate.Size = new System.Drawing.Size(1095, 12);
            this.lblLastGenDate.TabIndex = 24;
            this.lblLastGenDate.Text = "";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.label2.Location = new System.Drawing.Point(26, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1095, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "";
            // 
            // lbPrjName
            // 
            this.lbPrjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPrjName.AutoEllipsis = true;
            this.lbPrjName.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lbPrjName.Location = new System.Drawing.Point(26, 30);
            this.lbPrjName.Name = "lbPrjName";
            this.lbPrjName.Size = new System.Drawing.Size(1095, 12);
            this.lbPrjName.TabIndex = 18;
            this.lbPrjName.Text = "项目名称：";
            // 
            // lbPrjNo
            // 
            this.lbPrjNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPrjNo.AutoEllipsis = true;
            this.lbPrjNo.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lbPrjNo.Location = new System.Drawing.Point(26, 57);
            this.lbPrjNo.Name = "lbPrjNo";
            this.lbPrjNo.Size = new System.Drawing.Size(1095, 12);
            this.lbPrjNo.TabIndex = 17;
            this.lbPrjNo.Text = "项目编号：";
            this.lbPrjNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMoBan
            // 
            this.lbMoBan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMoBan.AutoEllipsis = true;
            this.lbMoBan.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lbMoBan.Location = new System.Drawing.Point(26, 84);
            this.lbMoBan.Name = "lbMoBan";
            this.lbMoBan.Size = new System.Drawing.Size(1095, 12);
            this.lbMoBan.TabIndex = 21;
            this.lbMoBan.Text = "";
            // 
            // lbBDNo
            // 
            this.lbBDNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBDNo.AutoEllipsis = true;
            this.lbBDNo.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lbBDNo.Location = new System.Drawing.Point(26, 111);
            this.lbBDNo.Name = "lbBDNo";
            this.lbBDNo.Size = new System.Drawing.Size(1095, 12);
            this.lbBDNo.TabIndex = 20;
            this.lbBDNo.Text = "";
            // 
            // lbBDName
            // 
            this.lbBDName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBDName.AutoEllipsis = true;
            this.lbBDName.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lbBDName.Location = new System.Drawing.Point(26, 138);
            this.lbBDName.Name = "lbBDName";
            this.lbBDName.Size = new System.Drawing.Size(1095, 12);
            this.lbBDName.TabIndex = 19;
            this.lbBDName.Text = "";
            // 
            // lblZBDL
            // 
            this.lblZBDL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZBDL.AutoEllipsis = true;
            this.lblZBDL.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lblZBDL.Location = new System.Drawing.Point(26, 165);
            this.lblZBDL.Name = "lblZBDL";
            this.lblZBDL.Size = new System.Drawing.Size(1095, 12);
            this.lblZBDL.TabIndex = 22;
            this.lblZBDL.Text = "";
            // 
            // lblDW
            // 
            this.lblDW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDW.AutoEllipsis = true;
            this.lblDW.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);
            this.lblDW.Location = new System.Drawing.Point(26, 192);
            this.lblDW.Name = "lblDW";
            this.lblDW.Size = new System.Drawing.Size(1095, 12);
            this.lblDW.TabIndex = 23;
            this.lblDW.Text = "";
            // 
            // btnFinalCreate
            // 
            this.btnFinalCreate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFinalCreate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnFinalCreate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnFinalCreate.BorderColor = System.Drawing.Color.Transparent;
            this.btnFinalCreate.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnFinalCreate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinalCreate.DownBack = null;
            this.btnFinalCreate.DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            this.btnFinalCreate.FadeGlow = false;
            this.btnFinalCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinalCreate.Font = new System.Drawing.Font(this.Font.FontFamily, 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFinalCreate.ForeColor = System.Drawing.Color.White;
            this.btnFinalCreate.IsDrawBorder = false;
            this.btnFinalCreate.IsDrawGlass = false;
            this.btnFinalCreate.Location = new System.Drawing.Point(483, 328);
            this.btnFinalCreate.MouseBack = null;
            this.btnFinalCreate.MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnFinalCreate.Name = "btnFinalCreate";
            this.btnFinalCreate.NormlBack = null;
            this.btnFinalCreate.Radius = 4;
            this.btnFinalCreate.Size = new System.Drawing.Size(160, 41);
            this.btnFinalCreate.TabIndex = 8;
            this.btnFinalCreate.Text = "";
            this.btnFinalCreate.UseVisualStyleBackColor = true;
            this.btnFinalCreate.Click += new System.EventHandler(this.btnFinalCreate_Click);
            // 
            // ucBDFinalFileCreateInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInfoCreate);
            this.Name = "ucBDFinalFileCreateInfo";
            this.Size = new System.Drawing.Size(1127, 401);
            this.Load += new System.EventHandler(this.ucFinalFileCreateInfo_Load);
            this.SizeChanged += new System.EventHandler(this.ucFinalFileCreateInfo_SizeChanged);
            this.panelInfoCreate.ResumeLayout(false);
            this.gpBDInfo.ResumeLayout(false);
            this.gpBDInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
