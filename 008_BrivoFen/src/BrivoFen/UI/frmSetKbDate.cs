/*
 * Edits a single date stored under the key "kbdate" through a BiaoDuanInfoEx instance. On load, an
 * empty or missing value registers the key with an empty string and shows today's date. Any other
 * value is parsed into the picker. OK saves the picked date as yyyy-MM-dd and sets DialogResult to
 * OK.
 */
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Component;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    public class frmSetKbDate : BaseForm
    {
        /// <summary>
        /// Created in the constructor and shared by the load and OK handlers for the life of the
        /// form.
        /// </summary>
        BiaoDuanInfoEx ex;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dpKbDate;
        private Alvorio.CtlSkin.EpButton btnOk;
        private System.Windows.Forms.Label lbKbDate;
        private System.Windows.Forms.Label label1;

        public frmSetKbDate()
        {
            ex = new BiaoDuanInfoEx();
            InitializeComponent();
        }

        private void frmSetKbDate_Load(object sender, EventArgs e)
        {
            var kbdate = ex.GetExValue("kbdate");
            if (string.IsNullOrEmpty(kbdate))
            {
                ex.AddExInfo("kbdate", "");
                dpKbDate.Value = System.DateTime.Now;
            }
            else
            {
                // The stored value comes from btnOk_Click in yyyy-MM-dd form. DateTime.Parse
                // throws if the stored text is not a parsable date.
                dpKbDate.Value = DateTime.Parse(kbdate);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the date part is stored, in the same yyyy-MM-dd pattern the picker displays, so
            // time of day is dropped.
            ex.UpdateExValue("kbdate", dpKbDate.Value.ToString("yyyy-MM-dd"));
            this.DialogResult = DialogResult.OK;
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
            this.components = new System.ComponentModel.Container();
            this.dpKbDate = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new Alvorio.CtlSkin.EpButton(this.components);
            this.lbKbDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.lbKbDate);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.dpKbDate);
            this.pnlMain.Size = new System.Drawing.Size(368, 143);
            // 
            // dpKbDate
            // 
            this.dpKbDate.CustomFormat = "yyyy-MM-dd";
            this.dpKbDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpKbDate.Location = new System.Drawing.Point(167, 60);
            this.dpKbDate.Name = "dpKbDate";
            this.dpKbDate.ShowUpDown = true;
            this.dpKbDate.Size = new System.Drawing.Size(135, 21);
            this.dpKbDate.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnOk.BaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.DownBack = null;
            this.btnOk.DownBaseColor = System.Drawing.Color.FromArgb(240, 153, 75);
            this.btnOk.FadeGlow = false;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.IsDrawBorder = false;
            this.btnOk.IsDrawGlass = false;
            this.btnOk.Location = new System.Drawing.Point(129, 96);
            this.btnOk.MouseBack = null;
            this.btnOk.MouseBaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormlBack = null;
            this.btnOk.Radius = 4;
            this.btnOk.Size = new System.Drawing.Size(111, 33);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbKbDate
            // 
            this.lbKbDate.AutoSize = true;
            this.lbKbDate.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbKbDate.ForeColor = System.Drawing.Color.Black;
            this.lbKbDate.Location = new System.Drawing.Point(57, 57);
            this.lbKbDate.Name = "lbKbDate";
            this.lbKbDate.Size = new System.Drawing.Size(107, 25);
            this.lbKbDate.TabIndex = 2;
            this.lbKbDate.Text = "开标日期：";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(32, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(333, 45);
            this.label1.TabIndex = 3;
            this.label1.Text = "请设置本标段的开标日期";
            // 
            // frmSetKbDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 176);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetKbDate";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置开标日期";
            this.TitleText = "设置开标日期";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSetKbDate_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
