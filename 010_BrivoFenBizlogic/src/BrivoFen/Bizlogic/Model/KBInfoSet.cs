namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// An item recorded at the bid opening (a row of KBInfoSet) of an owner (ClientGuid): its name, kind
    /// (ItemStyle 0 a number, 1 a text), unit and remark; IsTempRow "0" for an item the user added.
    /// </summary>
    public class KBInfoSet
    {
        public string RowGuid = "";
        public string ClientGuid = "";
        public string Item = "";
        public string ItemStyle = "";
        public string DanWei = "";
        public string Remark = "";
        public string FileVersionGuid = "";
        public string IsTempRow = "";
    }
}
