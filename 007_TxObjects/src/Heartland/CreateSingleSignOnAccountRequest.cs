namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateSingleSignOnAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreateSingleSignOnAccountRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Customer CustomerField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Customer Customer {
            get {
                return this.CustomerField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerField, value) != true)) {
                    this.CustomerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
    }
}
