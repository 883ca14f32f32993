namespace TxObjects.Heartland {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetSecurePayTokenRequest))]
    public class GetTokenRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHAccountType ACHAccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHDepositType ACHDepositTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ACHStandardEntryClass ACHStandardEntryClassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardHolderData AccountHolderDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClearTrackDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string E3KTBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string E3TrackDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TrackType E3TrackTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TokenPaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QuickPayTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShareTokenWithGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipAccountVerifyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ACHAccountType ACHAccountType {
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
        public ACHDepositType ACHDepositType {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CardHolderData AccountHolderData {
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
        public string ClearTrackData {
            get {
                return this.ClearTrackDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearTrackDataField, value) != true)) {
                    this.ClearTrackDataField = value;
                    this.RaisePropertyChanged("ClearTrackData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string E3KTB {
            get {
                return this.E3KTBField;
            }
            set {
                if ((object.ReferenceEquals(this.E3KTBField, value) != true)) {
                    this.E3KTBField = value;
                    this.RaisePropertyChanged("E3KTB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string E3TrackData {
            get {
                return this.E3TrackDataField;
            }
            set {
                if ((object.ReferenceEquals(this.E3TrackDataField, value) != true)) {
                    this.E3TrackDataField = value;
                    this.RaisePropertyChanged("E3TrackData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackType E3TrackType {
            get {
                return this.E3TrackTypeField;
            }
            set {
                if ((this.E3TrackTypeField.Equals(value) != true)) {
                    this.E3TrackTypeField = value;
                    this.RaisePropertyChanged("E3TrackType");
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
        public TokenPaymentMethod PaymentMethod {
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
        public string QuickPayToken {
            get {
                return this.QuickPayTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.QuickPayTokenField, value) != true)) {
                    this.QuickPayTokenField = value;
                    this.RaisePropertyChanged("QuickPayToken");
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
        public bool ShareTokenWithGroup {
            get {
                return this.ShareTokenWithGroupField;
            }
            set {
                if ((this.ShareTokenWithGroupField.Equals(value) != true)) {
                    this.ShareTokenWithGroupField = value;
                    this.RaisePropertyChanged("ShareTokenWithGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipAccountVerify {
            get {
                return this.SkipAccountVerifyField;
            }
            set {
                if ((this.SkipAccountVerifyField.Equals(value) != true)) {
                    this.SkipAccountVerifyField = value;
                    this.RaisePropertyChanged("SkipAccountVerify");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSecurePayTokenRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetSecurePayTokenRequest : TxObjects.Heartland.GetTokenRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiddleInitialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleInitial {
            get {
                return this.MiddleInitialField;
            }
            set {
                if ((object.ReferenceEquals(this.MiddleInitialField, value) != true)) {
                    this.MiddleInitialField = value;
                    this.RaisePropertyChanged("MiddleInitial");
                }
            }
        }
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenFromPAXRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetTokenFromPAXRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardHolderData AccountHolderDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PAXDeviceNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShareTokenWithGroupField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CardHolderData AccountHolderData {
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
        public string PAXDeviceName {
            get {
                return this.PAXDeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PAXDeviceNameField, value) != true)) {
                    this.PAXDeviceNameField = value;
                    this.RaisePropertyChanged("PAXDeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShareTokenWithGroup {
            get {
                return this.ShareTokenWithGroupField;
            }
            set {
                if ((this.ShareTokenWithGroupField.Equals(value) != true)) {
                    this.ShareTokenWithGroupField = value;
                    this.RaisePropertyChanged("ShareTokenWithGroup");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegisterTokenToAdditionalMerchantRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class RegisterTokenToAdditionalMerchantRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.MerchantCredentials RegisterToMerchantCredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.MerchantCredentials RegisterToMerchantCredential {
            get {
                return this.RegisterToMerchantCredentialField;
            }
            set {
                if ((object.ReferenceEquals(this.RegisterToMerchantCredentialField, value) != true)) {
                    this.RegisterToMerchantCredentialField = value;
                    this.RaisePropertyChanged("RegisterToMerchantCredential");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSecurePayMerchantBillDataRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class LoadSecurePayMerchantBillDataRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurePayBill[] BillDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxFuturePaymentDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnTokenWithResponseField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SecurePayBill[] BillData {
            get {
                return this.BillDataField;
            }
            set {
                if ((object.ReferenceEquals(this.BillDataField, value) != true)) {
                    this.BillDataField = value;
                    this.RaisePropertyChanged("BillData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxFuturePaymentDays {
            get {
                return this.MaxFuturePaymentDaysField;
            }
            set {
                if ((this.MaxFuturePaymentDaysField.Equals(value) != true)) {
                    this.MaxFuturePaymentDaysField = value;
                    this.RaisePropertyChanged("MaxFuturePaymentDays");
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
        public bool ReturnTokenWithResponse {
            get {
                return this.ReturnTokenWithResponseField;
            }
            set {
                if ((this.ReturnTokenWithResponseField.Equals(value) != true)) {
                    this.ReturnTokenWithResponseField = value;
                    this.RaisePropertyChanged("ReturnTokenWithResponse");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSecurePayDataExtendedRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class LoadSecurePayDataExtendedRequest : TxObjects.Heartland.MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BINRangesToDenyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurePayBill[] BillDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CancelURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxFuturePaymentDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaymentMethodsToDenyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorAddressIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorBusinessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorBusinessNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorCityIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorCountryIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorEmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorEmailAddressIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorFirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorFirstNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorLastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorLastNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorMiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorMiddleNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorPhoneNumberIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberRegionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorPostalCodeIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorStateIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostalCodesToDenyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SecurePayPaymentType_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Language SelectedLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShareTokenWithGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatesToDenyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BINRangesToDeny {
            get {
                return this.BINRangesToDenyField;
            }
            set {
                if ((object.ReferenceEquals(this.BINRangesToDenyField, value) != true)) {
                    this.BINRangesToDenyField = value;
                    this.RaisePropertyChanged("BINRangesToDeny");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SecurePayBill[] BillData {
            get {
                return this.BillDataField;
            }
            set {
                if ((object.ReferenceEquals(this.BillDataField, value) != true)) {
                    this.BillDataField = value;
                    this.RaisePropertyChanged("BillData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CancelURL {
            get {
                return this.CancelURLField;
            }
            set {
                if ((object.ReferenceEquals(this.CancelURLField, value) != true)) {
                    this.CancelURLField = value;
                    this.RaisePropertyChanged("CancelURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxFuturePaymentDays {
            get {
                return this.MaxFuturePaymentDaysField;
            }
            set {
                if ((this.MaxFuturePaymentDaysField.Equals(value) != true)) {
                    this.MaxFuturePaymentDaysField = value;
                    this.RaisePropertyChanged("MaxFuturePaymentDays");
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
        public string PaymentMethodsToDeny {
            get {
                return this.PaymentMethodsToDenyField;
            }
            set {
                if ((object.ReferenceEquals(this.PaymentMethodsToDenyField, value) != true)) {
                    this.PaymentMethodsToDenyField = value;
                    this.RaisePropertyChanged("PaymentMethodsToDeny");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorAddress {
            get {
                return this.PayorAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorAddressField, value) != true)) {
                    this.PayorAddressField = value;
                    this.RaisePropertyChanged("PayorAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorAddressIsEditable {
            get {
                return this.PayorAddressIsEditableField;
            }
            set {
                if ((this.PayorAddressIsEditableField.Equals(value) != true)) {
                    this.PayorAddressIsEditableField = value;
                    this.RaisePropertyChanged("PayorAddressIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorBusinessName {
            get {
                return this.PayorBusinessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorBusinessNameField, value) != true)) {
                    this.PayorBusinessNameField = value;
                    this.RaisePropertyChanged("PayorBusinessName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorBusinessNameIsEditable {
            get {
                return this.PayorBusinessNameIsEditableField;
            }
            set {
                if ((this.PayorBusinessNameIsEditableField.Equals(value) != true)) {
                    this.PayorBusinessNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorBusinessNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorCity {
            get {
                return this.PayorCityField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorCityField, value) != true)) {
                    this.PayorCityField = value;
                    this.RaisePropertyChanged("PayorCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorCityIsEditable {
            get {
                return this.PayorCityIsEditableField;
            }
            set {
                if ((this.PayorCityIsEditableField.Equals(value) != true)) {
                    this.PayorCityIsEditableField = value;
                    this.RaisePropertyChanged("PayorCityIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorCountry {
            get {
                return this.PayorCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorCountryField, value) != true)) {
                    this.PayorCountryField = value;
                    this.RaisePropertyChanged("PayorCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorCountryIsEditable {
            get {
                return this.PayorCountryIsEditableField;
            }
            set {
                if ((this.PayorCountryIsEditableField.Equals(value) != true)) {
                    this.PayorCountryIsEditableField = value;
                    this.RaisePropertyChanged("PayorCountryIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorEmailAddress {
            get {
                return this.PayorEmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorEmailAddressField, value) != true)) {
                    this.PayorEmailAddressField = value;
                    this.RaisePropertyChanged("PayorEmailAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorEmailAddressIsEditable {
            get {
                return this.PayorEmailAddressIsEditableField;
            }
            set {
                if ((this.PayorEmailAddressIsEditableField.Equals(value) != true)) {
                    this.PayorEmailAddressIsEditableField = value;
                    this.RaisePropertyChanged("PayorEmailAddressIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorFirstName {
            get {
                return this.PayorFirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorFirstNameField, value) != true)) {
                    this.PayorFirstNameField = value;
                    this.RaisePropertyChanged("PayorFirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorFirstNameIsEditable {
            get {
                return this.PayorFirstNameIsEditableField;
            }
            set {
                if ((this.PayorFirstNameIsEditableField.Equals(value) != true)) {
                    this.PayorFirstNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorFirstNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorLastName {
            get {
                return this.PayorLastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorLastNameField, value) != true)) {
                    this.PayorLastNameField = value;
                    this.RaisePropertyChanged("PayorLastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorLastNameIsEditable {
            get {
                return this.PayorLastNameIsEditableField;
            }
            set {
                if ((this.PayorLastNameIsEditableField.Equals(value) != true)) {
                    this.PayorLastNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorLastNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorMiddleName {
            get {
                return this.PayorMiddleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorMiddleNameField, value) != true)) {
                    this.PayorMiddleNameField = value;
                    this.RaisePropertyChanged("PayorMiddleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorMiddleNameIsEditable {
            get {
                return this.PayorMiddleNameIsEditableField;
            }
            set {
                if ((this.PayorMiddleNameIsEditableField.Equals(value) != true)) {
                    this.PayorMiddleNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorMiddleNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPhoneNumber {
            get {
                return this.PayorPhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorPhoneNumberField, value) != true)) {
                    this.PayorPhoneNumberField = value;
                    this.RaisePropertyChanged("PayorPhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorPhoneNumberIsEditable {
            get {
                return this.PayorPhoneNumberIsEditableField;
            }
            set {
                if ((this.PayorPhoneNumberIsEditableField.Equals(value) != true)) {
                    this.PayorPhoneNumberIsEditableField = value;
                    this.RaisePropertyChanged("PayorPhoneNumberIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPhoneNumberRegionCode {
            get {
                return this.PayorPhoneNumberRegionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorPhoneNumberRegionCodeField, value) != true)) {
                    this.PayorPhoneNumberRegionCodeField = value;
                    this.RaisePropertyChanged("PayorPhoneNumberRegionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPostalCode {
            get {
                return this.PayorPostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorPostalCodeField, value) != true)) {
                    this.PayorPostalCodeField = value;
                    this.RaisePropertyChanged("PayorPostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorPostalCodeIsEditable {
            get {
                return this.PayorPostalCodeIsEditableField;
            }
            set {
                if ((this.PayorPostalCodeIsEditableField.Equals(value) != true)) {
                    this.PayorPostalCodeIsEditableField = value;
                    this.RaisePropertyChanged("PayorPostalCodeIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorState {
            get {
                return this.PayorStateField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorStateField, value) != true)) {
                    this.PayorStateField = value;
                    this.RaisePropertyChanged("PayorState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorStateIsEditable {
            get {
                return this.PayorStateIsEditableField;
            }
            set {
                if ((this.PayorStateIsEditableField.Equals(value) != true)) {
                    this.PayorStateIsEditableField = value;
                    this.RaisePropertyChanged("PayorStateIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCodesToDeny {
            get {
                return this.PostalCodesToDenyField;
            }
            set {
                if ((object.ReferenceEquals(this.PostalCodesToDenyField, value) != true)) {
                    this.PostalCodesToDenyField = value;
                    this.RaisePropertyChanged("PostalCodesToDeny");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnURL {
            get {
                return this.ReturnURLField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnURLField, value) != true)) {
                    this.ReturnURLField = value;
                    this.RaisePropertyChanged("ReturnURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SecurePayPaymentType_ID {
            get {
                return this.SecurePayPaymentType_IDField;
            }
            set {
                if ((this.SecurePayPaymentType_IDField.Equals(value) != true)) {
                    this.SecurePayPaymentType_IDField = value;
                    this.RaisePropertyChanged("SecurePayPaymentType_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Language SelectedLanguage {
            get {
                return this.SelectedLanguageField;
            }
            set {
                if ((this.SelectedLanguageField.Equals(value) != true)) {
                    this.SelectedLanguageField = value;
                    this.RaisePropertyChanged("SelectedLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShareTokenWithGroup {
            get {
                return this.ShareTokenWithGroupField;
            }
            set {
                if ((this.ShareTokenWithGroupField.Equals(value) != true)) {
                    this.ShareTokenWithGroupField = value;
                    this.RaisePropertyChanged("ShareTokenWithGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatesToDeny {
            get {
                return this.StatesToDenyField;
            }
            set {
                if ((object.ReferenceEquals(this.StatesToDenyField, value) != true)) {
                    this.StatesToDenyField = value;
                    this.RaisePropertyChanged("StatesToDeny");
                }
            }
        }
    }
}
