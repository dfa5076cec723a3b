namespace BrivoFen.Bizlogic.Model
{
    public partial class ZHGL_AttachInfo_YeWu
    {
        /// <summary>
        /// Who uploaded the file and when, its review state, part and seal flag: the platform's
        /// record of an upload. The program fills them for its own files; DB_ZHGL_AttachInfo_YeWu.Add
        /// stores the file, its kind and the time it is added.
        /// </summary>
        public string UploadUserGuid = "";
        public string UploadUserDisplayName = "";
        public string UploadDateTime = "";
        public string AuditStatus = "";
        public string UploadDWName = "";
        public string UploadDWGuid = "";
        public string PartType = "";
        public string IsQianZhang = "";
    }
}
