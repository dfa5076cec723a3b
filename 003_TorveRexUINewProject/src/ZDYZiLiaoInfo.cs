/*
 * Extends the custom-material screen, whose tree node Tags hold "code★catalog". Selecting a node
 * sets NodeType, SubNodeName and NodeFileCatalog. The tag's second part is used for the catalog,
 * falling back to NetZiLiao CLMC, then TBFileForm fileCatalog, then the code itself. That node
 * then shows either a non-HTML document preview or an HTML page. Import and pick actions reuse
 * those fields. The pick button opens a material selector and rebuilds the node's HTML page.
 * Import turns pdf, image and Office files into a watermarked PDF saved against the node. ShowLoad
 * adds two buttons above the tree, and node selection shows or hides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using log4net;
using iTextSharp.text.pdf;

namespace TorveRex.UI.NewProject
{
    /// <summary>
    /// 自定义资料
    /// NodeFileCatalog存储的是文件保存的编码
    /// SubNodeName存储的是文件在树结构节点的上的名称
    /// </summary>
    [TBUI("23", true)]
    public class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
        /// <summary>
        /// These buttons are created with the control, but only ShowLoad places them in panel1 and
        /// wires their clicks.
        /// </summary>
        public Button btnGethy = new Button();
        public Button btnSelect = new Button();
        /// <summary>
        /// Handles btnSelect: it checks the node, opens a selector dialog and, on OK, regenerates
        /// and shows the node's HTML page between two saves of the open node.
        /// </summary>
        protected override void epbtnSel_Click(object sender, EventArgs e)
        {
            //选中的节点为空 
            if (this.treeView.SelectedNode == null || this.treeView.SelectedNode.Tag == null)
                return;

            //获取材料编码 
            string clbm = this.treeView.SelectedNode.Tag.ToString().Split('★')[0];

            //获取扫描件枚举 
            string fileTypeEnum = this.TBContext.ProjectFileInfo.GetFileLX(SubNodeName, NodeFileCatalog, 0);
            //判断扫描件枚举
            if (!string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetFileTagByFileLx(fileTypeEnum)))
            {
                MsgBox.ShowWarning("此结点不需要挑选，可直接导入！");
                return;
            }

            // Picking needs rows in QyXinYongList; the message asks the user to sync first.
            if (this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先点击【同步诚信库】后，再挑选相应扫描件！");
                return;
            }


            // Codes that do not start with "A" are blocked only when there is no TableName; codes
            // starting with "A" always pass this check.
            if (string.IsNullOrEmpty(clbm) || !clbm.StartsWith("A"))
            {
                if (string.IsNullOrEmpty(this.TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }
            BaseForm zlForm = null;
            // The test ignores case, because the setting is lowercased before the "mirror" check.
            // Only the other selector also gets the node text as TagName.
            if (this.TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                zlForm = new ZhiLiaoSelector2();
                zlForm.TBContext = this.TBContext;
                ((ZhiLiaoSelector2)zlForm).CLBM = clbm;
                ((ZhiLiaoSelector2)zlForm).TableName = this.TableName;
                ((ZhiLiaoSelector2)zlForm).tbwhere = tblwhere;
            }
            else
            {
                zlForm = new HyZhiLiao.ZhiLiaoSelector();
                zlForm.TBContext = this.TBContext;
                ((HyZhiLiao.ZhiLiaoSelector)zlForm).CLBM = clbm;
                ((HyZhiLiao.ZhiLiaoSelector)zlForm).TagName = this.treeView.SelectedNode.Text; ;
                ((HyZhiLiao.ZhiLiaoSelector)zlForm).TableName = this.TableName;
                ((HyZhiLiao.ZhiLiaoSelector)zlForm).tbwhere = tblwhere;
            }

            if (zlForm.ShowDialog() == DialogResult.OK)
            {
                // The open node is saved before the page is rebuilt and again after the browser is
                // pointed at it.
                this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, "", "0", "");
                string fileType = "";
                // Same fallback chain as in treeView_AfterSelect, with quotes in the code doubled
                // for the SQL literals.
                if (this.treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                    fileType = this.treeView.SelectedNode.Tag.ToString().Split('★')[1];
                else
                {
                    fileType = this.TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + clbm.Replace("'", "''") + "'");
                    if (fileType == "")
                        fileType = this.TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + clbm.Replace("'", "''") + "'");
                    if (string.IsNullOrEmpty(fileType))
                        fileType = clbm;
                }
                // GetHTMLPath writes into this tmp folder, so it is created first if absent.
                string tmpPath = this.TBContext.GetTemplatePath() + "\\tmp\\";
                if (!Directory.Exists(tmpPath))
                    Directory.CreateDirectory(tmpPath);
                string path = GetHTMLPath(tmpPath, this.treeView.SelectedNode.Text.ToString(), clbm, fileType);

                this.TBContext.CopyTempCtyle(); 
                this.webBrowser.Url = new Uri(path);
                this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, "", "0", "");
            }
        }
        /// <summary>
        /// Imports a file for the selected node: size check, then conversion or copy to
        /// NodeType.pdf in the template tmp path, then watermark, save, record type and preview.
        /// </summary>
        protected override void btnImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "打开";
            // The dialog filter lists pdf and images, but the checks below also accept doc, docx,
            // mpp, xls and xlsx.
            dlg.Filter = SystemInfo.GetFilter("*.pdf;*.jpg;*.bmp;*.png");
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            int isize = this.TBContext.BasicDB.FileSize;
            // The limit is FileSize megabytes; for example, 10 gives 10 × 1048576 = 10485760
            // bytes, and a larger file only shows tip W002.
            if (new System.IO.FileInfo(dlg.FileName).Length > (isize * 1048576))
            {
                MsgTips mt = new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", this.TBContext.BasicDB.FileSize.ToString() } });
                mt.ShowDialog();
                return;
            }
            // This is the text after the last dot, lowercased, so "Scan.JPG" gives "jpg"; a name
            // with no dot yields the whole name, which falls to the unsupported branch.
            string nAMEExt = dlg.FileName.Substring(dlg.FileName.LastIndexOf(".") + 1).ToLower();

            this.HideWarningPage();
            this.ShowOpaqueLayer(this.mainPanel, 125);
            this.TBContext.FireInitProcessBar("准备转PDF", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Normal);
            // The old output is deleted first because the PDF branch copies without overwrite,
            // which would fail on an existing file.
            string outPDFPath = this.TBContext.TemplateTmpPath + NodeType + ".pdf";
            FileOpi.Delete(outPDFPath);
            this.TBContext.FireDoProcess("转PDF", 50);
            if (nAMEExt == "doc" || nAMEExt == "docx" || nAMEExt == "mpp" || nAMEExt == "jpg" || nAMEExt == "xls" || nAMEExt == "xlsx" || nAMEExt == "bmp" || nAMEExt == "png")
            {
                string ret = "";
                if (nAMEExt == "doc" || nAMEExt == "docx")
                {
                    // Word files, docx included, are first copied to NodeType.doc in the tmp path,
                    // and that copy is converted.
                    docPath = this.TBContext.TemplateTmpPath + "\\" + NodeType + ".doc";
                    System.IO.File.Copy(dlg.FileName, docPath, true);
                    ret = (new ZtbFileExternalProxy()).ConvertFile2PDF(docPath, outPDFPath, true, true);
                }
                else
                    ret = (new ZtbFileExternalProxy()).ConvertFile2PDF(dlg.FileName, outPDFPath, true, true);
                // A non-empty string from the converter counts as failure, so progress ends and
                // nothing is saved.
                if (!string.IsNullOrEmpty(ret))
                {
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    return;
                }
            }
            else if (nAMEExt == "pdf")
            {

                // Password-protected PDFs are refused before any copy.
                if (ComFunction.CheckPDFHasPassword(dlg.FileName))
                {
                    MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    return;
                }
                // PDFs with hyperlinks are refused; the links, one per line, fill LinkList in tip
                // ZL001.
                List<string> links = ComFunction.GetPdfLinks(dlg.FileName);
                if (links.Count > 0)
                {
                    string Allink = "";
                    foreach (var item in links)
                    {
                        Allink += item + "\r\n";
                    }
                    this.TBContext.FireProcessEnd();
                    this.HideOpaqueLayer();
                    MsgTips mt = new MsgTips("ZL001", new Dictionary<string, string>() { { "LinkList", Allink }, { "_solutionTitle", "超链接地址：" } });
                    mt.ShowDialog();                    
                    return;
                }
                System.IO.File.Copy(dlg.FileName, outPDFPath);
            }
            else
            {
                MsgBox.ShowWarning("导入文件格式不支持!");
                this.HideOpaqueLayer();
                return;
            }
            this.TBContext.FireDoProcess("保存PDF", 80);

            // From here on the watermarked PDF path returned by MergeWithWater is the one saved
            // and previewed.
            outPDFPath = this.TBContext.ProjectFileInfo.MergeWithWater(outPDFPath, this.TBContext.ProjectFileInfo.CurrentProject.WaterPath, this.TBContext);

            //保存原始文件名
            this.TBContext.ProjectFileInfo.SaveFile(SubNodeName, NodeFileCatalog, dlg.FileName, "0", "");

            //保存扫描件
            this.TBContext.ProjectFileInfo.SavePDF(SubNodeName, NodeFileCatalog, outPDFPath);

            string fileTypeEnum = this.TBContext.ProjectFileInfo.GetFileLXByFileTag(nAMEExt);//getfileType
            // fileTypeEnum is placed unquoted in the SQL while the two names have their quotes
            // doubled.
            this.TBContext.ProjectFileInfo.ExecuteNonQuery($"update TBFiles set FileLx={fileTypeEnum} where RealName='{SubNodeName?.Replace("'", "''")}' and FileCatalog='{NodeFileCatalog?.Replace("'", "''")}'");

            //保存材料详情
            this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, "", "0", "");

            this.fileShowCtl1.ShowFile(outPDFPath, true);

            this.TBContext.FireDoProcess("导入成功", 100);
            this.TBContext.FireProcessEnd();
            this.HideOpaqueLayer();
        }
        /// <summary>
        /// Starts Word through COM interop, opens the file and counts its hyperlinks. Any exception
        /// is logged and leaves the count at 0, so failure returns false.
        /// </summary>
        public bool IsHaveHyperlink(string docPath)
        {
            int links = 0;
            try
            {
                Microsoft.Office.Interop.Word._Application app = new Microsoft.Office.Interop.Word.Application();
                app.Documents.Open(docPath);
                links = app.ActiveDocument.Hyperlinks.Count;
                app.ActiveDocument.Close();
                app.Quit();
            }
            catch (System.Exception e)
            {
                Golobal.Log.Error("检查超链接失败", e);
            }
            if (links > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the user clicks Yes; closing the box counts as No.
        /// </summary>
        public static bool ConfirmYesNo(string prompt)
        {
            return (MessageBox.Show(prompt, "确认",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question
                                   ) == DialogResult.Yes);
        }
        /// <summary>
        /// After the base layout it hides panel3, moves the tree to the top and makes it 66 taller,
        /// and shifts the browser down 50 pixels, shrinking it by the same amount, for the button
        /// strip.
        /// </summary>
        public override void ShowLoad()
        {
            base.ShowLoad();
            panel3.Visible = false;
            panMsg.Visible = true;
            this.treeView.Location = new Point(0, 0);
            this.treeView.Height = this.treeView.Height + 66;
            this.webBrowser.Location = new Point(3, 50);
            this.webBrowser.Size = new Size(this.webBrowser.Width, this.webBrowser.Height - 50);
            this.webBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BackColor = Color.FromArgb(233, 235, 237);

            panel1.Controls.Add(btnGethy);
            btnGethy.BackColor = Color.FromArgb(102, 149, 223);
            btnGethy.Cursor = System.Windows.Forms.Cursors.Hand;
            btnGethy.FlatAppearance.BorderSize = 0;
            btnGethy.FlatStyle = FlatStyle.Flat;
            btnGethy.Font = new Font("Microsoft Sans Serif", (float)10.5, FontStyle.Bold);
            btnGethy.Location = new Point(11, 15);
            btnGethy.Name = "btnGethy";
            btnGethy.Size = new Size(115, 26);
            btnGethy.TabIndex = 10;
            btnGethy.Text = "同步诚信库";
            btnGethy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnGethy.UseVisualStyleBackColor = false;
            // Sync calls btnHuiYuan_Click, and the pick button reuses epbtnSel_Click.
            btnGethy.Click += new EventHandler(btnHuiYuan_Click);

            panel1.Controls.Add(btnSelect);
            btnSelect.BackColor = Color.FromArgb(102, 149, 223);
            btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSelect.FlatAppearance.BorderSize = 0;
            btnSelect.FlatStyle = FlatStyle.Flat;
            btnSelect.Font = new Font("Microsoft Sans Serif", (float)10.5, FontStyle.Bold);
            // At x 135 this button sits beside btnGethy, which spans 11 to 126, leaving a 9 pixel
            // gap.
            btnSelect.Location = new Point(135, 15);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(115, 26);
            btnSelect.TabIndex = 11;
            btnSelect.Text = "挑选材料";
            btnSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnSelect.UseVisualStyleBackColor = false;
            btnSelect.Click += new EventHandler(this.epbtnSel_Click);

            panMsg.Visible = false;

            this.treeView.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Loads the selected node: it closes the previous preview, hides both viewers and shows
        /// the overlay. DoEvents lets the overlay paint before the lookups run.
        /// </summary>
        protected override void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.fileShowCtl1 != null)
                this.fileShowCtl1.CloseFile();
            this.webBrowser.Visible = false;
            this.panelDoc.Visible = false;
            ShowOpaqueLayer(this.mainPanel, 125);
            Application.DoEvents();
            this.webBrowser.Url = null;
            // A node without a Tag shows nothing and only removes the overlay.
            if (e.Node.Tag == null)
            {
                this.HideOpaqueLayer();
                return;
            }
            // These fields are later read by import and pick, so they must be set before anything
            // returns.
            NodeType = e.Node.Tag.ToString().Split('★')[0];
            SubNodeName = this.treeView.SelectedNode.Text;
            if (this.treeView.SelectedNode.Tag.ToString().Split('★').Length > 1)
                NodeFileCatalog = this.treeView.SelectedNode.Tag.ToString().Split('★')[1];
            string tmpPath = this.TBContext.TemplateTmpPath;


            FillCtrlValues = new Hashtable();
            if (e.Node.Tag.ToString().Split('★').Length > 1)
                NodeFileCatalog = e.Node.Tag.ToString().Split('★')[1];
            else
            {
                NodeFileCatalog = this.TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + NodeType.Replace("'", "''") + "'");
                if (NodeFileCatalog == "")
                    NodeFileCatalog = this.TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + NodeType.Replace("'", "''") + "'");
                if (string.IsNullOrEmpty(NodeFileCatalog))
                    NodeFileCatalog = NodeType;
            }
            // A stored document path from GetDocPath takes priority, and the generated HTML page
            // is used only when it is empty.
            string docPath = GetDocPath(tmpPath, this.SubNodeName, NodeType, NodeFileCatalog);
            if (string.IsNullOrEmpty(docPath))
            {
                docPath = GetHTMLPath(tmpPath, this.treeView.SelectedNode.Text.ToString(), NodeType, NodeFileCatalog);
            }

            //非htm文件
            if (!docPath.EndsWith("htm") && !docPath.EndsWith("html"))
            {
                this.panelDoc.Visible = true;
                this.webBrowser.Visible = false;
                if (panel1.Controls.Contains(this.btnGethy) && panel1.Controls.Contains(this.btnSelect))
                {
                    btnGethy.Visible = false; btnSelect.Visible = false;
                }
                ShowPDF(docPath);
                this.HideOpaqueLayer();
                return;
            }
            if (docPath.EndsWith("htm") || docPath.EndsWith("html"))
            {
                this.webBrowser.Visible = true;
                this.panelDoc.Visible = false;
                this.webBrowser.Url = new Uri(docPath);
                // The Contains check keeps the buttons hidden until ShowLoad has added them to
                // panel1.
                if (panel1.Controls.Contains(this.btnGethy) && panel1.Controls.Contains(this.btnSelect))
                {
                    btnGethy.Visible = true; btnSelect.Visible = true;
                }
            }


        }
    }
}
