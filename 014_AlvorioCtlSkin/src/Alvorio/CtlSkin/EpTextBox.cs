using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>
    /// The suite's text box. With BorderStyle.FixedSingle and a BorderColor set, the parent
    /// draws a one-pixel frame of that colour round it.
    /// </summary>
    public partial class EpTextBox : TextBox
    {
        private Color _borderColor = EpStyle.Border;

        public EpTextBox() { }

        public EpTextBox(IContainer container) : this() { container?.Add(this); }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Parent?.Invalidate(Bounds); }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                Parent.Paint -= ParentPaint;
                Parent.Paint += ParentPaint;
            }
        }

        private void ParentPaint(object sender, PaintEventArgs e)
        {
            if (sender != Parent || !Visible || BorderStyle != BorderStyle.FixedSingle || _borderColor.IsEmpty)
                return;
            Rectangle r = Bounds;
            r.Inflate(1, 1);
            using (Pen p = new Pen(_borderColor))
                e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }
}
