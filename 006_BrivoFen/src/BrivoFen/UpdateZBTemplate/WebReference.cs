namespace BrivoFen.UpdateZBTemplate
{
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void CheckTemplateCompletedEventHandler(object sender, CheckTemplateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GenUploadListCompletedEventHandler(object sender, GenUploadListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetKBInfoCompletedEventHandler(object sender, GetKBInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetMenuManageInfoCompletedEventHandler(object sender, GetMenuManageInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTBFileNodeInfoCompletedEventHandler(object sender, GetTBFileNodeInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTempInfoCompletedEventHandler(object sender, GetTempInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateActiveVersionCompletedEventHandler(object sender, GetTemplateActiveVersionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateActiveVersionGuidCompletedEventHandler(object sender, GetTemplateActiveVersionGuidCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateCurrentVersionCompletedEventHandler(object sender, GetTemplateCurrentVersionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateFileCompletedEventHandler(object sender, GetTemplateFileCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateFileLastWriteTimeCompletedEventHandler(object sender, GetTemplateFileLastWriteTimeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateFileSizeCompletedEventHandler(object sender, GetTemplateFileSizeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateInfoByAreaCompletedEventHandler(object sender, GetTemplateInfoByAreaCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateInfoByArea_webserviceCompletedEventHandler(object sender, GetTemplateInfoByArea_webserviceCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateInfoCompletedEventHandler(object sender, GetTemplateInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTemplateTBContentCompletedEventHandler(object sender, GetTemplateTBContentCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTpAttrCollectionCompletedEventHandler(object sender, GetTpAttrCollectionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetUsePBBFInfoCompletedEventHandler(object sender, GetUsePBBFInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetUseTemplateByFileGuidCompletedEventHandler(object sender, GetUseTemplateByFileGuidCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetZtbFileInfoCompletedEventHandler(object sender, GetZtbFileInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void GetZtbScanFileInfoCompletedEventHandler(object sender, GetZtbScanFileInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void SetTemplateInfoCompletedEventHandler(object sender, SetTemplateInfoCompletedEventArgs e);
}
