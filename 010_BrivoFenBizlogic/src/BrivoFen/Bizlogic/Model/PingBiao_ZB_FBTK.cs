namespace BrivoFen.Bizlogic.Model
{
    /// <summary>A disqualification clause (废标条款) of an owner's evaluation method (a row of PingBiao_ZB_FBTK).</summary>
    public class PingBiao_ZB_FBTK
    {
        public int Row_ID;
        public string RowGuid = "";
        public string ClientGuid = "";
        public string BiaoDuanGuid = "";
        public int? OrderNum;
        public string FeiBiaoReason = "";
    }
}
