namespace BrivoFen.Bizlogic.Model
{
    /// <summary>The project's bid-section row (ZBGL_BiaoDuanInfo).</summary>
    public class BiaoDuanInfo
    {
        public string RowGuid = "";
        /// <summary>The addendum's guid; empty while the project has none.</summary>
        public string BdGuid = "";
        public string UseZBTempCode = "";
        public string FileVersionGuid = "";
        public string FileVersionName = "";
    }
}
