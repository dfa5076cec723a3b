using System.Globalization;

namespace BrivoFen.Bizlogic.Component
{
    public partial class GlobalCache
    {
        /// <summary>
        /// True when the installed Word (WordVersion) is older than Word 2007 (12.0): it reads only
        /// .doc files, so the pages offer .doc rather than .docx. False without Word.
        /// </summary>
        public bool IsWord03
        {
            get
            {
                double version;
                return double.TryParse(WordVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out version) && version < 12;
            }
        }

        /// <summary>Starts or ends a progress display in the main window's status bar.</summary>
        public void OnInitProcessBar(string stepInfo, string message, int maxVal, int percent)
        {
            OnInitProcessBar(stepInfo, message, maxVal, percent, ProcessEventArgs.SowType.StatusBar);
        }
    }
}
