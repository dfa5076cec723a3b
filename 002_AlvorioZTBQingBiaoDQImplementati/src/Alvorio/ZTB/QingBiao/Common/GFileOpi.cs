namespace Alvorio.ZTB.QingBiao.Common
{
    public static class GFileOpi
    {
        /// <summary>Answer of an import check when the bid file cannot be read at all.</summary>
        public const string ERROR = "文件格式错误，不是有效的投标清单文件。";
    }
}
