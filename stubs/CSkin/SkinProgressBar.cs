// Stand-in for the CSkin skinned-control library: SkinProgressBar over the WinForms ProgressBar.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>A ProgressBar that keeps the skin settings; the bar itself is the plain one.</summary>
    public partial class SkinProgressBar : ProgressBar
    {
        public SkinProgressBar() { }

        public SkinProgressBar(IContainer container) : this() { container?.Add(this); }

        public Image Back { get; set; }
        public Image BarBack { get; set; }
        public Size BarMinusSize { get; set; } = new Size(1, 1);
        public int BarRadius { get; set; } = 4;
        public RoundStyle BarRadiusStyle { get; set; } = RoundStyle.All;
        public RoundStyle RadiusStyle { get; set; } = RoundStyle.All;
        public string FormatString { get; set; } = "";
        public Color TrackBack { get; set; } = Color.FromArgb(185, 185, 185);
        public Color TrackFore { get; set; } = Color.FromArgb(15, 181, 43);
    }
}
