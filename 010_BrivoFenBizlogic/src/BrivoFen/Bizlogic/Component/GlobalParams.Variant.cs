namespace BrivoFen.Bizlogic.Component
{
    public static partial class GlobalParams
    {
        /// <summary>The file name of a clarification's Word body (004's BSTool), beside FN_招标文件正文Word.</summary>
        public const string FN_答疑文件正文Word = "答疑文件正文.docx";

        /// <summary>The kind of the other tender files (contract templates and their attachments, bundled files) the variant stores.</summary>
        public const string SF_招标其他文件 = "招标其他文件";

        /// <summary>The program's maker as the final file names it (Frame_Config Company, as PBZB's SoftWare).</summary>
        public static string CompanyName
        {
            get { return Common.Frame_Config.GetConfigValue("Company"); }
        }
    }
}
