using System.Drawing;
using AlvorioWinLib.Controls;
using CCWin.SkinClass;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// The skinned window's settings a dialog's designer code sets (the border's inner rectangle,
    /// the background drawing, the close box's size, images and offset). The window keeps them;
    /// it draws the ordinary WinForms frame.
    /// </summary>
    public partial class BaseForm
    {
        public Rectangle BackBorderRectangle { get; set; }
        public BackgroundDrawMode BackgroundDrawMode { get; set; }
        public Size CloseBoxSize { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Point ControlBoxOffset { get; set; }
        /// <summary>Whether the close box is shown.</summary>
        public bool FormClosedButtonsible { get; set; } = true;
        public ControlState MouseState { get; set; }
    }
}
