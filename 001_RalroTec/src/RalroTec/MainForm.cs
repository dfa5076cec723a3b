/*
 * A window that opens one of several package file kinds, unpacks it into a fresh folder under the
 * program's startup path, and lists its parts in the left tree. The open paths (a command-line
 * argument read in MainForm_Load, or the open handlers for each kind) all follow one order: delete
 * the old temp folder, create a new one, run the matching separate step, then build the tree with
 * ShowZBTree, ShowBDTree or ShowTBTree. Each tree node's Tag holds "flag★name★readMode", which
 * treeViewFile_AfterSelect parses to pick a viewer control for panContent. TempPathAll, FileType,
 * FilePath and the zbFileInfo/tbFileInfo objects are shared by these steps, and the temp folder is
 * removed on the next open and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using Alvorio.CtlSkin;
using TorveRex_PlugIn.ViewZBFile;
using System.Linq;
using TorveRex.Bizlogic.Component;

namespace RalroTec
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class MainForm : PopupBaseForm
    {
        #region 右键菜单属性
        /// <summary>
        /// Win32 values used with GetSystemMenu/InsertMenu and WndProc. IDM_ABOUT is the command id
        /// of the added system-menu item, and WndProc matches it against WParam of WM_SYSCOMMAND.
        /// </summary>
        public const Int32 WM_SYSCOMMAND = 0x112;
        public const Int32 MF_SEPARATOR = 0x800;
        public const Int32 MF_BYPOSITION = 0x400;
        public const Int32 MF_STRING = 0x0;
        public const Int32 IDM_ABOUT = 1000;

        /// <summary>
        /// Returns the handle of the window's system menu. With bRevert false, the existing menu is
        /// returned for changes and is not reset.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// With MF_BYPOSITION in wFlags, wPosition is read as a zero-based item index rather than a
        /// command id.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool InsertMenu(IntPtr hMenu, Int32 wPosition, Int32 wFlags, Int32 wIDNewItem, string lpNewItem);
        #endregion

        /// <summary>
        /// Forwards to the args constructor with null, which that constructor turns into an empty
        /// array, so no file is opened at load.
        /// </summary>
        public MainForm()
            : this(null)
        {
        }

        /// <summary>
        /// 打开路径
        /// </summary>
        private string OpenPath = "";
        /// <summary>
        /// The content-panel controls below are recreated by their Init methods each time a node is
        /// shown. The fields hold the most recent instance.
        /// </summary>
        protected PBBF pbbf;
        protected ZBInfor infor;
        /// <summary>
        /// Unlike the other viewers, this one is only hidden on a new selection, never removed, so
        /// InitFileShowCtl can reuse it.
        /// </summary>
        protected FileShowCtl fileShowCtl;

        protected DownLoadFile downLoadFile;
        /*用于临时存储文件的文件夹，最后删除*/
        protected string TempPathAll = "";
        /*主面板*/
        protected Panel mainPanel;

        /*打开文件路径*/
        private string FilePath = "";
        /*文件类型*/
        private string FileType = "";
        /// <summary>
        /// Set by the ZB, DY and BD open paths and read by the ProjectInfor tree node. It keeps the
        /// last value when another kind is opened.
        /// </summary>
        ZBFileInfo zbFileInfo = null;
        /// <summary>
        /// Set only by the TB open path. treeViewFile_AfterSelect reads its BiaoShuPath to locate
        /// TB files.
        /// </summary>
        TBFileInfo tbFileInfo = null;
        /// <summary>
        /// Filled by ShowTBTree and filtered in place by GetZhiliaoName, so it is null until a TB
        /// file has been shown.
        /// </summary>
        private DataView dvNetFileInfo = null;

        /// <summary>
        /// 修改后的构造函数
        /// </summary>
        /// <param name="args">调用形参</param>
        public MainForm(string[] args)
        {
            // Designer setup has to run first, because the tree style call and later handlers use
            // the controls it creates.
            InitializeComponent();
            treeViewFile.SetDefaultStyle();
            // A null array is replaced by an empty one so the join loop below runs zero times and
            // OpenPath stays "".
            if (args == null) args = new string[0];
            string PathOrId = "";
            foreach (string str in args)
            {
                // The arguments are joined again with spaces. This recovers a path that the shell
                // split at its spaces. The trailing space is trimmed for the existence check,
                // which only Windows would pass without trimming.
                PathOrId += str + " ";
            }

            // Example: args {"C:\My", "Docs\a.zf"} join to "C:\My Docs\a.zf ", trimmed to "C:\My
            // Docs\a.zf". OpenPath is set only when that file exists.
            if (System.IO.File.Exists(PathOrId.TrimEnd()))
            {
                this.OpenPath = PathOrId.TrimEnd();
            }
            else
            {
                // A single argument that is not an existing file is ignored without a message. The
                // hint appears only when several pieces still fail to form a path.
                if (args.Length > 1)
                    System.Windows.Forms.MessageBox.Show("如无法显示文件，请确保文件路径或者文件名中不存在空格或者点击菜单栏打开按钮，重新选择！");

            }
        }

        /// <summary>
        /// 菜单项处理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Only WM_SYSCOMMAND carrying IDM_ABOUT is handled here. Every other message,
            // including other system commands, falls through to base.WndProc.
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    int id = m.WParam.ToInt32();
                    switch (id)
                    {
                        // Returning without calling base.WndProc keeps the system from also acting
                        // on this command id.
                        case IDM_ABOUT:
                            new AboutForm().ShowDialog();
                            return;
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// 系统菜单添加关于选项
        /// </summary>
        private void AddAboutMenu()
        {
            // The menu text, paired with IDM_ABOUT, ties this item to the WndProc case.
            const string ABOUT_MENU_TEXT = "关于...";

            // Handle must already exist, which holds here because the method runs from the Load
            // handler.
            IntPtr hMenu = GetSystemMenu(Handle, false);

            // Inserts the item at index 8 of the system menu by position. Clicking it sends
            // WM_SYSCOMMAND with IDM_ABOUT.
            InsertMenu(hMenu, 8, MF_BYPOSITION, IDM_ABOUT, ABOUT_MENU_TEXT);
        }

        /// <summary>
        /// Opens the file given on the command line, if any. With OpenPath "", only the About item
        /// is added and no temp folder is created.
        /// </summary>
        public void MainForm_Load(object sender, EventArgs e)
        {
            AddAboutMenu();
            if (!string.IsNullOrEmpty(OpenPath))
            {
                // A new GUID folder per open keeps separate runs of the program from sharing
                // extracted files.
                TempPathAll = System.Windows.Forms.Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
                Directory.CreateDirectory(TempPathAll);
                // The kind is picked by the last two letters, case-insensitive, not by a full
                // extension. For example, "A.XZF" matches "zf".
                if (OpenPath.ToLower().EndsWith("zf") || OpenPath.ToLower().EndsWith("cf") 
                    || OpenPath.ToLower().EndsWith("zs") || OpenPath.ToLower().EndsWith("cs") || OpenPath.ToLower().EndsWith("qf"))
                {
                    // Only this branch catches failures and shows the NZB001 tip. Errors in the BD
                    // and TB branches below propagate out of the Load handler.
                    try
                    {
                        zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
                        zbFileInfo.InitFormFile(OpenPath);
                        zbFileInfo.SeparateZBFile();
                        // Takes the last two characters lowercased, e.g. "zf" or "cf". ShowZBTree
                        // gives "cf" the same root text as "dy".
                        ShowZBTree(zbFileInfo, OpenPath.ToLower().Substring(OpenPath.Length - 2));
                        FileType = "ZB";
                        this.labFBName.Visible = true;
                        // The label is reset and then prefixed with the template name that was
                        // read from the unpacked file.
                        this.labFBName.Text = "";
                        this.labFBName.Text = "当前模板：" + zbFileInfo.UseZBTempName;
                    }
                    catch
                    {
                        new MsgTips("NZB001").ShowDialog();
                    }
                }
                else if (OpenPath.ToLower().EndsWith("bf"))
                {
                    zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
                    zbFileInfo.InitFormFile(OpenPath);
                    zbFileInfo.SeparateBDFile();
                    ShowBDTree();
                    FileType = "BD";

                }
                else if (OpenPath.ToLower().EndsWith("tf") || OpenPath.ToLower().EndsWith("sf"))
                {
                    // TB files go through TBFileInfo instead of ZBFileInfo. FileType "TB" makes
                    // AfterSelect resolve paths under tbFileInfo.BiaoShuPath.
                    tbFileInfo = new TBFileInfo(TempPathAll);
                    tbFileInfo.InitTBInfo(OpenPath);
                    tbFileInfo.SeparateTBFile();
                    ShowTBTree(OpenPath);
                    FileType = "TB";
                }
                // FilePath is set even when none of the extensions matched, so export still sees a
                // non-empty path.
                FilePath = OpenPath;
            }
        }

        /// <summary>
        /// Normalizes both paths and checks that path lies inside TempPathAll. The separator
        /// appended to root stops a sibling such as "...\abcd\x" from matching a root of "...\abc".
        /// </summary>
        private bool IsInTempFolder(string path)
        {
            // Callers use this before writing or moving files named by data read from the package.
            // A name such as "..\x" resolves outside the root, returns false, and the write is
            // skipped.
            string root = Path.GetFullPath(TempPathAll).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Directory.Delete without the recursive flag only succeeds on an empty folder and throws
        /// IOException otherwise.
        /// </summary>
        void TruncateTempPath()
        {
            if (Directory.Exists(TempPathAll))
                Directory.Delete(TempPathAll);
        }

        /// <summary>
        /// Each call adds a new PBBF to panContent. AfterSelect removes the previous one first, so
        /// only one PBBF is present at a time.
        /// </summary>
        protected void InitPBBFPanel()
        {
            pbbf = new PBBF();
            pbbf.BackColor = Color.FromArgb(189, 219, 255);
            pbbf.Dock = DockStyle.Fill;
            pbbf.Location = new System.Drawing.Point(0, 0);
            pbbf.Name = "pbbf";
            this.panContent.Controls.Add(pbbf);
        }
        /// <summary>
        /// Fills the content panel with a new info control. Callers then bind it with BindZBInfo or
        /// BindTBInfo.
        /// </summary>
        protected void InitZBInfor()
        {
            infor = new ZBInfor();
            infor.Dock = DockStyle.Fill;
            infor.Location = new System.Drawing.Point(0, 0);
            infor.Name = "infor";
            panContent.Controls.Add(infor);
        }
        /// <summary>
        /// fileType is the code from GetFileTypeByFileName. fileName is used only by the "6" case
        /// as the TipControl URL.
        /// </summary>
        protected void InitFileShowCtl(string fileType, string fileName = "")
        {
            // 在不同模式下都能显示pdf
            if (this.fileShowCtl != null && this.fileShowCtl.FileType == fileType
                && this.fileShowCtl.AlvorioPDFControl1 != null
                && this.fileShowCtl.AlvorioPDFControl1.ControlType == TorveRex.Bizlogic.@global.BasicDB.Instance.PdfOpenType)
            {
                // Reuse needs both the same fileType and a PDF control whose ControlType equals
                // the current PdfOpenType. AfterSelect therefore sets PdfOpenType before calling
                // this method.
                this.fileShowCtl.Visible = true;
            }
            else
            {
                // A new viewer is added without removing the old one, which stays in panContent,
                // hidden.
                fileShowCtl = new FileShowCtl(fileType, fileName);
                fileShowCtl.Dock = DockStyle.Fill;
                fileShowCtl.Location = new System.Drawing.Point(0, 0);
                fileShowCtl.Name = "fileShowCtl";
                panContent.Controls.Add(fileShowCtl);

                // For code "6", a TipControl docked at the top shows fileName as its Url above the
                // viewer.
                if (fileType == "6")
                {
                    TipControl tp = new TipControl();
                    tp.Url = fileName;
                    tp.Dock = DockStyle.Top;
                    panContent.Controls.Add(tp);
                }
            }
        }

        /// <summary>
        /// Builds the panel used by AfterSelect for file types that are offered for download
        /// instead of being shown.
        /// </summary>
        protected void InitDownLoadFile()
        {
            downLoadFile = new DownLoadFile();
            downLoadFile.Dock = DockStyle.Fill;
            downLoadFile.Location = new System.Drawing.Point(0, 0);
            downLoadFile.Name = "infor";
            panContent.Controls.Add(downLoadFile);
        }

        /// <summary>
        /// Opens a package of the "ZB" kind. Shared by the top panel button and the matching menu
        /// item.
        /// </summary>
        private void btnZBFile_Click(object sender, EventArgs e)
        {
            lblInfo.Visible = false;
            openFileDialogBox.Title = "导入招标文件";
            // Each pattern is "*" + FileFilter + suffix. With FileFilter ".X", the filter is
            // "*.XZF;*.XZS;*.XQF".
            openFileDialogBox.Filter = "招标文件|*" + BasicDB.Instance.FileFilter + "ZF;*" + BasicDB.Instance.FileFilter + "ZS;*" + BasicDB.Instance.FileFilter + "QF";
            openFileDialogBox.FileName = "";
            // Cancelling returns before anything changes, so the current tree and temp folder stay
            // as they were.
            if (openFileDialogBox.ShowDialog() != DialogResult.OK) return;

            // The previous extract folder is deleted before the new one is created. At most one
            // folder per window exists between opens.
            if (Directory.Exists(TempPathAll)) ComFunction.DeleteFolder(TempPathAll);
            // FileType and FilePath change before extraction. If the try below fails, export still
            // targets the newly chosen file.
            FileType = "ZB";
            FilePath = openFileDialogBox.FileName;

            TempPathAll = System.Windows.Forms.Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);

            zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);

            try
            {
                zbFileInfo.InitFormFile(openFileDialogBox.FileName);
                zbFileInfo.SeparateZBFile();
                // Passes the last two characters, lowercased, as the end tag. A "qf" ending skips
                // the PBBF nodes in ShowZBTree.
                ShowZBTree(zbFileInfo, FilePath.Substring(FilePath.Length - 2).ToLower());
                this.labFBName.Visible = true;
                this.labFBName.Text = "";
                this.labFBName.Text = "当前模板：" + zbFileInfo.UseZBTempName;
            }
            catch
            {
                new MsgTips("NZB001").ShowDialog();
            }
        }

        /// <summary>
        /// Same sequence as btnZBFile_Click, but for the "DY" kind. The fixed "dy" end tag selects
        /// the alternative root text, and the template label is not updated.
        /// </summary>
        private void btnDYFile_Click(object sender, EventArgs e)
        {
            lblInfo.Visible = false;
            openFileDialogBox.Title = "导入澄清文件";
            // Two suffixes, CF and CS, each prefixed by FileFilter.
            openFileDialogBox.Filter = "澄清文件|*" + BasicDB.Instance.FileFilter + "CF;*" + BasicDB.Instance.FileFilter + "CS";
            openFileDialogBox.FileName = "";
            if (openFileDialogBox.ShowDialog() != DialogResult.OK) return;

            if (Directory.Exists(TempPathAll)) ComFunction.DeleteFolder(TempPathAll);
            FileType = "DY";
            FilePath = openFileDialogBox.FileName;

            TempPathAll = System.Windows.Forms.Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);

            zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
            try
            {
                zbFileInfo.InitFormFile(openFileDialogBox.FileName);
                zbFileInfo.SeparateZBFile();
                ShowZBTree(zbFileInfo, "dy");
            }
            catch
            {
                new MsgTips("NZB001").ShowDialog();
            }
        }

        /// <summary>
        /// Builds the tree for ZB and DY packages from the unpacked ZB folder. It must run after
        /// SeparateZBFile has written PBZB.xml, and its own XML lookups can throw into the callers'
        /// catch.
        /// </summary>
        private void ShowZBTree(ZBFileInfo zbFileInfo, string endTag)
        {
            treeViewFile.Nodes.Clear();

            // endTag "dy" or "cf" picks the alternative root text. isZF below can replace it
            // again.
            TreeNode rootNode = null;
            if (endTag == "dy" || endTag == "cf")
                rootNode = treeViewFile.Nodes.Add("答疑文件");
            else
                rootNode = treeViewFile.Nodes.Add("招标文件");
            XmlDocument doc = new XmlDocument();

            bool isZF = false;
            // A missing root element or UseZBTempName attribute throws here, and the caller's
            // catch shows the NZB001 tip.
            doc.Load(TempPathAll + "\\ZB\\PBZB.xml");
            // isZF is true when the template name contains either of two fixed substrings. It
            // switches the root, info and PBBF node texts.
            if (doc.SelectSingleNode("/XiangMuInfo").Attributes["UseZBTempName"].Value.Contains("资格预审") || doc.SelectSingleNode("/XiangMuInfo").Attributes["UseZBTempName"].Value.Contains("资格审查"))
            {
                isZF = true;
            }
            if (isZF)
            {
                if (endTag == "dy" || endTag == "cf")
                    rootNode.Text = "资审澄清文件";
                else
                    rootNode.Text = "资格审查文件";
            }
            // Image 0 is used for folder-like nodes and image 1 for leaves. The same indexes are
            // used throughout all three tree builders.
            rootNode.ImageIndex = 0;

            TreeNode rootChildNode = new TreeNode();
            if (isZF)
            {
                rootChildNode.Text = "项目基本信息";
            }
            else
            {
                rootChildNode.Text = "招标基本信息";
            }
            // "ProjectInfor★" splits into flag "ProjectInfor" and an empty name. AfterSelect binds
            // zbFileInfo into the info control for it.
            rootChildNode.Tag = "ProjectInfor★";
            rootChildNode.ImageIndex = 1;
            rootChildNode.SelectedImageIndex = 1;
            rootNode.Nodes.Add(rootChildNode);


            // The PBBF nodes are skipped for a "qf" ending or when IsShowPBBF is "1".
            if (endTag != "qf" && BasicDB.Instance.IsShowPBBF != "1")
            {
                // With two or more section numbers, a parent with an empty Tag groups one child
                // per number. With zero or one, a single node points at PBZB.xml.
                if (zbFileInfo.MultBiaoDuanNo != null && zbFileInfo.MultBiaoDuanNo.Length > 1)
                {
                    rootChildNode = new TreeNode();
                    rootChildNode.Text = "评标办法";
                    if (isZF)
                        rootChildNode.Text = "资格审查办法";
                    // An empty Tag makes AfterSelect clear the content panel and return, so
                    // selecting the parent shows nothing.
                    rootChildNode.Tag = "";
                    rootChildNode.ImageIndex = 0;
                    rootNode.Nodes.Add(rootChildNode);
                    foreach (string str in zbFileInfo.MultBiaoDuanNo)
                    {
                        TreeNode btN = new TreeNode();
                        btN.Text = str;
                        // Example: sections {"A", "B"} give Tags "PBBF★PBZB_A.xml" and
                        // "PBBF★PBZB_B.xml", which AfterSelect resolves under TempPathAll\ZB.
                        btN.Tag = "PBBF★PBZB_" + str + ".xml";
                        btN.ImageIndex = 1;
                        btN.SelectedImageIndex = 1;
                        rootChildNode.Nodes.Add(btN);
                    }
                }
                else
                {
                    rootChildNode = new TreeNode();
                    rootChildNode.Text = "评标办法";
                    if (isZF)
                        rootChildNode.Text = "资格审查办法";
                    rootChildNode.Tag = "PBBF★PBZB.xml";
                    rootChildNode.ImageIndex = 1;
                    rootChildNode.SelectedImageIndex = 1;
                    rootNode.Nodes.Add(rootChildNode);
                }
            }
            // A second instance on the same TempPathAll is used only to read the tender list and
            // drawing data from the unpacked files.
            ZBFileInfo zbFileInfo1 = ZBFileInfo.CreateInstance("", TempPathAll);

            DataView dvZB = zbFileInfo1.GetZBFileTender(TempPathAll);
            // The filter is cleared so every row is listed, and "911" rows are skipped just below.
            dvZB.RowFilter = "";
            foreach (DataRowView dr in dvZB)
            {
                if (dr["FileType"].ToString().Equals("911"))
                    continue;
                TreeNode ChildNode1 = new TreeNode();
                string name = dr["filename"].ToString();
                // Only the text loses the last extension: "a.b.pdf" displays as "a.b". The Tag
                // keeps the full file name so the path resolves.
                if (name.Contains("."))
                    name = name.Substring(0, name.LastIndexOf("."));
                ChildNode1.Text = name;
                // Three parts separated by ★. The third, SignatureType, becomes readMode in
                // AfterSelect and can override PdfOpenType.
                ChildNode1.Tag = "ZbFiles★" + dr["filename"].ToString() + "★" + dr["SignatureType"].ToString();
                ChildNode1.ImageIndex = 1;
                ChildNode1.SelectedImageIndex = 1;
                rootNode.Nodes.Add(ChildNode1);
            }

            //绑定图纸
            XmlNode dvTuZhi = zbFileInfo1.GetZBFileCAD(TempPathAll);
            // The drawing branch is added only when the returned XML node has children.
            if(dvTuZhi != null && dvTuZhi.ChildNodes.Count > 0)
            {
                TreeNode sjtzNode = rootNode.Nodes.Add("设计图纸");
                BindTuZhiTree(dvTuZhi, sjtzNode);
            }

            // The first child of the root is always the info node added above, so it is selected
            // and shown after loading.
            treeViewFile.ExpandAll();
            // AfterSelect is also called directly, so the first child is shown whether or not the
            // assignment raised the event.
            treeViewFile.SelectedNode = treeViewFile.Nodes[0].Nodes[0];
            treeViewFile_AfterSelect(treeViewFile, new TreeViewEventArgs(treeViewFile.SelectedNode));
        }

        /// <summary>
        /// Adds one folder node per child of dvTuZhi and one leaf per drawing inside it. Folder
        /// Tags use the CADFileMulu flag, which AfterSelect ignores.
        /// </summary>
        private void BindTuZhiTree(XmlNode dvTuZhi, TreeNode NewNode)
        {
            foreach (XmlNode drZB in dvTuZhi.ChildNodes)
            {
                TreeNode ChildNode1 = new TreeNode();
                // MuLuName is required on every folder element. If it is missing, Attributes
                // returns null and .Value throws.
                ChildNode1.Text = Convert.ToString(drZB.Attributes["MuLuName"].Value);
                ChildNode1.Tag = "CADFileMulu★" + Convert.ToString(drZB.Attributes["MuLuName"].Value);
                NewNode.Nodes.Add(ChildNode1);

                foreach (XmlNode drcad in drZB.ChildNodes)
                {
                    // Rows whose CADFileLx is "9" become URL nodes. Their Tag carries CADFileName,
                    // which AfterSelect passes to InitFileShowCtl("6", name).
                    if (drcad.Attributes["CADFileLx"].Value == "9")
                    {
                        TreeNode ChildNode2 = new TreeNode();
                        ChildNode2.Text = drcad.Attributes["CADTenderName"].Value;
                        ChildNode2.Tag = "CADFileUrl★" + drcad.Attributes["CADFileName"].Value;
                        ChildNode1.Nodes.Add(ChildNode2);
                    }
                    else
                    {
                        TreeNode ChildNode2 = new TreeNode();
                        string cadName = drcad.Attributes["CADTenderName"].Value;
                        // Example: CADFileName "Floor" with CADTenderName "plan01.dwg" gives
                        // LastIndexOf('.') = 6, Substring(5) = "1.dwg", and text "Floor1.dwg". A
                        // name with no '.' gives index -2 and Substring throws.
                        ChildNode2.Text = drcad.Attributes["CADFileName"].Value + cadName.Substring(cadName.LastIndexOf('.') - 1);
                        // The Tag keeps CADTenderName, which AfterSelect combines with the ZB
                        // folder to find the drawing file.
                        ChildNode2.Tag = "CADFile★" + cadName;
                        ChildNode1.Nodes.Add(ChildNode2);
                    }
                }
            }
        }


        /// <summary>
        /// Opens a "BD" package. Unlike the ZB handlers, it has no try/catch, so a failed unpack
        /// propagates out of the click handler.
        /// </summary>
        private void btnBDFile_Click(object sender, EventArgs e)
        {
            lblInfo.Visible = false;
            openFileDialogBox.Title = "导入控制价文件";
            openFileDialogBox.Filter = "控制价文件|*" + BasicDB.Instance.FileFilter + "BF";
            openFileDialogBox.FileName = "";
            if (openFileDialogBox.ShowDialog() != DialogResult.OK) return;

            if (Directory.Exists(TempPathAll)) ComFunction.DeleteFolder(TempPathAll);
            FileType = "BD";
            FilePath = openFileDialogBox.FileName;

            TempPathAll = System.Windows.Forms.Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);

            zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
            zbFileInfo.InitFormFile(openFileDialogBox.FileName);

            zbFileInfo.SeparateBDFile();
            ShowBDTree();
        }
        /// <summary>
        /// Builds the BD tree and, while doing so, moves or unzips each listed file to the root of
        /// TempPathAll. AfterSelect looks there for FileType "BD".
        /// </summary>
        private void ShowBDTree()
        {
            treeViewFile.Nodes.Clear();

            TreeNode rootNode = treeViewFile.Nodes.Add("控制价文件");
            rootNode.ImageIndex = 0;

            TreeNode rootChildNode = new TreeNode();
            rootChildNode.Text = "控制价基本信息";
            rootChildNode.Tag = "ProjectInfor★";
            rootChildNode.ImageIndex = 1;
            rootChildNode.SelectedImageIndex = 1;
            rootNode.Nodes.Add(rootChildNode);

            // This group is always added. The "other" group below is added only if it gets
            // children.
            TreeNode rootChildNode1 = new TreeNode();
            rootChildNode1.Text = "已标价的工程量清单";
            rootChildNode1.Tag = "";
            rootChildNode1.ImageIndex = 1;
            rootChildNode1.SelectedImageIndex = 1;
            rootNode.Nodes.Add(rootChildNode1);

            TreeNode rootChildNode2 = new TreeNode();
            rootChildNode2.Text = "其他";
            rootChildNode2.Tag = "";
            rootChildNode2.ImageIndex = 1;
            rootChildNode2.SelectedImageIndex = 1;

            ZBFileInfo zbFileInfo1 = ZBFileInfo.CreateInstance("", TempPathAll);
            DataView dvZB = null;
            // The tender list comes from BD\bd.xml when present, otherwise from bd.xml at the temp
            // root. That choice also decides how files are placed below.
            if (File.Exists(TempPathAll + "\\BD\\bd.xml"))
                dvZB = zbFileInfo1.GetBDFileTender(TempPathAll + "\\BD\\bd.xml");
            else
                dvZB = zbFileInfo1.GetBDFileTender(TempPathAll + "\\bd.xml");
            if (dvZB.Count > 0)
            {
                foreach (DataRowView dr in dvZB)
                {
                    // Rows with TenderLx "99" are skipped entirely. Rows that are neither "2" nor
                    // "1" get a node that is never attached, but their file is still placed.
                    if (dr["TenderLx"].ToString() == "99")
                        continue;
                    TreeNode ChildNode1 = new TreeNode();

                    ChildNode1.Text = dr["FileName"].ToString();
                    ChildNode1.Tag = "ZbFiles★" + ChildNode1.Text + "★" + dr["SignatureType"].ToString(); ;
                    ChildNode1.ImageIndex = 1;
                    ChildNode1.SelectedImageIndex = 1;

                    if (dr["TenderLx"].ToString() == "2")
                    {
                        rootChildNode1.Nodes.Add(ChildNode1);
                    }
                    else if (dr["TenderLx"].ToString() == "1")
                    {
                        rootChildNode2.Nodes.Add(ChildNode1);
                    }
                    // Without BD\bd.xml, each row's BinFile bytes are written as "<FileName>.zip"
                    // and unzipped into TempPathAll.
                    if (!File.Exists(TempPathAll + "\\BD\\bd.xml"))
                    {
                        //转换二进制为文件
                        byte[] fileBytes = dr["BinFile"] as byte[];
                        string filePath = TempPathAll + "\\" + dr["FileName"].ToString() + ".zip";
                        if (IsInTempFolder(filePath))
                        {
                            File.WriteAllBytes(filePath, fileBytes);
                            ZipFile zipFile = new ZipFile();
                            zipFile.UnZipFile(filePath, TempPathAll);
                        }
                    }
                    else
                    {
                        // With BD\bd.xml, files already sit in BD\BiaoShu and are moved up to the
                        // temp root. File.Move throws if the source is missing or the target
                        // already exists.
                        string srcPath = TempPathAll + "\\BD\\BiaoShu\\" + dr["FileName"].ToString();
                        string destPath = TempPathAll + "\\" + dr["FileName"].ToString();
                        if (IsInTempFolder(srcPath) && IsInTempFolder(destPath))
                            File.Move(srcPath, destPath);
                    }

                }
            }

            // "Other" appears only if at least one row with TenderLx "1" was found.
            if (rootChildNode2.Nodes.Count > 0)
                rootNode.Nodes.Add(rootChildNode2);

            treeViewFile.ExpandAll();
            treeViewFile.SelectedNode = treeViewFile.Nodes[0].Nodes[0];
            treeViewFile_AfterSelect(treeViewFile, new TreeViewEventArgs(treeViewFile.SelectedNode));
        }

        /// <summary>
        /// Opens a "TB" package. The previous temp folder is deleted before a new one is created,
        /// as in the other open handlers.
        /// </summary>
        private void btnTBFile_Click(object sender, EventArgs e)
        {
            openFileDialogBox.Title = "导入未加密的投标文件";
            // If FileFilter contains a '.', its first character is dropped: ".X" becomes "X",
            // giving "*.nXTF;*.nXSF".
            string FileFilter = TorveRex.Bizlogic.@global.BasicDB.Instance.FileFilter.Contains(".") ? 
                TorveRex.Bizlogic.@global.BasicDB.Instance.FileFilter.Substring(1) : TorveRex.Bizlogic.@global.BasicDB.Instance.FileFilter;
            openFileDialogBox.Filter = "投标文件|*.n" + FileFilter + "TF;*.n" + FileFilter + "SF";
            openFileDialogBox.FileName = "";
            if (openFileDialogBox.ShowDialog() != DialogResult.OK) return;
            if (Directory.Exists(TempPathAll)) ComFunction.DeleteFolder(TempPathAll);
            FileType = "TB";
            FilePath = openFileDialogBox.FileName;

            TempPathAll = System.Windows.Forms.Application.StartupPath + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);

            tbFileInfo = new TBFileInfo(TempPathAll);
            tbFileInfo.InitTBInfo(openFileDialogBox.FileName);

            tbFileInfo.SeparateTBFile();
            ShowTBTree(openFileDialogBox.FileName);
        }

        private void ShowTBTree(string TBXmlPath) 
        {
            //1、设置TreeView节点
            treeViewFile.Nodes.Clear();

            // Root and info node are added first, so they exist even when the file list below is
            // empty.
            TreeNode rootNode = treeViewFile.Nodes.Add("投标文件");
            rootNode.ImageIndex = 0;

            TreeNode rootChildNode = new TreeNode();
            rootChildNode.Text = "投标文件基本信息";
            rootChildNode.Tag = "TBRInfor★";
            rootChildNode.ImageIndex = 1;
            rootChildNode.SelectedImageIndex = 1;
            rootNode.Nodes.Add(rootChildNode);

            // dvNetFileInfo is stored for GetZhiliaoName, which filters it by parameters taken
            // from a URL.
            DataView dvFileInfo = tbFileInfo.GetTBFileTender();
            dvNetFileInfo = tbFileInfo.GetTBNetFileInfo();

            // Only one-character catalogs such as "3" get FileType -1. A two-digit top level such
            // as "10" keeps its value even though the split test below treats it as level 1.
            for (int i = 0; i < dvFileInfo.Count; i++)
            {
                // 如果是1级，则目录不需要查看，可以隐藏
                if (dvFileInfo[i]["FileCatalog"].ToString().Length == 1)
                {
                    dvFileInfo[i]["FileType"] = -1;
                }
            }
            // With no rows, the method returns before selecting a node, so the content panel is
            // left unchanged.
            if (dvFileInfo.Count == 0)
                return;

            //创建 DataView 副本，用于查找附件时的过滤
            DataView dvTBFileTender = dvFileInfo.ToTable().Copy().DefaultView;

            // The currentLv values are only recorded. Parentage comes from the lv1Node to lv3Node
            // references, which always point at the most recent node of each level.
            string currentLv1 = string.Empty;
            string currentLv2 = string.Empty;
            string currentLv3 = string.Empty;

            TreeNode lv1Node = null;
            TreeNode lv2Node = null;
            TreeNode lv3Node = null;

            foreach (DataRowView dr in dvFileInfo)
            {
                TreeNode newNode = new TreeNode();
                newNode.Text = dr["FileName"].ToString();
                newNode.Tag = "ZbFiles★" + dr["TenderName"].ToString() + "★" + dr["SignatureType"].ToString();
                // A null Tag makes AfterSelect return at once, so such nodes are shown but open
                // nothing.
                if (dr["TBFileLx"].ToString() == "-1")
                    newNode.Tag = null;

                //转换二进制为文件

                byte[] fileBytes = dr["BinFile"] as byte[];
                // Rows with bytes are written as "<FileName>.zip" and unzipped into TempPathAll.
                // Rows with null or empty bytes are skipped.
                if (fileBytes != null && fileBytes.Length > 0)
                {
                    string filePath = TempPathAll + "\\" + dr["FileName"].ToString() + ".zip";
                    if (IsInTempFolder(filePath))
                    {
                        File.WriteAllBytes(filePath, fileBytes);
                        ZipFile zipFile = new ZipFile();
                        zipFile.UnZipFile(filePath, TempPathAll);
                    }
                }

                newNode.ImageIndex = 1;   
                newNode.SelectedImageIndex = 1;

                string curFileCatalog = dr["FileCatalog"].ToString();

                // 发现1级目录，放在 rootNode下
                if (curFileCatalog.Split('.').Length == 1)
                {
                    currentLv1 = curFileCatalog;
                    // 保存该节点，因为下面的2级、3级文件/目录的开始，均要以该节点为根
                    lv1Node = newNode;
                    rootNode.Nodes.Add(newNode);
                }
                // 发现2级目录，放在 lv1Node下
                else if (curFileCatalog.Split('.').Length == 2)
                {
                    currentLv2 = curFileCatalog;
                    // 保存该节点，因为下面的3级文件/目录的开始，均要以该节点为根
                    lv2Node = newNode;
                    lv1Node.Nodes.Add(lv2Node);
                }
                // 发现3级目录/文件，放在 lv2Node下
                else if (curFileCatalog.Split('.').Length == 3)
                {
                    // Counts rows one level deeper, e.g. "1.2.3.%" for "1.2.3". The copy is
                    // filtered so the foreach over dvFileInfo is not affected.
                    dvTBFileTender.RowFilter = "FileCatalog like '" + curFileCatalog + ".%'";
                    // 如果有带附件的3级目录，修改Tag，便于右击菜单功能的执行
                    if (dvTBFileTender.Count > 0)
                    {
                        // Renaming the flag to "TeachMuLu" makes AfterSelect fall into the default
                        // case, so selecting this level-2 node shows nothing.
                        if (lv2Node.Tag != null)
                            lv2Node.Tag = lv2Node.Tag.ToString().Replace("ZbFiles", "TeachMuLu");
                        // Visibility is overwritten by each level-3 row, so the last one in the
                        // list decides whether the notice shows.
                        lblInfo.Visible = false;
                    }
                    else
                    {
                        lblInfo.Visible = true;
                    }
                    currentLv3 = curFileCatalog;
                    lv3Node = newNode;
                    // 3级目录要加入，因为是2级目录下面的节点
                    lv2Node.Nodes.Add(lv3Node);
                }
                // 发现4级目录/文件，放在 lv3Node下
                else if (curFileCatalog.Split('.').Length == 4)
                {
                    // 修改3级目录的Tag，便于右击菜单功能的执行
                    if (lv3Node.Tag != null)
                        lv3Node.Tag = lv3Node.Tag.ToString().Replace("ZbFiles", "TeachMuLu");
                    // 4级目录/文件要加入，因为是3级的下面的节点
                    lv3Node.Nodes.Add(newNode);
                }
            }
            // Selects the info node added first. The direct AfterSelect call shows it whether or
            // not the assignment raised the event.
            treeViewFile.ExpandAll();
            treeViewFile.SelectedNode = treeViewFile.Nodes[0].Nodes[0];
            treeViewFile_AfterSelect(treeViewFile, new TreeViewEventArgs(treeViewFile.SelectedNode));
        }

        /// <summary>
        /// Parses the node Tag "flag★name★readMode", builds a path from FileType, and loads the
        /// matching control into panContent. It is also called directly by each tree builder after
        /// a rebuild.
        /// </summary>
        private void treeViewFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A null Tag returns before the panel is touched, so the previous content stays
            // visible. An empty Tag passes this check and clears the panel below.
            if (treeViewFile.SelectedNode.Tag == null) return;
            // FileShowCtl instances are only hidden, so InitFileShowCtl can reuse them. Every
            // other control is removed from the panel.
            foreach (Control c in this.panContent.Controls)
            {
                if (c is FileShowCtl)
                    (c as FileShowCtl).Visible = false;
                else
                    this.panContent.Controls.Remove(c);
            }

            string data = treeViewFile.SelectedNode.Tag.ToString();
            if (string.IsNullOrEmpty(data)) return;

            // Example: "ZbFiles★a★b★1" gives len 4, flag "ZbFiles", name "a★b" (middle parts
            // rejoined) and readMode "1". With two parts, such as "PBBF★PBZB.xml", readMode equals
            // the name.
            int len = data.Split('★').Length;
            string flag = data.Split('★')[0];
            string name = data.Split('★')[1];
            string readMode = data.Split('★')[len - 1];
            if (len > 3)
            {
                for (int i = 2; i < len - 1; i++)
                {
                    name += "★" + data.Split('★')[i];
                }
            }

            string path = "";
            // ZB and DY resolve under TempPathAll\ZB, TB under tbFileInfo.BiaoShuPath, and BD at
            // the temp root. Any other FileType leaves path "" and stops after the info branches.
            if (FileType == "ZB"||FileType=="DY")
            {
                path = Path.Combine(TempPathAll + "\\ZB", name);
            }
            else
                if (FileType == "TB")
                    path = Path.Combine(tbFileInfo.BiaoShuPath, name);
                else if (FileType == "BD")
                    path = Path.Combine(TempPathAll, name);
            // The info flags carry an empty name, so path is just the base folder. After binding,
            // the switch below reaches its default case.
            if (flag == "ProjectInfor")
            {
                InitZBInfor();
                infor.BindZBInfo(zbFileInfo);
            }
            else if (flag == "TBRInfor")
            {
                InitZBInfor();
                infor.BindTBInfo(tbFileInfo);
            }
            // path is "" only when FileType matched none of the kinds. An empty name still yields
            // the base folder.
            if (string.IsNullOrEmpty(path)) return;
            // The full path of the PBZB XML, e.g. TempPathAll\ZB\PBZB_A.xml, is passed to the PBBF
            // control.
            if (flag == "PBBF")
            {
                InitPBBFPanel();
                pbbf.InitData(path);
            }
            else
            {
                switch (flag)
                {
                    case "ZbFiles":
                        // The type code comes from the file name, not the full path. Codes "4",
                        // "7", "66" or an empty code go to the download panel, and only if the
                        // file exists.
                        string fileType = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(name);
                        if (fileType.Equals("4") || fileType.Equals("7") || fileType.Equals("66")
                            || string.IsNullOrEmpty(fileType))
                        {
                            if (System.IO.File.Exists(path))
                            {
                                InitDownLoadFile();
                                downLoadFile.downFilePath = path;
                            }
                            break;
                        }
                        //显示PDF
                        TorveRex.Bizlogic.@global.BasicDB.Instance.PdfOpenType = TorveRex.Bizlogic.@global.BasicDB.Instance.OrgPdfOpenType;
                        if (!string.IsNullOrEmpty(readMode))
                        {
                            TorveRex.Bizlogic.@global.BasicDB.Instance.PdfOpenType = readMode;
                        }
                        InitFileShowCtl(fileType);
                        // Processes pending window messages before the file is loaded into the new
                        // or reused viewer.
                        System.Windows.Forms.Application.DoEvents();
                        fileShowCtl.ShowFile(path, this.FileType == "FJ");
                        break;
                    // Drawing folder nodes do nothing on selection. The panel is already cleared
                    // above.
                    case "CADFileMulu":
                        break;
                    case "CADFileUrl":
                        // For URL drawings, name holds the URL and becomes the TipControl Url. No
                        // file is loaded.
                        InitFileShowCtl("6", name);
                        break;
                    case "CADFile":
                        //打开图纸
                        string filettp = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(path);
                        InitFileShowCtl(filettp);
                        fileShowCtl.ShowFile(path);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The viewer is closed before the temp folder is deleted, because the folder holds the
        /// file it was showing.
        /// </summary>
        private void ViewMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (fileShowCtl != null)
                fileShowCtl.CloseFile();
            if (Directory.Exists(TempPathAll)) ComFunction.DeleteFolder(TempPathAll);
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog();
        }

        /// <summary>
        /// Export uses the original package path in FilePath, not the unpacked files, and
        /// dispatches on its last two letters.
        /// </summary>
        private void tsbtnExport_Click(object sender, EventArgs e)
        {
            if (FilePath == "")
            {
                System.Windows.Forms.MessageBox.Show("请先打开需要导出的文件！");
                return;
            }
            FileExport fileExport = new FileExport();
            // A path ending in zf, zs or qf matches only this first test. The separate chain below
            // then finds no match for it.
            if (FilePath.ToLower().EndsWith("zf") || FilePath.ToLower().EndsWith("zs") || FilePath.ToLower().EndsWith("qf"))
            {
                fileExport.ExpZBFile(FilePath);
            }
            if (FilePath.ToLower().EndsWith("cf") || FilePath.ToLower().EndsWith("cs"))
            {
                fileExport.ExpDYFile(FilePath);
            }
            else if (FilePath.ToLower().EndsWith("bf"))
            {
                fileExport.ExpBDFile(FilePath);
            }
            else if (FilePath.ToLower().EndsWith("tf") || FilePath.ToLower().EndsWith("sf"))
            {
                fileExport.ExpTBFile(FilePath);
            }
        }

        private void tsbtnAbout_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog();
        }

        /// <summary>
        /// Expects dvNetFileInfo from ShowTBTree and a URL like
        /// "x?Type=1&amp;ClientGuid=g&amp;DanWeiGuid=d&amp;DanWeiType=t". It returns "ZLMC:Name"
        /// from the first matching row, or the URL unchanged.
        /// </summary>
        private string GetZhiliaoName(string url)
        {
            // The filter is cleared first, because the view is shared and keeps the last filter
            // set here.
            dvNetFileInfo.RowFilter = "";
            Dictionary<string, string> param = new Dictionary<string, string>();
            // A URL without '?' is returned as is, before any parsing.
            if (url.Split('?').Length < 2) return url;
            foreach (string str in url.Split('?')[1].Split('&'))
            {
                string[] para = str.Split('=');
                // A pair without '=' throws IndexOutOfRange, and a repeated key throws in Add.
                param.Add(para[0], para[1]);
            }
            // Quotes are doubled because the values are placed in single-quoted DataView filter
            // literals. A missing key throws KeyNotFoundException.
            string type = param["Type"].Replace("'", "''");
            string guid = param["ClientGuid"].Replace("'", "''");
            string dwguid = param["DanWeiGuid"].Replace("'", "''");
            string dwguid1 = (param["DanWeiGuid"] + "★" + param["DanWeiType"]).Replace("'", "''");


            // Tries three filters in turn: the plain unit id, then the unit id joined with its
            // type by ★, and then that same joined value also as NameGuid.
            dvNetFileInfo.RowFilter = " DWGuid='" + dwguid + "' and zllx='" + type + "' and NameGuid='" + guid + "'";
            if (dvNetFileInfo.Count == 0)
            {
                dvNetFileInfo.RowFilter = " DWGuid='" + dwguid1 + "' and zllx='" + type + "' and NameGuid='" + guid + "'";
                if (dvNetFileInfo.Count == 0)
                {
                    dvNetFileInfo.RowFilter = " DWGuid='" + dwguid1 + "' and zllx='" + type + "' and NameGuid='" + dwguid1 + "'";
                    if (dvNetFileInfo.Count == 0)
                        return url;
                }
            }
            return dvNetFileInfo[0]["ZLMC"].ToString() + ":" + dvNetFileInfo[0]["Name"].ToString();
        }

        #region 插件加载类


        /// <summary>
        /// Loads every .dll under StartupPath\SoftWareArea until one defines TypeName, and returns
        /// null if none does. A missing folder makes Directory.GetFiles throw.
        /// </summary>
        public Type GetExtType(string TypeName)
        {
            Type fileViewType = null;
            //遍历插件文件夹，按类型名查找插件类
            string loadPath = "";
            foreach (string str in Directory.GetFiles(System.Windows.Forms.Application.StartupPath + "\\" + BasicDB.Instance.SoftWareArea, "*.dll"))
            {
                loadPath = str;
                if (loadPath == null || !File.Exists(loadPath))
                    continue;
                // LoadFile keeps each scanned assembly loaded in the process, including those that
                // did not contain the type.
                Assembly asms = Assembly.LoadFile(loadPath);

                fileViewType = asms.GetType(TypeName);
                if (fileViewType != null)
                {
                    break;
                }
            }
            return fileViewType;
        }
        #endregion

    }
}
