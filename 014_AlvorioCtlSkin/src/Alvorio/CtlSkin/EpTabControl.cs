using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace Alvorio.CtlSkin
{
    /// <summary>The suite's tab control: a skinned tab control.</summary>
    public partial class EpTabControl : SkinTabControl
    {
        /// <summary>Applies the house look: fixed-size heads with the selected head's text in the theme colour.</summary>
        public void SetDefaultStyle()
        {
            SizeMode = TabSizeMode.Fixed;
            if (ItemSize.Width < 100)
                ItemSize = new Size(140, 30);
            BackColor = Color.White;
            PageDownTxtColor = EpStyle.Theme;
            PageImagePosition = ePageImagePosition.Left;
        }
    }

    /// <summary>A page of an EpTabControl.</summary>
    public partial class EpTabPage : SkinTabPage
    {
        public EpTabPage()
        {
            BackColor = Color.White;
        }
    }
}
