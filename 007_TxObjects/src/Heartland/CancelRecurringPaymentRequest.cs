namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelRecurringPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CancelRecurringPaymentRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RecurringPayment_IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationAccessBrowserType {
            get {
                return this.ApplicationAccessBrowserTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationAccessBrowserTypeField, value) != true)) {
                    this.ApplicationAccessBrowserTypeField = value;
                    this.RaisePropertyChanged("ApplicationAccessBrowserType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationAccessIP {
            get {
                return this.ApplicationAccessIPField;
            }
            set {
                if ((object.ReferenceEquals(this.ApplicationAccessIPField, value) != true)) {
                    this.ApplicationAccessIPField = value;
                    this.RaisePropertyChanged("ApplicationAccessIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RecurringPayment_ID {
            get {
                return this.RecurringPayment_IDField;
            }
            set {
                if ((this.RecurringPayment_IDField.Equals(value) != true)) {
                    this.RecurringPayment_IDField = value;
                    this.RaisePropertyChanged("RecurringPayment_ID");
                }
            }
        }
    }
}
