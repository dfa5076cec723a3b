using System;
using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>
    /// The project's attachments (ZHGL_AttachInfo_YeWu): the file (Title, Content) of an owner
    /// (ClientGuid), a bid section or one of the fixed kinds (GlobalParams.SF_*).
    /// </summary>
    public partial class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>The attachments matching the condition (all for ""; the variant's conditions begin with "and"); a whole select statement (as the final-file page passes) is run as it is.</summary>
        public DataView Select(string where)
        {
            if (where != null && where.TrimStart().StartsWith("select ", System.StringComparison.OrdinalIgnoreCase))
                return new DBHelper().Query_Table(where).DefaultView;
            return new DBHelper().Query_Table("select * from ZHGL_AttachInfo_YeWu" + (string.IsNullOrEmpty(where) ? "" : " where " + Condition(where))).DefaultView;
        }

        public void Delete(string where)
        {
            new DBHelper().ExecuteSql("delete from ZHGL_AttachInfo_YeWu where " + Condition(where));
        }

        /// <summary>The condition without the leading "and" that the variant's callers (004) put before it.</summary>
        private static string Condition(string where)
        {
            string condition = where.Trim();
            return condition.StartsWith("and ", StringComparison.OrdinalIgnoreCase) ? condition.Substring(4) : condition;
        }

        /// <summary>Gives the attachments of oldGuid to newGuid.</summary>
        public void UpdateClientGuid(string newGuid, string oldGuid)
        {
            new DBHelper().ExecuteSql("update ZHGL_AttachInfo_YeWu set ClientGuid=@p0 where ClientGuid=@p1", newGuid, oldGuid);
        }

        /// <summary>Adds a copy of the attachments of fromGuid matching the condition as attachments of toGuid.</summary>
        public void Copy(string fromGuid, string toGuid, string condition)
        {
            ClientGuidRows.Copy("ZHGL_AttachInfo_YeWu", fromGuid, toGuid, condition);
        }

        /// <summary>The file of the attachment, or null.</summary>
        public byte[] GetContentByRowGuid(string rowGuid)
        {
            return new DBHelper().GetSingle("select Content from ZHGL_AttachInfo_YeWu where RowGuid='" + rowGuid.Replace("'", "''") + "'") as byte[];
        }

        /// <summary>Replaces the file of the attachments matching the condition.</summary>
        public void UpdateContent(byte[] content, string where)
        {
            new DBHelper().ExecuteSql("update ZHGL_AttachInfo_YeWu set Content=@p0 where " + where, content);
        }
    }
}
