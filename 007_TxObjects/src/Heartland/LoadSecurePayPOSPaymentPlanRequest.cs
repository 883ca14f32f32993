using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSecurePayPOSPaymentPlanRequest", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class LoadSecurePayPOSPaymentPlanRequest : MerchantRequest {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurePayPOSBill[] BillDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CancelURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DownPaymentAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DownPaymentAmountIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FirstInstanceDateIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FirstInstanceDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FirstInstanceMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> FirstInstanceYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InitialPaymentMethod InitialPaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> InitialPaymentMethodIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> InstancePaymentAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InstancePaymentAmountIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAtMerchantLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LastInstancePaymentAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LastInstancePaymentAmountIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NumberOfInstancesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NumberOfInstancesIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PaymentPlanScheduleType PaymentPlanScheduleTypeField;
        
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
        private string PayorID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorID1IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorID2IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorID3IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorID4IsEditableField;
        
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
        private string PayorRelationshipToObligorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorRelationshipToObligorIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PayorStateIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalPlanAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TotalPlanAmountIsEditableField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SecurePayPOSBill[] BillData {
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
        public System.Nullable<decimal> DownPaymentAmount {
            get {
                return this.DownPaymentAmountField;
            }
            set {
                if ((this.DownPaymentAmountField.Equals(value) != true)) {
                    this.DownPaymentAmountField = value;
                    this.RaisePropertyChanged("DownPaymentAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DownPaymentAmountIsEditable {
            get {
                return this.DownPaymentAmountIsEditableField;
            }
            set {
                if ((this.DownPaymentAmountIsEditableField.Equals(value) != true)) {
                    this.DownPaymentAmountIsEditableField = value;
                    this.RaisePropertyChanged("DownPaymentAmountIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstInstanceDateIsEditable {
            get {
                return this.FirstInstanceDateIsEditableField;
            }
            set {
                if ((this.FirstInstanceDateIsEditableField.Equals(value) != true)) {
                    this.FirstInstanceDateIsEditableField = value;
                    this.RaisePropertyChanged("FirstInstanceDateIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> FirstInstanceDay {
            get {
                return this.FirstInstanceDayField;
            }
            set {
                if ((this.FirstInstanceDayField.Equals(value) != true)) {
                    this.FirstInstanceDayField = value;
                    this.RaisePropertyChanged("FirstInstanceDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> FirstInstanceMonth {
            get {
                return this.FirstInstanceMonthField;
            }
            set {
                if ((this.FirstInstanceMonthField.Equals(value) != true)) {
                    this.FirstInstanceMonthField = value;
                    this.RaisePropertyChanged("FirstInstanceMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> FirstInstanceYear {
            get {
                return this.FirstInstanceYearField;
            }
            set {
                if ((this.FirstInstanceYearField.Equals(value) != true)) {
                    this.FirstInstanceYearField = value;
                    this.RaisePropertyChanged("FirstInstanceYear");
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
        public System.Nullable<bool> InitialPaymentMethodIsEditable {
            get {
                return this.InitialPaymentMethodIsEditableField;
            }
            set {
                if ((this.InitialPaymentMethodIsEditableField.Equals(value) != true)) {
                    this.InitialPaymentMethodIsEditableField = value;
                    this.RaisePropertyChanged("InitialPaymentMethodIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> InstancePaymentAmount {
            get {
                return this.InstancePaymentAmountField;
            }
            set {
                if ((this.InstancePaymentAmountField.Equals(value) != true)) {
                    this.InstancePaymentAmountField = value;
                    this.RaisePropertyChanged("InstancePaymentAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InstancePaymentAmountIsEditable {
            get {
                return this.InstancePaymentAmountIsEditableField;
            }
            set {
                if ((this.InstancePaymentAmountIsEditableField.Equals(value) != true)) {
                    this.InstancePaymentAmountIsEditableField = value;
                    this.RaisePropertyChanged("InstancePaymentAmountIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAtMerchantLocation {
            get {
                return this.IsAtMerchantLocationField;
            }
            set {
                if ((this.IsAtMerchantLocationField.Equals(value) != true)) {
                    this.IsAtMerchantLocationField = value;
                    this.RaisePropertyChanged("IsAtMerchantLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LastInstancePaymentAmount {
            get {
                return this.LastInstancePaymentAmountField;
            }
            set {
                if ((this.LastInstancePaymentAmountField.Equals(value) != true)) {
                    this.LastInstancePaymentAmountField = value;
                    this.RaisePropertyChanged("LastInstancePaymentAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LastInstancePaymentAmountIsEditable {
            get {
                return this.LastInstancePaymentAmountIsEditableField;
            }
            set {
                if ((this.LastInstancePaymentAmountIsEditableField.Equals(value) != true)) {
                    this.LastInstancePaymentAmountIsEditableField = value;
                    this.RaisePropertyChanged("LastInstancePaymentAmountIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfInstances {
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
        public bool NumberOfInstancesIsEditable {
            get {
                return this.NumberOfInstancesIsEditableField;
            }
            set {
                if ((this.NumberOfInstancesIsEditableField.Equals(value) != true)) {
                    this.NumberOfInstancesIsEditableField = value;
                    this.RaisePropertyChanged("NumberOfInstancesIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PaymentPlanScheduleType PaymentPlanScheduleType {
            get {
                return this.PaymentPlanScheduleTypeField;
            }
            set {
                if ((this.PaymentPlanScheduleTypeField.Equals(value) != true)) {
                    this.PaymentPlanScheduleTypeField = value;
                    this.RaisePropertyChanged("PaymentPlanScheduleType");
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
        public bool PayorID1IsEditable {
            get {
                return this.PayorID1IsEditableField;
            }
            set {
                if ((this.PayorID1IsEditableField.Equals(value) != true)) {
                    this.PayorID1IsEditableField = value;
                    this.RaisePropertyChanged("PayorID1IsEditable");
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
        public bool PayorID2IsEditable {
            get {
                return this.PayorID2IsEditableField;
            }
            set {
                if ((this.PayorID2IsEditableField.Equals(value) != true)) {
                    this.PayorID2IsEditableField = value;
                    this.RaisePropertyChanged("PayorID2IsEditable");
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
        public bool PayorID3IsEditable {
            get {
                return this.PayorID3IsEditableField;
            }
            set {
                if ((this.PayorID3IsEditableField.Equals(value) != true)) {
                    this.PayorID3IsEditableField = value;
                    this.RaisePropertyChanged("PayorID3IsEditable");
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
        public bool PayorID4IsEditable {
            get {
                return this.PayorID4IsEditableField;
            }
            set {
                if ((this.PayorID4IsEditableField.Equals(value) != true)) {
                    this.PayorID4IsEditableField = value;
                    this.RaisePropertyChanged("PayorID4IsEditable");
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
        public bool PayorRelationshipToObligorIsEditable {
            get {
                return this.PayorRelationshipToObligorIsEditableField;
            }
            set {
                if ((this.PayorRelationshipToObligorIsEditableField.Equals(value) != true)) {
                    this.PayorRelationshipToObligorIsEditableField = value;
                    this.RaisePropertyChanged("PayorRelationshipToObligorIsEditable");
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
        public System.Nullable<decimal> TotalPlanAmount {
            get {
                return this.TotalPlanAmountField;
            }
            set {
                if ((this.TotalPlanAmountField.Equals(value) != true)) {
                    this.TotalPlanAmountField = value;
                    this.RaisePropertyChanged("TotalPlanAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TotalPlanAmountIsEditable {
            get {
                return this.TotalPlanAmountIsEditableField;
            }
            set {
                if ((this.TotalPlanAmountIsEditableField.Equals(value) != true)) {
                    this.TotalPlanAmountIsEditableField = value;
                    this.RaisePropertyChanged("TotalPlanAmountIsEditable");
                }
            }
        }
    }
}
