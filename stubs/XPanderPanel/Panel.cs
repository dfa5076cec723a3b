// Stand-in for the XPanderPanel library (BSE.Windows.Forms): the captioned Panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>
    /// A container with an optional caption bar. A click on the caption collapses or expands it;
    /// when collapsed it keeps only its caption height and gives the rest back to its parent.
    /// </summary>
    public partial class Panel : BasePanel
    {
        private bool _showCaptionbar = true;
        private int _expandedHeight;

        public Panel()
        {
            CustomColors = new CustomPanelColors();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomPanelColors CustomColors { get; }

        /// <summary>A splitter beside the panel, hidden while the panel is collapsed.</summary>
        public Splitter AssociatedSplitter { get; set; }

        public bool ShowCaptionbar
        {
            get { return _showCaptionbar; }
            set { _showCaptionbar = value; PerformLayout(); Invalidate(); }
        }

        protected override int VisibleCaptionHeight => _showCaptionbar ? CaptionHeight : 0;

        protected override void OnExpandChanged()
        {
            if (Expand)
            {
                if (_expandedHeight > 0)
                    Height = _expandedHeight;
            }
            else
            {
                _expandedHeight = Height;
                Height = VisibleCaptionHeight;
            }
            if (AssociatedSplitter != null)
                AssociatedSplitter.Visible = Expand;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (_showCaptionbar && CaptionRectangle.Contains(e.Location))
                Expand = !Expand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPanelColors c = CustomColors;
            Rectangle content = new Rectangle(0, VisibleCaptionHeight, Width, Height - VisibleCaptionHeight);
            if (!ShowTransparentBackground && content.Width > 0 && content.Height > 0)
                using (Brush b = new LinearGradientBrush(content, c.ContentGradientBegin, c.ContentGradientEnd, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(b, content);
            if (_showCaptionbar)
                PaintCaption(e.Graphics, c.CaptionGradientBegin, c.CaptionGradientEnd, Expand ? c.CaptionText : c.CollapsedCaptionText, c.BorderColor, c.CaptionExpandIcon);
            PaintBorder(e.Graphics, c.BorderColor);
            base.OnPaint(e);
        }
    }
}
