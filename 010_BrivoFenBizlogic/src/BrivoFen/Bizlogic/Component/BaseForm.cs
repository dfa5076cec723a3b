using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// Base of the chapter pages and dialogs. Its content sits in pnlMain, which the main window
    /// takes over (GetMailPanel) to show a page inside its own panel. A page tells the main
    /// window of changes through Change; it is saved with SaveEpForm and closed with CloseEpForm
    /// (which saves first in the pages that keep data).
    /// </summary>
    public partial class BaseForm : Form
    {
        protected Panel pnlMain;
        private bool shadow;
        private string titleText = "";

        /// <summary>The page's parameters (from its chapter item, or set by the caller).</summary>
        public Dictionary<string, object> param = new Dictionary<string, object>();

        /// <summary>The guid of the document part (tender, clarification round, addendum) shown.</summary>
        public string ClientGuid = "";

        public FileType cFileType = FileType.ZBDocument;

        public event EventHandler<EpNoticeEventArgs> Change;

        public BaseForm()
        {
            pnlMain = new Panel();
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Name = "pnlMain";
            Controls.Add(pnlMain);
        }

        /// <summary>Draws the system drop shadow round the window.</summary>
        public bool Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        /// <summary>
        /// Whether the skinned title bar (TitleText) is drawn and shown. This base draws none (a
        /// window uses the system's title bar), so the choice is only kept.
        /// </summary>
        public bool ShowTitle { get; set; } = true;

        public bool VisibleTitle { get; set; } = true;

        public string TitleText
        {
            get { return titleText; }
            set
            {
                titleText = value;
                Text = value;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (shadow)
                    cp.ClassStyle |= 0x20000; // CS_DROPSHADOW
                return cp;
            }
        }

        /// <summary>The panel holding the page's content; it remembers its page in Tag.</summary>
        public Control GetMailPanel()
        {
            pnlMain.Tag = this;
            return pnlMain;
        }

        protected void OnChange(EpNoticeEventArgs e)
        {
            Change?.Invoke(this, e);
        }

        /// <summary>Loads the page again; pages that show a document override it.</summary>
        public virtual void RefreshPage()
        {
        }

        private Panel opaqueLayer;

        /// <summary>Covers the control with a translucent layer (alpha 0-255) while the page loads.</summary>
        protected void ShowOpaqueLayer(Control control, int alpha, bool showLoading)
        {
            HideOpaqueLayer();
            opaqueLayer = new Panel { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.FromArgb(alpha, System.Drawing.Color.White) };
            if (showLoading)
                opaqueLayer.Controls.Add(new Label { Text = "正在加载…", AutoSize = true, Location = new System.Drawing.Point(10, 10) });
            control.Controls.Add(opaqueLayer);
            opaqueLayer.BringToFront();
        }

        protected void HideOpaqueLayer()
        {
            if (opaqueLayer == null)
                return;
            opaqueLayer.Parent?.Controls.Remove(opaqueLayer);
            opaqueLayer.Dispose();
            opaqueLayer = null;
        }

        /// <summary>Saves the page's data; pages that hold data override it.</summary>
        public virtual void SaveEpForm()
        {
        }

        /// <summary>
        /// Closes the page; a page closed before stays as it is. Pages that keep data save it in
        /// their own CloseEpForm before calling this one (frmHtmEdit has let go of its browser by
        /// then, so this one must not save again).
        /// </summary>
        public virtual void CloseEpForm()
        {
            if (IsDisposed)
                return;
            Close();
        }
    }
}
