/*
 * Provides a dialog to add or edit one bid-opening item (KBInfoSet) for a ClientGuid. An empty
 * rowGuid means add mode; otherwise Load fills the fields from that row. The save button validates
 * the item text and rejects a duplicate item name within the same ClientGuid. It then inserts or
 * updates the row and closes with DialogResult.OK. The item type is saved as the combo box index,
 * so the list order in InitCbx is part of the stored data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic;

namespace BrivoFen.UI
{
    /// <summary>
    /// 开标一览表(建设工程专用)录入窗口
    /// </summary>
    public class frmKBInfoSetInSet : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Alvorio.CtlSkin.EpButton btnAdd;
        private Alvorio.CtlSkin.EpButton btnCancel;
        private Label label1;
        protected Label label2;
        private Label label3;
        protected Alvorio.CtlSkin.EpTextBox txtItem;
        protected Alvorio.CtlSkin.EpTextBox txtDanWei;
        /// <summary>
        /// An empty string means add mode; after a successful add this holds the new row's GUID.
        /// </summary>
        protected string rowGuid = "";
        protected string clientGuid = "";
        protected Label label4;
        protected Alvorio.CtlSkin.EpComboBox cbxItemStyle;
        protected Alvorio.CtlSkin.EpTextBox txtRemark;

        public frmKBInfoSetInSet()
        {
            InitializeComponent();
        }

        public frmKBInfoSetInSet(string cguid)
        {
            InitializeComponent();
            clientGuid = cguid;
        }

        public frmKBInfoSetInSet(string cguid, string rguid)
        {
            InitializeComponent();
            clientGuid = cguid;
            rowGuid = rguid;
        }

        protected virtual void KBInfoSetInSet_Load(object sender, EventArgs e)
        {
            InitCbx();
            //编辑状态
            if (rowGuid != "")
            {
                DataView data = new DBHelper().ExecuteReader("select * from KBInfoSet where rowguid = '" + rowGuid + "'");
                if (data.Count > 0)
                {
                    txtDanWei.Text = data[0]["DanWei"].ToString();
                    txtItem.Text = data[0]["Item"].ToString();
                    txtRemark.Text = data[0]["Remark"].ToString();
                    // The stored ItemStyle is used directly as the list index, so it must be 0 or
                    // 1 to match InitCbx.
                    cbxItemStyle.SelectedIndex = System.Convert.ToInt32(data[0]["ItemStyle"]);
                }
            }
        }

        /// <summary>
        /// Index 0 is 数字 and index 1 is 文字, and this position is what gets saved.
        /// </summary>
        private void InitCbx()
        {
            cbxItemStyle.Items.Clear();
            cbxItemStyle.Items.Add(new ListItem("数字"));
            cbxItemStyle.Items.Add(new ListItem("文字"));
            //默认选择“文字”项
            cbxItemStyle.SelectedIndex = 1;
        }

        public virtual void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtItem.Text != "")
            {
                // Texts longer than 50 characters are rejected; exactly 50 is accepted.
                if (txtItem.Text.Length > 50)
                {
                    EpMsgBox.ShowError("填写项需小于50字符，请确认修改！");
                    return;
                }
                KBInfoSet kbItem = new KBInfoSet();
                kbItem.Item = txtItem.Text;
                // Saved as the string "0" or "1".
                kbItem.ItemStyle = System.Convert.ToString(cbxItemStyle.SelectedIndex);
                kbItem.DanWei = txtDanWei.Text;
                kbItem.Remark = txtRemark.Text;
                kbItem.FileVersionGuid = "";
                kbItem.IsTempRow = "0";
                kbItem.ClientGuid = clientGuid;
                // Single quotes in the item text are doubled before it goes into the duplicate
                // query.
                DataView dv = new DB_KBInfoSet().GetList(" ClientGuid='" + clientGuid + "' and Item='" + txtItem.Text.Replace("'", "''") + "'").Tables[0].DefaultView;
                if (rowGuid == "")
                {
                    // In add mode, any existing row with the same item counts as a duplicate.
                    if (dv.Count == 1)
                    {
                        EpMsgBox.ShowInformation("该项已存在，请修改！");
                        return;
                    }
                    rowGuid = System.Guid.NewGuid().ToString();
                    kbItem.RowGuid = rowGuid;
                    new DB_KBInfoSet().Add(kbItem);
                    EpMsgBox.ShowInformation("新增成功！");
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // In edit mode, a match is only a duplicate if it is a different row than the
                    // one being edited.
                    if (dv.Count == 1 && rowGuid != dv[0]["RowGuid"].ToString())
                    {
                        EpMsgBox.ShowInformation("该项已存在，请修改！");
                        return;
                    }
                    kbItem.RowGuid = rowGuid;
                    // If Update returns false, the dialog stays open with no message shown.
                    if (new DB_KBInfoSet().Update(kbItem))
                    {
                        EpMsgBox.ShowInformation("修改成功！");
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            else
            {
                EpMsgBox.ShowError("填写项必填！！！");
            }
        }

        private void frmKBInfoSetInSet_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public override void SaveEpForm()
        { }

        public override void CloseEpForm()
        {
            base.CloseEpForm();
        }

        #region CODE

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAdd = new Alvorio.CtlSkin.EpButton(this.components);
            this.btnCancel = new Alvorio.CtlSkin.EpButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtItem = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.txtDanWei = new Alvorio.CtlSkin.EpTextBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.cbxItemStyle = new Alvorio.CtlSkin.EpComboBox();
            this.txtRemark = new Alvorio.CtlSkin.EpTextBox(this.components);

            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtRemark);
            this.pnlMain.Controls.Add(this.cbxItemStyle);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.txtDanWei);
            this.pnlMain.Controls.Add(this.txtItem);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnAdd);
            this.pnlMain.Size = new System.Drawing.Size(392, 150);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).BorderColor = System.Drawing.Color.Transparent;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).ControlState = CCWin.SkinClass.ControlState.Default;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).DownBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).FadeGlow = false;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).IsDrawBorder = false;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).IsDrawGlass = false;
            this.btnAdd.Location = new System.Drawing.Point(100, 114);
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).MouseBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnAdd.Name = "btnAdd";
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).NormlBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnAdd)).Radius = 4;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "添加保存";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).BorderColor = System.Drawing.Color.Transparent;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).ControlState = CCWin.SkinClass.ControlState.Default;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).DownBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).DownBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(153)))), ((int)(((byte)(75)))));
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).FadeGlow = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).IsDrawBorder = false;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).IsDrawGlass = false;
            this.btnCancel.Location = new System.Drawing.Point(219, 114);
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).MouseBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).MouseBaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.btnCancel.Name = "btnCancel";
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).NormlBack = null;
            ((CCWin.SkinControl.SkinButton)(this.btnCancel)).Radius = 4;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.MinimumSize = new System.Drawing.Size(55, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "填写项";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.label2.MinimumSize = new System.Drawing.Size(55, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "单位";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(10, 86);
            this.label3.MinimumSize = new System.Drawing.Size(55, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "备注";
            // 
            // txtItem
            // 
            this.txtItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtItem.Location = new System.Drawing.Point(66, 20);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(304, 21);
            this.txtItem.TabIndex = 5;
            // 
            // txtDanWei
            // 
            this.txtDanWei.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtDanWei.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDanWei.Location = new System.Drawing.Point(66, 50);
            this.txtDanWei.Name = "txtDanWei";
            this.txtDanWei.Size = new System.Drawing.Size(100, 21);
            this.txtDanWei.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(188, 54);
            this.label4.MinimumSize = new System.Drawing.Size(55, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "填写类型";
            // 
            // cbxItemStyle
            // 
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).BaseColor = System.Drawing.Color.White;
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.cbxItemStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxItemStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxItemStyle.FormattingEnabled = true;
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).ItemHoverForeColor = System.Drawing.Color.Black;
            this.cbxItemStyle.Location = new System.Drawing.Point(249, 50);
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cbxItemStyle.Name = "cbxItemStyle";
            this.cbxItemStyle.Size = new System.Drawing.Size(121, 22);
            this.cbxItemStyle.TabIndex = 8;
            ((CCWin.SkinControl.SkinComboBox)(this.cbxItemStyle)).WaterText = "";
            // 
            // txtRemark
            // 
            this.txtRemark.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.Location = new System.Drawing.Point(66, 82);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(304, 21);
            this.txtRemark.TabIndex = 9;
            // 
            // frmKBInfoSetInSet
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 183);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmKBInfoSetInSet";
            this.Shadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增信息";
            this.TitleText = "新增信息";
            this.FormClosing += new FormClosingEventHandler(this.frmKBInfoSetInSet_FormClosing);
            this.Load += new System.EventHandler(this.KBInfoSetInSet_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
    /// <summary>
    /// Wraps a display name for the combo box, which shows ToString, i.e. the name.
    /// </summary>
    public class ListItem
    {
        private string m_Name;
        public ListItem(string name)
        {
            m_Name = name;
        }
        public string Name
        {
            get {  return m_Name;}
        }
        public override string ToString()
        {
            return m_Name;
        }
    }
}
