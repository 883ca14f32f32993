namespace TxObjects.LicenseService {
    using System;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicenseService.ITxLicense")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITxLicense {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITxLicense/DeactivateLicense")]
        void DeactivateLicense(LicenseUpdateSuccess lus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITxLicense/RequestNewLicense", ReplyAction="http://tempuri.org/ITxLicense/RequestNewLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessFault), Action="http://tempuri.org/ITxLicense/RequestNewLicenseAccessFaultFault", Name="AccessFault", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
        bool RequestNewLicense(LicenseRequest lr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITxLicense/UpdateLicense", ReplyAction="http://tempuri.org/ITxLicense/UpdateLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessFault), Action="http://tempuri.org/ITxLicense/UpdateLicenseAccessFaultFault", Name="AccessFault", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
        LicenseUpdateResponse UpdateLicense(LicenseUpdateRequest lr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITxLicense/GetDatabaseQueries", ReplyAction="http://tempuri.org/ITxLicense/GetDatabaseQueriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccessFault), Action="http://tempuri.org/ITxLicense/GetDatabaseQueriesAccessFaultFault", Name="AccessFault", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
        QueryResponse GetDatabaseQueries(ClientMessage cm);
    }
}
