namespace AlvorioXSDCheck.ClsEnum
{
    /// <summary>
    /// Kind of file a check is for. Callers pass the number as the fileType argument of
    /// FileXSDCheck.CheckXSDFile, where it names the schema file (for example "16.xsd").
    /// </summary>
    public enum 文件类型
    {
        招标文件 = 1,
        答疑文件 = 2,
        清标文件 = 3,
        备案文件 = 4,
        工程量清单 = 5,
        清单 = 6,
        清单文件XML = 7,
        招标工程量清单XSD = 8,
        投标工程量清单TBGCLQDXSD = 9,
        清单文件XML发改委 = 16
    }
}
