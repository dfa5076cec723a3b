namespace BrivoFen.Bizlogic.Component
{
    /// <summary>Names of the project's tables that pages reach by name (DBHelper.GetCommonDataRow).</summary>
    public static class DataTableNames
    {
        /// <summary>The goods list (货物清单) of a goods tender.</summary>
        public const string DB_ZHGL_5_HWQD2jQD = "ZHGL_5_HWQD2jQD";
    }

    /// <summary>The columns of the goods list (DataTableNames.DB_ZHGL_5_HWQD2jQD).</summary>
    public static class DB_ZHGL_5_HWQD2jQD_Header
    {
        public const string HWQD2jQD_ID = "HWQD2jQD_ID";
        public const string HWQD2jQD_BookMarkName = "HWQD2jQD_BookMarkName";
        public const string HWQD2jQD_CID = "HWQD2jQD_CID";
        public const string HWQD2jQD_ParentCID = "HWQD2jQD_ParentCID";
        public const string HWQD2jQD_DanWei = "HWQD2jQD_DanWei";
        public const string HWQD2jQD_Count = "HWQD2jQD_Count";
        public const string HWQD2jQD_GuiGe = "HWQD2jQD_GuiGe";
        public const string HWQD2jQD_ChanDi = "HWQD2jQD_ChanDi";
        public const string HWQD2jQD_YSzj = "HWQD2jQD_YSzj";
        public const string HWQD2jQD_NO = "HWQD2jQD_NO";
        public const string HWQD2jQD_Sid = "HWQD2jQD_Sid";
        public const string HWQD2jQD_BeiZhu = "HWQD2jQD_BeiZhu";
        /// <summary>The owner (tender or bid section) of the row.</summary>
        public const string SYS_GUID = "SYS_GUID";
    }
}
