/*
 * Stores one Word document per file node for a client and shows whether it has been imported.
 * TBFileNode is a plain holder for node fields. The form subclass replaces the base load, import
 * and view handlers when CheckFB returns true. When TemplateRowGuid is empty it keys rows by
 * ClientGuid and RowGuid, and otherwise by ClientGuid and TemplateRowGuid. Load and import defer
 * to the base form in every other case. Viewing writes the stored bytes to a .doc under
 * WorkDir\Temp and shows WaitWordExit modally. Both import and view then save through
 * ZDUpdateContent or UpdateContentByPath, which keep a disk copy under saveData that viewing reads
 * in preference to the database bytes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// Plain data holder for one file node. Each property reads and writes the public field of the
    /// same name, so setting either one changes both.
    /// </summary>
    public class TBFileNode
    {
        public double xuHao;
        /// <summary>
        /// Nullable, but both constructors assign a plain bool, so it can only become null through
        /// IsNeed or by direct assignment.
        /// </summary>
        public bool? isNeed;
        public string viewFile;
        public bool IsNeedQianZhang;
        public bool IsDefultQianZhang;
        public string fileCataLog;
        public string rowGuid;

        /// <summary>
        /// Fills every listed field except fileCataLog and rowGuid, which stay null. Field
        /// initializers run before this body, so sort, nodeName, nodeCode, templateRowGuid and
        /// isMustReq end up holding the passed values, not "".
        /// </summary>
        public TBFileNode(string _sort, double _xuHao, string _nodeName, string _isMustReq, bool _isNeed, string _templateRowGuid, string _nodeCode, string _viewFile, bool _IsNeedQianZhang,bool _IsDefultQianZhang)
        {
            this.sort = _sort;
            xuHao = _xuHao;
            nodeName = _nodeName;
            isMustReq = _isMustReq;
            isNeed = _isNeed;
            templateRowGuid = _templateRowGuid;
            nodeName = _nodeName;
            nodeCode = _nodeCode;
            viewFile = _viewFile;
            IsNeedQianZhang = _IsNeedQianZhang;
            this.IsDefultQianZhang = _IsDefultQianZhang;
        }

        /// <summary>
        /// Same as the shorter constructor, but also sets fileCataLog and rowGuid, so FileCatalog
        /// and RowGuid are non-null only when they are passed here.
        /// </summary>
        public TBFileNode(string _sort, double _xuHao, string _nodeName, string _isMustReq, bool _isNeed, string _templateRowGuid, string _nodeCode, string _viewFile, bool _isNeedQianZhang, string _fileCataLog, bool _IsDefultQianZhang, string _rowGuid)
        {
            this.sort = _sort;
            xuHao = _xuHao;
            nodeName = _nodeName;
            isMustReq = _isMustReq;
            isNeed = _isNeed;
            templateRowGuid = _templateRowGuid;
            nodeName = _nodeName;
            nodeCode = _nodeCode;
            viewFile = _viewFile;
            IsNeedQianZhang = _isNeedQianZhang;
            this.fileCataLog = _fileCataLog;
            this.IsDefultQianZhang = _IsDefultQianZhang;
            rowGuid = _rowGuid;
        }


        public bool? IsNeed
        {
            get { return isNeed; }
            set { isNeed = value; }
        }
        public string IsMustReq
        {
            get { return isMustReq; }
            set { isMustReq = value; }
        }

        public double XuHao
        {
            get { return xuHao; }
            set { xuHao = value; }
        }

        public string sort = "";
        public string Sort
        {
            get { return sort; }
            set { sort = value; }
        }

        public string templateRowGuid = "";
        public string TemplateRowGuid
        {
            get { return templateRowGuid; }
            set { templateRowGuid = value; }
        }

        public string nodeName = "";
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        /// <summary>
        /// DisplayType, IsNeedScanFile and Content_ContentType are never set by either constructor,
        /// so they start as null, false and null until assigned.
        /// </summary>
        public string DisplayType
        {
            get;
            set;
        }

        public bool IsNeedScanFile
        {
            get;
            set;
        }

        public string Content_ContentType
        {
            get;
            set;
        }


        public string nodeCode = "";
        public string NodeCode
        {
            get { return nodeCode; }
            set { nodeCode = value; }
        }

        public string ViewFile
        {
            get { return viewFile; }
            set { viewFile = value; }
        }

        public string FileCatalog
        {
            get { return fileCataLog; }
            set { fileCataLog = value; }
        }

        public string RowGuid
        {
            get { return rowGuid; }
            set { rowGuid = value; }
        }

        public string isMustReq = "";
    }


    /// <summary>
    /// 重写frmTBFileNodesUploadFile
    /// </summary>
    public class frmTBFileNodesUploadFile : UI.frmTBFileNodesUploadFile
    {
        /// <summary>
        /// Row key used for the lookups and the disk copy whenever TemplateRowGuid is empty. It
        /// must be set before the form loads, because Load queries by it straight away.
        /// </summary>
        public string RowGuid;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, for example O'Neil
        /// becomes O''Neil. Null is returned as null, and concatenation then writes nothing between
        /// the quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Uses the custom status logic only when CheckFB is true and TemplateRowGuid is empty; the
        /// base load handles every other case. IsHasData ends true when either the client's
        /// UpContent or the template's Content has bytes.
        /// </summary>
        protected override void frmTBFileNodesUploadFile_Load(object sender, EventArgs e)
        {
            QUAROVOExpandMenthod hrzdex = new QUAROVOExpandMenthod();
            if (hrzdex.CheckFB())
            {
                if (string.IsNullOrEmpty(TemplateRowGuid))
                {
                    this.lbFileName.Text = "文件：";
                    Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes db = new Bizlogic.AccessDAL.DB_ZBGL_TBFileNodes();
                    bool exist = db.Exists(" and ClientGuid='" + "" + "' and TemplateRowGuid=''");
                    string sql = "select * from ZBGL_TBFileNodes where ClientGuid='" + SqlText(this.ClientGuid) + "' and TemplateRowGuid='" + SqlText(this.TemplateRowGuid) + "' ";
                    // This branch is only reached with an empty TemplateRowGuid, so this test
                    // always passes and the RowGuid query is the one that runs.
                    if (string.IsNullOrEmpty(TemplateRowGuid))
                    {
                        sql = "select * from ZBGL_TBFileNodes where ClientGuid='" + SqlText(this.ClientGuid) + "' and RowGuid='" + SqlText(this.RowGuid) + "' ";
                    }
                    // Query may return several rows for the key, but only the first row's
                    // UpContent decides the status.
                    DataView dv = new Bizlogic.Component.DBHelper().Query(sql).Tables[0].DefaultView;
                    IsHasData = false;
                    if (dv.Count > 0)
                    {
                        // A DBNull or non-binary column gives null through "as", which counts the
                        // same as an empty upload.
                        byte[] UpContent = dv[0]["UpContent"] as byte[];
                        if (UpContent != null && UpContent.Length > 0)
                        {
                            IsHasData = true;
                        }
                    }

                    if (!IsHasData)
                    {
                        // Fallback to the cached template table when the client row has no bytes.
                        DataTable myDataTable = Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];

                        // Sets the filter on the cached table's shared DefaultView, and it stays
                        // set after this method returns. With an empty TemplateRowGuid it matches
                        // only rows whose RowGuid is an empty string.
                        myDataTable.DefaultView.RowFilter = "RowGuid='" + this.TemplateRowGuid + "'";

                        // TemplateRowGuid is always empty here, so no matching row leaves
                        // IsHasData false. With one or more matches, the first row's Content
                        // decides.
                        if (myDataTable.DefaultView.Count == 0 && string.IsNullOrEmpty(TemplateRowGuid))
                        {
                            IsHasData = false;
                        }
                        else
                        {
                            byte[] sContent = myDataTable.DefaultView[0]["Content"] as byte[];

                            if (sContent != null && sContent.Length > 0)
                            {
                                IsHasData = true;
                            }
                        }
                    }

                    // The label text set here is what btnUp_Click and btnView_Click later compare
                    // against "已导入" to decide whether content exists.
                    if (IsHasData)
                    {
                        this.lbUpStatus.Text = "已导入";
                        this.txtFileName.Text = NodeName;
                        this.lbUpStatus.ForeColor = Color.Green;
                    }
                    else
                    {
                        this.lbUpStatus.Text = "未导入";
                        this.txtFileName.Text = "";
                        this.lbUpStatus.ForeColor = Color.Red;
                    }
                }
                else
                {
                    base.frmTBFileNodesUploadFile_Load(sender, e);
                }
            }
            else
            {
                base.frmTBFileNodesUploadFile_Load(sender, e);
            }
        }

        /// <summary>
        /// Same gate as Load. In the RowGuid case the user picks a Word file and its bytes are
        /// saved for ClientGuid and RowGuid through ZDUpdateContent.
        /// </summary>
        protected override void btnUp_Click(object sender, EventArgs e)
        {
            QUAROVOExpandMenthod hrzdex = new QUAROVOExpandMenthod();
            if (hrzdex.CheckFB())
            {
                if (string.IsNullOrEmpty(TemplateRowGuid))
                {
                    // Asks for confirmation only when the label already shows imported. Declining
                    // returns before the label colour changes.
                    if (this.lbUpStatus.Text == "已导入")
                    {
                        if (!Bizlogic.EpMsgBox.ShowQuestion("导入将覆盖已有文件，是否继续？"))
                        {
                            return;
                        }
                    }
                    // Colour turns red before the dialog and returns to green only after a
                    // successful save. If the dialog is cancelled, the text is left as it was and
                    // only the colour is red.
                    this.lbUpStatus.ForeColor = Color.Red;

                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                    {
                        // IsWord03 limits the picker to .doc, and otherwise .docx is also offered.
                        if (Bizlogic.Component.GlobalCache.Instance.IsWord03)
                        {
                            openFileDialog1.Filter = "支持文件类型(*.doc)|*.doc";
                        }
                        else
                        {
                            openFileDialog1.Filter = "支持文件类型(*.doc,*.docx)|*.doc;*.docx";
                        }

                        if (openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            string filepath = openFileDialog1.FileName;

                            // The whole file is read into memory. ZDUpdateContent throws an alert
                            // if it is empty, so the success message below is skipped in that
                            // case.
                            byte[] mya = System.IO.File.ReadAllBytes(filepath);
                            ZDUpdateContent(mya, " and ClientGuid='" + SqlText(this.ClientGuid) + "' and  RowGuid='" + SqlText(RowGuid) + "' ");
                            this.lbUpStatus.Text = "已导入";
                            this.lbUpStatus.ForeColor = Color.Green;
                            this.txtFileName.Text = NodeName;
                            Bizlogic.EpMsgBox.ShowInformation("导入成功！");

                        }
                    }
                }
                else
                {
                    base.btnUp_Click(sender, e);
                }
            }
            else
            {
                base.btnUp_Click(sender, e);
            }
        }

        /// <summary>
        /// Three paths. With CheckFB true and an empty TemplateRowGuid, the content is keyed by
        /// RowGuid and has no template fallback. The other two paths are the same and key by
        /// TemplateRowGuid, falling back to the template's Content. Each path writes a .doc to
        /// open, waits for WaitWordExit to close, and then saves the file back.
        /// </summary>
        protected override void btnView_Click(object sender, EventArgs e)
        {
            QUAROVOExpandMenthod hrzdex = new QUAROVOExpandMenthod();
            if (hrzdex.CheckFB())
            {
                if (string.IsNullOrEmpty(TemplateRowGuid))
                {
                    // Relies on the label set by Load or btnUp_Click, not on a fresh check of the
                    // data.
                    if (this.lbUpStatus.Text == "已导入")
                    {
                        // Takes the first matching row; with no rows, dv[0] throws.
                        string sql = "select * from ZBGL_TBFileNodes where ClientGuid='" + SqlText(this.ClientGuid) + "' and RowGuid='" + SqlText(this.RowGuid) + "' ";
                        DataView dv = new Bizlogic.Component.DBHelper().Query_Table(sql).DefaultView;
                        byte[] UpContent = dv[0]["UpContent"] as byte[];

                        // Per-client disk copy folder. For example, WorkDir W and client C give
                        // W\saveData\ZBGL_TBFileNodes\C, and the file inside is named by RowGuid.
                        string tempFileDir = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
                        Bizlogic.Common.DirectoryOpi.Exists(tempFileDir, true);
                        string tempFile = tempFileDir + "\\" + RowGuid;
                        // A disk copy written by an earlier save wins over the database bytes.
                        if (File.Exists(tempFile))
                        {
                            UpContent = File.ReadAllBytes(tempFile);
                        }

                        // Empty content from both sources ends in the alert exception below rather
                        // than opening an empty file.
                        if (UpContent != null && UpContent.Length > 0)
                        {
                            Bizlogic.FileOpi.CreateDir(Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                            // Named by RowGuid with a .doc extension whatever format was imported.
                            // Repeat views of the same node overwrite this one file.
                            string wordFile = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + RowGuid + ".doc";
                            if (File.Exists(tempFile))
                            {
                                File.Copy(tempFile, wordFile, true);
                            }
                            else
                            {
                                System.IO.File.WriteAllBytes(wordFile, UpContent);
                            }

                            // ShowDialog blocks, so the read-back and save below run only after
                            // this form closes.
                            Form f1 = new WaitWordExit();
                            ((WaitWordExit)f1).WordPath = wordFile;
                            f1.ShowDialog();
                            // Saves whatever is on disk after the dialog closes, refreshing both
                            // the disk copy and UpContent for this RowGuid.
                            ZDUpdateContent(File.ReadAllBytes(wordFile), " and ClientGuid='" + SqlText(this.ClientGuid) + "' and  RowGuid='" + SqlText(RowGuid) + "' ");
                        }
                        else
                        {
                            // Raised as an alert-type tool exception when neither the disk copy
                            // nor the database holds bytes.
                            throw new Bizlogic.Common.EpToolException("文件出错，请重新导入！", Bizlogic.Common.EpToolException.ExceptionType.Alert);
                        }
                    }
                    else
                    {
                        Bizlogic.EpMsgBox.ShowInformation("请先导入！");
                    }
                }
                else
                {
                    // Template-keyed path. The database row and disk copy are looked up by
                    // TemplateRowGuid instead of RowGuid.
                    if (this.lbUpStatus.Text == "已导入")
                    {
                        string sql = "select * from ZBGL_TBFileNodes where ClientGuid='" + SqlText(this.ClientGuid) + "' and TemplateRowGuid='" + SqlText(this.TemplateRowGuid) + "' ";
                        DataView dv = new Bizlogic.Component.DBHelper().Query_Table(sql).DefaultView;
                        byte[] UpContent = dv[0]["UpContent"] as byte[];

                        string tempFileDir = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
                        Bizlogic.Common.DirectoryOpi.Exists(tempFileDir, true);
                        string tempFile = tempFileDir + "\\" + this.TemplateRowGuid;
                        if (File.Exists(tempFile))
                        {
                            UpContent = File.ReadAllBytes(tempFile);
                        }

                        // Only when neither the disk copy nor UpContent has bytes is the
                        // template's own Content used.
                        if (UpContent == null || UpContent.Length == 0)
                        {
                            DataTable myDataTable = Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];

                            // Filters the shared cached view by TemplateRowGuid. With no match,
                            // DefaultView[0] throws.
                            myDataTable.DefaultView.RowFilter = "RowGuid='" + this.TemplateRowGuid + "'";
                            UpContent = myDataTable.DefaultView[0]["Content"] as byte[];
                        }

                        if (UpContent != null && UpContent.Length > 0)
                        {
                            Bizlogic.FileOpi.CreateDir(Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                            // The open path uses TemplateRowGuid, so different RowGuids under the
                            // same template share one temp file.
                            string wordFile = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + this.TemplateRowGuid + ".doc";


                            if (File.Exists(tempFile))
                            {
                                File.Copy(tempFile, wordFile, true);
                            }
                            else
                            {
                                // Pending UI messages are processed and a garbage collection is
                                // forced before the bytes are written to the .doc.
                                Application.DoEvents();
                                GC.Collect();
                                System.IO.File.WriteAllBytes(wordFile, UpContent);
                            }

                            Form f1 = new WaitWordExit();
                            ((WaitWordExit)f1).WordPath = wordFile;
                            f1.ShowDialog();
                            // Saves through UpdateContentByPath, which names the disk copy by
                            // TemplateRowGuid to match the lookup above.
                            UpdateContentByPath(wordFile, " and ClientGuid='" + SqlText(this.ClientGuid) + "' and TemplateRowGuid='" + SqlText(this.TemplateRowGuid) + "' ");
                        }
                        else
                        {
                            throw new Bizlogic.Common.EpToolException("文件出错，请重新导入！", Bizlogic.Common.EpToolException.ExceptionType.Alert);
                        }
                    }
                    else
                    {
                        Bizlogic.EpMsgBox.ShowInformation("请先导入！");
                    }
                }
            }
            else
            {
                // Used whenever CheckFB is false. It matches the template-keyed path above step
                // for step.
                if (this.lbUpStatus.Text == "已导入")
                {
                    string sql = "select * from ZBGL_TBFileNodes where ClientGuid='" + SqlText(this.ClientGuid) + "' and TemplateRowGuid='" + SqlText(this.TemplateRowGuid) + "' ";
                    DataView dv = new Bizlogic.Component.DBHelper().Query_Table(sql).DefaultView;
                    byte[] UpContent = dv[0]["UpContent"] as byte[];

                    string tempFileDir = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
                    Bizlogic.Common.DirectoryOpi.Exists(tempFileDir, true);
                    string tempFile = tempFileDir + "\\" + this.TemplateRowGuid;
                    if (File.Exists(tempFile))
                    {
                        UpContent = File.ReadAllBytes(tempFile);
                    }

                    if (UpContent == null || UpContent.Length == 0)
                    {
                        DataTable myDataTable = Bizlogic.Component.GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"];

                        myDataTable.DefaultView.RowFilter = "RowGuid='" + this.TemplateRowGuid + "'";
                        UpContent = myDataTable.DefaultView[0]["Content"] as byte[];
                    }

                    if (UpContent != null && UpContent.Length > 0)
                    {
                        Bizlogic.FileOpi.CreateDir(Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp", false);
                        string wordFile = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + this.TemplateRowGuid + ".doc";


                        if (File.Exists(tempFile))
                        {
                            File.Copy(tempFile, wordFile, true);
                        }
                        else
                        {
                            Application.DoEvents();
                            GC.Collect();
                            System.IO.File.WriteAllBytes(wordFile, UpContent);
                        }

                        Form f1 = new WaitWordExit();
                        ((WaitWordExit)f1).WordPath = wordFile;
                        f1.ShowDialog();
                        UpdateContentByPath(wordFile, " and ClientGuid='" + SqlText(this.ClientGuid) + "' and TemplateRowGuid='" + SqlText(this.TemplateRowGuid) + "' ");
                    }
                    else
                    {
                        throw new Bizlogic.Common.EpToolException("文件出错，请重新导入！", Bizlogic.Common.EpToolException.ExceptionType.Alert);
                    }
                }
                else
                {
                    Bizlogic.EpMsgBox.ShowInformation("请先导入！");
                }
            }
        }

        /// <summary>
        /// Saves bytes for the row picked by Condition. It first rewrites the disk copy named by
        /// RowGuid, then updates UpContent. Condition must begin with " and " because it is
        /// appended after "where 1=1".
        /// </summary>
        public void ZDUpdateContent(byte[] Content, string Condition)
        {

            // Null or zero-length content raises an alert before anything on disk or in the
            // database changes.
            if (Content == null || Content.Length == 0)
            {
                throw new Bizlogic.Common.EpToolException("您导入的是空文档，请重新导入！", Bizlogic.Common.EpToolException.ExceptionType.Alert);
            }
            // The file is always named by RowGuid, even when the update's Condition keys by
            // another column.
            string tempFileDir = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
            string tempFile = tempFileDir + "\\" + RowGuid;

            Bizlogic.Common.DirectoryOpi.Exists(tempFileDir, true);
            // The old disk copy is removed and then written again, so a later view reads these
            // bytes before the database copy.
            Bizlogic.FileOpi.Delete(tempFile);
            byte[] contentBak = Content;
            File.WriteAllBytes(tempFile, contentBak);

            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append("update ZBGL_TBFileNodes set ");
            // An MDBName of exactly "db.accdb" selects a named OleDb Binary parameter. Any other
            // name passes the bytes to the ExecuteSql overload that takes the content directly,
            // with @p0 as the placeholder.
            if (Bizlogic.Component.GlobalCache.Instance.MDBName.Equals("db.accdb"))
            {
                sql.Append(" UpContent=@OLEDBUpContent ");
                // Condition is concatenated into the SQL text; its values are quote-escaped by
                // SqlText at the call sites.
                sql.Append(" where 1=1 " + Condition);
                //设置参数
                System.Data.OleDb.OleDbParameter[] p = new System.Data.OleDb.OleDbParameter[1]
                    {
                        new System.Data.OleDb.OleDbParameter("@OLEDBUpContent",System.Data.OleDb.OleDbType.Binary)
                    };
                p[0].Value = Content;
                new Bizlogic.Component.DBHelper().ExecuteSql(sql.ToString(), p);
            }
            else
            {
                sql.Append(" UpContent=@p0 ");
                sql.Append(" where 1=1 " + Condition);
                new Bizlogic.Component.DBHelper().ExecuteSql(sql.ToString(), Content);
            }
        }

        /// <summary>
        /// Reads a file that may still be held open and saves it like ZDUpdateContent, but the disk
        /// copy is named by TemplateRowGuid. A missing file makes the method return without saving
        /// anything.
        /// </summary>
        public virtual void UpdateContentByPath(string filePath, string Condition)
        {
            if (File.Exists(filePath))
            {
                // Fallback copy path with a fresh GUID name, so each failed read produces a
                // separate file in WorkDir\Temp.
                string filePathBak = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\Temp\\" + System.Guid.NewGuid().ToString() + ".doc";

                byte[] Content = null;
                try
                {
                    Application.DoEvents();
                    GC.Collect();
                    // Probes whether another process holds the file; any exception from the read
                    // that follows goes to the catch.
                    IsFileOpen(filePath);
                    Content = File.ReadAllBytes(filePath);
                }
                catch (Exception ex)
                {
                    // When the direct read fails, the error is logged and the file is copied to
                    // the GUID-named path and read from there. An exception from that copy is not
                    // caught.
                    Bizlogic.Component.GlobalCache.Instance.Log.Info("读取失败：" + ex);
                    File.Copy(filePath, filePathBak, true);
                    Content = File.ReadAllBytes(filePathBak);
                }

                if (Content == null || Content.Length == 0)
                {
                    throw new Bizlogic.Common.EpToolException("您导入的是空文档，请重新导入！", Bizlogic.Common.EpToolException.ExceptionType.Alert);
                }
                string tempFileDir = Bizlogic.Component.GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
                // Disk copy keyed by TemplateRowGuid. ClientGuid in the folder keeps clients
                // apart.
                string tempFile = tempFileDir + "\\" + TemplateRowGuid;

                Bizlogic.Common.DirectoryOpi.Exists(tempFileDir, true);
                Bizlogic.FileOpi.Delete(tempFile);
                byte[] contentBak = Content;
                File.WriteAllBytes(tempFile, contentBak);

                System.Text.StringBuilder sql = new System.Text.StringBuilder();
                sql.Append("update ZBGL_TBFileNodes set ");
                // Same provider split as in ZDUpdateContent: an OleDb Binary parameter for
                // "db.accdb", otherwise the direct-bytes overload with @p0.
                if (Bizlogic.Component.GlobalCache.Instance.MDBName.Equals("db.accdb"))
                {
                    sql.Append(" UpContent=@OLEDBUpContent ");
                    sql.Append(" where 1=1 " + Condition);
                    //设置参数
                    System.Data.OleDb.OleDbParameter[] p = new System.Data.OleDb.OleDbParameter[1]
                        {
                        new System.Data.OleDb.OleDbParameter("@OLEDBUpContent",System.Data.OleDb.OleDbType.Binary)
                        };
                    p[0].Value = Content;
                    new Bizlogic.Component.DBHelper().ExecuteSql(sql.ToString(), p);
                }
                else
                {
                    sql.Append(" UpContent=@p0 ");
                    sql.Append(" where 1=1 " + Condition);
                    new Bizlogic.Component.DBHelper().ExecuteSql(sql.ToString(), Content);
                }
            }
        }


        /// <summary>
        /// _lopen reports failure with this -1 handle.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        public const int OF_READWRITE = 2;
        /// <summary>
        /// Combined with OF_READWRITE as 2 | 0x40 = 0x42, which asks for read/write access without
        /// denying sharing.
        /// </summary>
        public const int OF_SHARE_DENY_NONE = 0x40;
        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns true when the file exists but cannot be opened for read/write, and false when it
        /// does not exist or opens successfully.
        /// </summary>
        public bool IsFileOpen(string strFilePath)
        {
            if (!File.Exists(strFilePath))
            {
                return false;
            }
            IntPtr vHandle = _lopen(strFilePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            // A failed open is reported as the file being in use, whatever the actual cause.
            if (vHandle == HFILE_ERROR)
            {
                return true;
            }
            // The probe handle is closed at once so the check itself does not keep the file
            // locked.
            CloseHandle(vHandle);
            return false;
        }


    }
}
