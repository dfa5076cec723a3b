using System;
using System.Data;
using System.Linq;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>
        /// Stores the attachment. One without a RowGuid gets a new one; AttachGuid and attach_Id
        /// (the id the bill list deletes and reads a file by) follow the RowGuid unless set.
        /// </summary>
        public void Add(ZHGL_AttachInfo_YeWu model)
        {
            if (string.IsNullOrEmpty(model.RowGuid))
                model.RowGuid = Guid.NewGuid().ToString();
            if (string.IsNullOrEmpty(model.AttachGuid))
                model.AttachGuid = model.RowGuid;
            new DBHelper().ExecuteSql("insert into ZHGL_AttachInfo_YeWu(RowGuid, AttachGuid, attach_Id, ClientGuid, ClientType, AttachType, AttachFileName, AttachName, Title, AttachLength, Content, Attach_ConnectionStringName, ContentType, UploadDateTime)"
                + " values(@p0, @p1, @p0, @p2, @p3, @p3, @p4, @p4, @p4, @p5, @p6, @p7, @p8, @p9)",
                model.RowGuid, model.AttachGuid, model.ClientGuid, model.ClientType, model.AttachFileName, model.AttachLength,
                (object)model.Content ?? DBNull.Value, model.Attach_ConnectionStringName, model.ContentType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>The RowGuid of the owner's attachment of the kind, or "" when it has none.</summary>
        public string GetRowGuid(string clientGuid, string clientType)
        {
            object guid = new DBHelper().Query_Table("select RowGuid from ZHGL_AttachInfo_YeWu where ClientGuid=@p0 and ClientType=@p1 order by Row_ID desc", clientGuid, clientType)
                .Rows.Cast<DataRow>().Select(r => r[0]).FirstOrDefault();
            return Convert.ToString(guid);
        }

        /// <summary>
        /// The RowGuid the owner's attachment of the kind has or, while it has none, the new one it
        /// is to be stored under: the name of its working files.
        /// </summary>
        public string GetAutoRowGuid(string clientGuid, string clientType)
        {
            string guid = GetRowGuid(clientGuid, clientType);
            return guid == "" ? Guid.NewGuid().ToString() : guid;
        }

        /// <summary>The file of the owner's (latest) attachment of the kind, or null.</summary>
        public byte[] GetContentByClientGuidClientType(string clientGuid, string clientType)
        {
            DataTable rows = new DBHelper().Query_Table("select Content from ZHGL_AttachInfo_YeWu where ClientGuid=@p0 and ClientType=@p1 order by Row_ID desc", clientGuid, clientType);
            return rows.Rows.Count == 0 ? null : rows.Rows[0][0] as byte[];
        }

        /// <summary>The paths the owner's bill files (SF_清单文件) were uploaded from, in upload order.</summary>
        public string[] GetQDPath(string clientGuid)
        {
            return new DBHelper().Query_Table("select Attach_ConnectionStringName from ZHGL_AttachInfo_YeWu where ClientGuid=@p0 and ClientType=@p1 order by Row_ID", clientGuid, GlobalParams.SF_清单文件)
                .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0]).Split('★')[0]).ToArray();
        }
    }
}
