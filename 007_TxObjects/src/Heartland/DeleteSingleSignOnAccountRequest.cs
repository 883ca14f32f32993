namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteSingleSignOnAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class DeleteSingleSignOnAccountRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCustomerID {
            get {
                return this.MerchantCustomerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantCustomerIDField, value) != true)) {
                    this.MerchantCustomerIDField = value;
                    this.RaisePropertyChanged("MerchantCustomerID");
                }
            }
        }
    }
}
