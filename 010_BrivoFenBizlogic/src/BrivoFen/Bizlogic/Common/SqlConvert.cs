using System.Text.RegularExpressions;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>
    /// Rewrites of the pages' queries for the project database (SQLite): the customer variant's
    /// (004) SQL written for another database (LENGTH stays, CAST(x as SIGNED) becomes
    /// CAST(x as INTEGER)), and queries whose single value must never be null.
    /// </summary>
    public static class SqlConvert
    {
        public static string SelectLength(string sql)
        {
            return sql;
        }

        public static string SelectMax(string sql)
        {
            return Regex.Replace(sql, @"\bas\s+SIGNED\b", "as INTEGER", RegexOptions.IgnoreCase);
        }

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
