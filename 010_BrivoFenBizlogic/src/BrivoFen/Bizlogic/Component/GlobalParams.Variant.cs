namespace BrivoFen.Bizlogic.Component
{
    public static partial class GlobalParams
    {
        /// <summary>The file name of a clarification's Word body (004's BSTool), beside FN_招标文件正文Word.</summary>
        public const string FN_答疑文件正文Word = "答疑文件正文.docx";
    }
}
