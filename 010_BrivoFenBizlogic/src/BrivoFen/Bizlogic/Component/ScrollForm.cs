using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// The auto-save notice: a small window that rises at the lower right of the main window,
    /// stays a few seconds and closes itself.
    /// </summary>
    public class ScrollForm : Form
    {
        private const int ShowMilliseconds = 3000;

        /// <summary>The main window the notice rises in.</summary>
        public Form frmhome;

        private readonly Timer timer = new Timer();
        private int targetTop;
        private DateTime shownAt;

        public ScrollForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(240, 80);
            Text = "提示";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "系统正在自动备份当前文件……";
            Controls.Add(label);
            timer.Interval = 20;
            timer.Tick += Timer_Tick;
        }

        /// <summary>Shows the notice below the main window's lower edge and lets it rise.</summary>
        public void ScrollShow()
        {
            Rectangle area = frmhome != null ? frmhome.Bounds : Screen.PrimaryScreen.WorkingArea;
            targetTop = area.Bottom - Height;
            Location = new Point(area.Right - Width, area.Bottom);
            Show(frmhome);
            shownAt = DateTime.MaxValue;
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (Top > targetTop)
            {
                Top = Math.Max(targetTop, Top - 5);
                if (Top == targetTop)
                    shownAt = DateTime.Now;
            }
            else if ((DateTime.Now - shownAt).TotalMilliseconds > ShowMilliseconds)
            {
                timer.Stop();
                Close();
            }
        }
    }
}
