namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerAccount", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class CustomerAccount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHAccountType ACHAccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHDepositType ACHDepositTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.CardHolderData AccountHolderDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerAccountNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCustomerDefaultAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.TokenPaymentMethod TokenPaymentMethodField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true)) {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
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
        public string CustomerAccountName {
            get {
                return this.CustomerAccountNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAccountNameField, value) != true)) {
                    this.CustomerAccountNameField = value;
                    this.RaisePropertyChanged("CustomerAccountName");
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
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoutingNumber {
            get {
                return this.RoutingNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RoutingNumberField, value) != true)) {
                    this.RoutingNumberField = value;
                    this.RaisePropertyChanged("RoutingNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.TokenPaymentMethod TokenPaymentMethod {
            get {
                return this.TokenPaymentMethodField;
            }
            set {
                if ((this.TokenPaymentMethodField.Equals(value) != true)) {
                    this.TokenPaymentMethodField = value;
                    this.RaisePropertyChanged("TokenPaymentMethod");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Response", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CheckTornelioStatusResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetCardTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetCurrentPreloadedBillCountResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetTokenResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetTokenInformationResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CreateAPIKeyResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetBillImageResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetFileResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.EndOfDayReportResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.MakePaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.MakePaymentReturnTokenResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentWithReversalTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentByOrderIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CancelRefundResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetReceiptResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetACHReturnsByDateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetPaymentPlanContractResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetRecurringPaymentContractResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetSignatureByTransactionIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetReversalTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetConvenienceFeeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetConvenienceFeeDescriptionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.RemovePreAuthorizedAccountResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetIVRAuthorizationRecordingResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetTokenFromPAXResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.LoadSecurePayBillDataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.LoadSecurePayIVRDataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetSecurePayBillDataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.SetupFutureDatedPaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.PreAuthorizePaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddAccountToPreAuthorizedPaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.DisburseFundsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.VoidPreAuthorizedTransactionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CloseCurrentCardBatchResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetTransactionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetBillsSummaryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetBillsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.EmailPaymentPlanContractResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CreatePaymentPlanResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CreateRecurringPaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.SetupFutureDatedDisbursementResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetRequiredFieldsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetSignOnTokenResponse))]
    [System.SerializableAttribute()]
    public class Response : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [OptionalField()]
        private TxObjects.Heartland.Message[] MessagesField;
        [OptionalField()]
        private string ResponseCodeField;
        [OptionalField()]
        private bool isSuccessfulField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Message[] Messages {
            get {
                return this.MessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.MessagesField, value) != true)) {
                    this.MessagesField = value;
                    this.RaisePropertyChanged("Messages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ResponseCode {
            get {
                return this.ResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseCodeField, value) != true)) {
                    this.ResponseCodeField = value;
                    this.RaisePropertyChanged("ResponseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isSuccessful {
            get {
                return this.isSuccessfulField;
            }
            set {
                if ((this.isSuccessfulField.Equals(value) != true)) {
                    this.isSuccessfulField = value;
                    this.RaisePropertyChanged("isSuccessful");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetBillImageResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetBillImageResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillImage BillImageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillImage BillImage {
            get {
                return this.BillImageField;
            }
            set {
                if ((object.ReferenceEquals(this.BillImageField, value) != true)) {
                    this.BillImageField = value;
                    this.RaisePropertyChanged("BillImage");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetFileResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.EndOfDayReportResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.MakePaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.MakePaymentReturnTokenResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentWithReversalTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentByOrderIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CancelRefundResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetReceiptResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetACHReturnsByDateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetPaymentPlanContractResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetRecurringPaymentContractResponse))]
    [System.SerializableAttribute()]
    public class GetFileResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] FileContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileContent {
            get {
                return this.FileContentField;
            }
            set {
                if ((object.ReferenceEquals(this.FileContentField, value) != true)) {
                    this.FileContentField = value;
                    this.RaisePropertyChanged("FileContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EndOfDayReportResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class EndOfDayReportResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.EndOfDayReportTotalForCashier[] CashierTotalsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.EndOfDayReportHeader HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.EndOfDayReportTotals SummaryTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.TransactionRecord[] TransactionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.EndOfDayReportTotalForCashier[] CashierTotals {
            get {
                return this.CashierTotalsField;
            }
            set {
                if ((object.ReferenceEquals(this.CashierTotalsField, value) != true)) {
                    this.CashierTotalsField = value;
                    this.RaisePropertyChanged("CashierTotals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.EndOfDayReportHeader Header {
            get {
                return this.HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderField, value) != true)) {
                    this.HeaderField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.EndOfDayReportTotals SummaryTotal {
            get {
                return this.SummaryTotalField;
            }
            set {
                if ((object.ReferenceEquals(this.SummaryTotalField, value) != true)) {
                    this.SummaryTotalField = value;
                    this.RaisePropertyChanged("SummaryTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.TransactionRecord[] Transactions {
            get {
                return this.TransactionsField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionsField, value) != true)) {
                    this.TransactionsField = value;
                    this.RaisePropertyChanged("Transactions");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MakePaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.MakePaymentReturnTokenResponse))]
    [System.SerializableAttribute()]
    public class MakePaymentResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Authorization[] AuthorizationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResponseTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResponseTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Net.WebExceptionStatus DataPostStatusCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Transaction TransactionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Transaction_IDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AvsResponseCode {
            get {
                return this.AvsResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AvsResponseCodeField, value) != true)) {
                    this.AvsResponseCodeField = value;
                    this.RaisePropertyChanged("AvsResponseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AvsResponseText {
            get {
                return this.AvsResponseTextField;
            }
            set {
                if ((object.ReferenceEquals(this.AvsResponseTextField, value) != true)) {
                    this.AvsResponseTextField = value;
                    this.RaisePropertyChanged("AvsResponseText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CvvResponseCode {
            get {
                return this.CvvResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CvvResponseCodeField, value) != true)) {
                    this.CvvResponseCodeField = value;
                    this.RaisePropertyChanged("CvvResponseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CvvResponseText {
            get {
                return this.CvvResponseTextField;
            }
            set {
                if ((object.ReferenceEquals(this.CvvResponseTextField, value) != true)) {
                    this.CvvResponseTextField = value;
                    this.RaisePropertyChanged("CvvResponseText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Net.WebExceptionStatus DataPostStatusCode {
            get {
                return this.DataPostStatusCodeField;
            }
            set {
                if ((this.DataPostStatusCodeField.Equals(value) != true)) {
                    this.DataPostStatusCodeField = value;
                    this.RaisePropertyChanged("DataPostStatusCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IssuerResponseCode {
            get {
                return this.IssuerResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerResponseCodeField, value) != true)) {
                    this.IssuerResponseCodeField = value;
                    this.RaisePropertyChanged("IssuerResponseCode");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MakePaymentReturnTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class MakePaymentReturnTokenResponse : TxObjects.Heartland.MakePaymentResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TokenSuccessfulField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TokenSuccessful {
            get {
                return this.TokenSuccessfulField;
            }
            set {
                if ((this.TokenSuccessfulField.Equals(value) != true)) {
                    this.TokenSuccessfulField = value;
                    this.RaisePropertyChanged("TokenSuccessful");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversePaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentWithReversalTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.ReversePaymentByOrderIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CancelRefundResponse))]
    [System.SerializableAttribute()]
    public class ReversePaymentResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ReversalTransactionRecordWithReversalAuthorizations ReversalTransactionWithReversalAuthorizationsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IssuerResponseCode {
            get {
                return this.IssuerResponseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerResponseCodeField, value) != true)) {
                    this.IssuerResponseCodeField = value;
                    this.RaisePropertyChanged("IssuerResponseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ReversalTransactionRecordWithReversalAuthorizations ReversalTransactionWithReversalAuthorizations {
            get {
                return this.ReversalTransactionWithReversalAuthorizationsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalTransactionWithReversalAuthorizationsField, value) != true)) {
                    this.ReversalTransactionWithReversalAuthorizationsField = value;
                    this.RaisePropertyChanged("ReversalTransactionWithReversalAuthorizations");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversePaymentWithReversalTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class ReversePaymentWithReversalTypeResponse : TxObjects.Heartland.ReversePaymentResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalType {
            get {
                return this.ReversalTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalTypeField, value) != true)) {
                    this.ReversalTypeField = value;
                    this.RaisePropertyChanged("ReversalType");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversePaymentByOrderIDResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class ReversePaymentByOrderIDResponse : TxObjects.Heartland.ReversePaymentResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalType {
            get {
                return this.ReversalTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalTypeField, value) != true)) {
                    this.ReversalTypeField = value;
                    this.RaisePropertyChanged("ReversalType");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelRefundResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class CancelRefundResponse : TxObjects.Heartland.ReversePaymentResponse {
    }
}
