// Stand-in for the CSkin skinned-control library: SkinTabControl and SkinTabPage over the
// WinForms TabControl and TabPage.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>How a skinned tab control animates a page change.</summary>
    public enum AnimationType
    {
        None,
        HorizSlide
    }

    /// <summary>A TabControl that keeps the skin settings of its tab heads.</summary>
    public partial class SkinTabControl : TabControl
    {
        /// <summary>Where the page image stands beside the tab text.</summary>
        public enum ePageImagePosition
        {
            Left,
            Top,
            Right,
            Bottom
        }

        public SkinTabControl() { }

        public AnimationType AnimatorType { get; set; } = AnimationType.HorizSlide;
        public Rectangle CloseRect { get; set; } = new Rectangle(2, 2, 12, 12);
        public Image HeadBack { get; set; }
        public Size ImgSize { get; set; } = new Size(18, 18);
        public Point ImgTxtOffset { get; set; } = Point.Empty;
        public bool ItemStretch { get; set; }
        public Image PageArrowDown { get; set; }
        public Image PageArrowHover { get; set; }
        public Color PageBaseColor { get; set; } = Color.White;
        public Color PageBorderColor { get; set; } = Color.FromArgb(15, 161, 255);
        public Image PageCloseHover { get; set; }
        public Image PageCloseNormal { get; set; }
        public Image PageDown { get; set; }
        public Color PageDownTxtColor { get; set; } = Color.White;
        public Image PageHover { get; set; }
        public ePageImagePosition PageImagePosition { get; set; } = ePageImagePosition.Left;
        public Image PageNorml { get; set; }
    }

    /// <summary>A TabPage with the image its tab head shows.</summary>
    public partial class SkinTabPage : TabPage
    {
        public SkinTabPage() { }

        public Image TabItemImage { get; set; }
    }
}
