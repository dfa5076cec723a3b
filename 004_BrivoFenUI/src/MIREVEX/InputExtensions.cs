namespace BrivoFen.UI.MIREVEX
{
    /// <summary>The new-project form's check of a typed value, called on the value (frmNewZB's Get tab).</summary>
    public static class InputExtensions
    {
        /// <summary>frmNewZB.CheckIllegal on the text: the cleaned value, false when the user refuses it or it is empty.</summary>
        public static bool CheckIllegal(this string text, out string newContent, string labelName)
        {
            return frmNewZB.CheckIllegal(text, out newContent, labelName);
        }
    }
}
