/*
 * Displays a borderless rounded popup whose background image depends on the kind of
 * EpToolException passed in, with a transparent hotspot panel that opens a configured web page.
 * The constructor builds the form, clips it to the rounded path from GetRoundedRectPath and picks
 * the image. A click on panel1 launches Internet Explorer with the DanLiYunLoginUrl setting and
 * closes the popup.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Properties;

namespace BrivoFen
{
	public class InstallDriver : Form
	{
		private IContainer components;

		private Panel panel1;

		public InstallDriver(EpToolException ex)
		{
			// Width and Height are only set after this call, so the region is built afterwards;
			// for the borderless 320x238 form the clip rectangle covers the whole window.
			InitializeComponent();
			((Control)this).Region = null;
			((Control)this).Region = new Region(GetRoundedRectPath(new Rectangle(0, 0, ((Control)this).Width, ((Control)this).Height), 40));
			// Embedded resources "com" and "Auto" are the defaults, and an image file of the same
			// name under BGImg in the startup folder replaces them when present. Other exception
			// types leave the background unset.
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(InstallDriver));
			if (ex.ExType == EpToolException.ExceptionType.Com)
			{
				((Form)this).BackgroundImage = (Image)componentResourceManager.GetObject("com");
				string str = Application.StartupPath + "\\BGImg//com.jpg";
				if (File.Exists(str))
				{
					((Form)this).BackgroundImage = Image.FromFile(str);
				}
			}
			else if (ex.ExType == EpToolException.ExceptionType.Auto)
			{
				((Form)this).BackgroundImage = (Image)componentResourceManager.GetObject("Auto");
				string str2 = Application.StartupPath + "\\BGImg//Auto.jpg";
				if (File.Exists(str2))
				{
					((Form)this).BackgroundImage = Image.FromFile(str2);
				}
			}
		}

		private void panel1_Click(object sender, EventArgs e)
		{
			// The configured value is passed unchanged as the browser's command-line argument.
			// Start does not wait, so the popup closes right away.
			string configValue = Frame_Config.GetConfigValue("DanLiYunLoginUrl");
			Process process = new Process();
			ProcessStartInfo startInfo = process.StartInfo;
			startInfo.FileName = "iexplore.exe";
			startInfo.Arguments = configValue;
			process.Start();
			((Form)this).Close();
		}

		/// <summary>
		/// The radius is used as the side of each corner square, so each corner curve really has
		/// radius/2. With 320x238 and 40, the squares sit at (0,0), (280,0), (280,198) and (0,198).
		/// The arcs run clockwise from top-left, and CloseFigure adds the straight edges.
		/// </summary>
		private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
		{
			int num = radius;
			Rectangle rect2 = new Rectangle(rect.Location, new Size(num, num));
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddArc(rect2, 180f, 90f);
			rect2.X = rect.Right - num;
			graphicsPath.AddArc(rect2, 270f, 90f);
			rect2.Y = rect.Bottom - num;
			graphicsPath.AddArc(rect2, 0f, 90f);
			rect2.X = rect.Left;
			graphicsPath.AddArc(rect2, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		private void InstallQD_Load(object sender, EventArgs e)
		{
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
			this.panel1 = new System.Windows.Forms.Panel();
			((System.Windows.Forms.Control)(this)).SuspendLayout();
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
			((System.Windows.Forms.Control)(this.panel1)).Location = new System.Drawing.Point(84, 170);
			((System.Windows.Forms.Control)(this.panel1)).Name = "panel1";
			((System.Windows.Forms.Control)(this.panel1)).Size = new System.Drawing.Size(163, 37);
			((System.Windows.Forms.Control)(this.panel1)).TabIndex = 0;
			this.panel1.Click += new System.EventHandler(panel1_Click);
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(320, 238);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.panel1);
			((System.Windows.Forms.Form)(this)).FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			((System.Windows.Forms.Control)(this)).Name = "InstallDriver";
			((System.Windows.Forms.Form)(this)).ShowInTaskbar = false;
			((System.Windows.Forms.Form)(this)).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.Windows.Forms.Control)(this)).Text = "InstallDriver";
			((System.Windows.Forms.Form)(this)).Load += new System.EventHandler(InstallQD_Load);
			((System.Windows.Forms.Control)(this)).ResumeLayout(false);
		}
	}
}
