// Stand-in for the XPanderPanel library (BSE.Windows.Forms): the colour sets of its panels.
using System.Drawing;

namespace BSE.Windows.Forms
{
    /// <summary>How the captions of a panel list are drawn.</summary>
    public enum CaptionStyle
    {
        Normal,
        Flat
    }

    /// <summary>Colours shared by the panels of a list; the callers set none (null), so each panel uses its own CustomColors.</summary>
    public partial class PanelColors
    {
    }

    /// <summary>The custom colours of a Panel and an XPanderPanel.</summary>
    public partial class CustomColors
    {
        public Color BorderColor { get; set; } = Color.FromArgb(184, 184, 184);
        public Color CaptionCloseIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionExpandIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionGradientBegin { get; set; } = Color.FromArgb(252, 252, 252);
        public Color CaptionGradientEnd { get; set; } = SystemColors.ButtonFace;
        public Color CaptionGradientMiddle { get; set; } = Color.FromArgb(248, 248, 248);
        public Color CaptionSelectedGradientBegin { get; set; } = Color.FromArgb(194, 224, 255);
        public Color CaptionSelectedGradientEnd { get; set; } = Color.FromArgb(194, 224, 255);
        public Color CaptionText { get; set; } = SystemColors.ControlText;
        public Color InnerBorderColor { get; set; } = SystemColors.Window;
    }

    /// <summary>The custom colours of a Panel.</summary>
    public partial class CustomPanelColors : CustomColors
    {
        public Color CollapsedCaptionText { get; set; } = SystemColors.ControlText;
        public Color ContentGradientBegin { get; set; } = SystemColors.ButtonFace;
        public Color ContentGradientEnd { get; set; } = Color.FromArgb(252, 252, 252);
    }

    /// <summary>The custom colours of an XPanderPanel.</summary>
    public partial class CustomXPanderPanelColors : CustomColors
    {
        public Color BackColor { get; set; } = SystemColors.Window;
        public Color CaptionCheckedGradientBegin { get; set; } = Color.Empty;
        public Color CaptionCheckedGradientEnd { get; set; } = Color.Empty;
        public Color CaptionCheckedGradientMiddle { get; set; } = Color.Empty;
        public Color CaptionPressedGradientBegin { get; set; } = Color.FromArgb(128, 188, 235);
        public Color CaptionPressedGradientEnd { get; set; } = Color.FromArgb(128, 188, 235);
        public Color CaptionPressedGradientMiddle { get; set; } = Color.FromArgb(128, 188, 235);
        public Color CaptionSelectedGradientMiddle { get; set; } = Color.FromArgb(194, 224, 255);
        public Color CaptionSelectedText { get; set; } = SystemColors.ControlText;
        public Color FlatCaptionGradientBegin { get; set; } = Color.FromArgb(248, 248, 248);
        public Color FlatCaptionGradientEnd { get; set; } = Color.FromArgb(252, 252, 252);
    }
}
