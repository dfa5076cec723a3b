using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>A horizontal separator line, LineHeight pixels thick, across the middle of the control.</summary>
    public partial class EpLine : Control
    {
        private Color _lineColor = EpStyle.Border;
        private int _lineHeight = 1;

        public EpLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; Invalidate(); }
        }

        public int LineHeight
        {
            get { return _lineHeight; }
            set { _lineHeight = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush b = new SolidBrush(_lineColor))
                e.Graphics.FillRectangle(b, 0, (Height - _lineHeight) / 2, Width, _lineHeight);
        }
    }
}
