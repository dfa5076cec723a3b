namespace BrivoFen.Bizlogic.Component
{
    /// <summary>Fixed names the program shares: module codes, the project file type, template fields.</summary>
    public static class GlobalParams
    {
        public const string Module_StartPage = "StartPage";
        public const string Module_AutoUpdate = "AutoUpdate";

        public const string SaveProFileExtends = "zbp";
        public const string SaveProFileFilter = "招标工程文件(*.zbp)|*.zbp";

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
