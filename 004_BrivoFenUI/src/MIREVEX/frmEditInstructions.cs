/*
 * Shows a dialog whose layout depends on the mode string passed to the constructor: either one or
 * two small count boxes laid over a fixed sentence, or one free multiline box. On OK the same mode
 * chooses what is checked and what text is built. The old BiaoDuanInfoEx row for the key is
 * deleted, then the new text is added and kept in the static pbbfNote. The optional callback runs
 * next, then generated files are deleted through BSTool, and the dialog closes with OK.
 */
using AlvorioWinLib.Common;
using System;
using System.Windows.Forms;

namespace BrivoFen.UI.MIREVEX
{
	public class frmEditInstructions : BrivoFen.Bizlogic.Component.BaseForm
	{
		private SetLabelHandler m_setVisible;

		/// <summary>
		/// Static, so it is shared by every instance and keeps the last saved text; it stays
		/// unchanged on Cancel or when a check fails.
		/// </summary>
		public static string pbbfNote = "";

		/// <summary>
		/// Stays empty with the parameterless constructor, so Load and OK both fall through to the
		/// free-text branch.
		/// </summary>
		private string PBBF =  "";

		private System.ComponentModel.IContainer components = null;

		private Alvorio.CtlSkin.EpButton btnOK;

		private Alvorio.CtlSkin.EpButton btnCancel;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.TextBox textQualified;

		private System.Windows.Forms.TextBox textlimited1;

		private System.Windows.Forms.TextBox textlimited2;

		private System.Windows.Forms.TextBox textBox1;

		public frmEditInstructions()
		{
			InitializeComponent();
		}

		public frmEditInstructions(BrivoFen.Bizlogic.Component.FileType cFileType, string ClientGuid, string str, SetLabelHandler setvisible)
		{
			InitializeComponent();
			PBBF = str;
			m_setVisible = setvisible;
			// cFileType and ClientGuid are inherited fields; btnOK_Click passes them to
			// BSTool.DeleteZhengWenAndFinalFile.
			this.cFileType = cFileType;
			this.ClientGuid = ClientGuid;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (PBBF == "SZZGYSHGZ[ZS]")
			{
				if (!string.IsNullOrEmpty(textQualified.Text))
				{
					string text = textQualified.Text;
					// Deleting before adding leaves one row for the key, and both count modes
					// share 'zbdl_tgsl', so saving in one mode replaces the other's text.
					new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("delete from BiaoDuanInfoEx where KeyName='zbdl_tgsl'");
					// The typed value is inserted as is and is not checked to be a number;
					// entering 3 puts "3" into the sentence.
					pbbfNote = "合格制，凡符合资格预审文件规定审查标准的申请人均通过资格预审。当通过资格预审申请人的数量不足" + text + "个时，招标人重新组织资格预审或不再组织资格预审而直接招标";
					new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx().AddExInfo("zbdl_tgsl", pbbfNote, "forSZ", "");
				}
				else
				{
					MsgBox.ShowInformation("还未填写完整！");
					return;
				}
			}
			else if (PBBF == "SZZGYSYXSLZ[ZS]")
			{
				if (!string.IsNullOrEmpty(textlimited1.Text) && !string.IsNullOrEmpty(textlimited2.Text))
				{
					string text2 = textlimited1.Text;
					string text3 = textlimited2.Text;
					new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("delete from BiaoDuanInfoEx where KeyName='zbdl_tgsl'");
					pbbfNote = "有限数量制，通过资格预审申请人的数量不超过" + text2 + "个。资格预审申请人的数量不足" + text3 + "个时，招标人重新组织资格预审或不再组织资格预审而直接招标。";
					new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx().AddExInfo("zbdl_tgsl", pbbfNote, "forSZ", "");
				}
				else
				{
					MsgBox.ShowInformation("还未填写完整！");
					return;
				}
			}
			else if (!string.IsNullOrEmpty(textBox1.Text))
			{
				new BrivoFen.Bizlogic.Component.DBHelper().ExecuteSql("delete from BiaoDuanInfoEx where KeyName='Instruction'");
				// Line breaks become spaces, so "a\r\nb" is stored as "a b".
				pbbfNote = textBox1.Text.Replace("\r\n", " ");
				new BrivoFen.Bizlogic.AccessDAL.BiaoDuanInfoEx().AddExInfo("Instruction", pbbfNote, "forSZ", "评标办法说明");
			}
			else
			{
				MsgBox.ShowInformation("还未填写完整！");
				return;
			}
			// Reached only after a save, because each failing branch returns first.
			if (m_setVisible != null)
			{
				m_setVisible();
			}
			BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void frmEditInstructions_Load(object sender, EventArgs e)
		{
			if (PBBF == "SZZGYSHGZ[ZS]")
			{
				textlimited1.Visible = false;
				textlimited2.Visible = false;
				textQualified.Visible = true;
				textBox1.Visible = false;
				// The run of spaces leaves the gap where textQualified is placed by
				// InitializeComponent.
				label1.Text = "合格制，凡符合资格预审文件规定审查标准的申请人均通过资格预审。\n当通过资格预审申请人的数量不足      个时，招标人重新组织资格预审或不再组织资格预审而直接招标";
			}
			else if (PBBF == "SZZGYSYXSLZ[ZS]")
			{
				textlimited1.Visible = true;
				textlimited2.Visible = true;
				textQualified.Visible = false;
				textBox1.Visible = false;
				label1.Text = "有限数量制，通过资格预审申请人的数量不超过     个。\n资格预审申请人的数量不足     个时，招标人重新组织资格预审或不再组织资格预审而直接招标。";
			}
			else
			{
				textlimited1.Visible = false;
				textlimited2.Visible = false;
				textQualified.Visible = false;
				textBox1.Visible = true;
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

		private void InitializeComponent()
		{
			btnOK = new Alvorio.CtlSkin.EpButton();
			btnCancel = new Alvorio.CtlSkin.EpButton();
			label1 = new System.Windows.Forms.Label();
			textQualified = new System.Windows.Forms.TextBox();
			textlimited1 = new System.Windows.Forms.TextBox();
			textlimited2 = new System.Windows.Forms.TextBox();
			textBox1 = new System.Windows.Forms.TextBox();
			SuspendLayout();
			btnOK.ForeColor = System.Drawing.Color.Black;
			btnOK.Location = new System.Drawing.Point(172, 143);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(71, 23);
			btnOK.TabIndex = 2;
			btnOK.Text = "确定";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.ForeColor = System.Drawing.Color.Black;
			btnCancel.Location = new System.Drawing.Point(262, 143);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(71, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "取消";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			label1.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			label1.ForeColor = System.Drawing.Color.Black;
			label1.Location = new System.Drawing.Point(12, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(321, 105);
			label1.TabIndex = 4;
			textQualified.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			textQualified.Location = new System.Drawing.Point(16, 77);
			textQualified.Name = "textQualified";
			textQualified.Size = new System.Drawing.Size(33, 21);
			textQualified.TabIndex = 5;
			textQualified.Visible = false;
			textlimited1.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			textlimited1.Location = new System.Drawing.Point(117, 39);
			textlimited1.Name = "textlimited1";
			textlimited1.Size = new System.Drawing.Size(40, 19);
			textlimited1.TabIndex = 6;
			textlimited1.Visible = false;
			textlimited2.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			textlimited2.Location = new System.Drawing.Point(247, 57);
			textlimited2.Name = "textlimited2";
			textlimited2.Size = new System.Drawing.Size(40, 19);
			textlimited2.TabIndex = 7;
			textlimited2.Visible = false;
			textBox1.Location = new System.Drawing.Point(13, 11);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			textBox1.Size = new System.Drawing.Size(330, 124);
			textBox1.TabIndex = 8;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(189, 219, 255);
			base.ClientSize = new System.Drawing.Size(355, 178);
			base.Controls.Add(textBox1);
			base.Controls.Add(textlimited2);
			base.Controls.Add(textlimited1);
			base.Controls.Add(textQualified);
			base.Controls.Add(label1);
			base.Controls.Add(btnOK);
			base.Controls.Add(btnCancel);
			ForeColor = System.Drawing.Color.White;
			base.Name = "frmEditInstructions";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "编辑评标办法说明";
			base.Load += new System.EventHandler(frmEditInstructions_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
