using System.Text.RegularExpressions;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>
    /// The customer variant's (004) SQL written for another database, put into the project
    /// database's dialect (SQLite): LENGTH stays, CAST(x as SIGNED) becomes CAST(x as INTEGER).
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
    }
}
