/*
 * Adds template-picking and C2P contract-sync features to the base document-edit form. The chosen
 * Word or PDF file is converted to PDF and both copies are stored through ProjectFileInfo: the
 * original under the menu's FileCode and the PDF under FileCode + "pdf". The PDF is then shown in
 * basePdf. For C2P, GetC2PToken must succeed first, because it fills the login and token fields
 * that GetC2PContractTemplate and DownloadAttachment read. Downloaded files are then stored as
 * attachments through SaveAttachment and ToDB. Edit, delete, import and export override the base
 * toolbar handlers and reuse the same FileCode/ClientGuid keys.
 */
using Alvorio.Client.Config;
using AlvorioCaDotNet;
using AlvorioPlugin.Zhaobgg.Model;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using static BrivoFen.Bizlogic.ZBContext;
using BrivoFen.UI.MIREVEX;
using log4net;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Subclass that rebuilds the inherited toolStrip2 and overrides its Shown, Export, Import,
    /// Delete and Edit handlers. The replacements work on the two stored records of the current
    /// FileCode and ClientGuid.
    /// </summary>
    [ZBUI(true)]
    public class frmDocCanEdit : BrivoFen.UI.frmDocCanEdit
    {
        /// <summary>
        /// Set from the C2P login dialog in GetC2PToken and passed to the HRC2P template request.
        /// </summary>
        string loginID;
        /// <summary>
        /// Password from the same login dialog; it is kept here but only used within GetC2PToken.
        /// </summary>
        string loginPWD;
        /// <summary>
        /// Null until GetC2PToken gets both tokens; GetC2PContractTemplate sends it with loginID.
        /// </summary>
        string c2pToken = null;
        /// <summary>
        /// OC access token, null until login succeeds; each attachment download in
        /// DownloadAttachment sends it.
        /// </summary>
        string octoken = null;

        /// <summary>
        /// Runs the base Shown logic first, then adds the template button for only three menu
        /// names. TrimEnd lets a name with trailing spaces, such as "技术规范  ", still match.
        /// toolBtnEdit_Click calls this handler again after saving.
        /// </summary>
        protected override void frmDocCanEdit_Shown(object sender, EventArgs e)
        {
            base.frmDocCanEdit_Shown(sender, e);
            if (param["MenuName"].ToString().TrimEnd() == "合同条款" || param["MenuName"].ToString().TrimEnd() == "工程概况及技术条件要求" || param["MenuName"].ToString().TrimEnd() == "技术规范")
            {
                // AddSelectbtn clears the strip before refilling it, so running Shown again leaves
                // one select button rather than two.
                this.AddSelectbtn();
            }
          
        }
        /// <summary>
        /// 自定义标段新加模板选择按钮
        /// </summary>
        public void AddSelectbtn()
        {
            // A new button and separator are made on each call; the old ones are dropped by the
            // Clear below, together with their Click wiring.
            ToolStripButton toolSelect = new ToolStripButton();
            ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();

            toolSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolSelect.Name = "tsbSelect";
            toolSelect.Size = new System.Drawing.Size(93, 22);
            toolSelect.Text = "挑选模板";
            toolSelect.Click += new System.EventHandler(this.toolSelect_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // The strip is emptied and refilled with the inherited items in a fixed order. The new
            // button and separator go just before toolStripLabel1, so any other item the base form
            // had put on the strip is removed.
            toolStrip2.Items.Clear();
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnImport,
            this.toolStripSeparator1,
            this.toolBtnExport,
            this.toolStripSeparator3,
            this.toolBtnEdit,
            this.toolStripSeparator2,
            this.tsbDelete,
            this.toolStripSeparator4,
            toolSelect,
            toolStripSeparator5,
            this.toolStripLabel1});
        }
        /// <summary>
        /// 自定义标段新加C2P合同同步与跳转按钮
        /// </summary>
        public void AddC2PAgreementbtn()
        {
            // Same rebuild as AddSelectbtn, but the sync and jump buttons go right after the
            // import button. The strip's location, padding, size (1076x28) and tab index are also
            // reset.
            ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripButton toolBtnC2PAggreement = new ToolStripButton();
            ToolStripSeparator toolStripSeparator6 = new ToolStripSeparator();

            toolBtnC2PAggreement.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolBtnC2PAggreement.ImageTransparentColor = Color.Magenta;
            toolBtnC2PAggreement.Name = "toolBtnC2PAggreement";
            toolBtnC2PAggreement.Size = new Size(82, 21);
            toolBtnC2PAggreement.Text = "同步C2P合同";
            toolBtnC2PAggreement.Click += new EventHandler(this.toolBtnC2PAggreement_Click);
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 24);
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 24);

            ToolStripButton toolBtnJumC2PSystem = new ToolStripButton();
            toolBtnJumC2PSystem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolBtnJumC2PSystem.ImageTransparentColor = Color.Magenta;
            toolBtnJumC2PSystem.Name = "toolBtnJumC2P";
            toolBtnJumC2PSystem.Size = new Size(82, 21);
            toolBtnJumC2PSystem.Text = "跳转C2P系统";
            toolBtnJumC2PSystem.Click += new EventHandler(this.toolBtnJumC2P_Click);
            // Clearing first means a repeated call replaces the C2P buttons instead of adding a
            // second pair.
            toolStrip2.Items.Clear();
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
           this.toolBtnImport,
            this.toolStripSeparator1,
            toolBtnC2PAggreement,
            toolStripSeparator5,
            toolBtnJumC2PSystem,
            toolStripSeparator6,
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
        }

        /// <summary>
        /// 选择初始化模版
        /// </summary>
        private void toolSelect_Click(object sender, EventArgs e)
        {
            // Builds the template folder from the startup directory. For example, a startup dir of
            // C:\App with menu 合同条款 and template code T1 gives C:\App\szmb\httk\T1; the two
            // technical menus use jstj instead. A menu matching neither leaves the bare szmb
            // folder.
            string path = System.Windows.Forms.Application.StartupPath + "\\szmb\\";
            if (param["MenuName"].ToString().TrimEnd() == "合同条款")
            {
                path += "httk\\" + GlobalCache.Instance.CurTemplate.TemplateCode;
            }
            if (param["MenuName"].ToString().TrimEnd() == "工程概况及技术条件要求" || param["MenuName"].ToString().TrimEnd() == "技术规范")
            {
                path += "jstj\\" + GlobalCache.Instance.CurTemplate.TemplateCode;
            }
            // A missing folder is created so GetFiles does not throw. A freshly created folder is
            // empty and ends in the "no template" message.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string[] filenames = Directory.GetFiles(path);
            if (filenames.Length == 0)
            {
                EpMsgBox.ShowInformation("暂未提供模板！请直接导入文件！");
                return;
            }

            // Only the part after the last backslash is shown in the chooser, so the dialog lists
            // plain file names.
            string[] shortnames = new string[filenames.Length];
            for (int i = 0; i < filenames.Length; i++)
            {
                shortnames[i] = filenames[i].Substring(filenames[i].LastIndexOf("\\") + 1);
            }

            frmChooseDoc choose = new frmChooseDoc();
            choose.Docnames = shortnames;
            if (choose.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The folder path has no trailing separator after the template code, so one is added
            // before the chosen name.
            path += "\\" + choose.Docname;
            Adddoc(path);
        }

        /// <summary>
        /// Imports a chosen template file: it copies it to a temp name, makes a PDF, stores both,
        /// opens the PDF and resets dependent files. The copy and extension steps run before the
        /// try block, so their exceptions go to the caller.
        /// </summary>
        private void Adddoc(string Docpath)
        {
            string FileCode = param["FileCode"].ToString();
            string pdfCode = FileCode + "pdf";
            string filetitle = param["MenuName"].ToString().TrimEnd();
            // Keeps the extension with its dot, for example "条款.docx" gives ".docx". A name
            // without any dot makes LastIndexOf return -1, and Substring then throws.
            string path = Docpath.Substring(Docpath.LastIndexOf("."));
            // A GUID temp name keeps repeated imports of the same template from colliding on the
            // copy, which does not overwrite.
            string filepath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + path;
            File.Copy(Docpath, filepath);
            try
            {
                byte[] pdfArray = null, fileArray = null;
                if (File.Exists(filepath))
                {
                    fileArray = File.ReadAllBytes(filepath);
                    string fileType = filepath;
                    // Lower-cases the extension so "A.PDF" and "a.pdf" take the same branch.
                    fileType = fileType.Substring(fileType.LastIndexOf('.') + 1).ToLower();
                    pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                    FileOpi.CreateDir(pdfPath);
                    // The PDF path depends only on FileCode, for example WorkDir\Temp\C01pdf.pdf,
                    // so each import for this menu reuses one file. That is why the copy
                    // overwrites and the Word branch deletes it first.
                    pdfPath = pdfPath + "\\" + pdfCode + ".pdf";
                    GlobalCache.Instance.OnInitProcessBar("文件转换中", "初始化", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                    GlobalCache.Instance.OnProcess("初始化", 10);
                    if (fileType == "pdf")
                    {
                        File.Copy(filepath, pdfPath, true);
                    }
                    else if (fileType == "doc" || fileType == "docx")
                    {
                        if (File.Exists(pdfPath))
                        {
                            File.Delete(pdfPath);
                        }
                        ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
                        // A non-empty return message means conversion failed; it is shown and
                        // nothing is stored.
                        string msg = proxy.ConvertFile2PDF(filepath, pdfPath, true);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            MsgBox.ShowError(msg);
                            return;
                        }
                    }
                    else
                    {
                        // For unsupported extensions the progress bar is reset to zero totals
                        // before the warning, and nothing is stored.
                        GlobalCache.Instance.OnInitProcessBar("文件转换中", "", 0, 0);
                        MsgBox.ShowWarning("该格式不被支持，请重新导入");
                        return;
                    }
                    pdfArray = File.ReadAllBytes(pdfPath);
                }
                // Stores two records for this ClientGuid. The PDF goes under pdfCode titled with
                // the menu name, and the original bytes under FileCode with the template's file
                // name. The original's file name is what toolBtnEdit_Click later reads back from
                // the attachment table.
                ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), pdfCode, this.ClientGuid,
                    filetitle + ".pdf", pdfArray, "");
                ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), FileCode, this.ClientGuid,
                    Path.GetFileName(Docpath), fileArray, "");
                // The viewer is refreshed from the stored PDF record, not from the temp file.
                PDFOper.OpenPDFOnBasePDF(this.ClientGuid, pdfCode, basePdf, false);
                // Called after every successful store in this form, keyed by cFileType and
                // ClientGuid.
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
                GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
            }
            catch (Exception ex)
            {
                // Any failure after the temp copy is logged and shown; records already inserted
                // before the failure stay.
                GlobalCache.Instance.Log.Error("新增出错，错误信息", ex);
                MsgBox.ShowError("新增出错，错误信息：" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Fetching and downloading only run when login produced both tokens. A failure inside
        /// GetC2PContractTemplate is caught there, so the download dialog still opens afterwards.
        /// </summary>
        private void toolBtnC2PAggreement_Click(object sender, EventArgs e)
        {
            //同步导入C2P合同模板
            if(GetC2PToken())
            {

                GetC2PContractTemplate();
                DownloadC2PContractTemplate();
            }
            
        }

        /// <summary>
        /// Returns true only when both tokens were obtained; a cancelled login or an exception
        /// returns false.
        /// </summary>
        public bool GetC2PToken()
        {
            try
            {             
                //获取C2P认证token
                frmC2PLogin frmLogin = new frmC2PLogin();
                if (frmLogin.ShowDialog() != DialogResult.OK)
                {
                    // Setting DialogResult on a form shown with ShowDialog closes that form, so
                    // cancelling the login also closes this one in that case.
                    DialogResult = DialogResult.Cancel;
                    return false;
                }
                loginID = frmLogin.LoginID;
                loginPWD = frmLogin.LoginPWD;
                var user = new HRC2P();
                //c2p系统Token验证 4.9版本
                C2PToken tokenBaen = new C2PToken();
                OCToken ocTokenBean = new OCToken();
                // Both token requests use the entered ID; the password only goes to the first
                // request.
                tokenBaen = user.GetToken(loginID, loginPWD);
                ocTokenBean = user.GetOCToken(loginID);
                //检验不成功
                if (tokenBaen is null || string.IsNullOrEmpty(tokenBaen.accessToken)||ocTokenBean ==null || string.IsNullOrEmpty(ocTokenBean.access_token))
                {
                    MsgBox.ShowInformation("账号或者密码校验失败,请重新输入！");
                    // Retries by opening the login dialog again through recursion. The chain ends
                    // when the user cancels or both tokens are valid, and each failed attempt adds
                    // one call level.
                    return GetC2PToken();
                }
                MsgBox.ShowInformation("账号密码校验成功！");
                // The fields feed the later template and download calls. The same tokens are also
                // saved as extra section info under "C2PToken" and "OCToken".
                this.c2pToken = tokenBaen.accessToken;
                this.octoken = ocTokenBean.access_token;
                (new BiaoDuanInfoEx()).AddExInfo("C2PToken", tokenBaen.accessToken);
                (new BiaoDuanInfoEx()).AddExInfo("OCToken", ocTokenBean.access_token);
            }
            catch (Exception ex)
            {
                // Any exception, including from the dialog or the token requests, shows the same
                // failure text, logs the details and stops without retrying.
                MsgBox.ShowInformation("账号或者密码校验失败,请重新输入！");
                GlobalCache.Instance.Log.Info("账号或者密码校验失败：" + ex?.ToString());
                return false;
            }
            return true;
            
        }
        /// <summary>
        /// 获取C2P合同模板信息
        /// </summary>
        public void GetC2PContractTemplate()
        {
            // Requests the template data with login ID and both tokens. No value comes back to
            // this method, and the progress bar is closed on both the success and failure paths.
            try
            {
                /***** 初始化进度条 *****/
                GlobalCache.Instance.OnInitProcessBar("开始下载合同模板数据", "数据初始化中", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                
                GlobalCache.Instance.OnProcess("数据下载中", 50);
                var user = new HRC2P();
                // Depends on loginID, c2pToken and octoken set by a successful GetC2PToken.
                user.GetContractTemplate(loginID, c2pToken,octoken);
                /***** 刷新进度条 *****/
                GlobalCache.Instance.OnProcess("获取成功", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                GlobalCache.Instance.Log.Info("合同数据下载失败：", ex);
                MsgBox.ShowInformation("合同数据下载失败！");
            }
        }
        /// <summary>
        /// 下载合同模板和发布模板附件
        /// </summary>
        private void DownloadC2PContractTemplate()
        {
            // Lets the user pick a contract template, downloads its files, replaces this client's
            // attachments and saves each downloaded file.
            try
            {
                //获取合同模板列表
                frmContractList frm = new frmContractList();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    // Same close-on-cancel effect as in GetC2PToken when this form is modal.
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                /***** 初始化进度条 *****/
                GlobalCache.Instance.OnInitProcessBar("开始下载合同模板和附件", "数据初始化中", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                //下载合同模板及附件
                Content content = new Content();
                content = frm.content;
                //下载合同附件及合同模板
                GlobalCache.Instance.OnProcess("下载合同中", 50);
                GlobalCache.Instance.OnProcess("下载合同附件中", 80);
                List<string> downloadpathlist = DownloadAttachment(content);
                GlobalCache.Instance.OnProcess("完成", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);

                GlobalCache.Instance.OnInitProcessBar("开始保存合同模板和附件", "数据初始化中", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                GlobalCache.Instance.OnProcess("合同模板转换保存中....", 50);
                GlobalCache.Instance.OnProcess("合同附件转换保存中....", 80);
                DB_ZHGL_AttachInfo_YeWu attachment = new DB_ZHGL_AttachInfo_YeWu();
                // Existing attachments of type SF_招标其他文件 for this ClientGuid are deleted before
                // saving, so a resync replaces the earlier set instead of adding to it.
                attachment.Delete(" and  clientguid = '" + ClientGuid + "'and clienttype = '" + GlobalParams.SF_招标其他文件 + "'");
                foreach (var path in downloadpathlist)
                {
                    // Empty entries from DownloadAttachment are skipped. A file that
                    // SaveAttachment rejects for size or name length shows its message and the
                    // loop continues.
                    if (!string.IsNullOrEmpty(path))
                        SaveAttachment(path);
                }
                GlobalCache.Instance.OnProcess("保存完成", 100);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
            }
            catch (Exception ex1)
            {
                // Exceptions rethrown by SaveAttachment end here. The earlier deletion and any
                // attachments already saved are not undone.
                GlobalCache.Instance.Log.Info("合同模板下载失败：", ex1);
                GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
                MsgBox.ShowInformation("合同模板下载失败！");
            }
        }

        /// <summary>
        /// 保存C2P合同条款信息
        /// </summary>
        /// <param name="content"></param>
        private void SaveC2PInfoEx(Content content)
        {
            // Writes four extra-info keys with add-if-missing, else update. "hetongistongbu"
            // becomes "1", and the template number, name and UUID come from the chosen content.
            // tsbDelete_Click sets the flag back to "0".
            BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
            if (!biaoDuanInfoEx.IsExKeyExit("hetongistongbu"))
            {
                biaoDuanInfoEx.AddExInfo("hetongistongbu", "1");
            }
            else
            {
                biaoDuanInfoEx.UpdateExValue("hetongistongbu", "1");
            }
            if (!biaoDuanInfoEx.IsExKeyExit("templateNumber"))
            {
                biaoDuanInfoEx.AddExInfo("templateNumber", content.templateNumber);
            }
            else
            {
                biaoDuanInfoEx.UpdateExValue("templateNumber", content.templateNumber);
            }
            if (!biaoDuanInfoEx.IsExKeyExit("templateName"))
            {
                biaoDuanInfoEx.AddExInfo("templateName", content.templateName);
            }
            else
            {
                biaoDuanInfoEx.UpdateExValue("templateName", content.templateName);
            }
            if (!biaoDuanInfoEx.IsExKeyExit("templateUuid"))
            {
                biaoDuanInfoEx.AddExInfo("templateUuid", content.templateUuid);
            }
            else
            {
                biaoDuanInfoEx.UpdateExValue("templateUuid", content.templateUuid);
            }

        }
        private void toolBtnJumC2P_Click(object sender, EventArgs e)
        {
            // The target comes from the C2PUrl app setting; a missing or empty value makes the
            // button do nothing.
            string url = ConfigurationManager.AppSettings["C2PUrl"];
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            CallWebBrowserRun(url);
        }
        public void CallWebBrowserRun(string fileUrl)
        {
            try
            {
                // Looks up Chrome's registered path in the App Paths default value, trying the
                // machine-wide key before the per-user key. Registry.GetValue gives null for a
                // missing key, which lets ?? fall through.
                string subKey = @"\Software\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
                string path = (string)(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE" + subKey, "", null) ??
                       Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER" + subKey, "", null));
                if (!string.IsNullOrWhiteSpace(path))
                {
                    System.Diagnostics.Process.Start(path, fileUrl);
                }
                else
                {
                    // With no Chrome path found, IEXPLORE.EXE is started by name; a failure here
                    // moves on to the catch chain below.
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = "IEXPLORE.EXE";
                    p.StartInfo.Arguments = fileUrl;
                    p.Start();
                }
            }
            catch
            {
                try
                {
                    // Next fallback uses the full Internet Explorer path under Program Files.
                    System.Diagnostics.Process.Start(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), "Internet Explorer\\iexplore.exe"), fileUrl);
                }
                catch
                {
                    try
                    {
                        // Last fallback starts the URL itself so the shell opens it with its
                        // default handler. Only if that also throws is the message box shown.
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = fileUrl;
                        p.Start();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("您的浏览器出现故障，请联系客服进行修复或重新安装！");
                        return;
                    }
                }
            }
        }

      
        /// <summary>
        /// Does the same convert-and-store as Adddoc for a given template file, with some
        /// differences. A missing file returns silently, and no progress bar is started. A failed
        /// conversion also returns silently without a message.
        /// </summary>
        protected void SaveContractTemplate(string ContractTemplatePath)
        {  //添加合同同步功能
            if (!File.Exists(ContractTemplatePath))
            {
                return;
            }
            
            string FileCode = param["FileCode"].ToString();
            string pdfCode = FileCode + "pdf";
            string filetitle = param["MenuName"].ToString().TrimEnd();
            // The temp name is the GUID followed directly by the full file name, for example
            // "{guid}合同.docx". The extension test below therefore still sees the original
            // extension.
            string filepath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + Path.GetFileName(ContractTemplatePath);
            File.Copy(ContractTemplatePath, filepath);
            
            try
            {
                byte[] pdfArray = null, fileArray = null;
                if (System.IO.File.Exists(filepath))
                {
                    fileArray = File.ReadAllBytes(filepath);
                    string fileType = filepath;
                    fileType = fileType.Substring(fileType.LastIndexOf('.') + 1).ToLower();
                    pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                    FileOpi.CreateDir(pdfPath);
                    // Shares Adddoc's fixed per-FileCode PDF path, so whichever import runs last
                    // leaves its PDF there.
                    pdfPath = pdfPath + "\\" + pdfCode + ".pdf";
                    if (fileType == "pdf")
                    {
                        File.Copy(filepath, pdfPath, true);
                    }
                    else if (fileType == "doc" || fileType == "docx")
                    {
                        if (File.Exists(pdfPath))
                        {
                            File.Delete(pdfPath);
                        }
                        ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
                        string msg = proxy.ConvertFile2PDF(filepath, pdfPath, true);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            return;
                        }
                    }
                    else
                    {
                        GlobalCache.Instance.OnInitProcessBar("文件转换中", "", 0, 0);
                        MsgBox.ShowWarning("该格式不被支持，请重新导入");
                        return;
                    }
                    pdfArray = File.ReadAllBytes(pdfPath);
                }
                // Stores the same two records as Adddoc. Because they use the same FileCode and
                // ClientGuid, this replaces what the viewer opens next.
                ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), pdfCode, this.ClientGuid,
                    filetitle + ".pdf", pdfArray, "");
                ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), FileCode, this.ClientGuid,
                    Path.GetFileName(ContractTemplatePath), fileArray, "");
                PDFOper.OpenPDFOnBasePDF(this.ClientGuid, pdfCode, basePdf, false);
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
            catch (Exception ex)
            {
                GlobalCache.Instance.Log.Error("合同模板转换保存失败，错误信息", ex);
                MsgBox.ShowError("合同模板转换保存失败，错误信息：" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// 保存附件信息到数据库
        /// </summary>
        /// <param name="attachmentPath"></param>
        protected  void SaveAttachment(string attachmentPath)
        {
            try
            {
                //判断文件大小
                if (File.Exists(attachmentPath) && Convert.ToDecimal(new FileInfo(attachmentPath).Length / 1024) > 10240)
                {
                    MsgBox.ShowInformation("导入文件的文件大小最高为10M！");
                    return;
                }
                string fileName = Path.GetFileName(attachmentPath);
                // Limits the name with its extension to 49 characters; a 50-character name is
                // rejected.
                if (fileName.Length >= 50)
                {
                    MsgBox.ShowWarning("导入的文件名称长度不允许大于50,请修改文件名称！");
                    return;
                }
                //上传到数据库
                ToDB(attachmentPath, Guid.NewGuid().ToString());

                BSTool.DeleteFinalFile(cFileType, ClientGuid);
            }
            catch (Exception ex)
            {
                // Rethrowing sends the error to DownloadC2PContractTemplate's catch, which stops
                // the remaining saves.
                throw ex;
            }
        }


        /// <summary>
        /// Stores one file as an SF_招标其他文件 attachment under the given row GUID. Word files are
        /// converted to PDF first; other files are stored as they are. Returns false only when
        /// conversion reports a message.
        /// </summary>
        protected bool ToDB(string filePath, string rowguid)
        {
            string fileName = Path.GetFileName(filePath);
            string extName = Path.GetExtension(filePath);
            string pdfPath = "";
            if (!extName.ToLower().Equals(".docx") && !extName.ToLower().Equals(".doc"))
            {
                // The bare extension becomes the MIME subtype, for example ".zip" gives
                // "application/zip" and ".pdf" gives "application/pdf".
                extName = extName.Replace(".", "");
                //替换文件名的非法字符
                fileName = SCFile.ReplaceIllegal1(fileName);
                BSTool bstool = new BSTool();
                bstool.FileToDB(filePath, GlobalParams.SF_招标其他文件, this.ClientGuid, "application/" + extName, rowguid, fileName, false);
            }
            else
            {
                pdfPath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp";
                FileOpi.CreateDir(pdfPath);
                // The converted PDF is named by the row GUID, so each attachment gets its own temp
                // file.
                pdfPath = pdfPath + "\\" + rowguid + ".pdf";
                if (extName.ToLower().EndsWith(".pdf"))
                {
                    File.Copy(filePath, pdfPath);
                }
                else
                {
                    ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
                    string msg = proxy.ConvertFile2PDF(filePath, pdfPath, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        return false;
                    }
                }
                //替换文件名的非法字符
                fileName = fileName.Replace(".docx", ".pdf").Replace(".doc", ".pdf");
                fileName = SCFile.ReplaceIllegal1(fileName);
                BSTool bstool = new BSTool();
                bstool.FileToDB(pdfPath, GlobalParams.SF_招标其他文件, this.ClientGuid, "application/pdf", rowguid, fileName, false);
            }
            return true;
        }      

        /// <summary>
        /// Defers entirely to the base export.
        /// </summary>
        protected override void toolBtnExport_Click(object sender, EventArgs e)
        {
            { 
                base.toolBtnExport_Click(sender, e);
            }
        }
        /// <summary>
        /// Defers entirely to the base import.
        /// </summary>
        protected override void toolBtnImport_Click(object sender, EventArgs e)
        {
            base.toolBtnImport_Click(sender, e);
        }

        protected override void tsbDelete_Click(object sender, EventArgs e)
        {
           
            // An empty or null loaded file name means nothing has been imported, so there is
            // nothing to delete.
            if (basePdf.strNewFileName == null || basePdf.strNewFileName == "")
            {
                MessageBox.Show("您还未导入文档！");
                return;
            }
            // Only after the user confirms are both stored records (original and PDF) removed. The
            // viewer is then closed and the name cleared, so a second delete reports that nothing
            // is imported.
            if (basePdf.strNewFileName != null && (EpMsgBox.ShowQuestionYesNo("确认要删除文件吗？")) && basePdf.strNewFileName != "")
            {
                string FileCode;
                FileCode = param["FileCode"].ToString();
                string pdfCode = FileCode + "pdf";
                ProjectFileInfo.DeleteFiles(pdfCode, this.ClientGuid);
                ProjectFileInfo.DeleteFiles(FileCode, this.ClientGuid);
                basePdf.CloseFile();
                basePdf.strNewFileName = null;
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
                #region  设置同步合同模板为未同步
                BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
                // Marks a synced contract as editable again by setting "hetongistongbu" back to
                // "0".
                string value = biaoDuanInfoEx.GetExValue("hetongistongbu");
                //如果是同步过的合同可编辑
                if (value.Equals("1") && param["MenuName"].ToString() == "合同条款及格式")
                {
                    biaoDuanInfoEx.UpdateExValue("hetongistongbu", "0");
                }
                #endregion
            }
        }


        protected override void toolBtnEdit_Click(object sender, EventArgs e)
        {
            string FileCode = param["FileCode"].ToString();
            string filetitle = param["MenuName"].ToString().TrimEnd();
            DB_ZHGL_AttachInfo_YeWu DB_AttachInfo_YeWu = new DB_ZHGL_AttachInfo_YeWu();
            // Looks up the attachment rows whose ClientType is this FileCode; with none, editing
            // is refused until a document is imported.
            DataView dv = DB_AttachInfo_YeWu.Select("and ClientType='"
                + FileCode + "'and ClientGuid='" + ClientGuid + "' ");
            if (dv.Count == 0)
            {
                MsgBox.ShowInformation("请先导入文档之后再编辑");
                return;
            }
            // The stored original is always written out with a .doc extension, whatever its
            // original type.
            byte[] preFormArray = ProjectFileInfo.GetFiles(FileCode, this.ClientGuid);
            string filepath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".doc";
            string newFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + Guid.NewGuid().ToString() + ".doc";
            // Derived from the first temp name, for example "{guid}.doc.pdf". It stays the same
            // even when filepath is switched to the edited copy below.
            string pdfPath = filepath + ".pdf";
            System.IO.File.WriteAllBytes(filepath, preFormArray);
            // WaitWordExit gets both the source and a target path. If the target exists
            // afterwards, that edited copy is converted and stored; otherwise the first temp file
            // is used.
            WaitWordExit frmWatiWord = new WaitWordExit();
            frmWatiWord.WordPath = filepath;
            frmWatiWord.NewWordPath = newFilePath;
            frmWatiWord.ShowDialog();
            if (File.Exists(newFilePath))
                filepath = newFilePath;
            GlobalCache.Instance.OnInitProcessBar("文件转换中", "初始化", 100, 0, BrivoFen.Bizlogic.ProcessEventArgs.SowType.Percent);
            GlobalCache.Instance.OnProcess("初始化", 10);
            if (File.Exists(pdfPath))
            {
                File.Delete(pdfPath);
            }
            ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
            string msg = proxy.ConvertFile2PDF(filepath, pdfPath, true);
            // On conversion failure the progress bar is reset and nothing is stored.
            if (!string.IsNullOrEmpty(msg))
            {
                GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
                return;
            }
            byte[] pdfArray = System.IO.File.ReadAllBytes(pdfPath);
            byte[] fileArray = System.IO.File.ReadAllBytes(filepath);
            string pdfCode = FileCode + "pdf";
            GlobalCache.Instance.OnProcess("保存PDF", 80);
            // Stores the edited original under the file name read from the first attachment row,
            // and the new PDF under FileCode + "pdf" titled with the menu name.
            ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), FileCode, this.ClientGuid, dv[0]["AttachFileName"].ToString(),
                fileArray, "");
            ProjectFileInfo.InsertFiles(Guid.NewGuid().ToString(), FileCode + "pdf", this.ClientGuid,
                filetitle + ".pdf", pdfArray, "");
            GlobalCache.Instance.OnInitProcessBar("", "", 0, 0);
            // Re-runs the Shown logic, which rebuilds the toolbar for the three template menus.
            // Because AddSelectbtn clears the strip first, no buttons are duplicated.
            frmDocCanEdit_Shown(this, EventArgs.Empty);
            BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            PDFOper.OpenPDFOnBasePDF(this.ClientGuid, pdfCode, basePdf, false);
        }
        #region 系统业务方法
        /// <summary>
        /// 从c2p系统中下载模板附件
        /// </summary>
        /// <param name="content">合同模板信息</param>
        /// <returns>生成的文件地址list</returns>
        private List<string> DownloadAttachment(Content content)
        {
            //获取下载的文件路径
            List<string> downloadpath = new List<string>();
            // A null attachment list is allowed. Null entries or entries without a file key or
            // file name are skipped. Each download uses octoken, and its returned path is added
            // even when empty; the caller filters out empties.
            if (content.attachment != null)
            {
                foreach (var attach in content.attachment)
                {
                    if (attach is null || string.IsNullOrEmpty(attach.attachmentFileKey) || string.IsNullOrEmpty(attach.attachmentFileName))
                    {
                        continue;
                    }
                    var user = new HRC2P();
                    string path = user.DownloadContractTemplate(attach.attachmentFileKey, attach.attachmentFileName, octoken);
                    downloadpath.Add(path);
                }
            }
            // When a download URL is present, the template package is fetched as
            // "<templateName>.zip" after all attachments, so it is the last path in the list.
            if (content.downloadUrl != null && !string.IsNullOrEmpty(content.downloadUrl))
            {
                var user = new HRC2P();
                string path = user.DownloadAttachment(content.downloadUrl, content.templateName + ".zip");
                downloadpath.Add(path);
            }

            return downloadpath;
        }
        #endregion
    }
}
