namespace BrivoFen.Bizlogic.Component
{
    public static partial class GlobalParams
    {
        /// <summary>The client types of the bill of quantities' attachments (ZHGL_AttachInfo_YeWu.ClientType).</summary>
        public const string SF_清单文件 = "清单文件";
        public const string SF_清单文件XML = "清单文件XML";
        public const string SF_清单文件Excel = "清单文件Excel";
        public const string SF_Excel清单文件PDF = "Excel清单文件PDF";
        public const string SF_清单说明文件 = "清单说明文件";
        public const string SF_清单封面 = "清单封面";
        public const string SF_标段编制文件 = "标段编制文件";
        public const string SF_最高限价说明文件 = "最高限价说明文件";
        /// <summary>The generated ceiling-price file.</summary>
        public const string SF_最高限价 = "最高限价";

        /// <summary>The client types of the tender's and a clarification round's body (PDF and Word).</summary>
        public const string SF_招标Word正文 = "招标Word正文";
        public const string SF_答疑正文 = "答疑正文";
        public const string SF_答疑Word正文 = "答疑Word正文";

        /// <summary>The file names the body is stored under.</summary>
        public const string FN_招标文件正文PDF = "招标文件正文.pdf";
        public const string FN_招标文件正文Word = "招标文件正文.docx";

        /// <summary>The formats recorded with a stored bill file.</summary>
        public const string SF_FILEFORMAT_PDF = "PDF";
        public const string SF_FILEFORMAT_XML = "XML";

        /// <summary>The file guid (file_Guid) of the cover sheet among the bill files of the 发改委 format.</summary>
        public const string SF_Guid_BOQ_ZJ = "BOQ_ZJ";
    }
}
