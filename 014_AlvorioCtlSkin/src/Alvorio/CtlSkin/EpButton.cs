using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's button: a skinned button with the house look.</summary>
    public partial class EpButton : SkinButton
    {
        public EpButton() { }

        public EpButton(IContainer container) : base(container) { }

        /// <summary>Applies the house look: flat, blue with white text, orange while pressed.</summary>
        public void SetDefaultStyle()
        {
            FlatStyle = FlatStyle.Flat;
            UseVisualStyleBackColor = false;
            BackColor = EpStyle.Theme;
            BaseColor = EpStyle.Theme;
            MouseBaseColor = EpStyle.ThemeHover;
            DownBaseColor = EpStyle.ThemeDown;
            BorderColor = Color.Empty;
            ForeColor = Color.White;
            IsDrawBorder = false;
            IsDrawGlass = false;
            FadeGlow = false;
            Radius = 4;
            Cursor = Cursors.Hand;
        }
    }
}
