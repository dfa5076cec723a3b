using System.Drawing;
using BSE.Windows.Forms;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The standard look of the main window's navigation panels.</summary>
    public static class CtlSetter
    {
        public static void InitPanderPanel(XPanderPanel panel)
        {
            panel.CaptionFont = new Font("宋体", 11F);
            panel.CaptionHeight = 46;
            panel.CustomColors.BackColor = Color.White;
            panel.CustomColors.BorderColor = Color.FromArgb(230, 230, 230);
        }
    }
}
