namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// A part of the bid that bidders must (IsNeed "1") submit, for one owner (ClientGuid: the
    /// tender, a clarification round), from a row of the template's catalogue (TemplateRowGuid);
    /// IsMustReq "1" when the template makes it required (a row of ZBGL_TBFileNodes).
    /// </summary>
    public class ZBGL_TBFileNodes
    {
        public string RowGuid = "";
        public string ClientGuid = "";
        public string TemplateRowGuid = "";
        public string NodeName = "";
        public string NodeCode = "";
        public string IsNeed = "";
        public string IsMustReq = "";
    }
}
