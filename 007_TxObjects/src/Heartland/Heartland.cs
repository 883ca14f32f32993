namespace TxObjects.Heartland {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionRecord", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReversalTransactionRecordWithReversalAuthorizations))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TransactionRecordWithAuthorizations))]
    public class TransactionRecord : Transaction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Application ApplicationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillTransactionRecord[] BillTransactionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CashierFirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CashierLastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerANIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NetAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NetFeeAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OriginalTransactionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentTermsTemplateIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID1LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID2LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID3LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID4LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReversalCode ReversalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Signature_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransactionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TransactionType TransactionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Application Application {
            get {
                return this.ApplicationField;
            }
            set {
                if ((this.ApplicationField.Equals(value) != true)) {
                    this.ApplicationField = value;
                    this.RaisePropertyChanged("Application");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillTransactionRecord[] BillTransactions {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CashierFirstName {
            get {
                return this.CashierFirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CashierFirstNameField, value) != true)) {
                    this.CashierFirstNameField = value;
                    this.RaisePropertyChanged("CashierFirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CashierLastName {
            get {
                return this.CashierLastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CashierLastNameField, value) != true)) {
                    this.CashierLastNameField = value;
                    this.RaisePropertyChanged("CashierLastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        public decimal NetAmount {
            get {
                return this.NetAmountField;
            }
            set {
                if ((this.NetAmountField.Equals(value) != true)) {
                    this.NetAmountField = value;
                    this.RaisePropertyChanged("NetAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NetFeeAmount {
            get {
                return this.NetFeeAmountField;
            }
            set {
                if ((this.NetFeeAmountField.Equals(value) != true)) {
                    this.NetFeeAmountField = value;
                    this.RaisePropertyChanged("NetFeeAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OriginalTransactionID {
            get {
                return this.OriginalTransactionIDField;
            }
            set {
                if ((this.OriginalTransactionIDField.Equals(value) != true)) {
                    this.OriginalTransactionIDField = value;
                    this.RaisePropertyChanged("OriginalTransactionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int PaymentTermsTemplateID {
            get {
                return this.PaymentTermsTemplateIDField;
            }
            set {
                if ((this.PaymentTermsTemplateIDField.Equals(value) != true)) {
                    this.PaymentTermsTemplateIDField = value;
                    this.RaisePropertyChanged("PaymentTermsTemplateID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PayorID1Label {
            get {
                return this.PayorID1LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID1LabelField, value) != true)) {
                    this.PayorID1LabelField = value;
                    this.RaisePropertyChanged("PayorID1Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PayorID2Label {
            get {
                return this.PayorID2LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID2LabelField, value) != true)) {
                    this.PayorID2LabelField = value;
                    this.RaisePropertyChanged("PayorID2Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PayorID3Label {
            get {
                return this.PayorID3LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID3LabelField, value) != true)) {
                    this.PayorID3LabelField = value;
                    this.RaisePropertyChanged("PayorID3Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PayorID4Label {
            get {
                return this.PayorID4LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID4LabelField, value) != true)) {
                    this.PayorID4LabelField = value;
                    this.RaisePropertyChanged("PayorID4Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReversalCode ReversalCode {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int Signature_ID {
            get {
                return this.Signature_IDField;
            }
            set {
                if ((this.Signature_IDField.Equals(value) != true)) {
                    this.Signature_IDField = value;
                    this.RaisePropertyChanged("Signature_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionID {
            get {
                return this.TransactionIDField;
            }
            set {
                if ((this.TransactionIDField.Equals(value) != true)) {
                    this.TransactionIDField = value;
                    this.RaisePropertyChanged("TransactionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TransactionType TransactionType {
            get {
                return this.TransactionTypeField;
            }
            set {
                if ((this.TransactionTypeField.Equals(value) != true)) {
                    this.TransactionTypeField = value;
                    this.RaisePropertyChanged("TransactionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversalTransactionRecordWithReversalAuthorizations", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ReversalTransactionRecordWithReversalAuthorizations : TransactionRecord {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReversalAuthorizationRecord[] ReversalAuthorizationsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReversalAuthorizationRecord[] ReversalAuthorizations {
            get {
                return this.ReversalAuthorizationsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalAuthorizationsField, value) != true)) {
                    this.ReversalAuthorizationsField = value;
                    this.RaisePropertyChanged("ReversalAuthorizations");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionRecordWithAuthorizations", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class TransactionRecordWithAuthorizations : TransactionRecord {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthorizationRecord[] AuthorizationsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthorizationRecord[] Authorizations {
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthorizationRecord", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReversalAuthorizationRecord))]
    public class AuthorizationRecord : Authorization {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AuthorizationIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NetAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OriginalAuthorizationIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AuthorizationID {
            get {
                return this.AuthorizationIDField;
            }
            set {
                if ((this.AuthorizationIDField.Equals(value) != true)) {
                    this.AuthorizationIDField = value;
                    this.RaisePropertyChanged("AuthorizationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NetAmount {
            get {
                return this.NetAmountField;
            }
            set {
                if ((this.NetAmountField.Equals(value) != true)) {
                    this.NetAmountField = value;
                    this.RaisePropertyChanged("NetAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OriginalAuthorizationID {
            get {
                return this.OriginalAuthorizationIDField;
            }
            set {
                if ((this.OriginalAuthorizationIDField.Equals(value) != true)) {
                    this.OriginalAuthorizationIDField = value;
                    this.RaisePropertyChanged("OriginalAuthorizationID");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversalAuthorizationRecord", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ReversalAuthorizationRecord : AuthorizationRecord {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ReversalAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReversalReferenceNumberField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReversalAmount {
            get {
                return this.ReversalAmountField;
            }
            set {
                if ((this.ReversalAmountField.Equals(value) != true)) {
                    this.ReversalAmountField = value;
                    this.RaisePropertyChanged("ReversalAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReversalReferenceNumber {
            get {
                return this.ReversalReferenceNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ReversalReferenceNumberField, value) != true)) {
                    this.ReversalReferenceNumberField = value;
                    this.RaisePropertyChanged("ReversalReferenceNumber");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorization", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class PreAuthorization : Authorization {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;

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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurePayBill", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SecurePayBill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier4Field;
        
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
        public string BillTypeName {
            get {
                return this.BillTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BillTypeNameField, value) != true)) {
                    this.BillTypeNameField = value;
                    this.RaisePropertyChanged("BillTypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier1 {
            get {
                return this.Identifier1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier1Field, value) != true)) {
                    this.Identifier1Field = value;
                    this.RaisePropertyChanged("Identifier1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier2 {
            get {
                return this.Identifier2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier2Field, value) != true)) {
                    this.Identifier2Field = value;
                    this.RaisePropertyChanged("Identifier2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier3 {
            get {
                return this.Identifier3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier3Field, value) != true)) {
                    this.Identifier3Field = value;
                    this.RaisePropertyChanged("Identifier3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier4 {
            get {
                return this.Identifier4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier4Field, value) != true)) {
                    this.Identifier4Field = value;
                    this.RaisePropertyChanged("Identifier4");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmvAuthCaptureData", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class EmvAuthCaptureData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthorizationType AuthorizationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardEntryMethod CardEntryMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationCryptogramField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationCryptogramTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationIdentifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvCardholderVerificationMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvDataField;
        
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
        public CardEntryMethod CardEntryMethod {
            get {
                return this.CardEntryMethodField;
            }
            set {
                if ((this.CardEntryMethodField.Equals(value) != true)) {
                    this.CardEntryMethodField = value;
                    this.RaisePropertyChanged("CardEntryMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvApplicationCryptogram {
            get {
                return this.EmvApplicationCryptogramField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvApplicationCryptogramField, value) != true)) {
                    this.EmvApplicationCryptogramField = value;
                    this.RaisePropertyChanged("EmvApplicationCryptogram");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvApplicationCryptogramType {
            get {
                return this.EmvApplicationCryptogramTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvApplicationCryptogramTypeField, value) != true)) {
                    this.EmvApplicationCryptogramTypeField = value;
                    this.RaisePropertyChanged("EmvApplicationCryptogramType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvApplicationIdentifier {
            get {
                return this.EmvApplicationIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvApplicationIdentifierField, value) != true)) {
                    this.EmvApplicationIdentifierField = value;
                    this.RaisePropertyChanged("EmvApplicationIdentifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvApplicationName {
            get {
                return this.EmvApplicationNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvApplicationNameField, value) != true)) {
                    this.EmvApplicationNameField = value;
                    this.RaisePropertyChanged("EmvApplicationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvCardholderVerificationMethod {
            get {
                return this.EmvCardholderVerificationMethodField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvCardholderVerificationMethodField, value) != true)) {
                    this.EmvCardholderVerificationMethodField = value;
                    this.RaisePropertyChanged("EmvCardholderVerificationMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvData {
            get {
                return this.EmvDataField;
            }
            set {
                if ((object.ReferenceEquals(this.EmvDataField, value) != true)) {
                    this.EmvDataField = value;
                    this.RaisePropertyChanged("EmvData");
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
