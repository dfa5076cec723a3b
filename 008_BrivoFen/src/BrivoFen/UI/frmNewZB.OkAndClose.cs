using Alvorio.CtlSkin;
using Alvorio.ZTB.Core.Log4NetHelper;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Entity;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Public;
using log4net;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BrivoFen.UI
{
	public partial class frmNewZB : BaseForm
	{
		/// <summary>
		/// Relabels both the basic-info fields and the copy-tab fields for the given document type.
		/// </summary>
		public virtual void UpdateFanBenMC(string type)
		{

			//--B A S I S I N F O  I T E M S--//
			//标段编号
			label2.Text = ComFunction.ReplaceName("标段编号", type);
			label1.Text = ComFunction.ReplaceName("标段名称", type);
			label5.Text = ComFunction.ReplaceName("建设单位", type);
			label6.Text = ComFunction.ReplaceName("招标代理", type);
			//--B A S I S I N F O  I T E M S--//
			//标段编号
			label11.Text = ComFunction.ReplaceName("标段编号", type);
			label12.Text = ComFunction.ReplaceName("标段名称", type);
			label8.Text = ComFunction.ReplaceName("建设单位", type);
			label7.Text = ComFunction.ReplaceName("招标代理", type);
			lbCopyBDName.Text = ComFunction.ReplaceName("标段名称", type);
			lbCopyBDNo.Text = ComFunction.ReplaceName("标段编号", type);
			lbCopyJSDW.Text = ComFunction.ReplaceName("建设单位", type);
			lbCopyZBDL.Text = ComFunction.ReplaceName("招标代理", type);
		}

		/// <summary>
		/// 标段编号等特殊字符处理
		/// </summary>
		/// <param name="oldContent"></param>
		/// <param name="newContent"></param>
		/// <param name="labelName"></param>
		/// <returns></returns>
		public static bool CheckIllegal(string oldContent, out string newContent, string labelName)
		{
			bool isSave = true;
			newContent = SCFile.ReplaceIllegal(oldContent);
			// Also strip "tsil" after the general replacement, so its presence alone counts as a
			// changed name and triggers the prompt.
			newContent = newContent.Replace("tsil", "");
			if (!newContent.Equals(oldContent))
			{
				if (MsgBox.ShowQuestionOKCancel(labelName + "中部分字符是特殊字符，确实要使用吗？"))
				{
					isSave = true;
				}
				else
				{
					isSave = false;
				}
			}
			// These three labels skip the empty-name check below, so any confirmed or unchanged
			// value is accepted, even a cleared one.
			if (labelName.Contains("招标代理") || labelName.Contains("联合体成员名称") || labelName.Contains("供应商名称"))
			{
				return isSave;
			}
			// A name made only of dots, or left empty, is rejected here even if the user accepted
			// the special characters above.
			if (string.IsNullOrEmpty(newContent.Trim(new char[] { '.' })))
			{
				if (labelName == "招标代理")
				{
					isSave = true;
				}
				else
				{
					MsgBox.ShowWarning(labelName + "错误,请输入正确信息。");
					isSave = false;
				}
			}
			return isSave;
		}

		protected virtual void btnOK_Click(object sender, EventArgs e)
		{
			//--T A B P A G E 1--//
			if (this.tabControlNew.SelectedTab == this.tabPageNew)
			{
				TabPageNew2New(sender);
			}
			//--T A B P A G E 2--//
			if (this.tabControlNew.SelectedTab == this.tabPageGet)
			{
				// The Get and Copy tabs return here, while the New tab falls through to the later
				// tab checks.
				TabPageGet2New(sender);
				return;
			}
			//--T A B P A G E 3--//
			if (this.tabControlNew.SelectedTab == this.tabPageCopy)
			{
				TabPageCopy2New(sender);
				return;
			}
			//--T A B P A G E H I S T O R Y--//
			if (this.tabControlNew.SelectedTab == this.tabPageHistory)
			{
				tabPageHistory2New(sender);
			}
		}

		private void ComBoxArea_SelectedValueChanged(object sender, EventArgs e)
		{
			// Ignores the change events raised before the area list is bound.
			if (ComBoxArea.DataSource != null)
			{
				selectedArea = ComBoxArea.SelectedIndex;                
				// Reruns the Shown handler so the lists refresh for the newly chosen area.
				frmNewZB_Shown(sender, e);
			}
		}

		/// <summary>
		/// 未确认时清空当前标段的工作目录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmNewZB_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
			{
				// Closing without OK clears the working folder, so a cancelled dialog leaves no
				// folder set on the current section.
				GlobalCache.Instance.CurBiaoDuan.WorkDir = "";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
