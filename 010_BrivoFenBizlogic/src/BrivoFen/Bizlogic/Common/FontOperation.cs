using System;
using System.IO;
using System.Windows.Forms;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Installs the program's own fonts for the user.</summary>
    public static class FontOperation
    {
        /// <summary>
        /// Copies the font file (a path under the program's folder) into the user's font folder
        /// unless it is there already. False when the program has no such font file.
        /// </summary>
        public static bool InstallFont(string fontFilePath, string fontName)
        {
            string source = Application.StartupPath + fontFilePath;
            if (!File.Exists(source))
                return false;
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            Directory.CreateDirectory(fonts);
            string target = Path.Combine(fonts, fontName);
            if (!File.Exists(target))
                File.Copy(source, target);
            return true;
        }
    }
}
