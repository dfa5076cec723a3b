using System;

namespace BrivoFen.Bizlogic.Model
{
    /// <summary>The project's bid-section row (ZBGL_BiaoDuanInfo).</summary>
    public partial class BiaoDuanInfo
    {
        public string RowGuid = "";
        /// <summary>The addendum's guid; empty while the project has none.</summary>
        public string BdGuid = "";
        public string UseZBTempCode = "";
        public string FileVersionGuid = "";
        public string FileVersionName = "";
        public string ProjectName = "";
        public string ProjectNo = "";
        public string BiaoDuanName = "";
        public string BiaoDuanNo = "";
        /// <summary>The owner (建设单位) and the tender agent.</summary>
        public string JianSheDanWei = "";
        public string DaiLiName = "";
        public DateTime CreateDate = DateTime.Now;
        public string ToolVersion = "";
        public string ZhiJinSource = "";
        public string ZBDLContact = "";
        public string ZBDetail = "";
        public string JianSheAddress = "";
        public string BDSecondType = "";
        public string ZhaoBiaoFangShi = "";
        public string TouZiGuSuan = "";
        public string KaiGongDate = "";
        public string JunGongDate = "";
        public string JianSheDiDian = "";
    }
}
