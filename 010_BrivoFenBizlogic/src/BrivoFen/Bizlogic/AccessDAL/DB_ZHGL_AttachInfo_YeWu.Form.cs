using System;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>Writes the model (its guids, kind, owner and file) to the attachments matching the condition.</summary>
        public void Update(ZHGL_AttachInfo_YeWu model, string where)
        {
            new DBHelper().ExecuteSql("update ZHGL_AttachInfo_YeWu set RowGuid=@p0, AttachGuid=@p1, ClientGuid=@p2, ClientType=@p3, AttachLength=@p4, Content=@p5 where " + where,
                model.RowGuid, model.AttachGuid, model.ClientGuid, model.ClientType, model.AttachLength, (object)model.Content ?? DBNull.Value);
        }
    }
}
