using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CtlSkin
{
    /// <summary>An entry of an EpNavListBox: text, icon and the caller's tag.</summary>
    public partial class EpListBoxItem
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public object Tag { get; set; }

        public override string ToString() { return Text; }
    }

    /// <summary>
    /// The navigation list of the main window: owner-drawn rows of icon and text, the selected
    /// row in the theme colour, the hovered one lightly tinted. Back, when set, is drawn under
    /// the rows.
    /// </summary>
    public partial class EpNavListBox : ListBox
    {
        private int _hot = -1;

        public EpNavListBox()
        {
            IntegralHeight = false;
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 30;
        }

        /// <summary>Background image under the rows.</summary>
        public Image Back { get; set; }

        public Color BorderColor { get; set; } = Color.White;

        /// <summary>
        /// Applies the house look inside <paramref name="container"/> (the panel that holds the
        /// list): borderless and white, rows tall enough for the icons, as wide as the container
        /// leaves room for.
        /// </summary>
        public void SetDefaultStyle(Control container)
        {
            BorderStyle = BorderStyle.None;
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 30;
            Font = new Font("宋体", 10.5F);
            BackColor = Color.White;
            if (container != null && Dock == DockStyle.None)
                Width = container.DisplayRectangle.Width;
            Invalidate();
        }

        /// <summary>
        /// Keeps the rows area at least one row high. Mono's ListBox scrolls a row it selects into
        /// view; with no room for a row (the list of a collapsed panel) that puts its top row past
        /// the last one, and the selection throws.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, Math.Max(height, ItemHeight + Height - ClientSize.Height), specified);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            Rectangle r = e.Bounds;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = selected ? EpStyle.Theme : e.Index == _hot ? EpStyle.Light : BackColor;
            using (Brush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, r);
            if (Back != null && !selected && e.Index != _hot)
                e.Graphics.DrawImage(Back, r, r, GraphicsUnit.Pixel);
            object item = Items[e.Index];
            EpListBoxItem nav = item as EpListBoxItem;
            int x = r.X + 8;
            if (nav?.Image != null)
            {
                int size = Math.Min(16, r.Height - 4);
                e.Graphics.DrawImage(nav.Image, new Rectangle(x, r.Y + (r.Height - size) / 2, size, size));
                x += size + 6;
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, new Rectangle(x, r.Y, Math.Max(0, r.Right - x - 4), r.Height),
                selected ? Color.White : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = IndexFromPoint(e.Location);
            if (hot != _hot)
            {
                _hot = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = -1;
            Invalidate();
        }
    }
}
