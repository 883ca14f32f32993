namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BillTransaction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BillIdentifierExtended))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BillTransactionRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReversalBillTransaction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BillIdentifierWithLabels))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillIdentifier", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillIdentifier : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID4Field;
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BillTransactionRecord))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillTransaction", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillTransaction : TxObjects.Heartland.BillIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountToApplyToBillField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountToApplyToBill {
            get {
                return this.AmountToApplyToBillField;
            }
            set {
                if ((this.AmountToApplyToBillField.Equals(value) != true)) {
                    this.AmountToApplyToBillField = value;
                    this.RaisePropertyChanged("AmountToApplyToBill");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGroupCredentials", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class UserGroupCredentials : TxObjects.Heartland.Credentials {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserGroupName {
            get {
                return this.UserGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserGroupNameField, value) != true)) {
                    this.UserGroupNameField = value;
                    this.RaisePropertyChanged("UserGroupName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Bill))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillData", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillIdentifierExtended BillIdentifierExtendedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillPresentment BillPresentmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.Address CustomerAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElements DataElementsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillImage ImageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantCustomerIdField;
        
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
        private TxObjects.Heartland.OptionalBillAmounts OptionalAmountsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaidInFullDateField;
        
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
        public TxObjects.Heartland.BillIdentifierExtended BillIdentifierExtended {
            get {
                return this.BillIdentifierExtendedField;
            }
            set {
                if ((object.ReferenceEquals(this.BillIdentifierExtendedField, value) != true)) {
                    this.BillIdentifierExtendedField = value;
                    this.RaisePropertyChanged("BillIdentifierExtended");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillPresentment BillPresentment {
            get {
                return this.BillPresentmentField;
            }
            set {
                if ((this.BillPresentmentField.Equals(value) != true)) {
                    this.BillPresentmentField = value;
                    this.RaisePropertyChanged("BillPresentment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Address CustomerAddress {
            get {
                return this.CustomerAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAddressField, value) != true)) {
                    this.CustomerAddressField = value;
                    this.RaisePropertyChanged("CustomerAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillDataElements DataElements {
            get {
                return this.DataElementsField;
            }
            set {
                if ((object.ReferenceEquals(this.DataElementsField, value) != true)) {
                    this.DataElementsField = value;
                    this.RaisePropertyChanged("DataElements");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillImage Image {
            get {
                return this.ImageField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageField, value) != true)) {
                    this.ImageField = value;
                    this.RaisePropertyChanged("Image");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCustomerId {
            get {
                return this.MerchantCustomerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchantCustomerIdField, value) != true)) {
                    this.MerchantCustomerIdField = value;
                    this.RaisePropertyChanged("MerchantCustomerId");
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
        public TxObjects.Heartland.OptionalBillAmounts OptionalAmounts {
            get {
                return this.OptionalAmountsField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionalAmountsField, value) != true)) {
                    this.OptionalAmountsField = value;
                    this.RaisePropertyChanged("OptionalAmounts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaidInFullDate {
            get {
                return this.PaidInFullDateField;
            }
            set {
                if ((this.PaidInFullDateField.Equals(value) != true)) {
                    this.PaidInFullDateField = value;
                    this.RaisePropertyChanged("PaidInFullDate");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Bill", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class Bill : TxObjects.Heartland.BillData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> BillIsPayableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Bill_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RequiredAmountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> BillIsPayable {
            get {
                return this.BillIsPayableField;
            }
            set {
                if ((this.BillIsPayableField.Equals(value) != true)) {
                    this.BillIsPayableField = value;
                    this.RaisePropertyChanged("BillIsPayable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Bill_ID {
            get {
                return this.Bill_IDField;
            }
            set {
                if ((this.Bill_IDField.Equals(value) != true)) {
                    this.Bill_IDField = value;
                    this.RaisePropertyChanged("Bill_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RequiredAmount {
            get {
                return this.RequiredAmountField;
            }
            set {
                if ((this.RequiredAmountField.Equals(value) != true)) {
                    this.RequiredAmountField = value;
                    this.RaisePropertyChanged("RequiredAmount");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillIdentifierExtended", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class BillIdentifierExtended : TxObjects.Heartland.BillIdentifier {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DueDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DueDate {
            get {
                return this.DueDateField;
            }
            set {
                if ((this.DueDateField.Equals(value) != true)) {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class Address : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressLineOneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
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
        public string AddressLineOne {
            get {
                return this.AddressLineOneField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressLineOneField, value) != true)) {
                    this.AddressLineOneField = value;
                    this.RaisePropertyChanged("AddressLineOne");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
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
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PostalCodeField, value) != true)) {
                    this.PostalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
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
