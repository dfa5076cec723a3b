// Stand-in for the XPanderPanel library (BSE.Windows.Forms): what Panel and XPanderPanel share,
// a caption bar above a content area that collapses to the caption.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>Says whether a panel is about to be shown expanded or collapsed.</summary>
    public partial class XPanderStateChangeEventArgs : EventArgs
    {
        public XPanderStateChangeEventArgs(bool expand) { Expand = expand; }

        public bool Expand { get; }
    }

    /// <summary>
    /// A panel with a caption bar (text, image, gradient) over its content. The content area is
    /// the client area below the caption, so docked children never cover the caption; when the
    /// panel is collapsed it is only as high as its caption and the content has no height.
    /// </summary>
    public abstract partial class BasePanel : ScrollableControl
    {
        private int _captionHeight = 25;
        private Font _captionFont;
        private Image _image;
        private bool _expand = true;
        private readonly ToolTip _tip = new ToolTip();

        protected BasePanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Padding = new Padding(1, 0, 1, 0);
        }

        public int CaptionHeight
        {
            get { return _captionHeight; }
            set { _captionHeight = value; PerformLayout(); Invalidate(); }
        }

        public Font CaptionFont
        {
            get { return _captionFont ?? Font; }
            set { _captionFont = value; Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        public bool ShowTransparentBackground { get; set; }
        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        /// <summary>Raised after the panel has been expanded or collapsed.</summary>
        public event EventHandler<XPanderStateChangeEventArgs> PanelExpanding;

        /// <summary>True when the content is shown; false when only the caption is.</summary>
        public virtual bool Expand
        {
            get { return _expand; }
            set
            {
                if (_expand == value)
                    return;
                _expand = value;
                OnExpandChanged();
                PanelExpanding?.Invoke(this, new XPanderStateChangeEventArgs(value));
                Invalidate();
            }
        }

        /// <summary>Lets the panel (or its list) resize for the new state.</summary>
        protected abstract void OnExpandChanged();

        /// <summary>The height the caption takes (0 when no caption is shown).</summary>
        protected virtual int VisibleCaptionHeight => _captionHeight;

        protected Rectangle CaptionRectangle => new Rectangle(0, 0, Width, VisibleCaptionHeight);

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                int top = VisibleCaptionHeight + Padding.Top;
                return new Rectangle(Padding.Left, top,
                    Math.Max(0, r.Width - Padding.Horizontal),
                    Math.Max(0, r.Height - top - Padding.Bottom));
            }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string tip = CaptionRectangle.Contains(e.Location) ? (Expand ? ToolTipTextExpandIconPanelExpanded : ToolTipTextExpandIconPanelCollapsed) : null;
            if (_tip.GetToolTip(this) != (tip ?? ""))
                _tip.SetToolTip(this, tip);
        }

        /// <summary>Paints the caption bar: gradient, image, text and the expand mark.</summary>
        protected void PaintCaption(Graphics g, Color begin, Color end, Color text, Color border, Color icon)
        {
            Rectangle cap = CaptionRectangle;
            if (cap.Height <= 0 || cap.Width <= 0)
                return;
            if (begin.IsEmpty) begin = BackColor;
            if (end.IsEmpty) end = begin;
            using (Brush b = new LinearGradientBrush(cap, begin, end, LinearGradientMode.Vertical))
                g.FillRectangle(b, cap);
            int x = 6;
            if (_image != null)
            {
                int h = Math.Min(_image.Height, cap.Height - 4);
                int w = _image.Height == 0 ? 0 : _image.Width * h / _image.Height;
                g.DrawImage(_image, new Rectangle(x, (cap.Height - h) / 2, w, h));
                x += w + 6;
            }
            TextRenderer.DrawText(g, Text, CaptionFont, new Rectangle(x, 0, Math.Max(0, cap.Width - x - 20), cap.Height), text,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            int cx = cap.Width - 14, cy = cap.Height / 2;
            Point[] mark = Expand
                ? new[] { new Point(cx - 4, cy + 2), new Point(cx, cy - 2), new Point(cx + 4, cy + 2) }
                : new[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) };
            using (Pen p = new Pen(icon.IsEmpty ? ForeColor : icon, 1.5f))
                g.DrawLines(p, mark);
            using (Pen p = new Pen(border))
                g.DrawLine(p, 0, cap.Bottom - 1, cap.Width, cap.Bottom - 1);
        }

        protected void PaintBorder(Graphics g, Color border)
        {
            using (Pen p = new Pen(border))
                g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
