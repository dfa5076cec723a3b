/*
 * Before a template is used, this dialog looks up one template version on the update web service.
 * It shows that version's number and note, may compare it with the version stored in the local
 * database, and downloads the version's .jzb and .xml files into the local template folder. All of
 * this work starts in the Shown handler. The handler takes the code and version GUID from the
 * constructor or from base.param, calls GetTempInfo, and then calls UpdateTemp, which calls
 * DownLoad once for each file. DialogResult becomes OK only after both downloads succeed.
 */
namespace BrivoFen.UI
{
    using CCWin.SkinControl;
    using AlvorioWinLib.Common;
    using BrivoFen.Bizlogic;
    using BrivoFen.Bizlogic.Common;
    using BrivoFen.Bizlogic.Component;
    using Alvorio.CtlSkin;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml;

    public class frmGetTempBeforeCreate : BaseForm
    {
        private IContainer components;
        private Label label2;
        private Label label3;
        private EpProgressBar progressBar;
        private Label lblTempName;
        private Label lblTempVersion;
        private RichTextBox rtxtNote;
        private string UseZbTempCode;
        /// <summary>
        /// Serves as the key for the web-service lookup, the key for the database version query,
        /// and the base name of both downloaded files.
        /// </summary>
        private string VersionGuid;
        /// <summary>
        /// Built from the UpdateTempUrl config value; DownLoad derives its file URL from that same
        /// value.
        /// </summary>
        private UpdateZBTemplate httpWs;
        private Timer timerShow;

        public frmGetTempBeforeCreate(string UseZbTempCode, string VersionGuid)
        {
            this.VersionGuid = "";
            this.UseZbTempCode = "";
            this.httpWs = new UpdateZBTemplate(Frame_Config.GetConfigValue("UpdateTempUrl"));
            this.UseZbTempCode = UseZbTempCode;
            this.VersionGuid = VersionGuid;
            this.InitializeComponent();
        }

        /// <summary>
        /// Leaves the code and GUID empty, so they must come from base.param, which Shown reads
        /// when it holds entries.
        /// </summary>
        public frmGetTempBeforeCreate()
        {
            this.VersionGuid = "";
            this.UseZbTempCode = "";
            this.httpWs = new UpdateZBTemplate(Frame_Config.GetConfigValue("UpdateTempUrl"));
            this.InitializeComponent();
        }

        private bool UpdateTemp()
        {
            // The files go into a subfolder of the template directory named after the template
            // code, created before any download starts.
            string strClientFilePath = FileOpi.GetTemplateDir() + @"\" + this.UseZbTempCode;
            FileOpi.CreateDir(strClientFilePath, false);
            try
            {
                // The .jzb file is fetched first; if it fails, the .xml file is never requested,
                // and the error is logged and shown instead of thrown.
                this.DownLoad(strClientFilePath, this.VersionGuid + ".jzb");
                this.DownLoad(strClientFilePath, this.VersionGuid + ".xml");
            }
            catch (Exception ee)
            {
                GlobalCache.Instance.Log.Error("更新模板失败", ee);
                MsgBox.ShowError("更新模板失败：" + ee.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Streams one file into a GUID-named scratch file in the target folder and then copies it
        /// over the real name. A partial read therefore never replaces an existing template file.
        /// </summary>
        private string DownLoad(string strClientFilePath, string fileName)
        {
            string closeFlag = "";
            this.progressBar.Minimum = 0;
            this.progressBar.Value = 0;
            this.progressBar.Maximum = 100;
            // The file URL is the UpdateTempUrl value with "service/updatezbtemplate.asmx"
            // replaced by "Temp/", followed by the file name.
            HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(Frame_Config.GetConfigValue("UpdateTempUrl").Replace("service/updatezbtemplate.asmx", "Temp/") + fileName)).GetResponse();
            long totalLength = response.ContentLength;
            string curFileName = strClientFilePath + @"\" + Guid.NewGuid().ToString();
            File.Create(curFileName).Close();
            int BufSize = 0x19000;
            long readLength = 0L;
            long RealPercent = (readLength * ((long)100L)) / totalLength;
            Stream stream = response.GetResponseStream();
            stream.ReadTimeout = 0x1388;
            int b = 0;
            byte[] buffer = new byte[BufSize];
            FileStream stream2 = new FileStream(curFileName, System.IO.FileMode.Open, System.IO.FileAccess.Write);
            stream2.Position = 0L;
            try
            {
                while (true)
                {
                    b = stream.Read(buffer, 0, buffer.Length);
                    if (b == 0)
                    {
                        break;
                    }
                    stream2.Write(buffer, 0, b);
                    readLength += b;
                    // Percent uses integer division: for a 204800-byte file, the first chunk gives
                    // 102400*100/204800 = 50, and the second gives 100.
                    RealPercent = (readLength * ((long)100L)) / totalLength;
                    this.progressBar.Value = (int)RealPercent;
                }
                closeFlag = "1";
            }
            catch (Exception exception)
            {
                // Any read or write error reaches UpdateTemp, which reports it; the finally block
                // still closes the scratch file.
                throw exception;
            }
            finally
            {
                stream2.Close();
            }

            Application.DoEvents();
            if (File.Exists(curFileName))
            {
                // Overwrites any earlier copy of the file, then removes the scratch file.
                File.Copy(curFileName, strClientFilePath + @"\" + fileName, true);
                File.Delete(curFileName);
            }
            // Any failure throws before this point, so a normal return always yields "1".
            return closeFlag;
        }

        private void frmGetTempBeforeCreate_Shown(object sender, EventArgs e)
        {
          
            // Set first so that any early return or exception leaves the result as Cancel.
            this.DialogResult = DialogResult.Cancel;
            // "TemplateName" is read from param only when param holds entries.
            this.TitleText = "查找模板 " + (base.param.Count != 0 ? base.param["TemplateName"].ToString() : "");
            Application.DoEvents();
            if (base.param.Count != 0)
            {
                this.UseZbTempCode = base.param["TempCode"].ToString();
                this.VersionGuid = base.param["VersionGuid"].ToString();
            }
            try
            {
                string result;
                XmlNode node;
                XmlNode node2;
                XmlNode node3;
                try
                {
                    result =httpWs.GetTempInfo(VersionGuid);
                    ServicePointManager.Expect100Continue = false;
                }
                catch (Exception ee)
                {
                    string errorMsg = ee.Message;
                    GlobalCache.Instance.Log.Error("更新模板失败",ee);
                    // A connection failure is reported as "template not found" rather than as a
                    // network error.
                    errorMsg = errorMsg.Replace("无法连接到远程服务器", "未找到该模板,请与开发人员联系。");
                    MsgBox.ShowError("未找到该模板：" + errorMsg);
                    return;
                }

                // An empty reply means the service has no such version.
                if (result == "")
                {
                    throw new EpToolException("未找到该模板，请与开发人员联系。", EpToolException.ExceptionType.WARN);
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(result);                
                node = doc.SelectSingleNode("Template/TemplateName");
                this.lblTempName.Text = node.InnerText.Replace("\r\n", "").Trim();
                node2 = doc.SelectSingleNode("Template/TemplateVersion");
                this.lblTempVersion.Text = node2.InnerText.Replace("\r\n", "").Trim();
                node3 = doc.SelectSingleNode("Template/TemplateNote");
                this.rtxtNote.Text = node3.InnerText.Replace("\r\n", "").Trim();
                // The database comparison is skipped when the current template's code is listed in
                // the VerTemplateCode setting.
                if (NeedCheckVerTemplateCode(AppSetting.ConfigGetValue("VerTemplateCode")))
                {
                    // Single quotes in the GUID are doubled so it stays one SQL string literal.
                    string newVersion = new DBHelper(0).GetSingle("SELECT TOP 1 TemplateVersion FROM CFG_TemplateBaseInfo WHERE TemplateVersionGUID = '" + (this.VersionGuid ?? "").Replace("'", "''") + "'").ToString();
                    // A negative comparison between the service version and the stored version
                    // stops the process before anything is downloaded.
                    if (ComFunction.CompareVersion(this.lblTempVersion.Text, newVersion) < 0)
                    {
                        throw new EpToolException("当前软件版本过低，请与管理员联系。", EpToolException.ExceptionType.ERROR);
                    }
                }
                if (this.UpdateTemp())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Returns false only when the current template code equals the whole setting or one of its
        /// ★-separated parts. For example, "A★B" with current code "B" gives false, and "C" gives
        /// true. An empty setting always requires the check.
        /// </summary>
        private bool NeedCheckVerTemplateCode(string TemplateCode)
        {
            if (string.IsNullOrEmpty(TemplateCode))
            {
                return true;
            }
            if (TemplateCode.Contains("★"))
            {
                string[] tempcodes = TemplateCode.Split('★');
                
                foreach (string t in tempcodes)
                {
                    if (t.Equals(GlobalCache.Instance.CurTemplate.TemplateCode))
                    {
                        return false;
                    }
                }
            }
            if (TemplateCode.Equals(GlobalCache.Instance.CurTemplate.TemplateCode))
            {
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// lblTempName is created hidden, so the name parsed in Shown is stored but not displayed;
        /// the title shows the name from param instead.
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
            this.label2.Text = "名    称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "版本说明：";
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
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TitleText = "";
            this.Shown += new System.EventHandler(this.frmGetTempBeforeCreate_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
