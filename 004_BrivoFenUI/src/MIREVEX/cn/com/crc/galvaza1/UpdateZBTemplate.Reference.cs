using System;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

// The rest of the web reference of UpdateZBTemplate (the variant's template service), which the first
// commit does not have: its SOAP header and the types of its asynchronous calls' completion.
namespace BrivoFen.UI.MIREVEX.cn.com.crc.galvaza1
{
    /// <summary>The service's SOAP header; the variant sends none (UpdateZBTemplate.EncrySoapHeaderValue stays null).</summary>
    [XmlRoot(Namespace = "http://alvorio.com.cn")]
    public class EncrySoapHeader : SoapHeader
    {
    }

    /// <summary>The completion of an asynchronous call: its results (Results[0] the call's value).</summary>
    public class UpdateZBTemplateCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UpdateZBTemplateCompletedEventArgs(object[] results, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            Results = results;
        }

        public object[] Results { get; }
    }

    public delegate void CheckTemplateCompletedEventHandler(object sender, CheckTemplateCompletedEventArgs e);
    public class CheckTemplateCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal CheckTemplateCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GenUploadListCompletedEventHandler(object sender, GenUploadListCompletedEventArgs e);
    public class GenUploadListCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GenUploadListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetKBInfoCompletedEventHandler(object sender, GetKBInfoCompletedEventArgs e);
    public class GetKBInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetKBInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetMenuManageInfoCompletedEventHandler(object sender, GetMenuManageInfoCompletedEventArgs e);
    public class GetMenuManageInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetMenuManageInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTBFileNodeInfoCompletedEventHandler(object sender, GetTBFileNodeInfoCompletedEventArgs e);
    public class GetTBFileNodeInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTBFileNodeInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTempInfoCompletedEventHandler(object sender, GetTempInfoCompletedEventArgs e);
    public class GetTempInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTempInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateActiveVersionCompletedEventHandler(object sender, GetTemplateActiveVersionCompletedEventArgs e);
    public class GetTemplateActiveVersionCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateActiveVersionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateActiveVersionGuidCompletedEventHandler(object sender, GetTemplateActiveVersionGuidCompletedEventArgs e);
    public class GetTemplateActiveVersionGuidCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateActiveVersionGuidCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateCurrentVersionCompletedEventHandler(object sender, GetTemplateCurrentVersionCompletedEventArgs e);
    public class GetTemplateCurrentVersionCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateCurrentVersionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateFileCompletedEventHandler(object sender, GetTemplateFileCompletedEventArgs e);
    public class GetTemplateFileCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateFileCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateFileLastWriteTimeCompletedEventHandler(object sender, GetTemplateFileLastWriteTimeCompletedEventArgs e);
    public class GetTemplateFileLastWriteTimeCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateFileLastWriteTimeCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateFileSizeCompletedEventHandler(object sender, GetTemplateFileSizeCompletedEventArgs e);
    public class GetTemplateFileSizeCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateFileSizeCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateInfoByAreaCompletedEventHandler(object sender, GetTemplateInfoByAreaCompletedEventArgs e);
    public class GetTemplateInfoByAreaCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateInfoByAreaCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateInfoByArea_webserviceCompletedEventHandler(object sender, GetTemplateInfoByArea_webserviceCompletedEventArgs e);
    public class GetTemplateInfoByArea_webserviceCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateInfoByArea_webserviceCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateInfoCompletedEventHandler(object sender, GetTemplateInfoCompletedEventArgs e);
    public class GetTemplateInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTemplateTBContentCompletedEventHandler(object sender, GetTemplateTBContentCompletedEventArgs e);
    public class GetTemplateTBContentCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTemplateTBContentCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTpAttrCollectionCompletedEventHandler(object sender, GetTpAttrCollectionCompletedEventArgs e);
    public class GetTpAttrCollectionCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetTpAttrCollectionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetUsePBBFInfoCompletedEventHandler(object sender, GetUsePBBFInfoCompletedEventArgs e);
    public class GetUsePBBFInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetUsePBBFInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetUseTemplateByFileGuidCompletedEventHandler(object sender, GetUseTemplateByFileGuidCompletedEventArgs e);
    public class GetUseTemplateByFileGuidCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetUseTemplateByFileGuidCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetZtbFileInfoCompletedEventHandler(object sender, GetZtbFileInfoCompletedEventArgs e);
    public class GetZtbFileInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetZtbFileInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetZtbScanFileInfoCompletedEventHandler(object sender, GetZtbScanFileInfoCompletedEventArgs e);
    public class GetZtbScanFileInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal GetZtbScanFileInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SetTemplateInfoCompletedEventHandler(object sender, SetTemplateInfoCompletedEventArgs e);
    public class SetTemplateInfoCompletedEventArgs : UpdateZBTemplateCompletedEventArgs { internal SetTemplateInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
}
