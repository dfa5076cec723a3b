namespace BrivoFen.Bizlogic.Component
{
    /// <summary>Fixed names the program shares: module codes, the project file type, template fields.</summary>
    public static partial class GlobalParams
    {
        public const string Module_StartPage = "StartPage";
        public const string Module_AutoUpdate = "AutoUpdate";

        public const string SaveProFileExtends = "zbp";
        public const string SaveProFileFilter = "招标工程文件(*.zbp)|*.zbp";
        /// <summary>The project file's extension with its dot, as the save dialog of a new project suggests it.</summary>
        public const string ProFileExt1 = "." + SaveProFileExtends;

        /// <summary>The project database's name in a project file; older packings carry the other one.</summary>
        public const string ZBMDBName = "data.db";
        public const string ZBMDBName_Temp = "data.mdb";

        /// <summary>The client types (ClientGuid) of the project's fixed attachments (ZHGL_AttachInfo_YeWu).</summary>
        public const string SF_招标文件 = "招标文件";
        public const string SF_招标正文 = "招标正文";
        public const string SF_清单文件PDF = "清单文件PDF";
        public const string SF_答疑说明文件 = "答疑说明文件";
        public const string SF_补充招标文件 = "补充招标文件";

        /// <summary>The field between the chapter id and its FileType in a chapter item's tag.</summary>
        public const string TemplateField = "Template";

        /// <summary>The start of the chapter filter over the template's TemplatePIndex table.</summary>
        public const string ZBContentField = "IsNull(Content,'')<>'' ";

        /// <summary>The supplier-information web service: its proxy class and method.</summary>
        public static class WebMethodPara
        {
            public const string DllName = "Service";
            public const string MethodName = "GetHYInfo";
        }
    }
}
