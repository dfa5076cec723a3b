namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The database the final file's online check reads the packed data into.</summary>
    public static class ImportCommon
    {
        /// <summary>Makes an empty database of the project's schema at dbPath.</summary>
        public static void CopyDB(string dbPath)
        {
            FileOpi.CreateTemplateDB(dbPath);
        }
    }
}
