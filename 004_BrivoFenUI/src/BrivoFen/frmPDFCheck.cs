/*
 * Checks whether a PDF the user picks is identical, by MD5, to one of two attachments stored for
 * the current project. The btnChoose handler puts the picked path into a read-only box. The
 * btnCheck handler hashes that file, then writes two stored attachments into the section's Temp
 * folder and hashes those copies. The first is the GlobalParams.SF_答疑正文 attachment of the
 * highest-numbered DyList entry; the second is the GlobalParams.SF_招标正文 attachment of the current
 * section. Both sides go through GetMD5Hash, so the results are lower-case hex strings that can be
 * compared exactly.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BrivoFen
{
    [ZBUI(true)]
    public class frmPDFCheck : BaseForm
    {
        /// <summary>
        /// Container for the skinned buttons, which are constructed with it; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Alvorio.CtlSkin.EpButton btnCheck;
        private Label lblResult;
        private Alvorio.CtlSkin.EpButton btnChoose;
        private TextBox pdfPath;
        private Label label1;

        public frmPDFCheck()
        {
            InitializeComponent();
            btnCheck.SetDefaultStyle();
            btnChoose.SetDefaultStyle();
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            OpenFileDialog fDialog = new OpenFileDialog();
            //过滤器
            fDialog.Filter = "PDF文件|*.pdf";
            //保存上次目录
            fDialog.RestoreDirectory = true;
            //设置筛选索引
            fDialog.FilterIndex = 1;
            // On cancel, the previous path and result stay as they were.
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                string tempfile = fDialog.FileName;
                pdfPath.Text = tempfile;
                // Hides the verdict for the previous file so it is not read as applying to the new
                // one.
                lblResult.Visible = false;
            }
        }

        /// <summary>
        /// Streams the whole file through MD5 and formats the 16-byte digest with "x2", giving 32
        /// lower-case hex characters. Any failure is rethrown as a plain Exception that carries
        /// only the original message.
        /// </summary>
        public static string GetMD5Hash(string fileName)
        {
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();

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

        private static string SqlEscape(string value)
        {
            // Doubles single quotes so a value such as a'b becomes a''b and stays inside the
            // quoted literal in the Select filters below; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            string filePath = System.IO.Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
            if (!File.Exists(pdfPath.Text))
            {
                MessageBox.Show("文件不存在！");
                return;
            }
            try
            {
                string mdCode = GetMD5Hash(pdfPath.Text);
                // Empty means no stored copy was found; a real hash is 32 characters, so an empty
                // string can never equal mdCode.
                string dyMd = "";
                string zbMd = "";
                // Copies left by an earlier check are removed first, so a copy that is no longer
                // stored cannot be hashed by mistake.
                if (File.Exists(filePath + "\\DYcheck.pdf"))
                {
                    File.Delete(filePath + "\\DYcheck.pdf");
                }
                if (File.Exists(filePath + "\\ZBcheck.pdf"))
                {
                    File.Delete(filePath + "\\ZBcheck.pdf");
                }
                DB_ZHGL_AttachInfo_YeWu zHGL_AttachInfo_YeWu = new DB_ZHGL_AttachInfo_YeWu();
                DataView dv = new DataView();
                string clientGuid = "";
                // Sorted by DyNum descending, so row 0 has the highest DyNum and only that entry's
                // attachment is compared.
                DataTable dtDY = new DB_ZBGL_DyList().GetList(" 1=1 order by  DyNum desc").Tables[0];
                if (dtDY.Rows.Count > 0)
                {
                    clientGuid = dtDY.Rows[0]["DyGuid"].ToString();
                    dv = zHGL_AttachInfo_YeWu.Select(" and ClientGuid='" + SqlEscape(clientGuid) + "' and ClientType='" + GlobalParams.SF_答疑正文 + "' ");
                    if (dv.Count > 0)
                    {
                        // Only the first matching attachment row is used.
                        byte[] bt = dv[0]["Content"] as byte[];
                        File.WriteAllBytes(filePath + "\\DYcheck.pdf", bt);
                        dyMd = GetMD5Hash(filePath + "\\DYcheck.pdf");
                    }
                }
                // The second candidate belongs to the section that is open now.
                clientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
                dv = zHGL_AttachInfo_YeWu.Select(" and ClientGuid='" + SqlEscape(clientGuid) + "' and ClientType='" + GlobalParams.SF_招标正文 + "' ");
                if (dv.Count > 0)
                {
                    byte[] bt = dv[0]["Content"] as byte[];
                    File.WriteAllBytes(filePath + "\\ZBcheck.pdf", bt);
                    zbMd = GetMD5Hash(filePath + "\\ZBcheck.pdf");
                }
                // A match with either stored copy counts as success.
                if (mdCode.Equals(dyMd) || mdCode.Equals(zbMd))
                {
                    lblResult.ForeColor = Color.Blue;
                    lblResult.Text = "此份PDF文件是从该工程文件导出的";
                    lblResult.Visible = true;
                }
                else
                {
                    lblResult.ForeColor = Color.Red;
                    lblResult.Text = "校验失败，此份PDF不是该工程最新修改后导出的";
                    lblResult.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; lblResult stays hidden, so the user sees no verdict.
                GlobalCache.Instance.Log.Error(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are placed on pnlMain from the base form. pdfPath is disabled and read-only, so
        /// the path can only be set through btnChoose.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            label1 = new Label();
            pdfPath = new TextBox();
            btnChoose = new Alvorio.CtlSkin.EpButton(components);
            lblResult = new Label();
            btnCheck = new Alvorio.CtlSkin.EpButton(components);
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(btnCheck);
            pnlMain.Controls.Add(lblResult);
            pnlMain.Controls.Add(btnChoose);
            pnlMain.Controls.Add(pdfPath);
            pnlMain.Controls.Add(label1);
            pnlMain.Size = new Size(505, 207);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            label1.ForeColor = Color.Black;
            label1.Location = new Point(24, 26);
            label1.Name = "label1";
            label1.Size = new Size(137, 21);
            label1.TabIndex = 4;
            label1.Text = "请选择PDF文件：";
            // 
            // pdfPath
            // 
            pdfPath.BackColor = Color.White;
            pdfPath.BorderStyle = BorderStyle.FixedSingle;
            pdfPath.Enabled = false;
            pdfPath.Location = new Point(27, 62);
            pdfPath.Multiline = true;
            pdfPath.Name = "pdfPath";
            pdfPath.ReadOnly = true;
            pdfPath.Size = new Size(337, 34);
            pdfPath.TabIndex = 5;
            // 
            // btnChoose
            // 
            btnChoose.BackColor = Color.Transparent;
            btnChoose.BaseColor = Color.FromArgb(102, 149, 223);
            btnChoose.BorderColor = Color.FromArgb(102, 149, 223);
            btnChoose.ControlState = CCWin.SkinClass.ControlState.Normal;
            btnChoose.DownBack = null;
            btnChoose.DownBaseColor = Color.FromArgb(102, 149, 223);
            btnChoose.ForeColor = Color.Black;
            btnChoose.Location = new Point(389, 62);
            btnChoose.MouseBack = null;
            btnChoose.MouseBaseColor = Color.FromArgb(102, 149, 223);
            btnChoose.Name = "btnChoose";
            btnChoose.NormlBack = null;
            btnChoose.Size = new Size(90, 36);
            btnChoose.TabIndex = 6;
            btnChoose.Text = "选择文件";
            btnChoose.UseVisualStyleBackColor = true;
            btnChoose.Click += new EventHandler(btnChoose_Click);
            // 
            // lblResult
            // 
            lblResult.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblResult.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblResult.ForeColor = Color.Blue;
            lblResult.Location = new Point(27, 111);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(452, 32);
            lblResult.TabIndex = 7;
            lblResult.Text = "此份PDF文件是从该工程文件导出的";
            lblResult.TextAlign = ContentAlignment.MiddleLeft;
            lblResult.Visible = false;
            // 
            // btnCheck
            // 
            btnCheck.BackColor = Color.FromArgb(102, 149, 223);
            btnCheck.BaseColor = Color.FromArgb(102, 149, 223);
            btnCheck.BorderColor = Color.FromArgb(102, 149, 223);
            btnCheck.ControlState = CCWin.SkinClass.ControlState.Normal;
            btnCheck.DownBack = null;
            btnCheck.DownBaseColor = Color.FromArgb(102, 149, 223);
            btnCheck.ForeColor = Color.Black;
            btnCheck.Location = new Point(212, 155);
            btnCheck.MouseBack = null;
            btnCheck.MouseBaseColor = Color.FromArgb(102, 149, 223);
            btnCheck.Name = "btnCheck";
            btnCheck.NormlBack = null;
            btnCheck.Size = new Size(90, 32);
            btnCheck.TabIndex = 8;
            btnCheck.Text = "校验";
            btnCheck.UseVisualStyleBackColor = false;
            btnCheck.Click += new EventHandler(btnCheck_Click);
            // 
            // frmPDFCheck
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(513, 240);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPDFCheck";
            Shadow = true;
            Text = "PDF校验";
            TitleText = "PDF校验";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
