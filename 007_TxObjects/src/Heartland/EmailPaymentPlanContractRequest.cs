using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailPaymentPlanContractRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EmailPaymentPlanContractRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] BCCRecipientsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CCRecipientsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentPlan_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] RecipientsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] BCCRecipients {
            get {
                return this.BCCRecipientsField;
            }
            set {
                if ((object.ReferenceEquals(this.BCCRecipientsField, value) != true)) {
                    this.BCCRecipientsField = value;
                    this.RaisePropertyChanged("BCCRecipients");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CCRecipients {
            get {
                return this.CCRecipientsField;
            }
            set {
                if ((object.ReferenceEquals(this.CCRecipientsField, value) != true)) {
                    this.CCRecipientsField = value;
                    this.RaisePropertyChanged("CCRecipients");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentPlan_ID {
            get {
                return this.PaymentPlan_IDField;
            }
            set {
                if ((this.PaymentPlan_IDField.Equals(value) != true)) {
                    this.PaymentPlan_IDField = value;
                    this.RaisePropertyChanged("PaymentPlan_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Recipients {
            get {
                return this.RecipientsField;
            }
            set {
                if ((object.ReferenceEquals(this.RecipientsField, value) != true)) {
                    this.RecipientsField = value;
                    this.RaisePropertyChanged("Recipients");
                }
            }
        }
    }
}
