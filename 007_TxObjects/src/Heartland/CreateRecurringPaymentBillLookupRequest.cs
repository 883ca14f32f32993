namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateRecurringPaymentBillLookupRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class CreateRecurringPaymentBillLookupRequest : MerchantRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessBrowserTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApplicationAccessIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RecurringPaymentBill[] BillsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EffectiveDateDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EffectiveDateMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EffectiveDateYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EndDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EndMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EndYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InitialPaymentMethod InitialPaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorBusinessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorEmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorFirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorLastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorMiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberRegionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorRelationshipToObligorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimaryAccountTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RecurringAuthorizationType RecurringAuthorizationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondaryAccountTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureImageInBase64Field;
        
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
        public RecurringPaymentBill[] Bills {
            get {
                return this.BillsField;
            }
            set {
                if ((object.ReferenceEquals(this.BillsField, value) != true)) {
                    this.BillsField = value;
                    this.RaisePropertyChanged("Bills");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EffectiveDateDay {
            get {
                return this.EffectiveDateDayField;
            }
            set {
                if ((this.EffectiveDateDayField.Equals(value) != true)) {
                    this.EffectiveDateDayField = value;
                    this.RaisePropertyChanged("EffectiveDateDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EffectiveDateMonth {
            get {
                return this.EffectiveDateMonthField;
            }
            set {
                if ((this.EffectiveDateMonthField.Equals(value) != true)) {
                    this.EffectiveDateMonthField = value;
                    this.RaisePropertyChanged("EffectiveDateMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EffectiveDateYear {
            get {
                return this.EffectiveDateYearField;
            }
            set {
                if ((this.EffectiveDateYearField.Equals(value) != true)) {
                    this.EffectiveDateYearField = value;
                    this.RaisePropertyChanged("EffectiveDateYear");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EndDay {
            get {
                return this.EndDayField;
            }
            set {
                if ((this.EndDayField.Equals(value) != true)) {
                    this.EndDayField = value;
                    this.RaisePropertyChanged("EndDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EndMonth {
            get {
                return this.EndMonthField;
            }
            set {
                if ((this.EndMonthField.Equals(value) != true)) {
                    this.EndMonthField = value;
                    this.RaisePropertyChanged("EndMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EndYear {
            get {
                return this.EndYearField;
            }
            set {
                if ((this.EndYearField.Equals(value) != true)) {
                    this.EndYearField = value;
                    this.RaisePropertyChanged("EndYear");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InitialPaymentMethod InitialPaymentMethod {
            get {
                return this.InitialPaymentMethodField;
            }
            set {
                if ((this.InitialPaymentMethodField.Equals(value) != true)) {
                    this.InitialPaymentMethodField = value;
                    this.RaisePropertyChanged("InitialPaymentMethod");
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
        public string PayorID1 {
            get {
                return this.PayorID1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID1Field, value) != true)) {
                    this.PayorID1Field = value;
                    this.RaisePropertyChanged("PayorID1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID2 {
            get {
                return this.PayorID2Field;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID2Field, value) != true)) {
                    this.PayorID2Field = value;
                    this.RaisePropertyChanged("PayorID2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID3 {
            get {
                return this.PayorID3Field;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID3Field, value) != true)) {
                    this.PayorID3Field = value;
                    this.RaisePropertyChanged("PayorID3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID4 {
            get {
                return this.PayorID4Field;
            }
            set {
                if ((object.ReferenceEquals(this.PayorID4Field, value) != true)) {
                    this.PayorID4Field = value;
                    this.RaisePropertyChanged("PayorID4");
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
        public string PayorRelationshipToObligor {
            get {
                return this.PayorRelationshipToObligorField;
            }
            set {
                if ((object.ReferenceEquals(this.PayorRelationshipToObligorField, value) != true)) {
                    this.PayorRelationshipToObligorField = value;
                    this.RaisePropertyChanged("PayorRelationshipToObligor");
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
        public string PrimaryAccountToken {
            get {
                return this.PrimaryAccountTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimaryAccountTokenField, value) != true)) {
                    this.PrimaryAccountTokenField = value;
                    this.RaisePropertyChanged("PrimaryAccountToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RecurringAuthorizationType RecurringAuthorizationType {
            get {
                return this.RecurringAuthorizationTypeField;
            }
            set {
                if ((this.RecurringAuthorizationTypeField.Equals(value) != true)) {
                    this.RecurringAuthorizationTypeField = value;
                    this.RaisePropertyChanged("RecurringAuthorizationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondaryAccountToken {
            get {
                return this.SecondaryAccountTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondaryAccountTokenField, value) != true)) {
                    this.SecondaryAccountTokenField = value;
                    this.RaisePropertyChanged("SecondaryAccountToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignatureImageInBase64 {
            get {
                return this.SignatureImageInBase64Field;
            }
            set {
                if ((object.ReferenceEquals(this.SignatureImageInBase64Field, value) != true)) {
                    this.SignatureImageInBase64Field = value;
                    this.RaisePropertyChanged("SignatureImageInBase64");
                }
            }
        }
    }
}
