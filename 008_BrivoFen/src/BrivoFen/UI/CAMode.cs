/*
 * Shows a small dialog for choosing between two login modes, 地方CA登录 and 总部扫码登录, each drawn as a
 * clickable panel. The constructor and the load handler read ZBContext.Instance.CAModeType to
 * decide whether one or both panels appear and how wide the form is. A panel click records the
 * choice in ZBContext.Instance.IsSelectedEntity, marks CAContext for reload and sets DialogResult
 * to OK. The FormClosed handler then fetches certificate info only for that OK result. The paint
 * handlers and InitUnitLabel check the same two values, CertUnitName and IsScanCode, so
 * certificate details appear on whichever panel matches the current login method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using CCWin.SkinControl;
using BrivoFen.Resource;

namespace BrivoFen.UI
{
    public class CAMode : BaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public CAMode()
        {
            InitializeComponent();
            // Only the 总部扫码地方CA率先登录 mode shows both panels and keeps the designer width of 523.
            // Every other mode narrows the client area to 260, which fits one 188-wide panel
            // placed at x=44 (44+188=232).
            if (ZBContext.Instance.CAModeType != EpCAModeType.总部扫码地方CA率先登录)
            {
                this.ClientSize = new Size(260, 265);
            }
        }
        private void bnCA_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK closes a modally shown form, and FormClosed treats OK as
            // the cue to call GetCertInfo.
            base.Hide();
            ZBContext.Instance.IsSelectedEntity = CAModeSelected.地方CA登录模式;
            ZBContext.Instance.CAContext.IsReload = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnMoblie_Click(object sender, EventArgs e)
        {
            base.Hide();
            ZBContext.Instance.IsSelectedEntity = CAModeSelected.总部扫码登录模式;
            ZBContext.Instance.CAContext.IsReload = true;
            this.DialogResult = DialogResult.OK;
        }

        public virtual void CAMode_Load(object sender, EventArgs e)
        {
            // Despite the names, both values are X coordinates: 44 for the left slot and 301 for
            // the right slot. The right panel ends at 301+188=489, inside the 515-wide pnlMain.
            int locationX = 44;
            int locationY = 301;

            Panel localCA = new Panel();
            localCA.Name = "localCA";
            localCA.Size = new Size(188, 200);
            localCA.Location = new Point(locationX, 22);
            localCA.Cursor = Cursors.Hand;
            localCA.Click += new EventHandler(bnCA_Click);
            localCA.Paint += new PaintEventHandler(pnlCA_Paint);
            InitUnitLabel(localCA);

            Panel moblieCA = new Panel();
            moblieCA.Name = "moblieCA";
            moblieCA.Size = new Size(188, 200);
            moblieCA.Location = new Point(locationY, 22);
            moblieCA.Cursor = Cursors.Hand;
            moblieCA.Click += new EventHandler(btnMoblie_Click);
            moblieCA.Paint += new PaintEventHandler(pnlPhone_Paint);
            InitUnitLabel(moblieCA);


            // A CAModeType matching none of these three branches adds no panel at all.
            if (ZBContext.Instance.CAModeType == EpCAModeType.地方CA未插入或驱动未安装)
            {
                this.pnlMain.Controls.Add(localCA);
            }
            else if (ZBContext.Instance.CAModeType == EpCAModeType.总部扫码地方CA未登录)
            {
                // The narrow form in this mode has only the left slot, so the mobile panel moves
                // from x=301 to x=44.
                moblieCA.Location = new Point(44, 22);
                this.pnlMain.Controls.Add(moblieCA);
            }
            else if (ZBContext.Instance.CAModeType == EpCAModeType.总部扫码地方CA率先登录)
            {
                this.pnlMain.Controls.Add(localCA);
                this.pnlMain.Controls.Add(moblieCA);
            }
        }
        public virtual void InitUnitLabel(Panel pan)
        {
            // With no certificate unit name, neither panel gets labels, and both paint handlers
            // draw their default icon and caption.
            if (string.IsNullOrEmpty(ZBContext.Instance.CAContext.CertUnitName))
            {
                return;
            }
            //地方CA排除
            if (pan.Name.Equals("localCA") && ZBContext.Instance.IsScanCode)
            {
                return;
            }
            //手机CA排除
            if (pan.Name.Equals("moblieCA") && !ZBContext.Instance.IsScanCode)
            {
                return;
            }

            //保存单位
            Label labelCA = new Label();
            labelCA.TextAlign = ContentAlignment.MiddleCenter;
            labelCA.AutoSize = false;
            labelCA.AutoEllipsis = true;
            labelCA.Size = new Size(188, 30);
            labelCA.Font = new Font("Arial", 11);
            // Y=102 and the expiry label's Y=130 fall between the success image, which ends at
            // 34+60=94, and the re-login image drawn at y=172.
            labelCA.Location = new Point(0, 102);
            labelCA.Text = ZBContext.Instance.CAContext.CertUnitName;
            labelCA.ForeColor = Color.Black;

            //过期时间
            Label labelendDate = new Label(); ;
            labelendDate.TextAlign = ContentAlignment.MiddleCenter;
            labelendDate.AutoSize = false;
            labelendDate.AutoEllipsis = true;
            labelendDate.Size = new Size(188, 30);
            labelendDate.Font = new Font("Arial", 11);
            labelendDate.Location = new Point(0, 130);
            labelendDate.Text = "离CA过期" + ZBContext.Instance.CAContext.CertValidDate;
            labelendDate.ForeColor = Color.Black;

            pan.Controls.Add(labelCA);
            pan.Controls.Add(labelendDate);

        }
        public virtual void pnlCA_Paint(object sender, PaintEventArgs e)
        {
            // The success images replace the default icon only when a certificate unit name exists
            // and the current method is not scan code. Otherwise the large icon and the 地方CA登录
            // caption are drawn.
            if (!string.IsNullOrEmpty(ZBContext.Instance.CAContext.CertUnitName) && !ZBContext.Instance.IsScanCode)
            {
                e.Graphics.DrawImage(menu.casuccess, 30, 34, 114, 60);//画CA图片
                e.Graphics.DrawImage(menu.rca, 31, 172, 108, 15);//重新CA字样

                return;
            }
            e.Graphics.DrawImage(menu.ca, 17, 17, 136, 136);//画CA图片
            e.Graphics.DrawString("地方CA登录", new Font("Arial", 11), new SolidBrush(Color.Black), 64, 170);
        }

        public virtual void pnlPhone_Paint(object sender, PaintEventArgs e)
        {
            // This mirrors pnlCA_Paint but requires IsScanCode to be true.
            if (!string.IsNullOrEmpty(ZBContext.Instance.CAContext.CertUnitName) && ZBContext.Instance.IsScanCode)
            {
                e.Graphics.DrawImage(menu.qrsuccess, 30, 34, 114, 60);
                e.Graphics.DrawImage(menu.rqr, 39, 172, 87, 15);
                return;
            }
            e.Graphics.DrawImage(menu.qrscan, 17, 17, 136, 136);
            e.Graphics.DrawString("总部扫码登录", new Font("Arial", 11), new SolidBrush(Color.Black), 54, 170);
        }

        private void CAMode_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The call runs only for an OK close, so closing the form any other way skips it.
                // It uses GlobalCache's CA type and key type with an empty third argument.
                ZBContext.Instance.ZtbCaExternalProxy.GetCertInfo(GlobalCache.Instance.CAType, GlobalCache.Instance.Bid_KeyType, "");
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(515, 232);
            // 
            // CAMode
            // 
            this.AllowDrop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackBorderRectangle = new System.Drawing.Rectangle(1, 27, 1, 1);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundDrawMode = AlvorioWinLib.Controls.BackgroundDrawMode.Img9Slice;
            this.BackgroundImage = global::BrivoFen.Resource.menu._2223_normal;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.ClientSize = new System.Drawing.Size(523, 265);
            this.CloseBoxSize = new System.Drawing.Size(40, 30);
            this.CloseDownBack = global::BrivoFen.Resource.menu.MenuItem_Pressed;
            this.CloseMouseBack = global::BrivoFen.Resource.menu.MenuItem_Hot;
            this.CloseNormlBack = global::BrivoFen.Resource.menu.close;
            this.ControlBoxOffset = new System.Drawing.Point(2, -3);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.FormClosedButtonsible = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.Name = "CAMode";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CA模式选择";
            this.TitleText = "CA模式选择";
            this.TopMost = true;
            this.VisibleTitle = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CAMode_FormClosed);
            this.Load += new System.EventHandler(this.CAMode_Load);
            this.ResumeLayout(false);


        }

    }

}
