using System.Drawing;

namespace Alvorio.CtlSkin
{
    /// <summary>The house colours and font that the SetDefaultStyle methods apply.</summary>
    internal static partial class EpStyle
    {
        public static readonly Color Theme = Color.FromArgb(78, 134, 219);
        public static readonly Color ThemeHover = Color.FromArgb(102, 149, 223);
        public static readonly Color ThemeDown = Color.FromArgb(240, 153, 75);
        public static readonly Color Border = Color.FromArgb(230, 231, 226);
        public static readonly Color Light = Color.FromArgb(234, 241, 251);
        public static readonly Color Text = Color.Black;
        public static Font Font => new Font("宋体", 9F);
    }
}
