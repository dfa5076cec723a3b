/*
 * Downloads one template version before a document is created, and shows the download progress in
 * a small dialog. When the form is shown, it takes the template code and version GUID from its
 * constructor, or from the inherited param dictionary when that has entries. It then asks the
 * template web service for an XML description of that version and displays the version and note.
 * Next it compares the service's version with the one stored locally in ZBGL_ZtbFileVersion. Only
 * if the service version is not lower does UpdateTemp fetch the .zip and .xml files named after
 * the GUID, and only a completed pair of downloads turns the result from Cancel into OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Charge;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.UIComponent;
using BrivoFen.UI.MIREVEX.cn.com.crc.galvaza1;
using UpdateZBTemplate = BrivoFen.UI.MIREVEX.cn.com.crc.galvaza1.UpdateZBTemplate;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Timer = System.Windows.Forms.Timer;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The form's DialogResult carries the outcome: OK after both files arrive, Cancel on any early
    /// return or exception.
    /// </summary>
    [ZBUIAttribute(true)]
    public class frmGetTempBeforeCreate : BaseForm
    {
        private IContainer components;
        private Label label2;
        private Label label3;
        private EpProgressBar progressBar;
        private Label lblTempName;
        private Label lblTempVersion;
        private RichTextBox rtxtNote;
        private Timer timerShow;
        /// <summary>
        /// 版本的GUID
        /// </summary>
        private string VersionGuid = "";
        /// <summary>
        /// 模板编码
        /// </summary>
        private string UseZbTempCode = "";

        /// <summary>
        /// Stores the code and GUID before the controls are built; the Shown handler replaces them
        /// if param has entries.
        /// </summary>
        public frmGetTempBeforeCreate(string UseZbTempCode, string VersionGuid)
        {
            this.UseZbTempCode = UseZbTempCode;
            this.VersionGuid = VersionGuid;
            InitializeComponent();
        }
        /// <summary>
        /// Leaves the code and GUID empty, so they have to come through param, which the Shown
        /// handler reads.
        /// </summary>
        public frmGetTempBeforeCreate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the per-template folder and downloads the zip and then the xml into it. Any
        /// exception from either download is logged and shown, and the method returns false; a
        /// failure on the zip means the xml is never requested.
        /// </summary>
        private bool UpdateTemp()
        {
            // For a code "T1" this gives the template directory followed by "\T1", and every file
            // name for that code lands in that folder.
            string TempPath = FileOpi.GetTemplateDir() + "\\" + UseZbTempCode;
            FileOpi.CreateDir(TempPath, false);
            try
            {
                DownLoad(TempPath, VersionGuid + ".zip");
                DownLoad(TempPath, VersionGuid + ".xml");
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("更新模板网络出现异常", ex);
                MsgBox.ShowError("更新模板网络出现异常：" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// strClientFilePath 客户端文件保存路径(如：D:\\tem\\\)
        /// fileName 请求文件名称(带后缀)
        /// </summary>
        /// <param name="strClientFilePath"></param>
        /// <param name="fileName"></param>
        private string DownLoad(string strClientFilePath, string fileName)
        {
            // Streams one server file into the client folder and returns "Successful !". Read,
            // write and copy errors propagate to UpdateTemp, which turns them into a false result.
            string infoText = "DownLoading...";
            ((ProgressBar)this.progressBar).Minimum = 0;
            ((ProgressBar)this.progressBar).Value = 0;
            ((ProgressBar)this.progressBar).Maximum = 100;
            // The file URL comes from the service URL by swapping its
            // "AlvorioZBMB/UpdateZBTemplate.asmx" tail for "ZBTemplate/" and appending the name,
            // so ".../AlvorioZBMB/UpdateZBTemplate.asmx" with "g.zip" becomes
            // ".../ZBTemplate/g.zip".
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Frame_Config.GetConfigValue("T_ZBTemplateService_Url").Replace("AlvorioZBMB/UpdateZBTemplate.asmx", "ZBTemplate/") + fileName);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            long totalLength = response.ContentLength;
            // Bytes go first to a file named by a fresh GUID and are copied to the real name only
            // after the loop ends, so an exception mid-stream leaves any existing file of that
            // name untouched.
            string TempFilePathFile = strClientFilePath + "\\" + Guid.NewGuid();
            FileStream fileStrem = File.Create(TempFilePathFile);
            fileStrem.Close();

            // Reads in 100 KB chunks, and each read waits at most five seconds.
            int bufferSize = 102400;
            long numOfReaded = 0;
            double pos = numOfReaded * 100 / totalLength;
            Stream ns = response.GetResponseStream();
            ns.ReadTimeout = 5000;
            int iDataLen = 0;
            byte[] nbytes = new byte[bufferSize];
            FileStream nfs = new FileStream(TempFilePathFile, FileMode.Open, FileAccess.Write);
            nfs.Position = 0;
            try
            {
                while (true)
                {
                    iDataLen = ns.Read(nbytes, 0, nbytes.Length);

                    if (iDataLen == 0) break;
                    nfs.Write(nbytes, 0, iDataLen);
                    numOfReaded += iDataLen;
                    // The percentage uses long integer arithmetic before it is stored, e.g. 51200
                    // of 204800 bytes gives 25, and 204799 of 204800 gives 99.
                    pos = numOfReaded * 100 / totalLength;
                    ((ProgressBar)this.progressBar).Value = (int)pos;
                }
                infoText = "Successful !";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                nfs.Close();
            }
            // Lets the window process pending messages so the bar can repaint before the copy.
            Application.DoEvents();
            if (File.Exists(TempFilePathFile))
            {
                // Overwrites any earlier copy of the same name, then removes the temporary GUID
                // file.
                File.Copy(TempFilePathFile, strClientFilePath + "\\" + fileName, true);
                File.Delete(TempFilePathFile);
            }

            return infoText;
        }

        /// <summary>
        /// Runs the whole fetch once the dialog is visible, so progress and labels can be seen
        /// while it works.
        /// </summary>
        private void frmGetTempBeforeCreate_Shown(object sender, EventArgs e)
        {
            // Set first so that every return or rethrown exception below ends with Cancel; only a
            // successful UpdateTemp changes it.
            DialogResult = DialogResult.Cancel;
            // Reads the name from param only when param has values.
            if (this.param.Count != 0)
                this.Text = "获取模板--" + param["UseZbTempName"].ToString();
            Application.DoEvents();

            // Values from param take precedence over those given to the constructor.
            if (this.param.Count != 0)
            {
                UseZbTempCode = param["UseZbTempCode"].ToString();
                VersionGuid = param["VersionGuid"].ToString();
            }

            try
            {
                string remInfo = "";
                try
                {
                    // A failure talking to the service is logged and shown with a partly
                    // translated message, and the form keeps Cancel.
                    UpdateZBTemplate wsOpt = new UpdateZBTemplate();
                    wsOpt.Url = Frame_Config.GetConfigValue("T_ZBTemplateService_Url");
                    remInfo = wsOpt.GetTempInfo(VersionGuid);
                    // Turns off the Expect: 100-continue handshake process-wide for later HTTP
                    // requests, such as the downloads that follow.
                    ServicePointManager.Expect100Continue = false;
                }

                catch (Exception ex)
                {
                    GlobalCache.Instance.Log.Error("更新模板失败，请检测网络连接是否正常", ex);
                    string emsg = ex.Message;
                    emsg = emsg.Replace("The remote name could not be resolved", "无法解析此远程名称");
                    MsgBox.ShowError("更新模板失败，请检测网络连接是否正常：" + emsg);
                    return;
                }

                // An empty answer means the service does not offer this template, and it is raised
                // as a check exception.
                if (remInfo == "")
                {
                    throw new EpToolException("配置错误，模板库不提供此模板下载！", EpToolException.ExceptionType.CheckException);
                }
                XmlDocument tmpXinfo = new XmlDocument();
                tmpXinfo.LoadXml(remInfo);

                // The answer must be a templateinfo root holding TempRarMD5, Remark, Version and
                // Note, because InnerText is read from each node without a null check.
                XmlNode node2 = tmpXinfo.SelectSingleNode("/templateinfo/TempRarMD5");
                node2.InnerText.Replace("\n", "").Trim();
                XmlNode node3 = tmpXinfo.SelectSingleNode("/templateinfo/Remark");
                this.lblTempName.Text = node3.InnerText.Replace("\n", "").Trim();//模板名称
                XmlNode node4 = tmpXinfo.SelectSingleNode("/templateinfo/Version");
                this.lblTempVersion.Text = node4.InnerText.Replace("\n", "").Trim();//模板版本
                XmlNode node5 = tmpXinfo.SelectSingleNode("/templateinfo/Note");
                this.rtxtNote.Text = node5.InnerText.Replace("\n", "").Trim();//模板说明

                //服务器版本比本地版本低
                string str_VersionNO = new DBHelper(0).GetSingle("Select [Version] From ZBGL_ZtbFileVersion Where FileVersionGuid='" + VersionGuid.Replace("'", "''") + "' ").ToString();
                // A negative comparison means the service's version is older than the locally
                // recorded one, e.g. "1.2" against "1.3", which stops the download with an error.
                if (ComFunction.CompareVersion(this.lblTempVersion.Text, str_VersionNO) < 0)
                    throw new EpToolException("服务器版本配置异常，请联系系统管理员！", EpToolException.ExceptionType.NormalException);

                // The download runs only after the version check has passed.
                if (UpdateTemp())
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Disposes the designer container, which owns the progress bar and timer, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout and wires the Shown handler that starts all of the work above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar = new Alvorio.CtlSkin.EpProgressBar(this.components);
            this.lblTempName = new System.Windows.Forms.Label();
            this.lblTempVersion = new System.Windows.Forms.Label();
            this.rtxtNote = new System.Windows.Forms.RichTextBox();
            this.timerShow = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.progressBar);
            this.pnlMain.Controls.Add(this.rtxtNote);
            this.pnlMain.Controls.Add(this.lblTempVersion);
            this.pnlMain.Controls.Add(this.lblTempName);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Size = new System.Drawing.Size(440, 40);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "启用版本：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "模板备注：";
            // 
            // progressBar
            // 
            this.progressBar.Back = null;
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarBack = null;
            this.progressBar.BarRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.progressBar.ForeColor = System.Drawing.Color.Red;
            this.progressBar.FormatString = "";
            this.progressBar.Location = new System.Drawing.Point(12, 15);
            this.progressBar.Name = "progressBar";
            this.progressBar.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.progressBar.Size = new System.Drawing.Size(421, 12);
            this.progressBar.TabIndex = 3;
            // 
            // lblTempName
            // 
            this.lblTempName.Location = new System.Drawing.Point(79, 15);
            this.lblTempName.Name = "lblTempName";
            this.lblTempName.Size = new System.Drawing.Size(250, 15);
            this.lblTempName.TabIndex = 6;
            this.lblTempName.Visible = false;
            // 
            // lblTempVersion
            // 
            this.lblTempVersion.Location = new System.Drawing.Point(79, 49);
            this.lblTempVersion.Name = "lblTempVersion";
            this.lblTempVersion.Size = new System.Drawing.Size(250, 18);
            this.lblTempVersion.TabIndex = 6;
            // 
            // rtxtNote
            // 
            this.rtxtNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.rtxtNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtNote.Location = new System.Drawing.Point(81, 86);
            this.rtxtNote.Name = "rtxtNote";
            this.rtxtNote.ReadOnly = true;
            this.rtxtNote.Size = new System.Drawing.Size(355, 77);
            this.rtxtNote.TabIndex = 7;
            this.rtxtNote.Text = "";
            // 
            // frmGetTempBeforeCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(448, 73);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmGetTempBeforeCreate";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "获取模板";
            this.TitleText = "获取模板";
            this.Shown += new System.EventHandler(this.frmGetTempBeforeCreate_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
