/*
 * Skinned popup that collects a single login ID: the caller can prefill LoginID, shows the form,
 * and reads LoginID back. OK and Cancel set the dialog result, and Enter and Escape trigger them
 * through AcceptButton and CancelButton.
 */
using Alvorio.CtlSkin;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoFen.UI
{
    /// <summary>
    /// 录入红云用户名窗口
    /// </summary>
    public class InputHYLoginID : PopupBaseForm
    {
        private IContainer components;
        private EpButton btnOK;
        private EpButton btnCancel;
        private Label label1;
        private Label label2;
        private TextBox textBox1;

        /// <summary>
        ///  构造函数
        /// </summary>
        public InputHYLoginID()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 录入的红云用户名
        /// </summary>
        public string LoginID
        {
            // Returns the text box contents as entered, with no trimming or validation.
            get
            { return textBox1.Text; }
            set
            {
                // Setting this before the form is shown prefills the box.
                textBox1.Text = value;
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
        /// The buttons are registered with the components container, which Dispose(bool) releases.
        /// The text box has TabIndex 0, so it is first in the tab order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputHYLoginID));
            btnOK = new EpButton(components);
            btnCancel = new EpButton(components);
            label1 = new Label();
            label2 = new Label();
            textBox1 = new TextBox();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.BackColor = Color.FromArgb(102, 149, 223);
            btnOK.BaseColor = Color.FromArgb(102, 149, 223);
            btnOK.BorderColor = Color.Transparent;
            btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            btnOK.Cursor = Cursors.Hand;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.DownBack = null;
            btnOK.DownBaseColor = Color.FromArgb(240, 153, 75);
            btnOK.FadeGlow = false;
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.Font = new Font(string.Empty, 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnOK.ForeColor = Color.White;
            btnOK.IsDrawBorder = false;
            btnOK.IsDrawGlass = false;
            btnOK.Location = new Point(59, 101);
            btnOK.MouseBack = null;
            btnOK.MouseBaseColor = Color.FromArgb(102, 149, 223);
            btnOK.Name = string.Empty;
            btnOK.NormlBack = null;
            btnOK.Radius = 4;
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = string.Empty;
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(102, 149, 223);
            btnCancel.BaseColor = Color.FromArgb(102, 149, 223);
            btnCancel.BorderColor = Color.Transparent;
            btnCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DownBack = null;
            btnCancel.DownBaseColor = Color.FromArgb(240, 153, 75);
            btnCancel.FadeGlow = false;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font(string.Empty, 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnCancel.ForeColor = Color.White;
            btnCancel.IsDrawBorder = false;
            btnCancel.IsDrawGlass = false;
            btnCancel.Location = new Point(159, 101);
            btnCancel.MouseBack = null;
            btnCancel.MouseBaseColor = Color.FromArgb(102, 149, 223);
            btnCancel.Name = string.Empty;
            btnCancel.NormlBack = null;
            btnCancel.Radius = 4;
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = string.Empty;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.Red;
            label1.Location = new Point(37, 38);
            label1.Name = string.Empty;
            label1.Size = new Size(197, 12);
            label1.TabIndex = 2;
            label1.Text = string.Empty;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(42, 68);
            label2.Name = string.Empty;
            label2.Size = new Size(53, 12);
            label2.TabIndex = 3;
            label2.Text = string.Empty;
            // 
            // textBox1
            // 
            textBox1.Location = new Point(101, 65);
            textBox1.Name = string.Empty;
            textBox1.Size = new Size(100, 21);
            textBox1.TabIndex = 0;
            // 
            // InputHYLoginID
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnCancel;
            ClientSize = new Size(292, 132);
            Controls.Add(textBox1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject(string.Empty);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = string.Empty;
            Shadow = true;
            ShowInTaskbar = false;
            Text = string.Empty;
            Controls.SetChildIndex(btnOK, 0);
            Controls.SetChildIndex(btnCancel, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(textBox1, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
