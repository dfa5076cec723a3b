using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// Base of the chapter pages and dialogs. Its content sits in pnlMain, which the main window
    /// takes over (GetMailPanel) to show a page inside its own panel. A page tells the main
    /// window of changes through Change; it is saved with SaveEpForm and closed with CloseEpForm.
    /// </summary>
    public class BaseForm : Form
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

        /// <summary>Saves the page's data; pages that hold data override it.</summary>
        public virtual void SaveEpForm()
        {
        }

        /// <summary>Saves the page and closes it.</summary>
        public virtual void CloseEpForm()
        {
            SaveEpForm();
            Close();
        }
    }
}
