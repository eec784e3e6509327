/*
 * Enum for XML serialization under a service data-contract namespace; flagged bit values combine,
 * e.g. Upload | Download gives 6.
 */
namespace MobileAsset.AssetTrackingService {
    using System;
    
    
    [System.FlagsAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="IPSyncOperation.IPSyncDataTransferDirection", Namespace="http://schemas.datacontract.org/2004/07/Pelmevia.WCFService.IPSync")]
    public enum IPSyncOperationIPSyncDataTransferDirection {
        
        None = 1,
        
        Upload = 2,
        
        Download = 4,
    }
}
