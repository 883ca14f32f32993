namespace TxObjects.Heartland
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupFutureDatedPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SetupSecurePayFutureDatedPaymentRequest))]
    public class SetupFutureDatedPaymentRequest : MerchantRequest {
        [System.Runtime.Serialization.OptionalField()]
        private ACHAccountToCharge[] ACHAccountsToChargeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private BillTransaction[] BillTransactionsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private ClearTextCardToCharge[] ClearTextCreditCardsToChargeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string CustomerAccountNameToChargeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EndUserBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EndUserIPAddressField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private TokenToCharge[] TokensToChargeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Transaction TransactionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHAccountToCharge[] ACHAccountsToCharge {
            get {
                return this.ACHAccountsToChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.ACHAccountsToChargeField, value) != true)) {
                    this.ACHAccountsToChargeField = value;
                    this.RaisePropertyChanged("ACHAccountsToCharge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillTransaction[] BillTransactions {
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
        public ClearTextCardToCharge[] ClearTextCreditCardsToCharge {
            get {
                return this.ClearTextCreditCardsToChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearTextCreditCardsToChargeField, value) != true)) {
                    this.ClearTextCreditCardsToChargeField = value;
                    this.RaisePropertyChanged("ClearTextCreditCardsToCharge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerAccountNameToCharge {
            get {
                return this.CustomerAccountNameToChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAccountNameToChargeField, value) != true)) {
                    this.CustomerAccountNameToChargeField = value;
                    this.RaisePropertyChanged("CustomerAccountNameToCharge");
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
        public TokenToCharge[] TokensToCharge {
            get {
                return this.TokensToChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.TokensToChargeField, value) != true)) {
                    this.TokensToChargeField = value;
                    this.RaisePropertyChanged("TokensToCharge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Transaction Transaction {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupSecurePayFutureDatedPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SetupSecurePayFutureDatedPaymentRequest : SetupFutureDatedPaymentRequest {
        [System.Runtime.Serialization.OptionalField()]
        private string PaymentIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentIdentifier {
            get {
                return this.PaymentIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentIdentifierField, value) != true)) {
                    this.PaymentIdentifierField = value;
                    this.RaisePropertyChanged("PaymentIdentifier");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditFutureDatedTransactionRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EditFutureDatedPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EditFutureDatedDisbursementRequest))]
    public class EditFutureDatedTransactionRequest : MerchantRequest {
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<decimal> AmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private BillTransaction[] BillTransactionsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<decimal> FeeAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> TransactionDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillTransaction[] BillTransactions {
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
        public System.Nullable<decimal> FeeAmount {
            get {
                return this.FeeAmountField;
            }
            set {
                if ((this.FeeAmountField.Equals(value) != true)) {
                    this.FeeAmountField = value;
                    this.RaisePropertyChanged("FeeAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TransactionDate {
            get {
                return this.TransactionDateField;
            }
            set {
                if ((this.TransactionDateField.Equals(value) != true)) {
                    this.TransactionDateField = value;
                    this.RaisePropertyChanged("TransactionDate");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditFutureDatedPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EditFutureDatedPaymentRequest : EditFutureDatedTransactionRequest {
        [System.Runtime.Serialization.OptionalField()]
        private int FutureDatedPaymentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureDatedPaymentId {
            get {
                return this.FutureDatedPaymentIdField;
            }
            set {
                if ((this.FutureDatedPaymentIdField.Equals(value) != true)) {
                    this.FutureDatedPaymentIdField = value;
                    this.RaisePropertyChanged("FutureDatedPaymentId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditFutureDatedDisbursementRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EditFutureDatedDisbursementRequest : EditFutureDatedTransactionRequest {
        [System.Runtime.Serialization.OptionalField()]
        private int FutureDatedDisbursementIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureDatedDisbursementId {
            get {
                return this.FutureDatedDisbursementIdField;
            }
            set {
                if ((this.FutureDatedDisbursementIdField.Equals(value) != true)) {
                    this.FutureDatedDisbursementIdField = value;
                    this.RaisePropertyChanged("FutureDatedDisbursementId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelFutureDatedTransactionRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelFutureDatedPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelFutureDatedDisbursementRequest))]
    public class CancelFutureDatedTransactionRequest : MerchantRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelFutureDatedPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CancelFutureDatedPaymentRequest : CancelFutureDatedTransactionRequest {
        [System.Runtime.Serialization.OptionalField()]
        private int FutureDatedPaymentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureDatedPaymentId {
            get {
                return this.FutureDatedPaymentIdField;
            }
            set {
                if ((this.FutureDatedPaymentIdField.Equals(value) != true)) {
                    this.FutureDatedPaymentIdField = value;
                    this.RaisePropertyChanged("FutureDatedPaymentId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelFutureDatedDisbursementRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CancelFutureDatedDisbursementRequest : CancelFutureDatedTransactionRequest {
        [System.Runtime.Serialization.OptionalField()]
        private int FutureDatedDisbursementIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureDatedDisbursementId {
            get {
                return this.FutureDatedDisbursementIdField;
            }
            set {
                if ((this.FutureDatedDisbursementIdField.Equals(value) != true)) {
                    this.FutureDatedDisbursementIdField = value;
                    this.RaisePropertyChanged("FutureDatedDisbursementId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizeAccountRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizePaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddAccountToPreAuthorizedPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizeEmvPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddBaseToPreAuthorizedEmvPaymentRequest))]
    public class PreAuthorizeAccountRequest : MerchantRequest {
        [System.Runtime.Serialization.OptionalField()]
        private ACHAccountToCharge ACHAccountToAuthorizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string ACHReturnEmailAddressField;
        
        [System.Runtime.Serialization.OptionalField()]
        private AESCardToCharge AESCreditCardToAuthorizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private ClearTextCardToCharge ClearTextCreditCardToAuthorizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private E3CardToCharge E3CreditCardToAuthorizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EndUserBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EndUserIPAddressField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<decimal> FeeAmountField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Language LanguageField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string OrderIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool SendEmailOnACHReturnField;
        
        [System.Runtime.Serialization.OptionalField()]
        private TDESDUKPTCardToCharge TDESDUKPTCardToAuthorizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private TokenToCharge TokenToChargeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHAccountToCharge ACHAccountToAuthorize {
            get {
                return this.ACHAccountToAuthorizeField;
            }
            set {
                if ((object.ReferenceEquals(this.ACHAccountToAuthorizeField, value) != true)) {
                    this.ACHAccountToAuthorizeField = value;
                    this.RaisePropertyChanged("ACHAccountToAuthorize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ACHReturnEmailAddress {
            get {
                return this.ACHReturnEmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ACHReturnEmailAddressField, value) != true)) {
                    this.ACHReturnEmailAddressField = value;
                    this.RaisePropertyChanged("ACHReturnEmailAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AESCardToCharge AESCreditCardToAuthorize {
            get {
                return this.AESCreditCardToAuthorizeField;
            }
            set {
                if ((object.ReferenceEquals(this.AESCreditCardToAuthorizeField, value) != true)) {
                    this.AESCreditCardToAuthorizeField = value;
                    this.RaisePropertyChanged("AESCreditCardToAuthorize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClearTextCardToCharge ClearTextCreditCardToAuthorize {
            get {
                return this.ClearTextCreditCardToAuthorizeField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearTextCreditCardToAuthorizeField, value) != true)) {
                    this.ClearTextCreditCardToAuthorizeField = value;
                    this.RaisePropertyChanged("ClearTextCreditCardToAuthorize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public E3CardToCharge E3CreditCardToAuthorize {
            get {
                return this.E3CreditCardToAuthorizeField;
            }
            set {
                if ((object.ReferenceEquals(this.E3CreditCardToAuthorizeField, value) != true)) {
                    this.E3CreditCardToAuthorizeField = value;
                    this.RaisePropertyChanged("E3CreditCardToAuthorize");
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
        public System.Nullable<decimal> FeeAmount {
            get {
                return this.FeeAmountField;
            }
            set {
                if ((this.FeeAmountField.Equals(value) != true)) {
                    this.FeeAmountField = value;
                    this.RaisePropertyChanged("FeeAmount");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SendEmailOnACHReturn {
            get {
                return this.SendEmailOnACHReturnField;
            }
            set {
                if ((this.SendEmailOnACHReturnField.Equals(value) != true)) {
                    this.SendEmailOnACHReturnField = value;
                    this.RaisePropertyChanged("SendEmailOnACHReturn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TDESDUKPTCardToCharge TDESDUKPTCardToAuthorize {
            get {
                return this.TDESDUKPTCardToAuthorizeField;
            }
            set {
                if ((object.ReferenceEquals(this.TDESDUKPTCardToAuthorizeField, value) != true)) {
                    this.TDESDUKPTCardToAuthorizeField = value;
                    this.RaisePropertyChanged("TDESDUKPTCardToAuthorize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenToCharge TokenToCharge {
            get {
                return this.TokenToChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenToChargeField, value) != true)) {
                    this.TokenToChargeField = value;
                    this.RaisePropertyChanged("TokenToCharge");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizePaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthorizeEmvPaymentRequest))]
    public class PreAuthorizePaymentRequest : PreAuthorizeAccountRequest {
        [System.Runtime.Serialization.OptionalField()]
        private int PreAuthorizationLengthInMinutesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizationLengthInMinutes {
            get {
                return this.PreAuthorizationLengthInMinutesField;
            }
            set {
                if ((this.PreAuthorizationLengthInMinutesField.Equals(value) != true)) {
                    this.PreAuthorizationLengthInMinutesField = value;
                    this.RaisePropertyChanged("PreAuthorizationLengthInMinutes");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizeEmvPaymentRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class PreAuthorizeEmvPaymentRequest : PreAuthorizePaymentRequest {
        [System.Runtime.Serialization.OptionalField()]
        private AuthorizationType AuthorizationTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private BillTransaction[] IntendedBillTransactionsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Transaction IntendedTransactionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthorizationType AuthorizationType {
            get {
                return this.AuthorizationTypeField;
            }
            set {
                if ((this.AuthorizationTypeField.Equals(value) != true)) {
                    this.AuthorizationTypeField = value;
                    this.RaisePropertyChanged("AuthorizationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillTransaction[] IntendedBillTransactions {
            get {
                return this.IntendedBillTransactionsField;
            }
            set {
                if ((object.ReferenceEquals(this.IntendedBillTransactionsField, value) != true)) {
                    this.IntendedBillTransactionsField = value;
                    this.RaisePropertyChanged("IntendedBillTransactions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Transaction IntendedTransaction {
            get {
                return this.IntendedTransactionField;
            }
            set {
                if ((object.ReferenceEquals(this.IntendedTransactionField, value) != true)) {
                    this.IntendedTransactionField = value;
                    this.RaisePropertyChanged("IntendedTransaction");
                }
            }
        }
    }
}
