namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Rewrites of the pages' queries for the project database.</summary>
    public static class SqlConvert
    {
        /// <summary>
        /// A query whose single value is never null: a count stays as it is (0 with no rows),
        /// any other query becomes the number of its rows.
        /// </summary>
        public static string SelectNotNull(string sql)
        {
            string text = sql.Trim();
            if (text.ToLowerInvariant().Replace(" ", "").StartsWith("selectcount("))
                return "select ifnull((" + text + "),0)";
            return "select count(*) from (" + text + ")";
        }
    }
}
