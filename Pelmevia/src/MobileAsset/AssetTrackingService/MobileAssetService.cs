/*
 * Client for the mobile asset service. Each public method packs its arguments into an object array
 * and passes it to SoapHttpClientProtocol.Invoke under its own method name. It then unpacks the
 * returned array into its return value and out parameters. The class holds no state of its own
 * beyond what it inherits, such as Url and Timeout, so each call stands alone. Calls that need a
 * session take the token string as their first argument. Transport and SOAP faults come out of
 * Invoke as exceptions, while an error reported by the service arrives in the PelmeviaError out
 * parameter.
 */
namespace MobileAsset.AssetTrackingService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the back-office web service at &lt;base&gt;/PelmeviaMobileAssetService: SOAP 1.1,
    /// document/literal wrapped, shaped as a web reference to a WCF service. Every value-type result or
    /// parameter travels with a ...Specified flag, which is true when the element was sent or received.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IPelmeviaMobileAssetService", Namespace="http://tempuri.org/")]
    public partial class MobileAssetService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Namespace of the request and response wrapper elements; it must match the service's
        /// contract namespace, or the service will not recognise the elements.
        /// </summary>
        private const string Ns = "http://tempuri.org/";
        /// <summary>
        /// Each SOAPAction header is this prefix plus the operation name, as in ActionPrefix +
        /// "GetPicture"; the service dispatches on that header, so the suffix must match the
        /// operation name on the service side.
        /// </summary>
        private const string ActionPrefix = "http://tempuri.org/IPelmeviaMobileAssetService/";
        
        /// <summary>
        /// Wrapped style: the arguments become children of a single element named after the
        /// operation, and the response's children come back in the order the code below reads them.
        /// </summary>
        [SoapDocumentMethod(ActionPrefix + "TestServiceConnection", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void TestServiceConnection(out bool TestServiceConnectionResult, [XmlIgnore] out bool TestServiceConnectionResultSpecified) {
            // The request has no arguments; the response array holds the bool result at index 0
            // and its Specified flag at index 1.
            object[] results = this.Invoke("TestServiceConnection", new object[0]);
            TestServiceConnectionResult = ((bool)(results[0]));
            // A false flag means no result element came back; the result then reads false without
            // the service having said so.
            TestServiceConnectionResultSpecified = ((bool)(results[1]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "IsDeviceNameUnique", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void IsDeviceNameUnique(string deviceName, string deviceUUID, string deviceType, string deviceModel, bool checkPreviouslyUsedDevice, [XmlIgnore] bool checkPreviouslyUsedDeviceSpecified, out int IsDeviceNameUniqueResult, [XmlIgnore] out bool IsDeviceNameUniqueResultSpecified, out string suggestedDeviceName, out PelmeviaError error) {
            // The values go in declaration order. checkPreviouslyUsedDeviceSpecified travels with
            // them because the serializer reads it to decide whether to write
            // checkPreviouslyUsedDevice; being XmlIgnore, it is never an element itself.
            object[] results = this.Invoke("IsDeviceNameUnique", new object[] {
                        deviceName,
                        deviceUUID,
                        deviceType,
                        deviceModel,
                        checkPreviouslyUsedDevice,
                        checkPreviouslyUsedDeviceSpecified});
            // Response slots: 0 is the result, 1 its Specified flag, 2 suggestedDeviceName, 3
            // error. The return value and its flag come first, then the other out values in
            // declaration order.
            IsDeviceNameUniqueResult = ((int)(results[0]));
            IsDeviceNameUniqueResultSpecified = ((bool)(results[1]));
            suggestedDeviceName = ((string)(results[2]));
            error = ((PelmeviaError)(results[3]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "GetUserDatabases", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public Company[] GetUserDatabases(string userName, string password, bool useWindowsAuthentication, [XmlIgnore] bool useWindowsAuthenticationSpecified, out PelmeviaError error) {
            // With useWindowsAuthenticationSpecified false, the request carries no element for
            // useWindowsAuthentication at all.
            object[] results = this.Invoke("GetUserDatabases", new object[] {
                        userName,
                        password,
                        useWindowsAuthentication,
                        useWindowsAuthenticationSpecified});
            // Here the array result is the method's return value and takes slot 0, so error sits
            // at slot 1; the void methods instead spend the first two slots on a result and its
            // flag.
            error = ((PelmeviaError)(results[1]));
            return ((Company[])(results[0]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "TestTokenConnection", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void TestTokenConnection(string token, out bool TestTokenConnectionResult, [XmlIgnore] out bool TestTokenConnectionResultSpecified) {
            object[] results = this.Invoke("TestTokenConnection", new object[] {
                        token});
            TestTokenConnectionResult = ((bool)(results[0]));
            TestTokenConnectionResultSpecified = ((bool)(results[1]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "LoginToDatabase", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void LoginToDatabase(string token, string userName, string password, string deviceName, string deviceUUID, string deviceType, string deviceModel, string companyName, out int LoginToDatabaseResult, [XmlIgnore] out bool LoginToDatabaseResultSpecified, out PelmeviaError error) {
            object[] results = this.Invoke("LoginToDatabase", new object[] {
                        token,
                        userName,
                        password,
                        deviceName,
                        deviceUUID,
                        deviceType,
                        deviceModel,
                        companyName});
            // LoginToDatabaseResult is an int whose meaning the service defines; error follows the
            // result and its flag at slot 2.
            LoginToDatabaseResult = ((int)(results[0]));
            LoginToDatabaseResultSpecified = ((bool)(results[1]));
            error = ((PelmeviaError)(results[2]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "GetMobileFilterNames", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public WtDualObject[] GetMobileFilterNames(string token, out PelmeviaError error) {
            object[] results = this.Invoke("GetMobileFilterNames", new object[] {
                        token});
            // Same layout as GetUserDatabases: the returned array is at slot 0 and error at slot
            // 1.
            error = ((PelmeviaError)(results[1]));
            return ((WtDualObject[])(results[0]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "GetServiceTime", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void GetServiceTime(out System.DateTime GetServiceTimeResult, [XmlIgnore] out bool GetServiceTimeResultSpecified) {
            object[] results = this.Invoke("GetServiceTime", new object[0]);
            // DateTime is a value type, so it also travels with a Specified flag; when the flag is
            // false, no time came from the service.
            GetServiceTimeResult = ((System.DateTime)(results[0]));
            GetServiceTimeResultSpecified = ((bool)(results[1]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "GetLatestMobileVersion", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetLatestMobileVersion(string token) {
            object[] results = this.Invoke("GetLatestMobileVersion", new object[] {
                        token});
            // A string result is a reference type, so it needs no Specified flag; only slot 0 is
            // read.
            return ((string)(results[0]));
        }
        
        [SoapDocumentMethod(ActionPrefix + "GetPicture", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public AssetPicture GetPicture(string token, int assetId, [XmlIgnore] bool assetIdSpecified, string formType, string fileName, out PelmeviaError error) {
            // assetIdSpecified decides whether assetId is written into the request, as with the
            // other value-type inputs.
            object[] results = this.Invoke("GetPicture", new object[] {
                        token,
                        assetId,
                        assetIdSpecified,
                        formType,
                        fileName});
            error = ((PelmeviaError)(results[1]));
            // The picture comes back at slot 0 and the error at slot 1.
            return ((AssetPicture)(results[0]));
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
    public partial class PelmeviaError {
        
        /// <summary>
        /// Meaningful only when ErrorCodeSpecified is true; otherwise no code element arrived and
        /// the field reads 0.
        /// </summary>
        public int ErrorCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <summary>
        /// IsNullable writes a null string as an xsi:nil element instead of leaving it out; on
        /// reading, both a nil and a missing element give null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ErrorDesc;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Source;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StackTrace;
    }
}
