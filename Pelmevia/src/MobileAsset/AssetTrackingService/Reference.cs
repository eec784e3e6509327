/*
 * Declares the classes that XmlSerializer maps to and from the asset tracking service's messages:
 * composite values, validation errors, asset pictures, id and name pairs, company records and IP
 * sync operations. Each class is a set of public fields whose XmlType namespace must equal the one
 * the service writes, or its elements are not recognized. Value-type fields are paired with an
 * ignored Specified flag that controls whether the element is sent and records whether it was
 * received. Nullable strings and arrays go out as nil elements when null.
 */
namespace MobileAsset.AssetTrackingService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.WCFService.IPSync")]
    public partial class CompositeType {
        
        public bool BoolValue;
        
        /// <summary>
        /// XmlSerializer writes BoolValue only when this flag is true and sets it when the element
        /// is read, which separates an absent value from a default false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoolValueSpecified;
        
        /// <summary>
        /// With IsNullable, a null StringValue is sent as an element marked xsi:nil rather than
        /// omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StringValue;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AssetPicture))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
    public partial class PelmeviaDataContract {
        
        /// <summary>
        /// A null array is sent as a nil Errors element and an empty array as an empty one;
        /// AssetPicture inherits this field.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ValidationErrorInfo[] Errors;
        
        /// <summary>
        /// HasErrors and Errors are independent fields, and none of the code here derives one from
        /// the other.
        /// </summary>
        public bool HasErrors;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasErrorsSpecified;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
    public partial class ValidationErrorInfo {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Category;
        
        /// <summary>
        /// ErrorCode and RecordId are sent only when their Specified flags are true. With the flag
        /// left false, ErrorCode = 5 is dropped from the message.
        /// </summary>
        public int ErrorCode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Message;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PropertyName;
        
        public int RecordId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordIdSpecified;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WcfAssetTrackingService.DataContracts")]
    public partial class AssetPicture : PelmeviaDataContract {
        
        /// <summary>
        /// Serialized through the XmlInclude on the base type, so AssetPicture may arrive wherever
        /// PelmeviaDataContract is declared, carrying Errors and HasErrors as well.
        /// </summary>
        public int AttachmentId;
        
        /// <summary>
        /// Setting AttachmentId without AttachmentIdSpecified = true sends no id at all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AttachmentIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AttachmentType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContentType;
        
        /// <summary>
        /// These strings need no Specified flag because null already means no value: they are
        /// written as nil, and a missing element reads back as null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FileName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Picture64;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.Service.DataContract")]
    public partial class WtDualObject {
        
        /// <summary>
        /// Id travels only with IdSpecified set, so an object carrying just a Name sends no 0 id.
        /// </summary>
        public int Id;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WcfAssetTrackingService.DataContracts")]
    public partial class Company {
        
        /// <summary>
        /// Company shares AssetPicture's XML namespace, unlike the other contracts, and moving it
        /// changes the qualified names the service matches.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CompanyName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseName;
        
        /// <summary>
        /// GroupID is sent only when GroupIDSpecified is true.
        /// </summary>
        public int GroupID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GroupName;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.WCFService.IPSync")]
    public partial class IPSyncOperation {
        
        /// <summary>
        /// Command, OperationStatus and ProgressPercent are plain ints that are undefined here, and
        /// each is sent only with its Specified flag set.
        /// </summary>
        public int Command;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommandSpecified;
        
        /// <summary>
        /// The enum is written as its member text rather than its number, and only when
        /// DataTransferDirectionSpecified is true.
        /// </summary>
        public IPSyncOperationIPSyncDataTransferDirection DataTransferDirection;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataTransferDirectionSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DeviceFileName;
        
        /// <summary>
        /// Both file sizes are long, so sizes above int's 2,147,483,647 limit still fit.
        /// </summary>
        public long DeviceFileSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceFileSizeSpecified;
        
        /// <summary>
        /// The ErrorList element sits in the operation's namespace, but XmlArrayItem qualifies each
        /// item with the DataContract namespace. Both must match what the service writes.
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
        
        public int OperationStatus;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationStatusSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OutCommandBytes;
        
        public int ProgressPercent;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressPercentSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceFileMD5;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceFileName;
        
        public long ServiceFileSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceFileSizeSpecified;
    }
}
