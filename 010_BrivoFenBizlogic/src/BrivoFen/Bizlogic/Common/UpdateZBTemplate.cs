using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>
    /// The template server's SOAP service (UpdateTempUrl) as the template download asks it: what
    /// it knows of a template version.
    /// </summary>
    [WebServiceBinding(Name = "UpdateZBTemplateSoap", Namespace = "http://tender.example")]
    public class UpdateZBTemplate : SoapHttpClientProtocol
    {
        public UpdateZBTemplate(string url)
        {
            Url = url;
        }

        /// <summary>The version's description (Template/TemplateName, TemplateVersion, TemplateNote); "" when the server has no such version.</summary>
        [SoapDocumentMethod("http://tender.example/GetTempInfo", RequestNamespace = "http://tender.example", ResponseNamespace = "http://tender.example", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTempInfo(string VersionGuid)
        {
            return (string)Invoke("GetTempInfo", new object[] { VersionGuid })[0];
        }
    }
}
