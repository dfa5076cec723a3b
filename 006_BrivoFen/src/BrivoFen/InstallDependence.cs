/*
 * Shows a small progress dialog while a bundled installer runs silently in the background, then
 * closes itself. The constructor records which dependency to install. Shown retitles the window
 * and hands RegAccdb to a thread-pool thread. RegAccdb then marshals Finish back onto the UI
 * thread once the installer process has exited or failed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;
using Alvorio.CtlSkin;
using BrivoFen.Properties;

namespace BrivoFen
{
	public class InstallDependence : PopupBaseForm
	{
		/// <summary>
		/// The matches are case-sensitive against "ACCESS" or "sqlite"; any other value starts no
		/// installer and the dialog just closes.
		/// </summary>
		public string DependType;

		private IContainer components;

		private EpProgressBar progressBar1;

		public InstallDependence(string type)
		{
			DependType = "";
			DependType = type;
			InitializeComponent();
		}

		private void InstallDependence_Load(object sender, EventArgs e)
		{
			((Control)this).Cursor = Cursors.WaitCursor;
			((SkinProgressBar)this.progressBar1).Style = ProgressBarStyle.Marquee;
		}

		private void InstallDependence_Shown(object sender, EventArgs e)
		{
			if (DependType == "ACCESS")
			{
				((Control)this).Text = "安装ACCESS组件";
			}
			else if (DependType == "sqlite")
			{
				((Control)this).Text = "安装sqlite组件";
			}
			// Runs the install off the UI thread, so the marquee keeps animating while WaitForExit
			// blocks.
			new MethodInvoker(RegAccdb).BeginInvoke((AsyncCallback)null, null);
		}

		/// <summary>
		/// Blocks its thread until the installer exits. Because it runs on a worker thread, closing
		/// the form goes through BeginInvoke rather than a direct call.
		/// </summary>
		private void RegAccdb()
		{
			try
			{
			if (DependType == "ACCESS")
			{
				Process process = new Process();
				ProcessStartInfo startInfo = process.StartInfo;
				startInfo.FileName = Application.StartupPath + "\\AccDatabaseEngine.exe";
				startInfo.Arguments = "/quiet";
				process.Start();
				process.WaitForExit();
				process.Close();
				process.Dispose();
			}
			else if (DependType == "sqlite")
			{
				Process process2 = new Process();
				ProcessStartInfo startInfo2 = process2.StartInfo;
				startInfo2.FileName = Application.StartupPath + "\\VC_redist_x86.exe";
				startInfo2.Arguments = "/quiet";
				process2.Start();
				process2.WaitForExit();
				process2.Close();
				process2.Dispose();
			}
			}
			catch (Exception ex)
			{
				// Reached, for example, when the installer file is missing from the startup
				// folder; the finally block still schedules Finish.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				((Control)this).BeginInvoke((Delegate)new MethodInvoker(Finish));
			}
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke; it leaves marquee mode before closing the
		/// dialog.
		/// </summary>
		private void Finish()
		{
			((SkinProgressBar)this.progressBar1).Style = ProgressBarStyle.Blocks;
			((Form)this).Close();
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
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new Alvorio.CtlSkin.EpProgressBar(this.components);
			((System.Windows.Forms.Control)(this)).SuspendLayout();
			this.progressBar1.Back = null;
			((System.Windows.Forms.Control)(this.progressBar1)).BackColor = System.Drawing.Color.Transparent;
			this.progressBar1.BarBack = null;
			this.progressBar1.BarMinusSize = new System.Drawing.Size(-10, -10);
			this.progressBar1.BarRadius = 1;
			this.progressBar1.BarRadiusStyle = ((CCWin.SkinClass.RoundStyle)(0));
			((System.Windows.Forms.Control)(this.progressBar1)).ForeColor = System.Drawing.Color.Red;
			this.progressBar1.FormatString = "";
			((System.Windows.Forms.Control)(this.progressBar1)).Location = new System.Drawing.Point(0, 25);
			((System.Windows.Forms.Control)(this.progressBar1)).Name = "progressBar1";
			this.progressBar1.RadiusStyle = ((CCWin.SkinClass.RoundStyle)(15));
			((System.Windows.Forms.Control)(this.progressBar1)).Size = new System.Drawing.Size(448, 23);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			((System.Windows.Forms.Control)(this.progressBar1)).TabIndex = 0;
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(447, 48);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.progressBar1);
			((System.Windows.Forms.Control)(this)).Cursor = System.Windows.Forms.Cursors.WaitCursor;
			((System.Windows.Forms.Form)(this)).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			((System.Windows.Forms.Form)(this)).Icon = global::BrivoFen.Properties.Resources.Pro;
			((System.Windows.Forms.Form)(this)).MaximizeBox = false;
			((System.Windows.Forms.Control)(this)).Name = "InstallDependence";
			((System.Windows.Forms.Control)(this)).Text = "安装ACCESS组件";
			((System.Windows.Forms.Form)(this)).Load += new System.EventHandler(InstallDependence_Load);
			((System.Windows.Forms.Form)(this)).Shown += new System.EventHandler(InstallDependence_Shown);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(this.progressBar1, 0);
			((System.Windows.Forms.Control)(this)).ResumeLayout(false);
		}
	}
}
