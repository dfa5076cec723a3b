namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// An attachment of the project (a row of ZHGL_AttachInfo_YeWu): the file (AttachFileName,
    /// Content) of an owner (ClientGuid: the tender, a clarification round, a bid section) and
    /// of a kind (ClientType, GlobalParams.SF_*).
    /// </summary>
    public partial class ZHGL_AttachInfo_YeWu
    {
        public string RowGuid = "";
        public string AttachGuid = "";
        public string ClientGuid = "";
        public string ClientType = "";
        public string AttachFileName = "";
        public int AttachLength;
        public byte[] Content;
        /// <summary>Free text kept with the file (the bill files: original path★unit number★unit name★project name).</summary>
        public string Attach_ConnectionStringName = "";
        /// <summary>The kind of content (pdf, word, the bill's format…).</summary>
        public string ContentType = "";
    }
}
