using System.Data;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The calls of the customer variant (004) on the attachments.</summary>
    public partial class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>True when an attachment matches the condition.</summary>
        public bool Exists(string where)
        {
            return Select(where).Count > 0;
        }

        /// <summary>The owner's attachments of the kind.</summary>
        public DataView Select(string clientGuid, string clientType)
        {
            return new DBHelper().Query_Table("select * from ZHGL_AttachInfo_YeWu where ClientGuid=@p0 and ClientType=@p1", clientGuid, clientType).DefaultView;
        }
    
        /// <summary>The file of the attachment (its RowGuid), or null.</summary>
        public byte[] GetContentByAttachGuid(string rowGuid)
        {
            return GetContentByRowGuid(rowGuid);
        }

        /// <summary>The attachments matching the condition, every column but the file itself.</summary>
        public DataView SelectNoContent(string where)
        {
            DataView all = Select(where);
            all.Table.Columns.Remove("Content");
            return all;
        }
    }
}
