#pragma warning disable 1591
namespace TxObjects.Heartland {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurePayPOSBill", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class SecurePayPOSBill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AmountIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Identifier1IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Identifier2IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Identifier3IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Identifier4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Identifier4IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorAddressIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorCityIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorCountryIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorEmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorEmailAddressIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorFirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorFirstNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorLastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorLastNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorMiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorMiddleNameIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorPhoneNumberIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPhoneNumberRegionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorPostalCodeIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ObligorStateIsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount1IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount2IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount3IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount4IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount5IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount6IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount7IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount8IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OptionalAmount9IsEditableField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        #region Propriedades

        /// <summary>
        /// Provides support for an extensible data object. This property will not contain any data.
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
        public bool AmountIsEditable {
            get {
                return this.AmountIsEditableField;
            }
            set {
                if ((this.AmountIsEditableField.Equals(value) != true)) {
                    this.AmountIsEditableField = value;
                    this.RaisePropertyChanged("AmountIsEditable");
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
        public string DataElement1 {
            get {
                return this.DataElement1Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement1Field, value) != true)) {
                    this.DataElement1Field = value;
                    this.RaisePropertyChanged("DataElement1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement2 {
            get {
                return this.DataElement2Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement2Field, value) != true)) {
                    this.DataElement2Field = value;
                    this.RaisePropertyChanged("DataElement2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement3 {
            get {
                return this.DataElement3Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement3Field, value) != true)) {
                    this.DataElement3Field = value;
                    this.RaisePropertyChanged("DataElement3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement4 {
            get {
                return this.DataElement4Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement4Field, value) != true)) {
                    this.DataElement4Field = value;
                    this.RaisePropertyChanged("DataElement4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement5 {
            get {
                return this.DataElement5Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement5Field, value) != true)) {
                    this.DataElement5Field = value;
                    this.RaisePropertyChanged("DataElement5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement6 {
            get {
                return this.DataElement6Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement6Field, value) != true)) {
                    this.DataElement6Field = value;
                    this.RaisePropertyChanged("DataElement6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement7 {
            get {
                return this.DataElement7Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement7Field, value) != true)) {
                    this.DataElement7Field = value;
                    this.RaisePropertyChanged("DataElement7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement8 {
            get {
                return this.DataElement8Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement8Field, value) != true)) {
                    this.DataElement8Field = value;
                    this.RaisePropertyChanged("DataElement8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement9 {
            get {
                return this.DataElement9Field;
            }
            set {
                if ((object.ReferenceEquals(this.DataElement9Field, value) != true)) {
                    this.DataElement9Field = value;
                    this.RaisePropertyChanged("DataElement9");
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
        public bool Identifier1IsEditable {
            get {
                return this.Identifier1IsEditableField;
            }
            set {
                if ((this.Identifier1IsEditableField.Equals(value) != true)) {
                    this.Identifier1IsEditableField = value;
                    this.RaisePropertyChanged("Identifier1IsEditable");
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
        public bool Identifier2IsEditable {
            get {
                return this.Identifier2IsEditableField;
            }
            set {
                if ((this.Identifier2IsEditableField.Equals(value) != true)) {
                    this.Identifier2IsEditableField = value;
                    this.RaisePropertyChanged("Identifier2IsEditable");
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
        public bool Identifier3IsEditable {
            get {
                return this.Identifier3IsEditableField;
            }
            set {
                if ((this.Identifier3IsEditableField.Equals(value) != true)) {
                    this.Identifier3IsEditableField = value;
                    this.RaisePropertyChanged("Identifier3IsEditable");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Identifier4IsEditable {
            get {
                return this.Identifier4IsEditableField;
            }
            set {
                if ((this.Identifier4IsEditableField.Equals(value) != true)) {
                    this.Identifier4IsEditableField = value;
                    this.RaisePropertyChanged("Identifier4IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorAddress {
            get {
                return this.ObligorAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorAddressField, value) != true)) {
                    this.ObligorAddressField = value;
                    this.RaisePropertyChanged("ObligorAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorAddressIsEditable {
            get {
                return this.ObligorAddressIsEditableField;
            }
            set {
                if ((this.ObligorAddressIsEditableField.Equals(value) != true)) {
                    this.ObligorAddressIsEditableField = value;
                    this.RaisePropertyChanged("ObligorAddressIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorCity {
            get {
                return this.ObligorCityField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorCityField, value) != true)) {
                    this.ObligorCityField = value;
                    this.RaisePropertyChanged("ObligorCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorCityIsEditable {
            get {
                return this.ObligorCityIsEditableField;
            }
            set {
                if ((this.ObligorCityIsEditableField.Equals(value) != true)) {
                    this.ObligorCityIsEditableField = value;
                    this.RaisePropertyChanged("ObligorCityIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorCountry {
            get {
                return this.ObligorCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorCountryField, value) != true)) {
                    this.ObligorCountryField = value;
                    this.RaisePropertyChanged("ObligorCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorCountryIsEditable {
            get {
                return this.ObligorCountryIsEditableField;
            }
            set {
                if ((this.ObligorCountryIsEditableField.Equals(value) != true)) {
                    this.ObligorCountryIsEditableField = value;
                    this.RaisePropertyChanged("ObligorCountryIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorEmailAddress {
            get {
                return this.ObligorEmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorEmailAddressField, value) != true)) {
                    this.ObligorEmailAddressField = value;
                    this.RaisePropertyChanged("ObligorEmailAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorEmailAddressIsEditable {
            get {
                return this.ObligorEmailAddressIsEditableField;
            }
            set {
                if ((this.ObligorEmailAddressIsEditableField.Equals(value) != true)) {
                    this.ObligorEmailAddressIsEditableField = value;
                    this.RaisePropertyChanged("ObligorEmailAddressIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorFirstName {
            get {
                return this.ObligorFirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorFirstNameField, value) != true)) {
                    this.ObligorFirstNameField = value;
                    this.RaisePropertyChanged("ObligorFirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorFirstNameIsEditable {
            get {
                return this.ObligorFirstNameIsEditableField;
            }
            set {
                if ((this.ObligorFirstNameIsEditableField.Equals(value) != true)) {
                    this.ObligorFirstNameIsEditableField = value;
                    this.RaisePropertyChanged("ObligorFirstNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorLastName {
            get {
                return this.ObligorLastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorLastNameField, value) != true)) {
                    this.ObligorLastNameField = value;
                    this.RaisePropertyChanged("ObligorLastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorLastNameIsEditable {
            get {
                return this.ObligorLastNameIsEditableField;
            }
            set {
                if ((this.ObligorLastNameIsEditableField.Equals(value) != true)) {
                    this.ObligorLastNameIsEditableField = value;
                    this.RaisePropertyChanged("ObligorLastNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorMiddleName {
            get {
                return this.ObligorMiddleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorMiddleNameField, value) != true)) {
                    this.ObligorMiddleNameField = value;
                    this.RaisePropertyChanged("ObligorMiddleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorMiddleNameIsEditable {
            get {
                return this.ObligorMiddleNameIsEditableField;
            }
            set {
                if ((this.ObligorMiddleNameIsEditableField.Equals(value) != true)) {
                    this.ObligorMiddleNameIsEditableField = value;
                    this.RaisePropertyChanged("ObligorMiddleNameIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorPhoneNumber {
            get {
                return this.ObligorPhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorPhoneNumberField, value) != true)) {
                    this.ObligorPhoneNumberField = value;
                    this.RaisePropertyChanged("ObligorPhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorPhoneNumberIsEditable {
            get {
                return this.ObligorPhoneNumberIsEditableField;
            }
            set {
                if ((this.ObligorPhoneNumberIsEditableField.Equals(value) != true)) {
                    this.ObligorPhoneNumberIsEditableField = value;
                    this.RaisePropertyChanged("ObligorPhoneNumberIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorPhoneNumberRegionCode {
            get {
                return this.ObligorPhoneNumberRegionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorPhoneNumberRegionCodeField, value) != true)) {
                    this.ObligorPhoneNumberRegionCodeField = value;
                    this.RaisePropertyChanged("ObligorPhoneNumberRegionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorPostalCode {
            get {
                return this.ObligorPostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorPostalCodeField, value) != true)) {
                    this.ObligorPostalCodeField = value;
                    this.RaisePropertyChanged("ObligorPostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorPostalCodeIsEditable {
            get {
                return this.ObligorPostalCodeIsEditableField;
            }
            set {
                if ((this.ObligorPostalCodeIsEditableField.Equals(value) != true)) {
                    this.ObligorPostalCodeIsEditableField = value;
                    this.RaisePropertyChanged("ObligorPostalCodeIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObligorState {
            get {
                return this.ObligorStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ObligorStateField, value) != true)) {
                    this.ObligorStateField = value;
                    this.RaisePropertyChanged("ObligorState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ObligorStateIsEditable {
            get {
                return this.ObligorStateIsEditableField;
            }
            set {
                if ((this.ObligorStateIsEditableField.Equals(value) != true)) {
                    this.ObligorStateIsEditableField = value;
                    this.RaisePropertyChanged("ObligorStateIsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount1 {
            get {
                return this.OptionalAmount1Field;
            }
            set {
                if ((this.OptionalAmount1Field.Equals(value) != true)) {
                    this.OptionalAmount1Field = value;
                    this.RaisePropertyChanged("OptionalAmount1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount1IsEditable {
            get {
                return this.OptionalAmount1IsEditableField;
            }
            set {
                if ((this.OptionalAmount1IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount1IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount1IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount2 {
            get {
                return this.OptionalAmount2Field;
            }
            set {
                if ((this.OptionalAmount2Field.Equals(value) != true)) {
                    this.OptionalAmount2Field = value;
                    this.RaisePropertyChanged("OptionalAmount2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount2IsEditable {
            get {
                return this.OptionalAmount2IsEditableField;
            }
            set {
                if ((this.OptionalAmount2IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount2IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount2IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount3 {
            get {
                return this.OptionalAmount3Field;
            }
            set {
                if ((this.OptionalAmount3Field.Equals(value) != true)) {
                    this.OptionalAmount3Field = value;
                    this.RaisePropertyChanged("OptionalAmount3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount3IsEditable {
            get {
                return this.OptionalAmount3IsEditableField;
            }
            set {
                if ((this.OptionalAmount3IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount3IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount3IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount4 {
            get {
                return this.OptionalAmount4Field;
            }
            set {
                if ((this.OptionalAmount4Field.Equals(value) != true)) {
                    this.OptionalAmount4Field = value;
                    this.RaisePropertyChanged("OptionalAmount4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount4IsEditable {
            get {
                return this.OptionalAmount4IsEditableField;
            }
            set {
                if ((this.OptionalAmount4IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount4IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount4IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount5 {
            get {
                return this.OptionalAmount5Field;
            }
            set {
                if ((this.OptionalAmount5Field.Equals(value) != true)) {
                    this.OptionalAmount5Field = value;
                    this.RaisePropertyChanged("OptionalAmount5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount5IsEditable {
            get {
                return this.OptionalAmount5IsEditableField;
            }
            set {
                if ((this.OptionalAmount5IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount5IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount5IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount6 {
            get {
                return this.OptionalAmount6Field;
            }
            set {
                if ((this.OptionalAmount6Field.Equals(value) != true)) {
                    this.OptionalAmount6Field = value;
                    this.RaisePropertyChanged("OptionalAmount6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount6IsEditable {
            get {
                return this.OptionalAmount6IsEditableField;
            }
            set {
                if ((this.OptionalAmount6IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount6IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount6IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount7 {
            get {
                return this.OptionalAmount7Field;
            }
            set {
                if ((this.OptionalAmount7Field.Equals(value) != true)) {
                    this.OptionalAmount7Field = value;
                    this.RaisePropertyChanged("OptionalAmount7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount7IsEditable {
            get {
                return this.OptionalAmount7IsEditableField;
            }
            set {
                if ((this.OptionalAmount7IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount7IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount7IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount8 {
            get {
                return this.OptionalAmount8Field;
            }
            set {
                if ((this.OptionalAmount8Field.Equals(value) != true)) {
                    this.OptionalAmount8Field = value;
                    this.RaisePropertyChanged("OptionalAmount8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount8IsEditable {
            get {
                return this.OptionalAmount8IsEditableField;
            }
            set {
                if ((this.OptionalAmount8IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount8IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount8IsEditable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OptionalAmount9 {
            get {
                return this.OptionalAmount9Field;
            }
            set {
                if ((this.OptionalAmount9Field.Equals(value) != true)) {
                    this.OptionalAmount9Field = value;
                    this.RaisePropertyChanged("OptionalAmount9");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptionalAmount9IsEditable {
            get {
                return this.OptionalAmount9IsEditableField;
            }
            set {
                if ((this.OptionalAmount9IsEditableField.Equals(value) != true)) {
                    this.OptionalAmount9IsEditableField = value;
                    this.RaisePropertyChanged("OptionalAmount9IsEditable");
                }
            }
        }
        #endregion

        #region Implementação do INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler eventHandler;
                do {
                    eventHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(eventHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newEvent, eventHandler);
                }
                while ((handler != eventHandler));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler eventHandler;
                do {
                    eventHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler newEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(eventHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, newEvent, eventHandler);
                }
                while ((handler != eventHandler));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
