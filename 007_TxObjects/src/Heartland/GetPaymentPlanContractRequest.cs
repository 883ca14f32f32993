using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPaymentPlanContractRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetPaymentPlanContractRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentPlan_IDField;
        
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
    }
}
