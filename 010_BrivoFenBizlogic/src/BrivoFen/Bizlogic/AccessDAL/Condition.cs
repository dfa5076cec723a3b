using System;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The where part of a statement from a caller's condition.</summary>
    internal static class Condition
    {
        /// <summary>
        /// " where …" for a condition as 008's pages give it ("ClientGuid='…'" or "where …") or as
        /// the customer variant's (004) do (" and ClientGuid='…'"); an empty one picks every row.
        /// </summary>
        public static string Where(string condition)
        {
            string c = (condition ?? "").Trim();
            if (c.StartsWith("where ", StringComparison.OrdinalIgnoreCase))
                return " " + c;
            return " where 1=1" + (c == "" ? "" : c.StartsWith("and ", StringComparison.OrdinalIgnoreCase) ? " " + c : " and " + c);
        }
    }
}
