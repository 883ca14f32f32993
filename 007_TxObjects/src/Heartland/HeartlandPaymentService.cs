namespace TxObjects.Heartland
{
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSecurePayBillDataResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetSecurePayBillDataResponse : Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowAmexCreditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowAmexDebitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowDiscoverCreditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowDiscoverDebitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowECheckField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowMastercardCreditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowMastercardDebitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowVisaCreditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowVisaDebitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ApplicationIDField;
        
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
        private string PasswordField;
        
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
        private SecurePayPaymentType SecurePayPaymentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Language SelectedLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShareTokenWithGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatesToDenyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowAmexCredit {
            get {
                return this.AllowAmexCreditField;
            }
            set {
                if ((this.AllowAmexCreditField.Equals(value) != true)) {
                    this.AllowAmexCreditField = value;
                    this.RaisePropertyChanged("AllowAmexCredit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowAmexDebit {
            get {
                return this.AllowAmexDebitField;
            }
            set {
                if ((this.AllowAmexDebitField.Equals(value) != true)) {
                    this.AllowAmexDebitField = value;
                    this.RaisePropertyChanged("AllowAmexDebit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowDiscoverCredit {
            get {
                return this.AllowDiscoverCreditField;
            }
            set {
                if ((this.AllowDiscoverCreditField.Equals(value) != true)) {
                    this.AllowDiscoverCreditField = value;
                    this.RaisePropertyChanged("AllowDiscoverCredit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowDiscoverDebit {
            get {
                return this.AllowDiscoverDebitField;
            }
            set {
                if ((this.AllowDiscoverDebitField.Equals(value) != true)) {
                    this.AllowDiscoverDebitField = value;
                    this.RaisePropertyChanged("AllowDiscoverDebit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowECheck {
            get {
                return this.AllowECheckField;
            }
            set {
                if ((this.AllowECheckField.Equals(value) != true)) {
                    this.AllowECheckField = value;
                    this.RaisePropertyChanged("AllowECheck");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowMastercardCredit {
            get {
                return this.AllowMastercardCreditField;
            }
            set {
                if ((this.AllowMastercardCreditField.Equals(value) != true)) {
                    this.AllowMastercardCreditField = value;
                    this.RaisePropertyChanged("AllowMastercardCredit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowMastercardDebit {
            get {
                return this.AllowMastercardDebitField;
            }
            set {
                if ((this.AllowMastercardDebitField.Equals(value) != true)) {
                    this.AllowMastercardDebitField = value;
                    this.RaisePropertyChanged("AllowMastercardDebit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowVisaCredit {
            get {
                return this.AllowVisaCreditField;
            }
            set {
                if ((this.AllowVisaCreditField.Equals(value) != true)) {
                    this.AllowVisaCreditField = value;
                    this.RaisePropertyChanged("AllowVisaCredit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AllowVisaDebit {
            get {
                return this.AllowVisaDebitField;
            }
            set {
                if ((this.AllowVisaDebitField.Equals(value) != true)) {
                    this.AllowVisaDebitField = value;
                    this.RaisePropertyChanged("AllowVisaDebit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ApplicationID {
            get {
                return this.ApplicationIDField;
            }
            set {
                if ((this.ApplicationIDField.Equals(value) != true)) {
                    this.ApplicationIDField = value;
                    this.RaisePropertyChanged("ApplicationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SecurePayPaymentType SecurePayPaymentType {
            get {
                return this.SecurePayPaymentTypeField;
            }
            set {
                if ((this.SecurePayPaymentTypeField.Equals(value) != true)) {
                    this.SecurePayPaymentTypeField = value;
                    this.RaisePropertyChanged("SecurePayPaymentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Language SelectedLanguage {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupFutureDatedPaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class SetupFutureDatedPaymentResponse : Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FutureDatedPaymentIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FutureDatedPaymentID {
            get {
                return this.FutureDatedPaymentIDField;
            }
            set {
                if ((this.FutureDatedPaymentIDField.Equals(value) != true)) {
                    this.FutureDatedPaymentIDField = value;
                    this.RaisePropertyChanged("FutureDatedPaymentID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizePaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddAccountToPreAuthorizedPaymentResponse))]
    public class PreAuthorizePaymentResponse : Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResponseTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResponseTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerEmvResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PreAuthorizationAccount_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PreAuthorization[] PreAuthorizationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PreAuthorizedTransaction_IDField;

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
        public string IssuerEmvResponse {
            get {
                return this.IssuerEmvResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerEmvResponseField, value) != true)) {
                    this.IssuerEmvResponseField = value;
                    this.RaisePropertyChanged("IssuerEmvResponse");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int PreAuthorizationAccount_ID {
            get {
                return this.PreAuthorizationAccount_IDField;
            }
            set {
                if ((this.PreAuthorizationAccount_IDField.Equals(value) != true)) {
                    this.PreAuthorizationAccount_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizationAccount_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PreAuthorization[] PreAuthorizations {
            get {
                return this.PreAuthorizationsField;
            }
            set {
                if ((object.ReferenceEquals(this.PreAuthorizationsField, value) != true)) {
                    this.PreAuthorizationsField = value;
                    this.RaisePropertyChanged("PreAuthorizations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizedTransaction_ID {
            get {
                return this.PreAuthorizedTransaction_IDField;
            }
            set {
                if ((this.PreAuthorizedTransaction_IDField.Equals(value) != true)) {
                    this.PreAuthorizedTransaction_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizedTransaction_ID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddAccountToPreAuthorizedPaymentResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class AddAccountToPreAuthorizedPaymentResponse : PreAuthorizePaymentResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DisburseFundsResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class DisburseFundsResponse : Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Authorization[] AuthorizationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Transaction TransactionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Transaction_IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Authorization[] Authorizations {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="VoidPreAuthorizedTransactionResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class VoidPreAuthorizedTransactionResponse : Response {
    }
}
