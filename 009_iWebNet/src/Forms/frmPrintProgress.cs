/*
 * Prints a set of PDF files one after another while showing progress. When the form is shown, each
 * entry in PrintFiles is handled in turn: the key is either a local path or an https link, and a
 * link is first downloaded into the PrintLocalPDf folder under the application directory, using
 * the value as the file name. Printer settings come from a PrintDialog and are kept in a static
 * field, so later files and later form instances reuse them. Each printed page moves the progress
 * bar forward and checks the cancel flag. FormClosing, the Cancel button and the page callback all
 * use isPrinting and isCancelPrint to stop the run in a controlled way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using O2S.Components.PDFRender4NET.Printing;
using log4net;
using AlvorioServiceSecurity.Auth;
using AlvorioCaDotNet;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using AlvorioServiceSecurity.Util;
using O2S.Components.PDFRender4NET;

namespace iWebNet.Forms
{
    public partial class frmPrintProgress : Form
    {
        // 是否取消打印
        private bool isCancelPrint;

        // 正在打印标记
        private bool isPrinting;

        // 当前打印机设置
        private static PrinterSettings printerSettings;

        //要打印的目标集合      文件名/文件路径
        internal Dictionary<string,string > PrintFiles;

        /// <summary>
        /// One static logger shared by every instance; the static constructor sets it.
        /// </summary>
        public static ILog EpCALogger;

        /// <summary>
        /// 1-based position of the file now being handled; it is shown in the label and used to
        /// detect the first file.
        /// </summary>
        int index_PDF = 0;

        /// <summary>
        /// Compared to the literal "false": that value asks for the print dialog on every file, and
        /// any other value asks only until settings are stored.
        /// </summary>
        internal string isUseDefaultPrintsetting;

        static frmPrintProgress()
        {
            EpCALogger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }

        public frmPrintProgress()
        {
            InitializeComponent();
            lblPrinterName.Text = "";
        }

        /// <summary>
        /// 环境初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void initPrintAction(String fileName)
        {
            // Shows the file name and its place in the run, for example file 2 of 5.
            this.lblCurrentFileName.Text = string.Format("准备打印文件{0}，第{1}个/共{2}个", fileName, this.index_PDF, this.PrintFiles.Count);
            this.lblActionMsg.Text = "正在获取PDF文件，请等待......";
            this.progrssBar.Value = 0;
        }

        /// <summary>
        /// 获取PDF后的处理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void initPrintActionAfterDownload(int PageCount)
        {
            // The progress bar's Value may not exceed this maximum, so the page handler's counter
            // must stay within it.
            this.progrssBar.Maximum = PageCount;
        }

        /// <summary>
        /// 验证打印过程中，用户是否取消打印
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void validatePrintProcess(PrintPageEventArgs args)
        {
            if (isCancelPrint)
            {
                // Setting Cancel stops the print job; Close is still blocked by FormClosing while
                // isPrinting is true, and the form closes after the loop ends.
                args.Cancel = true;
                Close();
            }
        }

        /// <summary>
        /// 下载真实PDF文档
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string DownRealPDF(String url, String filename)
        {
            try
            {
                string path = Application.StartupPath;
                String updatePath = path + "\\PrintLocalPDf";
                string fileLocalPath = updatePath + "\\" + filename;
                string baseFullPath = Path.GetFullPath(updatePath + "\\");
                // Rejects names that resolve outside the download folder; for example "..\x.pdf"
                // resolves to the application directory and throws.
                if (!Path.GetFullPath(fileLocalPath).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("文件名无效：" + filename, "filename");
                }
                // With an empty url nothing is downloaded, but the local path is still returned.
                if (url != "")
                {
                    if (!Directory.Exists(updatePath))
                    {
                        Directory.CreateDirectory(updatePath);
                    }

                    #region jwt

                    string strFromSys = "YOUR_APP_ID";
                    string securityKey = "YOUR_SECURITY_KEY";
                    string now = ComFunction.GetUTCTime();
                    Mac mac = new Mac(strFromSys, Encoding.UTF8.GetBytes(securityKey));
                    // The token is built from the id and key pair and sent as the Token query
                    // parameter of the download.
                    string token = TokenAuth.CreateToken(mac, 120L);

                    //委托 委托方法必须在Post之前
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
                        CheckValidationResult);

                    // ServicePointManager settings apply to the whole process, not just this
                    // download.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;

                    ServicePointManager.CheckCertificateRevocationList = true;
                    ServicePointManager.DefaultConnectionLimit = 100000;
                    ServicePointManager.Expect100Continue = true;
                    // This assignment replaces the one above, so Tls, Tls11 and Tls12 are the
                    // protocols in effect for the request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    #endregion

                    WebClient wc = new WebClient();

                    EpCALogger.Info("下载文件URL:" + url);

                    wc.Headers.Add("User-Agent", "Example【签章管理系统】对接客户端");
                    wc.DownloadFile(url + "?Token=" + token, fileLocalPath);
                }
                return fileLocalPath;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
         SslPolicyErrors errors)
        {
            // Accepts the server certificate only when SSL policy checks report no errors.
            return errors == SslPolicyErrors.None;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            isCancelPrint = true;
        }

        private void frmPrintProgress_Shown(object sender, EventArgs e)
        {
            int idx_PrintPage = 0;
            foreach(KeyValuePair<String,String> pair in PrintFiles)
            {
                  // Stops before the next file once the user has confirmed cancellation.
                  if (isCancelPrint)
                  {
                      break;
                  }
                  index_PDF++;
                  idx_PrintPage = 0;

                  this.initPrintAction(pair.Key);
                  //请求链接

            #region //第三方对接为pdf链接时注释以下代码

                  String printFilePath = pair.Key;
                  if (pair.Key.Contains("https://"))
                  {
                      printFilePath = DownRealPDF(pair.Key, pair.Value);
                  }
           
            #endregion

                  lblActionMsg.Text = "请指定打印设置......";
                  // && binds before ||, so the dialog shows for every file when the setting is
                  // "false", and otherwise only for the first file while no settings are stored.
                  if ("false".Equals(this.isUseDefaultPrintsetting) || index_PDF == 1 && !"false".Equals(this.isUseDefaultPrintsetting) && printerSettings == null)
                  {
                      lblActionMsg.Text = "选择打印设置......";
                      PrintDialog printDialog = new PrintDialog();
                      printDialog.AllowSomePages = true;
                      printDialog.ShowHelp = false;
                      printDialog.AllowSelection = false;
                      if (printDialog.ShowDialog() == DialogResult.OK)
                      {
                          printerSettings = printDialog.PrinterSettings;
                          lblPrinterName.Text = printDialog.PrinterSettings.PrinterName;
                      }
                      else
                      {
                          // Dismissing the dialog ends the whole run; isPrinting is still false
                          // here, so the close goes through.
                          this.Close();
                          return;
                      }
                  }
                  isPrinting = true;
                  O2S.Components.PDFRender4NET.PDFFile pdffile = null;
                  try
                  {
                      pdffile = O2S.Components.PDFRender4NET.PDFFile.Open(printFilePath);
                      int i_TotalPageCount = pdffile.PageCount;
                      if (printerSettings != null)
                      {
                          if (!PrintRange.AllPages.Equals(printerSettings.PrintRange))
                          {
                              // For a page range only the selected pages are counted; FromPage 3
                              // and ToPage 5 give 3 pages.
                              i_TotalPageCount = printerSettings.ToPage - printerSettings.FromPage + 1;
                          }
                      }
                      this.initPrintActionAfterDownload(i_TotalPageCount);
                      //执行打印操作
                      PDFPrintSettings settings = null;
                      if (printerSettings != null)
                      {
                          settings = new PDFPrintSettings(printerSettings);
                      }
                      settings.PageScaling = PageScaling.ActualSize;
                      // Runs before each page so a confirmed cancel stops the job mid-document.
                      pdffile.BeforePrintPage += (o, args) => validatePrintProcess(args);
                      pdffile.AfterPrintPage += (o, args) => {
                          // Print runs on the UI thread, so DoEvents lets the form repaint and
                          // react to the Cancel button between pages.
                          Application.DoEvents();
                          idx_PrintPage++;
                          this.progrssBar.Value = idx_PrintPage;
                          this.lblActionMsg.Text = string.Format("已打印{0}/共{1}页", idx_PrintPage, i_TotalPageCount);
                          Application.DoEvents();};


                      
                      pdffile.Print(settings);
                  }
                  catch (Exception ex)
                  {
                      // Any error in opening or printing ends the whole run after logging and
                      // telling the user.
                      EpCALogger.Error("打印PDF异常，PDF路径：" + printFilePath, ex);
                      MessageBox.Show("打印失败!","打印提示！");
                      // Cleared before Close so that FormClosing lets the form close.
                      isPrinting = false;
                      this.Close();
                      return;
                  }
                  finally
                  {
                      if (pdffile != null)
                      {
                          // Runs even when the catch block returns, so the opened file is always
                          // released.
                          pdffile.Dispose();
                      }
                  }
                    
            }
            // Cleared before Close so that FormClosing allows it.
            isPrinting = false;
            lblActionMsg.Text = "关闭打印窗口......";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While printing, the button only sets the cancel flag after confirmation; the form
            // closes later from the print loop.
            if (isPrinting)
            {
                if (MessageBox.Show("确认将立刻停止打印工作？", "停止打印", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    isCancelPrint = true;
                }
            }
            else
            {
                Close();
            }
        }

        private void frmPrintProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While printing, every close request is refused; a confirmed request only sets the
            // flag, and the form then closes once the loop finishes.
            if (isPrinting)
            {
                if (!isCancelPrint)
                {
                    if (MessageBox.Show("确认将立刻停止打印工作？", "停止打印", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        isCancelPrint = true;
                        e.Cancel = true;
                        return;
                    }
                }
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
                return;
            }
        }
    }
}
