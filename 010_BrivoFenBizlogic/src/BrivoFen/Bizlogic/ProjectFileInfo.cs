using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.Bizlogic
{
    /// <summary>
    /// The project's documents kept as attachments by kind (a chapter's document and its PDF):
    /// one file per owner and kind.
    /// </summary>
    public static class ProjectFileInfo
    {
        /// <summary>Stores the file as the owner's document of the kind, in place of the one it had.</summary>
        public static void InsertFiles(string rowGuid, string clientType, string clientGuid, string fileName, byte[] content, string contentType)
        {
            DeleteFiles(clientType, clientGuid);
            new DB_ZHGL_AttachInfo_YeWu().Add(new ZHGL_AttachInfo_YeWu { RowGuid = rowGuid, ClientType = clientType, ClientGuid = clientGuid, AttachFileName = fileName, Content = content, AttachLength = content == null ? 0 : content.Length, ContentType = contentType });
        }

        /// <summary>Removes the owner's documents of the kind.</summary>
        public static void DeleteFiles(string clientType, string clientGuid)
        {
            new DB_ZHGL_AttachInfo_YeWu().Delete("ClientType='" + clientType.Replace("'", "''") + "' and ClientGuid='" + clientGuid.Replace("'", "''") + "'");
        }

        /// <summary>The owner's document of the kind, or null.</summary>
        public static byte[] GetFiles(string clientType, string clientGuid)
        {
            return new DB_ZHGL_AttachInfo_YeWu().GetContentByClientGuidClientType(clientGuid, clientType);
        }
    }
}
