// Stand-in for the XPanderPanel library (BSE.Windows.Forms), added for the tender program's main
// window: a panel paints its own caption and content, so it takes a transparent background
// (frmFrame sets Color.Transparent on its left panel; a plain control refuses it).
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public abstract partial class BasePanel
    {
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                base.BackColor = value;
            }
        }
    }
}
