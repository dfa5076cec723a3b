using System;
using Microsoft.Win32;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>What the registry says about the installed Word.</summary>
    public static class Reg
    {
        /// <summary>The installed Word's version ("11.0", "12.0"…), or "" when Word is not installed.</summary>
        public static string GetInstallWordVersion()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Word.Application\CurVer"))
            {
                string curVer = key == null ? null : key.GetValue("") as string;
                if (string.IsNullOrEmpty(curVer))
                    return "";
                // "Word.Application.11" gives "11.0".
                return curVer.Substring(curVer.LastIndexOf('.') + 1) + ".0";
            }
        }

        /// <summary>
        /// Whether the installed Word can save as PDF: Word 2007 (12.0) and later can, older
        /// versions only with a PDF add-in registered for Word.
        /// </summary>
        public static bool IsWordSaveAsPdf()
        {
            string version = GetInstallWordVersion();
            double v;
            if (double.TryParse(version, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) && v >= 12)
                return true;
            using (RegistryKey addins = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins"))
            {
                if (addins == null)
                    return false;
                foreach (string name in addins.GetSubKeyNames())
                {
                    if (name.IndexOf("pdf", StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
            }
            return false;
        }
    }
}
