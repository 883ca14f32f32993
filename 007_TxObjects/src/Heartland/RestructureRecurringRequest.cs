namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestructureRecurringRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RestructurePaymentPlanRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RestructureRecurringPaymentRequest))]
    public class RestructureRecurringRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FirstPaymentDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal InstanceAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumberOfInstancesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScheduleType ScheduleTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SecondPaymentDateField;
        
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
        public System.DateTime FirstPaymentDate {
            get {
                return this.FirstPaymentDateField;
            }
            set {
                if ((this.FirstPaymentDateField.Equals(value) != true)) {
                    this.FirstPaymentDateField = value;
                    this.RaisePropertyChanged("FirstPaymentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal InstanceAmount {
            get {
                return this.InstanceAmountField;
            }
            set {
                if ((this.InstanceAmountField.Equals(value) != true)) {
                    this.InstanceAmountField = value;
                    this.RaisePropertyChanged("InstanceAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfInstances {
            get {
                return this.NumberOfInstancesField;
            }
            set {
                if ((this.NumberOfInstancesField.Equals(value) != true)) {
                    this.NumberOfInstancesField = value;
                    this.RaisePropertyChanged("NumberOfInstances");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduleType ScheduleType {
            get {
                return this.ScheduleTypeField;
            }
            set {
                if ((this.ScheduleTypeField.Equals(value) != true)) {
                    this.ScheduleTypeField = value;
                    this.RaisePropertyChanged("ScheduleType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SecondPaymentDate {
            get {
                return this.SecondPaymentDateField;
            }
            set {
                if ((this.SecondPaymentDateField.Equals(value) != true)) {
                    this.SecondPaymentDateField = value;
                    this.RaisePropertyChanged("SecondPaymentDate");
                }
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestructurePaymentPlanRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class RestructurePaymentPlanRequest : RestructureRecurringRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal FinalInstanceAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentPlan_IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal FinalInstanceAmount {
            get {
                return this.FinalInstanceAmountField;
            }
            set {
                if ((this.FinalInstanceAmountField.Equals(value) != true)) {
                    this.FinalInstanceAmountField = value;
                    this.RaisePropertyChanged("FinalInstanceAmount");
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
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestructureRecurringPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class RestructureRecurringPaymentRequest : RestructureRecurringRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EndDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RecurringPayment_IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((this.EndDateField.Equals(value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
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
