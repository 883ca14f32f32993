namespace TxObjects.Heartland {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentPlanBill", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class PaymentPlanBill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEnteredElement9Field;
        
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
        private string ID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorEmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorFirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorLastNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorMiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPhoneNumberRegionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObligorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OptionalAmount9Field;
        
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
        public string BillType {
            get {
                return this.BillTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BillTypeField, value) != true)) {
                    this.BillTypeField = value;
                    this.RaisePropertyChanged("BillType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement1 {
            get {
                return this.CustomerEnteredElement1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement1Field, value) != true)) {
                    this.CustomerEnteredElement1Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement2 {
            get {
                return this.CustomerEnteredElement2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement2Field, value) != true)) {
                    this.CustomerEnteredElement2Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement3 {
            get {
                return this.CustomerEnteredElement3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement3Field, value) != true)) {
                    this.CustomerEnteredElement3Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement4 {
            get {
                return this.CustomerEnteredElement4Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement4Field, value) != true)) {
                    this.CustomerEnteredElement4Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement5 {
            get {
                return this.CustomerEnteredElement5Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement5Field, value) != true)) {
                    this.CustomerEnteredElement5Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement6 {
            get {
                return this.CustomerEnteredElement6Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement6Field, value) != true)) {
                    this.CustomerEnteredElement6Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement7 {
            get {
                return this.CustomerEnteredElement7Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement7Field, value) != true)) {
                    this.CustomerEnteredElement7Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement8 {
            get {
                return this.CustomerEnteredElement8Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement8Field, value) != true)) {
                    this.CustomerEnteredElement8Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEnteredElement9 {
            get {
                return this.CustomerEnteredElement9Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEnteredElement9Field, value) != true)) {
                    this.CustomerEnteredElement9Field = value;
                    this.RaisePropertyChanged("CustomerEnteredElement9");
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
        public string ID1 {
            get {
                return this.ID1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ID1Field, value) != true)) {
                    this.ID1Field = value;
                    this.RaisePropertyChanged("ID1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID2 {
            get {
                return this.ID2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ID2Field, value) != true)) {
                    this.ID2Field = value;
                    this.RaisePropertyChanged("ID2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID3 {
            get {
                return this.ID3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ID3Field, value) != true)) {
                    this.ID3Field = value;
                    this.RaisePropertyChanged("ID3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID4 {
            get {
                return this.ID4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ID4Field, value) != true)) {
                    this.ID4Field = value;
                    this.RaisePropertyChanged("ID4");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
