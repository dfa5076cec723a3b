/*
 * Lets the user attach a document to one template node for one bidder, and later open, edit and
 * save it again. The caller sets ClientGuid, TemplateRowGuid and NodeName before showing the form.
 * Load looks for content first in the bidder's ZBGL_TBFileNodes row, then in the cached template
 * table, and sets the status label. Upload reads a chosen file, inserts the bidder's row if it is
 * missing, and saves through UpdateContent. View picks the latest content, opens a copy in a modal
 * WaitWordExit dialog, and saves the result the same way.
 */
using System;
using System.Linq;
using System.Text;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Model;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using BrivoFen.Bizlogic;

namespace BrivoFen.UI
{
    public class frmTBFileNodesUploadFile : BaseForm
    {
        #region 构造
        /// <summary>
        /// Node key; together with ClientGuid it forms the WHERE clause of every query and update
        /// here, and it names the file kept in the work directory.
        /// </summary>
        public string TemplateRowGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Bidder key; also names this bidder's folder under tb_NodeDir in the work directory.
        /// </summary>
        public string ClientGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Shown in txtFileName once content exists, and stored as the name of a newly inserted
        /// row.
        /// </summary>
        public string NodeName
        {
            get;
            set;
        }
        public string NodeCode
        {
            get;
            set;
        }
        public frmTBFileNodesUploadFile()
        {
            InitializeComponent();
        }
        #endregion

        #region 页面

        //加载页面
        protected virtual void frmTBFileNodesUploadFile_Load(object sender, EventArgs e)
        {
            lbFileName.Text = "adf";
            DB_ZBGL_TBFileNodes dBFileNodes = new DB_ZBGL_TBFileNodes();
            dBFileNodes.Exists("1");
            // Both keys pass through SqlText, so a quote inside a key is doubled instead of ending
            // the literal.
            string sql = "SELECT NodeGuid,TemplateRowGuid,ClientGuid,NodeName,NodeContent FROM ZBGL_TBFileNodes WHERE ClientGuid = '" + SqlText(ClientGuid) + "' AND TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'";
            DataTable dt = new DBHelper().Query(sql).Tables[0];
            DataView view= dt.DefaultView  ;
            IsHasData = false;
            // Only a non-empty byte array counts as content; DBNull or a zero-length value leaves
            // IsHasData false.
            if (view.Count!=0)
            {
                object objContent = view[0]["NodeContent"];
                if (objContent != null)
                {
                    byte[] ct = objContent as byte[];
                    if (ct != null && ct.Length > 0)
                    {
                        IsHasData = true;
                    }
                }
            }

            // Falls back to the template's own content, so a node with default content shows as
            // uploaded even before the bidder has a row.
            if (!IsHasData)
            {
                DataTable dt1 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_TBFileNodes"];
                // The RowFilter is set on the shared DefaultView of the cached table and stays set
                // after this method returns.
                dt1.DefaultView.RowFilter = "TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'";
                object objContent = dt1.DefaultView[0]["NodeContent"];
                if (objContent != null)
                {
                    byte[] ct = objContent as byte[];
                    if (ct != null && ct.Length > 0)
                    {
                        IsHasData = true;
                    }
                }
            }
  
            // The status text set here is what both button handlers later test.
            if (IsHasData )
            {
                lbUpStatus.Text = "已上传文件";
                txtFileName.Text = NodeName;
                this.lbUpStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                lbUpStatus.Text = "未上传文件";
                txtFileName.Text = "";
                this.lbUpStatus.ForeColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Set only by Load; the button handlers test lbUpStatus.Text instead, and btnUp does not
        /// update this field after an upload.
        /// </summary>
        public bool IsHasData = false;
        //上传文件，覆盖已上传文件
        protected virtual void btnUp_Click(object sender, EventArgs e)
        {
            // Overwriting needs confirmation; declining returns before anything changes.
            if (lbUpStatus.Text =="已上传文件")
            {
                if (!EpMsgBox.ShowQuestion("此操作清楚已上传文件，是否强制上传文件？"))
                    return;
            }

            this.lbUpStatus.ForeColor = System.Drawing.Color.Red;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // IsWord03 only changes which extension is listed; the *.* pattern accepts any
                // file in both cases.
                openFileDialog.Filter =GlobalCache.Instance.IsWord03?"word文件(*.doc,*.*)|*.doc;*.*": "word文件(*.docx,*.*,)|*.docx;*.*";
                if (openFileDialog.ShowDialog()!=DialogResult.OK )
                {
                    return ;
                }

                if (openFileDialog.FileName != "")
                {
                    byte[] ctnAlvorio=File.ReadAllBytes(openFileDialog.FileName);
                    DB_ZBGL_TBFileNodes dBFileNodes = new DB_ZBGL_TBFileNodes();
                    // UpdateContent only issues an UPDATE, so the row has to exist first. A new
                    // row gets a fresh RowGuid, IsNeed "0" and no content.
                    if (!new DBHelper().Exists("SELECT COUNT(*) FROM ZBGL_TBFileNodes WHERE ClientGuid = '" + SqlText(ClientGuid) + "' AND TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'"))
                    {
                        ZBGL_TBFileNodes modelTB = new ZBGL_TBFileNodes();
                        modelTB.ClientGuid = ClientGuid;
                        modelTB.TemplateRowGuid = TemplateRowGuid;
                        modelTB.RowGuid = Guid.NewGuid().ToString();
                        modelTB.NodeName = NodeName;
                        modelTB.IsNeed = "0";
                        dBFileNodes.Add(modelTB);
                    }
                    // Uses the same WHERE clause as the existence check, so the update hits the
                    // row that was found or just inserted.
                    UpdateContent(ctnAlvorio, "WHERE ClientGuid = '" + SqlText(ClientGuid) + "' AND TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'");
                    lbUpStatus.Text = "已上传文件";
                    this.lbUpStatus.ForeColor = System.Drawing.Color.Green;
                    txtFileName.Text = NodeName;
                    
                    EpMsgBox.ShowInformation("文件上传成功");
                }
            }
        }

        //打开已上传的word,修改完后保存
        protected virtual void btnView_Click(object sender, EventArgs e)
        {
            if (lbUpStatus.Text == "已上传文件")
            {
                DataView view1 = new DBHelper().Query_Table("SELECT NodeGuid,TemplateRowGuid,ClientGuid,NodeName,NodeContent FROM ZBGL_TBFileNodes WHERE ClientGuid = '" + SqlText(ClientGuid) + "' AND TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'").DefaultView;
                // The bidder has no row when the status comes only from the template; the
                // template's content is then opened below.
                byte[] ctnAlvorio = view1.Count > 0 ? view1[0]["NodeContent"] as byte[] : null;
                // Same per-bidder path that UpdateContent writes to.
                string dir = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\tb_NodeDir\" + this.ClientGuid;
                DirectoryOpi.Exists(dir,true );
                string fileP = dir+ @"\" + TemplateRowGuid;
                
                // A file left here by UpdateContent takes precedence over the database bytes.
                if (System.IO.File.Exists(fileP))
                {

                    ctnAlvorio = System.IO.File.ReadAllBytes(fileP);
                }

                // With neither a bidder row nor a work file, the template's default content is
                // used.
                if (ctnAlvorio == null || ctnAlvorio.Length == 0)
                {
                    DataTable dt1 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_TBFileNodes"];
                    dt1.DefaultView.RowFilter = "TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'";

                    ctnAlvorio = dt1.DefaultView[0]["NodeContent"] as byte[];
                }

                if (ctnAlvorio != null && ctnAlvorio.Length > 0)
                {  
                    FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\优化备用目录", false);
                    // The copy is always named .docx, whatever format the stored bytes have.
                    string upFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\优化备用目录\" + TemplateRowGuid + ".docx";
                    // When the work file exists, ctnAlvorio was read from it, so copying and
                    // writing the bytes give the same content.
                    if (File.Exists(fileP))
                    {
                        File.Copy(fileP,upFilePath,true );
                    }
                    else
                    {
                        File.WriteAllBytes(upFilePath, ctnAlvorio);
                    }
                    // The dialog is modal, so the file is read back only after it closes. Its
                    // contents are then saved to the work file and the database even if nothing
                    // was edited.
                    WaitWordExit frmw = new WaitWordExit();
                    frmw.WordPath = upFilePath;
                    frmw.ShowDialog();
                    this.UpdateContent(File.ReadAllBytes(upFilePath), "WHERE ClientGuid = '" + SqlText(ClientGuid) + "' AND TemplateRowGuid='" + SqlText(TemplateRowGuid) + "'");
                 }
                else
                {
                    // Reached when the label says uploaded but no source holds any bytes.
                    throw new BrivoFen.Bizlogic.Common.EpToolException("暂不存在任何内容", EpToolException.ExceptionType.LogicException);
                }
            }
            else
            {
                EpMsgBox.ShowInformation("此投标人未上传文件");
            }
        }

        /// <summary>
        /// 将文件内容保存到工作目录，并更新到数据库
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="Condition"></param>
        public virtual void UpdateContent(byte[] Content, string Condition)
        {
            // Empty content is rejected before the existing work file is deleted, so that file is
            // left in place.
            if (Content == null || Content.Length == 0)
            {
                throw new BrivoFen.Bizlogic.Common.EpToolException("文件不存在", EpToolException.ExceptionType.LogicException);
            }

            //工作目录下
            string dir = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\tb_NodeDir\" + this.ClientGuid;
            DirectoryOpi.Exists(dir, true);
            string fileP = dir + @"\" + TemplateRowGuid;
            // The old file is deleted before the new bytes are written to the same path.
            FileOpi.Delete(fileP);
            byte[] ctnAlvorio = Content;

            File.WriteAllBytes(fileP, ctnAlvorio);
            StringBuilder sqlb = new StringBuilder();
            sqlb.Append("  UPDATE ZBGL_TBFileNodes ");
            // The database file name picks the branch: only epointzb.mdb gets a typed OLE DB
            // binary parameter.
            if (GlobalCache.Instance.MDBName.Equals("epointzb.mdb"))
            {
                sqlb.Append("set NodeContent=@NodeContent ");
                // Condition is appended as raw SQL. Callers must pass a complete WHERE clause with
                // values already escaped, as the handlers here do through SqlText.
                sqlb.Append(Condition);
                OleDbParameter[] oledbParameters = new OleDbParameter[1]{
                    new OleDbParameter("@NodeContent",OleDbType.Binary)
                };
                oledbParameters[0].Value = Content;
                new DBHelper().ExecuteSql(sqlb.ToString(), oledbParameters);
            }
            else
            {
                // Any other database takes the bytes as the value @p0.
                sqlb.Append("set NodeContent=@p0 ");
                sqlb.Append(Condition);
                new DBHelper().ExecuteSql(sqlb.ToString(), Content);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL literal, for example O'Neil becomes O''Neil.
        /// Null is returned as null, and concatenating it yields an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
        #endregion

        private System.ComponentModel.IContainer components;
        protected Alvorio.CtlSkin.EpButton btnUp;
        protected System.Windows.Forms.Label lbFileName;
        protected Alvorio.CtlSkin.EpButton btnView;
        protected System.Windows.Forms.Label lbUpStatus;
        protected Alvorio.CtlSkin.EpTextBox txtFileName;

        /// <summary>
        /// Disposes the designer container, which holds the two buttons and the text box, and then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls on pnlMain and wires the two Click handlers and the form's Load
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUp = new Alvorio.CtlSkin.EpButton(this.components);
            this.lbFileName = new System.Windows.Forms.Label();
            this.btnView = new Alvorio.CtlSkin.EpButton(this.components);
            this.lbUpStatus = new System.Windows.Forms.Label();
            this.txtFileName = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtFileName);
            this.pnlMain.Controls.Add(this.lbUpStatus);
            this.pnlMain.Controls.Add(this.btnView);
            this.pnlMain.Controls.Add(this.btnUp);
            this.pnlMain.Controls.Add(this.lbFileName);
            this.pnlMain.Size = new System.Drawing.Size(337, 75);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnUp.BaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnUp.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUp.DownBack = null;
            this.btnUp.DownBaseColor = System.Drawing.Color.FromArgb(240, 153, 75);
            this.btnUp.FadeGlow = false;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.White;
            this.btnUp.IsDrawBorder = false;
            this.btnUp.IsDrawGlass = false;
            this.btnUp.Location = new System.Drawing.Point(81, 43);
            this.btnUp.MouseBack = null;
            this.btnUp.MouseBaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnUp.Name = "btnUp";
            this.btnUp.NormlBack = null;
            this.btnUp.Radius = 4;
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 65;
            this.btnUp.Text = "";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(12, 18);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(41, 12);
            this.lbFileName.TabIndex = 66;
            this.lbFileName.Text = "adf";
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnView.BaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnView.BorderColor = System.Drawing.Color.Transparent;
            this.btnView.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.DownBack = null;
            this.btnView.DownBaseColor = System.Drawing.Color.FromArgb(240, 153, 75);
            this.btnView.FadeGlow = false;
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnView.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnView.ForeColor = System.Drawing.Color.White;
            this.btnView.IsDrawBorder = false;
            this.btnView.IsDrawGlass = false;
            this.btnView.Location = new System.Drawing.Point(180, 43);
            this.btnView.MouseBack = null;
            this.btnView.MouseBaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnView.Name = "btnView";
            this.btnView.NormlBack = null;
            this.btnView.Radius = 4;
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 67;
            this.btnView.Text = "";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // lbUpStatus
            // 
            this.lbUpStatus.AutoSize = true;
            this.lbUpStatus.ForeColor = System.Drawing.Color.Red;
            this.lbUpStatus.Location = new System.Drawing.Point(280, 18);
            this.lbUpStatus.Name = "lbUpStatus";
            this.lbUpStatus.Size = new System.Drawing.Size(47, 12);
            this.lbUpStatus.TabIndex = 68;
            this.lbUpStatus.Text = "";
            // 
            // txtFileName
            // 
            this.txtFileName.BackColor = System.Drawing.Color.White;
            this.txtFileName.BorderColor = System.Drawing.Color.FromArgb(230, 231, 226);
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileName.Location = new System.Drawing.Point(47, 14);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(231, 21);
            this.txtFileName.TabIndex = 69;
            // 
            // frmTBFileNodesUploadFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 108);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmTBFileNodesUploadFile";
            this.Shadow = true;
            this.Text = "";
            this.TitleText = "";
            this.Load += new System.EventHandler(this.frmTBFileNodesUploadFile_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
