// Stand-in for the CSkin skinned-control library: SkinComboBox over the WinForms ComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// A ComboBox with the skin colours and a watermark. When owner drawn it paints its items
    /// itself (hover colours from MouseColor and ItemHoverForeColor) before the DrawItem handlers
    /// run, so an owner-drawn box without a handler still shows its items.
    /// </summary>
    public partial class SkinComboBox : ComboBox
    {
        public SkinComboBox() { }

        public Color BaseColor { get; set; } = Color.FromArgb(51, 161, 224);
        public Color BorderColor { get; set; } = Color.FromArgb(51, 161, 224);
        public Color ItemBorderColor { get; set; } = Color.FromArgb(51, 161, 224);
        public Color ItemHoverForeColor { get; set; } = Color.White;
        public Color MouseColor { get; set; } = Color.FromArgb(62, 151, 239);
        public Color MouseGradientColor { get; set; } = Color.FromArgb(62, 151, 239);
        public string WaterText { get; set; } = "";
        public Color WaterColor { get; set; } = Color.DarkGray;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                bool hot = (e.State & DrawItemState.Selected) != 0;
                using (Brush back = new SolidBrush(hot ? MouseColor : BackColor))
                    e.Graphics.FillRectangle(back, e.Bounds);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                    hot ? ItemHoverForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            base.OnDrawItem(e);
        }
    }
}
