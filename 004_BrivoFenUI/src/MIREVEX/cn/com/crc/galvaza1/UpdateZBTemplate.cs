namespace BrivoFen.UI.MIREVEX.cn.com.crc.galvaza1 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateZBTemplateSoap", Namespace="http://alvorio.com.cn")]
    public class UpdateZBTemplate : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private EncrySoapHeader encrySoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetTemplateFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateFileSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateCurrentVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateActiveVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateTBContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenUploadListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTempInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateFileLastWriteTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateInfoByAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateInfoByArea_webserviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTpAttrCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTemplateInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateActiveVersionGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUseTemplateByFileGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMenuManageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTBFileNodeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetKBInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsePBBFInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZtbScanFileInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZtbFileInfoOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public UpdateZBTemplate() {
            this.Url = global::BrivoFen.UI.MIREVEX.Properties.Settings.Default.BrivoFen_UI_MIREVEX_cn_com_crc_galvaza1_UpdateZBTemplate;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public EncrySoapHeader EncrySoapHeaderValue {
            get {
                return this.encrySoapHeaderValueField;
            }
            set {
                this.encrySoapHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetTemplateFileCompletedEventHandler GetTemplateFileCompleted;
        
        public event GetTemplateFileSizeCompletedEventHandler GetTemplateFileSizeCompleted;
        
        public event GetTemplateCurrentVersionCompletedEventHandler GetTemplateCurrentVersionCompleted;
        
        public event GetTemplateActiveVersionCompletedEventHandler GetTemplateActiveVersionCompleted;
        
        public event GetTemplateTBContentCompletedEventHandler GetTemplateTBContentCompleted;
        
        public event GenUploadListCompletedEventHandler GenUploadListCompleted;
        
        public event GetTempInfoCompletedEventHandler GetTempInfoCompleted;
        
        public event CheckTemplateCompletedEventHandler CheckTemplateCompleted;
        
        public event GetTemplateFileLastWriteTimeCompletedEventHandler GetTemplateFileLastWriteTimeCompleted;
        
        public event GetTemplateInfoByAreaCompletedEventHandler GetTemplateInfoByAreaCompleted;
        
        public event GetTemplateInfoByArea_webserviceCompletedEventHandler GetTemplateInfoByArea_webserviceCompleted;
        
        public event GetTpAttrCollectionCompletedEventHandler GetTpAttrCollectionCompleted;
        
        public event SetTemplateInfoCompletedEventHandler SetTemplateInfoCompleted;
        
        public event GetTemplateActiveVersionGuidCompletedEventHandler GetTemplateActiveVersionGuidCompleted;
        
        public event GetTemplateInfoCompletedEventHandler GetTemplateInfoCompleted;
        
        public event GetUseTemplateByFileGuidCompletedEventHandler GetUseTemplateByFileGuidCompleted;
        
        public event GetMenuManageInfoCompletedEventHandler GetMenuManageInfoCompleted;
        
        public event GetTBFileNodeInfoCompletedEventHandler GetTBFileNodeInfoCompleted;
        
        public event GetKBInfoCompletedEventHandler GetKBInfoCompleted;
        
        public event GetUsePBBFInfoCompletedEventHandler GetUsePBBFInfoCompleted;
        
        public event GetZtbScanFileInfoCompletedEventHandler GetZtbScanFileInfoCompleted;
        
        public event GetZtbFileInfoCompletedEventHandler GetZtbFileInfoCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateFile", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTemplateFile(string FileName, long Offset, int Count) {
            object[] results = this.Invoke("GetTemplateFile", new object[] {
                        FileName,
                        Offset,
                        Count});
            return ((byte[])(results[0]));
        }
        
        public void GetTemplateFileAsync(string FileName, long Offset, int Count) {
            this.GetTemplateFileAsync(FileName, Offset, Count, null);
        }
        
        public void GetTemplateFileAsync(string FileName, long Offset, int Count, object userState) {
            if ((this.GetTemplateFileOperationCompleted == null)) {
                this.GetTemplateFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateFileOperationCompleted);
            }
            this.InvokeAsync("GetTemplateFile", new object[] {
                        FileName,
                        Offset,
                        Count}, this.GetTemplateFileOperationCompleted, userState);
        }
        
        private void OnGetTemplateFileOperationCompleted(object arg) {
            if ((this.GetTemplateFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateFileCompleted(this, new GetTemplateFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateFileSize", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetTemplateFileSize(string FileName) {
            object[] results = this.Invoke("GetTemplateFileSize", new object[] {
                        FileName});
            return ((long)(results[0]));
        }
        
        public void GetTemplateFileSizeAsync(string FileName) {
            this.GetTemplateFileSizeAsync(FileName, null);
        }
        
        public void GetTemplateFileSizeAsync(string FileName, object userState) {
            if ((this.GetTemplateFileSizeOperationCompleted == null)) {
                this.GetTemplateFileSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateFileSizeOperationCompleted);
            }
            this.InvokeAsync("GetTemplateFileSize", new object[] {
                        FileName}, this.GetTemplateFileSizeOperationCompleted, userState);
        }
        
        private void OnGetTemplateFileSizeOperationCompleted(object arg) {
            if ((this.GetTemplateFileSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateFileSizeCompleted(this, new GetTemplateFileSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateCurrentVersion", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateCurrentVersion(string VersionGuid) {
            object[] results = this.Invoke("GetTemplateCurrentVersion", new object[] {
                        VersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetTemplateCurrentVersionAsync(string VersionGuid) {
            this.GetTemplateCurrentVersionAsync(VersionGuid, null);
        }
        
        public void GetTemplateCurrentVersionAsync(string VersionGuid, object userState) {
            if ((this.GetTemplateCurrentVersionOperationCompleted == null)) {
                this.GetTemplateCurrentVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateCurrentVersionOperationCompleted);
            }
            this.InvokeAsync("GetTemplateCurrentVersion", new object[] {
                        VersionGuid}, this.GetTemplateCurrentVersionOperationCompleted, userState);
        }
        
        private void OnGetTemplateCurrentVersionOperationCompleted(object arg) {
            if ((this.GetTemplateCurrentVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateCurrentVersionCompleted(this, new GetTemplateCurrentVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateActiveVersion", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateActiveVersion(string TemplateCode) {
            object[] results = this.Invoke("GetTemplateActiveVersion", new object[] {
                        TemplateCode});
            return ((string)(results[0]));
        }
        
        public void GetTemplateActiveVersionAsync(string TemplateCode) {
            this.GetTemplateActiveVersionAsync(TemplateCode, null);
        }
        
        public void GetTemplateActiveVersionAsync(string TemplateCode, object userState) {
            if ((this.GetTemplateActiveVersionOperationCompleted == null)) {
                this.GetTemplateActiveVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateActiveVersionOperationCompleted);
            }
            this.InvokeAsync("GetTemplateActiveVersion", new object[] {
                        TemplateCode}, this.GetTemplateActiveVersionOperationCompleted, userState);
        }
        
        private void OnGetTemplateActiveVersionOperationCompleted(object arg) {
            if ((this.GetTemplateActiveVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateActiveVersionCompleted(this, new GetTemplateActiveVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateTBContent", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateTBContent(string TemplateCode, string FileCatalog) {
            object[] results = this.Invoke("GetTemplateTBContent", new object[] {
                        TemplateCode,
                        FileCatalog});
            return ((string)(results[0]));
        }
        
        public void GetTemplateTBContentAsync(string TemplateCode, string FileCatalog) {
            this.GetTemplateTBContentAsync(TemplateCode, FileCatalog, null);
        }
        
        public void GetTemplateTBContentAsync(string TemplateCode, string FileCatalog, object userState) {
            if ((this.GetTemplateTBContentOperationCompleted == null)) {
                this.GetTemplateTBContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateTBContentOperationCompleted);
            }
            this.InvokeAsync("GetTemplateTBContent", new object[] {
                        TemplateCode,
                        FileCatalog}, this.GetTemplateTBContentOperationCompleted, userState);
        }
        
        private void OnGetTemplateTBContentOperationCompleted(object arg) {
            if ((this.GetTemplateTBContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateTBContentCompleted(this, new GetTemplateTBContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GenUploadList", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GenUploadList(long clientSize, string fileName) {
            object[] results = this.Invoke("GenUploadList", new object[] {
                        clientSize,
                        fileName});
            return ((byte[])(results[0]));
        }
        
        public void GenUploadListAsync(long clientSize, string fileName) {
            this.GenUploadListAsync(clientSize, fileName, null);
        }
        
        public void GenUploadListAsync(long clientSize, string fileName, object userState) {
            if ((this.GenUploadListOperationCompleted == null)) {
                this.GenUploadListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenUploadListOperationCompleted);
            }
            this.InvokeAsync("GenUploadList", new object[] {
                        clientSize,
                        fileName}, this.GenUploadListOperationCompleted, userState);
        }
        
        private void OnGenUploadListOperationCompleted(object arg) {
            if ((this.GenUploadListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenUploadListCompleted(this, new GenUploadListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTempInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTempInfo(string VersionGuid) {
            object[] results = this.Invoke("GetTempInfo", new object[] {
                        VersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetTempInfoAsync(string VersionGuid) {
            this.GetTempInfoAsync(VersionGuid, null);
        }
        
        public void GetTempInfoAsync(string VersionGuid, object userState) {
            if ((this.GetTempInfoOperationCompleted == null)) {
                this.GetTempInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTempInfoOperationCompleted);
            }
            this.InvokeAsync("GetTempInfo", new object[] {
                        VersionGuid}, this.GetTempInfoOperationCompleted, userState);
        }
        
        private void OnGetTempInfoOperationCompleted(object arg) {
            if ((this.GetTempInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTempInfoCompleted(this, new GetTempInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/CheckTemplate", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckTemplate(string strServerFileName, string strClientMD5) {
            object[] results = this.Invoke("CheckTemplate", new object[] {
                        strServerFileName,
                        strClientMD5});
            return ((bool)(results[0]));
        }
        
        public void CheckTemplateAsync(string strServerFileName, string strClientMD5) {
            this.CheckTemplateAsync(strServerFileName, strClientMD5, null);
        }
        
        public void CheckTemplateAsync(string strServerFileName, string strClientMD5, object userState) {
            if ((this.CheckTemplateOperationCompleted == null)) {
                this.CheckTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckTemplateOperationCompleted);
            }
            this.InvokeAsync("CheckTemplate", new object[] {
                        strServerFileName,
                        strClientMD5}, this.CheckTemplateOperationCompleted, userState);
        }
        
        private void OnCheckTemplateOperationCompleted(object arg) {
            if ((this.CheckTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckTemplateCompleted(this, new CheckTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateFileLastWriteTime", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateFileLastWriteTime(string FileName) {
            object[] results = this.Invoke("GetTemplateFileLastWriteTime", new object[] {
                        FileName});
            return ((string)(results[0]));
        }
        
        public void GetTemplateFileLastWriteTimeAsync(string FileName) {
            this.GetTemplateFileLastWriteTimeAsync(FileName, null);
        }
        
        public void GetTemplateFileLastWriteTimeAsync(string FileName, object userState) {
            if ((this.GetTemplateFileLastWriteTimeOperationCompleted == null)) {
                this.GetTemplateFileLastWriteTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateFileLastWriteTimeOperationCompleted);
            }
            this.InvokeAsync("GetTemplateFileLastWriteTime", new object[] {
                        FileName}, this.GetTemplateFileLastWriteTimeOperationCompleted, userState);
        }
        
        private void OnGetTemplateFileLastWriteTimeOperationCompleted(object arg) {
            if ((this.GetTemplateFileLastWriteTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateFileLastWriteTimeCompleted(this, new GetTemplateFileLastWriteTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateInfoByArea", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateInfoByArea(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin) {
            object[] results = this.Invoke("GetTemplateInfoByArea", new object[] {
                        Area,
                        Sbu,
                        Zhaobiaotype,
                        PingBiaoBF,
                        Zbqingxin});
            return ((string)(results[0]));
        }
        
        public void GetTemplateInfoByAreaAsync(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin) {
            this.GetTemplateInfoByAreaAsync(Area, Sbu, Zhaobiaotype, PingBiaoBF, Zbqingxin, null);
        }
        
        public void GetTemplateInfoByAreaAsync(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin, object userState) {
            if ((this.GetTemplateInfoByAreaOperationCompleted == null)) {
                this.GetTemplateInfoByAreaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateInfoByAreaOperationCompleted);
            }
            this.InvokeAsync("GetTemplateInfoByArea", new object[] {
                        Area,
                        Sbu,
                        Zhaobiaotype,
                        PingBiaoBF,
                        Zbqingxin}, this.GetTemplateInfoByAreaOperationCompleted, userState);
        }
        
        private void OnGetTemplateInfoByAreaOperationCompleted(object arg) {
            if ((this.GetTemplateInfoByAreaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateInfoByAreaCompleted(this, new GetTemplateInfoByAreaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateInfoByArea_webservice", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateInfoByArea_webservice(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin) {
            object[] results = this.Invoke("GetTemplateInfoByArea_webservice", new object[] {
                        Area,
                        Sbu,
                        Zhaobiaotype,
                        PingBiaoBF,
                        Zbqingxin});
            return ((string)(results[0]));
        }
        
        public void GetTemplateInfoByArea_webserviceAsync(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin) {
            this.GetTemplateInfoByArea_webserviceAsync(Area, Sbu, Zhaobiaotype, PingBiaoBF, Zbqingxin, null);
        }
        
        public void GetTemplateInfoByArea_webserviceAsync(string Area, string Sbu, string Zhaobiaotype, string PingBiaoBF, string Zbqingxin, object userState) {
            if ((this.GetTemplateInfoByArea_webserviceOperationCompleted == null)) {
                this.GetTemplateInfoByArea_webserviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateInfoByArea_webserviceOperationCompleted);
            }
            this.InvokeAsync("GetTemplateInfoByArea_webservice", new object[] {
                        Area,
                        Sbu,
                        Zhaobiaotype,
                        PingBiaoBF,
                        Zbqingxin}, this.GetTemplateInfoByArea_webserviceOperationCompleted, userState);
        }
        
        private void OnGetTemplateInfoByArea_webserviceOperationCompleted(object arg) {
            if ((this.GetTemplateInfoByArea_webserviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateInfoByArea_webserviceCompleted(this, new GetTemplateInfoByArea_webserviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTpAttrCollection", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTpAttrCollection() {
            object[] results = this.Invoke("GetTpAttrCollection", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetTpAttrCollectionAsync() {
            this.GetTpAttrCollectionAsync(null);
        }
        
        public void GetTpAttrCollectionAsync(object userState) {
            if ((this.GetTpAttrCollectionOperationCompleted == null)) {
                this.GetTpAttrCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTpAttrCollectionOperationCompleted);
            }
            this.InvokeAsync("GetTpAttrCollection", new object[0], this.GetTpAttrCollectionOperationCompleted, userState);
        }
        
        private void OnGetTpAttrCollectionOperationCompleted(object arg) {
            if ((this.GetTpAttrCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTpAttrCollectionCompleted(this, new GetTpAttrCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/SetTemplateInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetTemplateInfo([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] btsZip, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] btsXml, string FileName) {
            object[] results = this.Invoke("SetTemplateInfo", new object[] {
                        btsZip,
                        btsXml,
                        FileName});
            return ((string)(results[0]));
        }
        
        public void SetTemplateInfoAsync(byte[] btsZip, byte[] btsXml, string FileName) {
            this.SetTemplateInfoAsync(btsZip, btsXml, FileName, null);
        }
        
        public void SetTemplateInfoAsync(byte[] btsZip, byte[] btsXml, string FileName, object userState) {
            if ((this.SetTemplateInfoOperationCompleted == null)) {
                this.SetTemplateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTemplateInfoOperationCompleted);
            }
            this.InvokeAsync("SetTemplateInfo", new object[] {
                        btsZip,
                        btsXml,
                        FileName}, this.SetTemplateInfoOperationCompleted, userState);
        }
        
        private void OnSetTemplateInfoOperationCompleted(object arg) {
            if ((this.SetTemplateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTemplateInfoCompleted(this, new SetTemplateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateActiveVersionGuid", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateActiveVersionGuid(string TemplateCode) {
            object[] results = this.Invoke("GetTemplateActiveVersionGuid", new object[] {
                        TemplateCode});
            return ((string)(results[0]));
        }
        
        public void GetTemplateActiveVersionGuidAsync(string TemplateCode) {
            this.GetTemplateActiveVersionGuidAsync(TemplateCode, null);
        }
        
        public void GetTemplateActiveVersionGuidAsync(string TemplateCode, object userState) {
            if ((this.GetTemplateActiveVersionGuidOperationCompleted == null)) {
                this.GetTemplateActiveVersionGuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateActiveVersionGuidOperationCompleted);
            }
            this.InvokeAsync("GetTemplateActiveVersionGuid", new object[] {
                        TemplateCode}, this.GetTemplateActiveVersionGuidOperationCompleted, userState);
        }
        
        private void OnGetTemplateActiveVersionGuidOperationCompleted(object arg) {
            if ((this.GetTemplateActiveVersionGuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateActiveVersionGuidCompleted(this, new GetTemplateActiveVersionGuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTemplateInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTemplateInfo() {
            object[] results = this.Invoke("GetTemplateInfo", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetTemplateInfoAsync() {
            this.GetTemplateInfoAsync(null);
        }
        
        public void GetTemplateInfoAsync(object userState) {
            if ((this.GetTemplateInfoOperationCompleted == null)) {
                this.GetTemplateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplateInfoOperationCompleted);
            }
            this.InvokeAsync("GetTemplateInfo", new object[0], this.GetTemplateInfoOperationCompleted, userState);
        }
        
        private void OnGetTemplateInfoOperationCompleted(object arg) {
            if ((this.GetTemplateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplateInfoCompleted(this, new GetTemplateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetUseTemplateByFileGuid", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUseTemplateByFileGuid(string ZtbFileGuid) {
            object[] results = this.Invoke("GetUseTemplateByFileGuid", new object[] {
                        ZtbFileGuid});
            return ((string)(results[0]));
        }
        
        public void GetUseTemplateByFileGuidAsync(string ZtbFileGuid) {
            this.GetUseTemplateByFileGuidAsync(ZtbFileGuid, null);
        }
        
        public void GetUseTemplateByFileGuidAsync(string ZtbFileGuid, object userState) {
            if ((this.GetUseTemplateByFileGuidOperationCompleted == null)) {
                this.GetUseTemplateByFileGuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUseTemplateByFileGuidOperationCompleted);
            }
            this.InvokeAsync("GetUseTemplateByFileGuid", new object[] {
                        ZtbFileGuid}, this.GetUseTemplateByFileGuidOperationCompleted, userState);
        }
        
        private void OnGetUseTemplateByFileGuidOperationCompleted(object arg) {
            if ((this.GetUseTemplateByFileGuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUseTemplateByFileGuidCompleted(this, new GetUseTemplateByFileGuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetMenuManageInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMenuManageInfo(string FileVersionGuid) {
            object[] results = this.Invoke("GetMenuManageInfo", new object[] {
                        FileVersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetMenuManageInfoAsync(string FileVersionGuid) {
            this.GetMenuManageInfoAsync(FileVersionGuid, null);
        }
        
        public void GetMenuManageInfoAsync(string FileVersionGuid, object userState) {
            if ((this.GetMenuManageInfoOperationCompleted == null)) {
                this.GetMenuManageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMenuManageInfoOperationCompleted);
            }
            this.InvokeAsync("GetMenuManageInfo", new object[] {
                        FileVersionGuid}, this.GetMenuManageInfoOperationCompleted, userState);
        }
        
        private void OnGetMenuManageInfoOperationCompleted(object arg) {
            if ((this.GetMenuManageInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMenuManageInfoCompleted(this, new GetMenuManageInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetTBFileNodeInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTBFileNodeInfo(string FileVersionGuid) {
            object[] results = this.Invoke("GetTBFileNodeInfo", new object[] {
                        FileVersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetTBFileNodeInfoAsync(string FileVersionGuid) {
            this.GetTBFileNodeInfoAsync(FileVersionGuid, null);
        }
        
        public void GetTBFileNodeInfoAsync(string FileVersionGuid, object userState) {
            if ((this.GetTBFileNodeInfoOperationCompleted == null)) {
                this.GetTBFileNodeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTBFileNodeInfoOperationCompleted);
            }
            this.InvokeAsync("GetTBFileNodeInfo", new object[] {
                        FileVersionGuid}, this.GetTBFileNodeInfoOperationCompleted, userState);
        }
        
        private void OnGetTBFileNodeInfoOperationCompleted(object arg) {
            if ((this.GetTBFileNodeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTBFileNodeInfoCompleted(this, new GetTBFileNodeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetKBInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetKBInfo(string FileVersionGuid) {
            object[] results = this.Invoke("GetKBInfo", new object[] {
                        FileVersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetKBInfoAsync(string FileVersionGuid) {
            this.GetKBInfoAsync(FileVersionGuid, null);
        }
        
        public void GetKBInfoAsync(string FileVersionGuid, object userState) {
            if ((this.GetKBInfoOperationCompleted == null)) {
                this.GetKBInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKBInfoOperationCompleted);
            }
            this.InvokeAsync("GetKBInfo", new object[] {
                        FileVersionGuid}, this.GetKBInfoOperationCompleted, userState);
        }
        
        private void OnGetKBInfoOperationCompleted(object arg) {
            if ((this.GetKBInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetKBInfoCompleted(this, new GetKBInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetUsePBBFInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUsePBBFInfo(string FileVersionGuid) {
            object[] results = this.Invoke("GetUsePBBFInfo", new object[] {
                        FileVersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetUsePBBFInfoAsync(string FileVersionGuid) {
            this.GetUsePBBFInfoAsync(FileVersionGuid, null);
        }
        
        public void GetUsePBBFInfoAsync(string FileVersionGuid, object userState) {
            if ((this.GetUsePBBFInfoOperationCompleted == null)) {
                this.GetUsePBBFInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsePBBFInfoOperationCompleted);
            }
            this.InvokeAsync("GetUsePBBFInfo", new object[] {
                        FileVersionGuid}, this.GetUsePBBFInfoOperationCompleted, userState);
        }
        
        private void OnGetUsePBBFInfoOperationCompleted(object arg) {
            if ((this.GetUsePBBFInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsePBBFInfoCompleted(this, new GetUsePBBFInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetZtbScanFileInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZtbScanFileInfo(string FileVersionGuid) {
            object[] results = this.Invoke("GetZtbScanFileInfo", new object[] {
                        FileVersionGuid});
            return ((string)(results[0]));
        }
        
        public void GetZtbScanFileInfoAsync(string FileVersionGuid) {
            this.GetZtbScanFileInfoAsync(FileVersionGuid, null);
        }
        
        public void GetZtbScanFileInfoAsync(string FileVersionGuid, object userState) {
            if ((this.GetZtbScanFileInfoOperationCompleted == null)) {
                this.GetZtbScanFileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZtbScanFileInfoOperationCompleted);
            }
            this.InvokeAsync("GetZtbScanFileInfo", new object[] {
                        FileVersionGuid}, this.GetZtbScanFileInfoOperationCompleted, userState);
        }
        
        private void OnGetZtbScanFileInfoOperationCompleted(object arg) {
            if ((this.GetZtbScanFileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZtbScanFileInfoCompleted(this, new GetZtbScanFileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("EncrySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://alvorio.com.cn/GetZtbFileInfo", RequestNamespace="http://alvorio.com.cn", ResponseNamespace="http://alvorio.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZtbFileInfo(string AreaName, string UseZbTempCode) {
            object[] results = this.Invoke("GetZtbFileInfo", new object[] {
                        AreaName,
                        UseZbTempCode});
            return ((string)(results[0]));
        }
        
        public void GetZtbFileInfoAsync(string AreaName, string UseZbTempCode) {
            this.GetZtbFileInfoAsync(AreaName, UseZbTempCode, null);
        }
        
        public void GetZtbFileInfoAsync(string AreaName, string UseZbTempCode, object userState) {
            if ((this.GetZtbFileInfoOperationCompleted == null)) {
                this.GetZtbFileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZtbFileInfoOperationCompleted);
            }
            this.InvokeAsync("GetZtbFileInfo", new object[] {
                        AreaName,
                        UseZbTempCode}, this.GetZtbFileInfoOperationCompleted, userState);
        }
        
        private void OnGetZtbFileInfoOperationCompleted(object arg) {
            if ((this.GetZtbFileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZtbFileInfoCompleted(this, new GetZtbFileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
