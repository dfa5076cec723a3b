using System.Text;

namespace BrivoFen.Bizlogic.Logic
{
    /// <summary>Helpers of the tender documents' texts.</summary>
    public partial class BSTool
    {
        /// <summary>The text with full-width characters (全角) as half-width ones (半角): "ＡＢ１２　" gives "AB12 ".</summary>
        public static string ToDBC(string text)
        {
            StringBuilder sb = new StringBuilder(text ?? "");
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] == '\u3000')
                    sb[i] = ' ';
                else if (sb[i] > '\uFF00' && sb[i] < '\uFF5F')
                    sb[i] = (char)(sb[i] - 0xFEE0);
            }
            return sb.ToString();
        }
    }
}
