namespace BrivoFen.Bizlogic.Component
{
    /// <summary>The documents of a project; the values are the template's FileType codes.</summary>
    public enum FileType
    {
        ZBDocument = 2,
        DYDocument = 3,
        BYDocument = 5,
        工程量清单 = 6,
        发改委格式 = 7,
        /// <summary>The customer variant's names (004): the same documents, the ceiling-price and the bid file.</summary>
        澄清文件 = DYDocument,
        ZhFile = ZBDocument,
        SGS_ZhaoZhengWen = ZBDocument,
        DyFile = DYDocument,
        ZhGFFile = 8,
        TBFile = 9
    }
}
