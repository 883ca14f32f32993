using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPrePrintPaymentPlanContractRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPrePrintRecurringPaymentContractRequest))]
    public class GetPrePrintPaymentPlanContractRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Language LanguageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillType {
            get {
                return this.BillTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BillTypeField, value) != true)) {
                    this.BillTypeField = value;
                    this.RaisePropertyChanged("BillType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Language Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((this.LanguageField.Equals(value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPrePrintRecurringPaymentContractRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetPrePrintRecurringPaymentContractRequest : GetPrePrintPaymentPlanContractRequest {
    }
}
