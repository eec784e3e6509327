/*
 * Wraps the back-office service's SOAP operations in typed methods and declares the types that
 * XmlSerializer maps to their messages. Each client method packs its arguments, in declared order,
 * into an object array for Invoke, which builds the wrapped request and hands back the response
 * parts, of which element 0 is the result. A session starts with GetConnectionToken, and the token
 * it returns goes into every later call. The OperationId on the operation that StartOperation
 * returns names the transfer for the chunk calls and for CompleteOperation. Each bool field or
 * parameter ending in Specified decides whether its partner value is written at all.
 */
namespace Pelmevia.IPSyncMobile.IPSyncService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the file-transfer operations of the back-office service. They are served on the same
    /// endpoint as MobileAssetService (&lt;base&gt;/PelmeviaMobileAssetService), SOAP 1.1 document/literal
    /// wrapped. A transfer is StartOperation, then DownloadChunk or UploadChunk by offset, then
    /// CompleteOperation, which returns the operation with the server's errors.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IPelmeviaMobileAssetService", Namespace="http://tempuri.org/")]
    public partial class IPSyncWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private const string Ns = "http://tempuri.org/";
        /// <summary>
        /// The SOAPAction header of each call is this prefix followed by the operation name, which
        /// each SoapDocumentMethod below appends.
        /// </summary>
        private const string ActionPrefix = "http://tempuri.org/IPelmeviaMobileAssetService/";
        
        [SoapDocumentMethod(ActionPrefix + "GetConnectionToken", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetConnectionToken(string userName, string password, string companyName, string deviceName, string deviceUUID, string deviceModel) {
            // Invoke maps the array to the method's parameters by position, so this order must
            // stay that of the signature.
            object[] results = this.Invoke("GetConnectionToken", new object[] {
                        userName,
                        password,
                        companyName,
                        deviceName,
                        deviceUUID,
                        deviceModel});
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "StartOperation", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public IPSyncOperation StartOperation(string token, IPSyncOperation operation) {
            // The request carries a serialized copy, so the operation passed in is left unchanged;
            // OperationId and the file fields must be read from the returned object.
            object[] results = this.Invoke("StartOperation", new object[] {
                        token,
                        operation});
            return ((IPSyncOperation)(results[0]));
        }
        
        /// <summary>
        /// The offset and length reach the server only when offsetSpecified and lengthSpecified are
        /// true; with false, XmlSerializer leaves that element out of the request. The returned
        /// bytes travel as base64 text.
        /// </summary>
        [SoapDocumentMethod(ActionPrefix + "DownloadChunk", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public byte[] DownloadChunk(string token, string operationId, long offset, [XmlIgnore] bool offsetSpecified, int length, [XmlIgnore] bool lengthSpecified) {
            object[] results = this.Invoke("DownloadChunk", new object[] {
                        token,
                        operationId,
                        offset,
                        offsetSpecified,
                        length,
                        lengthSpecified});
            return ((byte[])(results[0]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "UploadChunk", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void UploadChunk(string token, string operationId, long offset, [XmlIgnore] bool offsetSpecified, byte[] data) {
            // The method is void, so Invoke's result is dropped. A SOAP fault from the server
            // surfaces as a SoapException rather than a return value.
            this.Invoke("UploadChunk", new object[] {
                        token,
                        operationId,
                        offset,
                        offsetSpecified,
                        data});
        }
        
        [SoapDocumentMethod(ActionPrefix + "CompleteOperation", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public IPSyncOperation CompleteOperation(string token, string operationId) {
            // The returned object is a new instance deserialized from the response, not the one
            // StartOperation returned, so server errors must be read from its ErrorList.
            object[] results = this.Invoke("CompleteOperation", new object[] {
                        token,
                        operationId});
            return ((IPSyncOperation)(results[0]));
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.WCFService.IPSync")]
    public partial class IPSyncOperation {
        
        /// <summary>
        /// Command is sent only when CommandSpecified is true. On reading a response, XmlSerializer
        /// sets CommandSpecified to true when the element is present, so false after a call means
        /// the server sent no command.
        /// </summary>
        public int Command;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommandSpecified;
        
        /// <summary>
        /// XmlSerializer writes a flags enum as a space-separated list of member names; for
        /// example, Download | ProcessRequest, value 12, goes out as "Download ProcessRequest".
        /// </summary>
        public IPSyncOperationIPSyncDataTransferDirection DataTransferDirection;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataTransferDirectionSpecified;
        
        /// <summary>
        /// Because of IsNullable, a null string is written as an element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DeviceFileName;
        
        public long DeviceFileSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceFileSizeSpecified;
        
        /// <summary>
        /// A null list is written as a nil element. Each item is a PelmeviaError element in the
        /// data-contract namespace given here, not in the operation's namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
        public PelmeviaError[] ErrorList;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InCommandBytes;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OperationId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OperationName;
        
        /// <summary>
        /// OperationStatus, like every int and long field here, stays 0 when the response lacks it,
        /// so only OperationStatusSpecified tells a real 0 from a missing value.
        /// </summary>
        public int OperationStatus;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationStatusSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OutCommandBytes;
        
        public int ProgressPercent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressPercentSpecified;
        
        /// <summary>
        /// MD5 of the file, as upper-case hex: of the server's file for a download, of the device's
        /// file for an upload.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceFileMD5;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceFileName;
        
        /// <summary>
        /// ServiceFileSize means something only when ServiceFileSizeSpecified is true; a value of 0
        /// with the flag false means the response carried no size.
        /// </summary>
        public long ServiceFileSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceFileSizeSpecified;
    }
    
    /// <summary>
    /// Distinct bits. ProcessRequest: the server runs the command and the device downloads the file
    /// it produces. LocalClientOperation: the command runs on the device only.
    /// </summary>
    [System.FlagsAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="IPSyncOperation.IPSyncDataTransferDirection", Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.WCFService.IPSync")]
    public enum IPSyncOperationIPSyncDataTransferDirection {
        
        None = 1,
        
        Upload = 2,
        
        Download = 4,
        
        ProcessRequest = 8,
        
        LocalClientOperation = 16,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
    public partial class PelmeviaError {
        
        /// <summary>
        /// ErrorCodeSpecified tells a code of 0 sent by the server from a missing code, since both
        /// leave ErrorCode at 0.
        /// </summary>
        public int ErrorCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ErrorDesc;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Source;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StackTrace;
    }
}
