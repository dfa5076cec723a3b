using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_ZHGL_AttachInfo_YeWu
    {
        /// <summary>
        /// Replaces the file of the attachment (its AttachGuid or RowGuid) after a seal was put on
        /// or taken off: isSigned sets IsQianZhang ("1"/"0"), signType is the seal kind kept with it
        /// (ContentSign; "" for the global setting).
        /// </summary>
        public void UpdateContentByAttachGuid(string attachGuid, byte[] content, bool isSigned, string signType)
        {
            new DBHelper().ExecuteSql("update ZHGL_AttachInfo_YeWu set Content=@p0, AttachLength=@p1, IsQianZhang=@p2, ContentSign=@p3 where AttachGuid=@p4 or RowGuid=@p4",
                content, content.Length, isSigned ? "1" : "0", signType, attachGuid);
        }

        /// <summary>The same for the owner's attachment of the kind.</summary>
        public void UpdateContentByAttachGuid(string clientGuid, string clientType, byte[] content, bool isSigned, string signType)
        {
            new DBHelper().ExecuteSql("update ZHGL_AttachInfo_YeWu set Content=@p0, AttachLength=@p1, IsQianZhang=@p2, ContentSign=@p3 where ClientGuid=@p4 and ClientType=@p5",
                content, content.Length, isSigned ? "1" : "0", signType, clientGuid, clientType);
        }
    }
}
