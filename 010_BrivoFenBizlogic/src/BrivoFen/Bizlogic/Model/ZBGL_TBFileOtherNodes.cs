namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// Another material bidders submit (a row of ZBGL_TBFileOtherNodes): its name and, for one
    /// the template or the user brings, the document (Content) and its extension
    /// (Content_ContentType, "docx"); an entry without Content is one the system made.
    /// </summary>
    public class ZBGL_TBFileOtherNodes
    {
        public string RowGuid = "";
        public string ClientGuid = "";
        public string TemplateRowGuid = "";
        public string NodeName = "";
        public byte[] Content;
        public string Content_ContentType = "";
    }
}
