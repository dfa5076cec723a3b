using System;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// Base of the bid tool's windows and pages: a title strip in the theme colour above
    /// mainPanel, which holds the content. The shell sets TBContext and frmHomeBase (its main
    /// window) before it shows one; a page builds its content in ShowLoad.
    /// </summary>
    public class BaseForm : Form
    {
        private const int TitleHeight = 29;
        private Control opaqueLayer;

        protected Panel mainPanel;

        public BaseForm()
        {
            mainPanel = new Panel { Name = "mainPanel", Dock = DockStyle.Fill, BackColor = Color.White };
            Padding = new Padding(4, TitleHeight, 4, 4);
            BackColor = Color.FromArgb(78, 134, 219);
            Controls.Add(mainPanel);
        }

        public TBContext TBContext { get; set; }

        public frmHomeBase frmHomeBase { get; set; }

        /// <summary>Whether the skin draws a shadow round the window (kept; Mono draws none).</summary>
        public bool Shadow { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(8, 0, Width - 16, TitleHeight), Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>Sets the house look of the controls.</summary>
        public virtual void SetControlsDefault()
        {
        }

        /// <summary>Builds a page's content from the open project.</summary>
        public virtual void ShowLoad()
        {
        }

        /// <summary>Shows a window of the shell with this one's context, owned by the shell's main window.</summary>
        public void OpenNewFrm(BaseForm frm)
        {
            frm.TBContext = TBContext;
            frm.frmHomeBase = frmHomeBase;
            frm.Show(frmHomeBase);
        }

        /// <summary>
        /// Covers the control with a grey busy layer (alpha its darkness) while the page works; it
        /// goes at HideOpaqueLayer or when the program is next idle.
        /// </summary>
        public void ShowOpaqueLayer(Control parent, int alpha)
        {
            HideOpaqueLayer();
            opaqueLayer = new Label
            {
                Dock = DockStyle.Fill,
                BackColor = Color.FromArgb(255 - alpha / 2, 255 - alpha / 2, 255 - alpha / 2),
                Text = "正在处理，请稍候…",
                TextAlign = ContentAlignment.MiddleCenter
            };
            parent.Controls.Add(opaqueLayer);
            opaqueLayer.BringToFront();
            Application.Idle += HideOnIdle;
        }

        private void HideOnIdle(object sender, EventArgs e)
        {
            HideOpaqueLayer();
        }

        public void HideOpaqueLayer()
        {
            Application.Idle -= HideOnIdle;
            if (opaqueLayer == null) return;
            opaqueLayer.Parent.Controls.Remove(opaqueLayer);
            opaqueLayer.Dispose();
            opaqueLayer = null;
        }

        /// <summary>Hides a page's warning bar.</summary>
        public virtual void HideWarningPage()
        {
        }
    }
}
