namespace BrivoFen.Bizlogic.Model
{
    /// <summary>
    /// A network material (scanned certificate) chosen for one owner (a row of ZBGL_ZtbScanFile):
    /// the template row it comes from, its name and code, its kind (netType), IsSelect "1" when
    /// chosen, and the user's remark.
    /// </summary>
    public class ZBGL_ZtbScanFile
    {
        public string RowGuid = "";
        public string ClientGuid = "";
        public string TemplateRowGuid = "";
        public string ScanFileName = "";
        public string ScanFileCode = "";
        public string netType = "";
        public string IsSelect = "";
        public string Remark = "";
    }
}
