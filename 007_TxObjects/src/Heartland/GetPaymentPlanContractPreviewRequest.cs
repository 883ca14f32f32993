using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPaymentPlanContractPreviewRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetPaymentPlanContractPreviewRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentPlanIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentPlanIdentifier {
            get {
                return this.PaymentPlanIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentPlanIdentifierField, value) != true)) {
                    this.PaymentPlanIdentifierField = value;
                    this.RaisePropertyChanged("PaymentPlanIdentifier");
                }
            }
        }
    }
}
