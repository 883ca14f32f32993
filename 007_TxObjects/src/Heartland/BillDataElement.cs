namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillTypeLabels", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillTypeLabels : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier1LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier2LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier3LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier4LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount1LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount2LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount3LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount4LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount5LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount6LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount7LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount8LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionalAmount9LabelField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// Gets or sets the structure that contains extra data.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier1Label {
            get {
                return this.Identifier1LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier1LabelField, value) != true)) {
                    this.Identifier1LabelField = value;
                    this.RaisePropertyChanged("Identifier1Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier2Label {
            get {
                return this.Identifier2LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier2LabelField, value) != true)) {
                    this.Identifier2LabelField = value;
                    this.RaisePropertyChanged("Identifier2Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier3Label {
            get {
                return this.Identifier3LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier3LabelField, value) != true)) {
                    this.Identifier3LabelField = value;
                    this.RaisePropertyChanged("Identifier3Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier4Label {
            get {
                return this.Identifier4LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.Identifier4LabelField, value) != true)) {
                    this.Identifier4LabelField = value;
                    this.RaisePropertyChanged("Identifier4Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount1Label {
            get {
                return this.OptionalAmount1LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount1LabelField, value) != true)) {
                    this.OptionalAmount1LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount1Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount2Label {
            get {
                return this.OptionalAmount2LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount2LabelField, value) != true)) {
                    this.OptionalAmount2LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount2Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount3Label {
            get {
                return this.OptionalAmount3LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount3LabelField, value) != true)) {
                    this.OptionalAmount3LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount3Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount4Label {
            get {
                return this.OptionalAmount4LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount4LabelField, value) != true)) {
                    this.OptionalAmount4LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount4Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount5Label {
            get {
                return this.OptionalAmount5LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount5LabelField, value) != true)) {
                    this.OptionalAmount5LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount5Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount6Label {
            get {
                return this.OptionalAmount6LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount6LabelField, value) != true)) {
                    this.OptionalAmount6LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount6Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount7Label {
            get {
                return this.OptionalAmount7LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount7LabelField, value) != true)) {
                    this.OptionalAmount7LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount7Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount8Label {
            get {
                return this.OptionalAmount8LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount8LabelField, value) != true)) {
                    this.OptionalAmount8LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount8Label");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value that appears to a payor when paying.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionalAmount9Label {
            get {
                return this.OptionalAmount9LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmount9LabelField, value) != true)) {
                    this.OptionalAmount9LabelField = value;
                    this.RaisePropertyChanged("OptionalAmount9Label");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillDataElement", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillDataElement : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVisibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// Gets or sets the structure that contains extra data.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisible {
            get {
                return this.IsVisibleField;
            }
            set {
                if ((this.IsVisibleField.Equals(value) != true)) {
                    this.IsVisibleField = value;
                    this.RaisePropertyChanged("IsVisible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OptionalBillAmount", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class OptionalBillAmount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPayableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// Gets or sets the structure that contains extra data.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Determines if the payor is to be charged for the Optional Amount.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPayable {
            get {
                return this.IsPayableField;
            }
            set {
                if ((this.IsPayableField.Equals(value) != true)) {
                    this.IsPayableField = value;
                    this.RaisePropertyChanged("IsPayable");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Optional Amount.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ACHAccountToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AESCardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClearSwipeCardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClearTextCardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ACHCardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TokenToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PAXDeviceToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TDESDUKPTCardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(E3CardToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(E3DebitCardWithPINToCharge))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QuickPayCardToCharge))]
    public class CardToCharge : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardProcessingMethod CardProcessingMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ExpectedFeeAmountField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// Gets or sets the structure that contains extra data.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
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
        
        /// <summary>
        /// Method used to authroize the payment.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CardProcessingMethod CardProcessingMethod {
            get {
                return this.CardProcessingMethodField;
            }
            set {
                if ((this.CardProcessingMethodField.Equals(value) != true)) {
                    this.CardProcessingMethodField = value;
                    this.RaisePropertyChanged("CardProcessingMethod");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the expected fee for the biller.  Returned in Authorization Response.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ExpectedFeeAmount {
            get {
                return this.ExpectedFeeAmountField;
            }
            set {
                if ((this.ExpectedFeeAmountField.Equals(value) != true)) {
                    this.ExpectedFeeAmountField = value;
                    this.RaisePropertyChanged("ExpectedFeeAmount");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                    while (((object)handler != (object)handler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ACHAccountToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ACHAccountToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ACHReturnEmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHStandardEntryClass ACHStandardEntryClassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHAccountType AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardHolderData CardHolderDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHDepositType DepositTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InternalAccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RoutingNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SendEmailOnACHReturnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SubmitDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TrackingNumberField;
        
        /// <summary>
        /// Gets or sets the ACH return email address information.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets the ACH Standard Entry Class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHStandardEntryClass ACHStandardEntryClass {
            get {
                return this.ACHStandardEntryClassField;
            }
            set {
                if ((this.ACHStandardEntryClassField.Equals(value) != true)) {
                    this.ACHStandardEntryClassField = value;
                    this.RaisePropertyChanged("ACHStandardEntryClass");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ACH account number.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets the ACH account type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHAccountType AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((this.AccountTypeField.Equals(value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the cardholder data.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CardHolderData CardHolderData {
            get {
                return this.CardHolderDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CardHolderDataField, value) != true)) {
                    this.CardHolderDataField = value;
                    this.RaisePropertyChanged("CardHolderData");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ACH check deposit type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHDepositType DepositType {
            get {
                return this.DepositTypeField;
            }
            set {
                if ((this.DepositTypeField.Equals(value) != true)) {
                    this.DepositTypeField = value;
                    this.RaisePropertyChanged("DepositType");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the check serial number.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentIDField, value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the imternal account number of an account.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalAccountNumber {
            get {
                return this.InternalAccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalAccountNumberField, value) != true)) {
                    this.InternalAccountNumberField = value;
                    this.RaisePropertyChanged("InternalAccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorName {
            get {
                return this.PayorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorNameField, value) != true)) {
                    this.PayorNameField = value;
                    this.RaisePropertyChanged("PayorName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ACH account routing number.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RoutingNumber {
            get {
                return this.RoutingNumberField;
            }
            set {
                if ((this.RoutingNumberField.Equals(value) != true)) {
                    this.RoutingNumberField = value;
                    this.RaisePropertyChanged("RoutingNumber");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets an identifier that specifies if an email notification is to be forwarded to a payor 
        /// in case the processing of a payment is returned by a bank.  
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets the ACH Submit Date
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SubmitDate {
            get {
                return this.SubmitDateField;
            }
            set {
                if ((this.SubmitDateField.Equals(value) != true)) {
                    this.SubmitDateField = value;
                    this.RaisePropertyChanged("SubmitDate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the identifier that was assigned to the ACH transaction by an API client for later
        /// reference.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TrackingNumber {
            get {
                return this.TrackingNumberField;
            }
            set {
                if ((this.TrackingNumberField.Equals(value) != true)) {
                    this.TrackingNumberField = value;
                    this.RaisePropertyChanged("TrackingNumber");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ACHCardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ACHCardToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHCardData ACHCardField;
        
        /// <summary>
        /// Gets or sets the ACH card account information.  See card classes for more details.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHCardData ACHCard {
            get {
                return this.ACHCardField;
            }
            set {
                if ((object.ReferenceEquals(this.ACHCardField, value) != true)) {
                    this.ACHCardField = value;
                    this.RaisePropertyChanged("ACHCard");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AESCardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class AESCardToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AESCardData AESCreditCardField;
        
        /// <summary>
        /// Gets or sets the AES Credit Card information.  See card classes for more details.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AESCardData AESCreditCard {
            get {
                return this.AESCreditCardField;
            }
            set {
                if ((object.ReferenceEquals(this.AESCreditCardField, value) != true)) {
                    this.AESCreditCardField = value;
                    this.RaisePropertyChanged("AESCreditCard");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearSwipeCardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ClearSwipeCardToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClearSwipeCardData ClearSwipeCardField;
        
        /// <summary>
        /// Gets or sets the Clear Text Swiped card information.  See card classes for more details.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClearSwipeCardData ClearSwipeCard {
            get {
                return this.ClearSwipeCardField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearSwipeCardField, value) != true)) {
                    this.ClearSwipeCardField = value;
                    this.RaisePropertyChanged("ClearSwipeCard");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearTextCardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ClearTextCardToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClearTextCardData ClearTextCreditCardField;
        
        /// <summary>
        /// Gets or sets the Clear Text Credit Card information.  See card classes for more details.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClearTextCardData ClearTextCreditCard {
            get {
                return this.ClearTextCreditCardField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearTextCreditCardField, value) != true)) {
                    this.ClearTextCreditCardField = value;
                    this.RaisePropertyChanged("ClearTextCreditCard");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="E3CardToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class E3CardToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private E3CardData E3CreditCardField;
        
        /// <summary>
        /// Gets or sets the E3 Credit Card information.  See card classes for more details.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public E3CardData E3CreditCard {
            get {
                return this.E3CreditCardField;
            }
            set {
                if ((object.ReferenceEquals(this.E3CreditCardField, value) != true)) {
                    this.E3CreditCardField = value;
                    this.RaisePropertyChanged("E3CreditCard");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="E3DebitCardWithPINToCharge", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class E3DebitCardWithPINToCharge : CardToCharge {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private E3DebitCardWithPINData E3DebitCardWithPINField;
        
        /// <summary>
        /// Gets or sets the E3 Debit Card with PIN information.  See card classes for more details
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public E3DebitCardWithPINData E3DebitCardWithPIN {
            get {
                return this.E3DebitCardWithPINField;
            }
            set {
                if ((object.ReferenceEquals(this.E3DebitCardWithPINField, value) != true)) {
                    this.E3DebitCardWithPINField = value;
                    this.RaisePropertyChanged("E3DebitCardWithPIN");
                }
            }
        }
    }
}
