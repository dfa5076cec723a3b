using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>
    /// Base of the suite's dialogs and viewer windows: white, centred on screen, with the icon
    /// and border its subclasses set.
    /// </summary>
    public partial class PopupBaseForm : Form
    {
        public PopupBaseForm()
        {
            BackColor = Color.White;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>Whether the skin draws a shadow round the window (kept; Mono draws none).</summary>
        public bool Shadow { get; set; }

        /// <summary>Marks a window that shows a document rather than a dialog's fields (kept for the skin).</summary>
        public bool Special { get; set; }
    }
}
