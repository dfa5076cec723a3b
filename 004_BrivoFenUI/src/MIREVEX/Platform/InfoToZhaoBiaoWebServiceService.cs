using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

// The customer platform's SOAP service InfoToZhaoBiaoWebService as the variant calls it: the proxies
// of its three web references (cn., zdcn. and cyrator.com.crc.galvaza) were not in the first commit.
// Each carries the operations its callers use (document/literal, wrapped, namespace
// http://webservice.galvaza.crc.com.cn/, every result a string). The callers set Url from the
// appSetting UpdateBDUrl; the built-in address is the platform replacement stubs/ZhaoBiaoPlatform.
namespace BrivoFen.UI.MIREVEX.Platform
{
    /// <summary>The platform service's address and namespace, shared by the three proxies.</summary>
    [WebServiceBinding(Name = "InfoToZhaoBiaoWebServiceServiceSoapBinding", Namespace = Ns)]
    public abstract class InfoToZhaoBiaoProxy : SoapHttpClientProtocol
    {
        public const string Ns = "http://webservice.galvaza.crc.com.cn/";

        protected InfoToZhaoBiaoProxy()
        {
            Url = "http://127.0.0.1:8092/InfoToZhaoBiaoWebService";
        }
    }
}

namespace BrivoFen.UI.MIREVEX.cn.com.crc.galvaza
{
    using BrivoFen.UI.MIREVEX.Platform;

    /// <summary>The bid sections on the platform (frmBiaoDuanList), a section's extra values (frmNewZB).</summary>
    [DesignerCategory("code")]
    public class InfoToZhaoBiaoWebServiceService : InfoToZhaoBiaoProxy
    {
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBiaoDuanListByCa(string validateCode, string softName, string assID, string cerNo, string loginID)
        {
            return (string)Invoke("GetBiaoDuanListByCa", new object[] { validateCode, softName, assID, cerNo, loginID })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBiaoDuanListByBiaoShuDogNum(string validateCode, string softName, string assID, string dogNum)
        {
            return (string)Invoke("GetBiaoDuanListByBiaoShuDogNum", new object[] { validateCode, softName, assID, dogNum })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBiaoDuanInfo(string biaoDuanGuid)
        {
            return (string)Invoke("GetBiaoDuanInfo", new object[] { biaoDuanGuid })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetExternBiaoDuanInfo(string query, string biaoDuanGuid, string clientGuid)
        {
            return (string)Invoke("GetExternBiaoDuanInfo", new object[] { query, biaoDuanGuid, clientGuid })[0];
        }
    }
}

namespace BrivoFen.UI.MIREVEX.zdcn.com.crc.galvaza
{
    using BrivoFen.UI.MIREVEX.Platform;

    /// <summary>A section's items and its evaluation method (frmBiaoDuanList, frmFrame_CanShuSZ).</summary>
    [DesignerCategory("code")]
    public class InfoToZhaoBiaoWebServiceService : InfoToZhaoBiaoProxy
    {
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZDBiaoDuanItemsList(string validateCode, string softName, string assID, string biaoDuanGuid)
        {
            return (string)Invoke("GetZDBiaoDuanItemsList", new object[] { validateCode, softName, assID, biaoDuanGuid })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZDBDPFDINFO(string validateCode, string softName, string assID, string biaoDuanGuid, string pbbfCode)
        {
            return (string)Invoke("GetZDBDPFDINFO", new object[] { validateCode, softName, assID, biaoDuanGuid, pbbfCode })[0];
        }
    }
}

namespace BrivoFen.UI.MIREVEX.cyrator.com.crc.galvaza
{
    using BrivoFen.UI.MIREVEX.Platform;

    /// <summary>Pushing a final file to the platform and asking its state (QUAROVOExpandMenthod).</summary>
    [DesignerCategory("code")]
    public class InfoToZhaoBiaoWebServiceService : InfoToZhaoBiaoProxy
    {
        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string PushFile(string validateCode, string softName, string assID, string dogNum, string biaoDuanGuid, string fileType, string fileName, string fileInfo, string fileMD5)
        {
            return (string)Invoke("PushFile", new object[] { validateCode, softName, assID, dogNum, biaoDuanGuid, fileType, fileName, fileInfo, fileMD5 })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZDFileStatus(string validateCode, string softName, string assID, string fileType, string biaoDuanGuid)
        {
            return (string)Invoke("GetZDFileStatus", new object[] { validateCode, softName, assID, fileType, biaoDuanGuid })[0];
        }
    }
}
