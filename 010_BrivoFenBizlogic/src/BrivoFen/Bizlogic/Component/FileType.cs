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
        /// <summary>The clarification file, as the customer variant names it.</summary>
        澄清文件 = 3
    }
}
