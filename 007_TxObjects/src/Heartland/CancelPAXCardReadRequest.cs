namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelPAXCardReadRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CancelPAXCardReadRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PAXDeviceNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PAXDeviceName {
            get {
                return this.PAXDeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PAXDeviceNameField, value) != true)) {
                    this.PAXDeviceNameField = value;
                    this.RaisePropertyChanged("PAXDeviceName");
                }
            }
        }
    }
}
