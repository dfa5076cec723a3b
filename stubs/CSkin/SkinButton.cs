// Stand-in for the CSkin skinned-control library: SkinButton over the WinForms Button.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// A Button that keeps the skin colours and follows the mouse state. With FlatStyle.Flat the
    /// hover and pressed colours come from MouseBaseColor and DownBaseColor, the border from
    /// BorderColor.
    /// </summary>
    public partial class SkinButton : Button
    {
        private Color _border = Color.Empty, _mouse = Color.Empty, _down = Color.Empty;

        public SkinButton() { }

        public SkinButton(IContainer container) : this() { container?.Add(this); }

        public Color BaseColor { get; set; } = Color.Empty;
        public Color BorderColor { get { return _border; } set { _border = value; ApplyFlat(); } }
        public Color MouseBaseColor { get { return _mouse; } set { _mouse = value; ApplyFlat(); } }
        public Color DownBaseColor { get { return _down; } set { _down = value; ApplyFlat(); } }
        public bool IsDrawBorder { get; set; } = true;
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }
        public bool FadeGlow { get; set; }
        public bool IsDrawGlass { get; set; } = true;
        public int Radius { get; set; } = 8;
        public ControlState ControlState { get; set; } = ControlState.Normal;

        protected override void OnMouseEnter(System.EventArgs e) { ControlState = ControlState.Hover; base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { ControlState = ControlState.Normal; base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { ControlState = ControlState.Pressed; base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { ControlState = ControlState.Hover; base.OnMouseUp(e); }

        private void ApplyFlat()
        {
            if (_mouse.A == 255) FlatAppearance.MouseOverBackColor = _mouse;
            if (_down.A == 255) FlatAppearance.MouseDownBackColor = _down;
            if (_border.A == 255) { FlatAppearance.BorderColor = _border; FlatAppearance.BorderSize = 1; }
            else FlatAppearance.BorderSize = 0;
        }
    }
}
