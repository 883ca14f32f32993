using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TxObjects.Heartland {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateSingleSignOnAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UpdateSingleSignOnAccountRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Customer CustomerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDToUpdateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Customer Customer {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCustomerIDToUpdate {
            get {
                return this.MerchantCustomerIDToUpdateField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantCustomerIDToUpdateField, value) != true)) {
                    this.MerchantCustomerIDToUpdateField = value;
                    this.RaisePropertyChanged("MerchantCustomerIDToUpdate");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetIVRAuthorizationRecordingRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetIVRAuthorizationRecordingRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Transaction_IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Transaction_ID {
            get {
                return this.Transaction_IDField;
            }
            set {
                if ((this.Transaction_IDField.Equals(value) != true)) {
                    this.Transaction_IDField = value;
                    this.RaisePropertyChanged("Transaction_ID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveCustomerAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SaveCustomerAccountRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.CustomerAccount CustomerAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.CustomerAccount CustomerAccount {
            get {
                return this.CustomerAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAccountField, value) != true)) {
                    this.CustomerAccountField = value;
                    this.RaisePropertyChanged("CustomerAccount");
                }
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateCustomerAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UpdateCustomerAccountRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHAccountType ACHAccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHDepositType ACHDepositTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.CardHolderData AccountHolderDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCustomerDefaultAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewCustomerAccountNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OldCustomerAccountNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.TokenPaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHAccountType ACHAccountType {
            get {
                return this.ACHAccountTypeField;
            }
            set {
                if ((this.ACHAccountTypeField.Equals(value) != true)) {
                    this.ACHAccountTypeField = value;
                    this.RaisePropertyChanged("ACHAccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHDepositType ACHDepositType {
            get {
                return this.ACHDepositTypeField;
            }
            set {
                if ((this.ACHDepositTypeField.Equals(value) != true)) {
                    this.ACHDepositTypeField = value;
                    this.RaisePropertyChanged("ACHDepositType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.CardHolderData AccountHolderData {
            get {
                return this.AccountHolderDataField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountHolderDataField, value) != true)) {
                    this.AccountHolderDataField = value;
                    this.RaisePropertyChanged("AccountHolderData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankName {
            get {
                return this.BankNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BankNameField, value) != true)) {
                    this.BankNameField = value;
                    this.RaisePropertyChanged("BankName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth {
            get {
                return this.ExpirationMonthField;
            }
            set {
                if ((this.ExpirationMonthField.Equals(value) != true)) {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear {
            get {
                return this.ExpirationYearField;
            }
            set {
                if ((this.ExpirationYearField.Equals(value) != true)) {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCustomerDefaultAccount {
            get {
                return this.IsCustomerDefaultAccountField;
            }
            set {
                if ((this.IsCustomerDefaultAccountField.Equals(value) != true)) {
                    this.IsCustomerDefaultAccountField = value;
                    this.RaisePropertyChanged("IsCustomerDefaultAccount");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewCustomerAccountName {
            get {
                return this.NewCustomerAccountNameField;
            }
            set {
                if ((object.ReferenceEquals(this.NewCustomerAccountNameField, value) != true)) {
                    this.NewCustomerAccountNameField = value;
                    this.RaisePropertyChanged("NewCustomerAccountName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldCustomerAccountName {
            get {
                return this.OldCustomerAccountNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OldCustomerAccountNameField, value) != true)) {
                    this.OldCustomerAccountNameField = value;
                    this.RaisePropertyChanged("OldCustomerAccountName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.TokenPaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteCustomerAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class DeleteCustomerAccountRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerAccountNameToDeleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerAccountNameToDelete {
            get {
                return this.CustomerAccountNameToDeleteField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAccountNameToDeleteField, value) != true)) {
                    this.CustomerAccountNameToDeleteField = value;
                    this.RaisePropertyChanged("CustomerAccountNameToDelete");
                }
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddTransactionRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddBlindPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddReversalRequest))]
    public class AddTransactionRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Authorization[] AuthorizationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillTransaction[] BillTransactionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerANIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndUserBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndUserIPAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IVRCallingANIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Language LanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Timezone TimeZoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Transaction TransactionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseSystemDateForTransactionDateTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Authorization[] Authorizations {
            get {
                return this.AuthorizationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorizationsField, value) != true)) {
                    this.AuthorizationsField = value;
                    this.RaisePropertyChanged("Authorizations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillTransaction[] BillTransactions {
            get {
                return this.BillTransactionsField;
            }
            set {
                if ((object.ReferenceEquals(this.BillTransactionsField, value) != true)) {
                    this.BillTransactionsField = value;
                    this.RaisePropertyChanged("BillTransactions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerANI {
            get {
                return this.CustomerANIField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerANIField, value) != true)) {
                    this.CustomerANIField = value;
                    this.RaisePropertyChanged("CustomerANI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndUserBrowserType {
            get {
                return this.EndUserBrowserTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EndUserBrowserTypeField, value) != true)) {
                    this.EndUserBrowserTypeField = value;
                    this.RaisePropertyChanged("EndUserBrowserType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndUserIPAddress {
            get {
                return this.EndUserIPAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.EndUserIPAddressField, value) != true)) {
                    this.EndUserIPAddressField = value;
                    this.RaisePropertyChanged("EndUserIPAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IVRCallingANI {
            get {
                return this.IVRCallingANIField;
            }
            set {
                if ((object.ReferenceEquals(this.IVRCallingANIField, value) != true)) {
                    this.IVRCallingANIField = value;
                    this.RaisePropertyChanged("IVRCallingANI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Language Language {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Timezone TimeZone {
            get {
                return this.TimeZoneField;
            }
            set {
                if ((this.TimeZoneField.Equals(value) != true)) {
                    this.TimeZoneField = value;
                    this.RaisePropertyChanged("TimeZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Transaction Transaction {
            get {
                return this.TransactionField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionField, value) != true)) {
                    this.TransactionField = value;
                    this.RaisePropertyChanged("Transaction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSystemDateForTransactionDateTime {
            get {
                return this.UseSystemDateForTransactionDateTimeField;
            }
            set {
                if ((this.UseSystemDateForTransactionDateTimeField.Equals(value) != true)) {
                    this.UseSystemDateForTransactionDateTimeField = value;
                    this.RaisePropertyChanged("UseSystemDateForTransactionDateTime");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddReversalRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class AddReversalRequest : TxObjects.Heartland.AddTransactionRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderIDOfReversalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ReversalCode ReversalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalReasonField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderIDOfReversal {
            get {
                return this.OrderIDOfReversalField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderIDOfReversalField, value) != true)) {
                    this.OrderIDOfReversalField = value;
                    this.RaisePropertyChanged("OrderIDOfReversal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ReversalCode ReversalCode {
            get {
                return this.ReversalCodeField;
            }
            set {
                if ((this.ReversalCodeField.Equals(value) != true)) {
                    this.ReversalCodeField = value;
                    this.RaisePropertyChanged("ReversalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalReason {
            get {
                return this.ReversalReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalReasonField, value) != true)) {
                    this.ReversalReasonField = value;
                    this.RaisePropertyChanged("ReversalReason");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddBlindPaymentRequest))]
    public class AddPaymentRequest : TxObjects.Heartland.AddTransactionRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderID {
            get {
                return this.OrderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderIDField, value) != true)) {
                    this.OrderIDField = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddBlindPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class AddBlindPaymentRequest : TxObjects.Heartland.AddPaymentRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DuplicatesAllowedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DuplicatesAllowed {
            get {
                return this.DuplicatesAllowedField;
            }
            set {
                if ((this.DuplicatesAllowedField.Equals(value) != true)) {
                    this.DuplicatesAllowedField = value;
                    this.RaisePropertyChanged("DuplicatesAllowed");
                }
            }
        }
    }
}
