namespace BrivoFen.Bizlogic.Model
{
    public partial class ZHGL_AttachInfo_YeWu
    {
        /// <summary>Who uploaded the file, when, and its review state, as the customer variant (004) fills them; not stored.</summary>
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
