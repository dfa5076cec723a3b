// Stand-in for the CSkin skinned-control library: SkinToolStrip over the WinForms ToolStrip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// A ToolStrip that keeps the skin settings. Its renderer paints the strip with Back, the
    /// hovered and pressed items with ItemHover and ItemPressed, and item text with Fore and
    /// HoverFore.
    /// </summary>
    public partial class SkinToolStrip : ToolStrip
    {
        public SkinToolStrip()
        {
            Renderer = new SkinRenderer(this);
        }

        public Color Arrow { get; set; } = Color.Black;
        public Color Back { get; set; } = Color.White;
        public int BackRadius { get; set; } = 4;
        public Rectangle BackRectangle { get; set; } = new Rectangle(10, 10, 10, 10);
        public Color Base { get; set; } = Color.FromArgb(105, 200, 254);
        public Color BaseFore { get; set; } = Color.Black;
        public bool BaseForeAnamorphosis { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; } = 4;
        public Color BaseForeAnamorphosisColor { get; set; } = Color.White;
        public Point BaseForeOffset { get; set; } = Point.Empty;
        public Color BaseHoverFore { get; set; } = Color.White;
        public bool BaseItemAnamorphosis { get; set; } = true;
        public Color BaseItemBorder { get; set; } = Color.FromArgb(62, 142, 202);
        public bool BaseItemBorderShow { get; set; } = true;
        public Image BaseItemDown { get; set; }
        public Color BaseItemHover { get; set; } = Color.FromArgb(62, 142, 202);
        public Image BaseItemMouse { get; set; }
        public Image BaseItemNorml { get; set; }
        public Color BaseItemPressed { get; set; } = Color.FromArgb(62, 142, 202);
        public int BaseItemRadius { get; set; } = 4;
        public RoundStyle BaseItemRadiusStyle { get; set; } = RoundStyle.All;
        public Color BaseItemSplitter { get; set; } = Color.FromArgb(62, 142, 202);
        public TabControl BindTabControl { get; set; }
        public Color DropDownImageSeparator { get; set; } = Color.FromArgb(197, 197, 197);
        public Color Fore { get; set; } = Color.Black;
        public Color HoverFore { get; set; } = Color.White;
        public bool ItemAnamorphosis { get; set; } = true;
        public Color ItemBorder { get; set; } = Color.FromArgb(62, 142, 202);
        public bool ItemBorderShow { get; set; } = true;
        public Color ItemHover { get; set; } = Color.FromArgb(62, 142, 202);
        public Color ItemPressed { get; set; } = Color.FromArgb(62, 142, 202);
        public int ItemRadius { get; set; } = 4;
        public RoundStyle ItemRadiusStyle { get; set; } = RoundStyle.All;
        public RoundStyle RadiusStyle { get; set; } = RoundStyle.All;
        public bool SkinAllColor { get; set; } = true;
        public bool TitleAnamorphosis { get; set; } = true;
        public Color TitleColor { get; set; } = Color.FromArgb(209, 228, 236);
        public int TitleRadius { get; set; } = 4;
        public RoundStyle TitleRadiusStyle { get; set; } = RoundStyle.All;

        private sealed class SkinRenderer : ToolStripProfessionalRenderer
        {
            private readonly SkinToolStrip owner;

            public SkinRenderer(SkinToolStrip owner) { this.owner = owner; RoundedEdges = false; }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                if (e.ToolStrip != owner) { base.OnRenderToolStripBackground(e); return; }
                using (Brush b = new SolidBrush(owner.Back))
                    e.Graphics.FillRectangle(b, e.AffectedBounds);
            }

            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                if (!e.Item.Selected && !e.Item.Pressed) return;
                Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
                using (Brush b = new SolidBrush(e.Item.Pressed ? owner.ItemPressed : owner.ItemHover))
                    e.Graphics.FillRectangle(b, r);
                if (owner.ItemBorderShow)
                    using (Pen p = new Pen(owner.ItemBorder))
                        e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                if (e.ToolStrip == owner)
                    e.TextColor = e.Item.Selected || e.Item.Pressed ? owner.HoverFore : owner.Fore;
                base.OnRenderItemText(e);
            }
        }
    }
}
