// Stand-in for the CSkin skinned-control library (added for the tender program's start screen):
// the skinned progress bar draws itself over its parent, so it takes a transparent background
// (frmScreen sets Color.Transparent; a plain ProgressBar refuses it).
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public partial class SkinProgressBar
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
