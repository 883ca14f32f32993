using System;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [Serializable]
    [DataContract(Name = "GetSecurePayBillDataRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class GetSecurePayBillDataRequest : MerchantRequest
    {

        [OptionalField]
        private string GUIDField;
        [DataMember]
        public string GUID
        {
            get
            {
                return GUIDField;
            }
            set
            {
                if ((object.ReferenceEquals(GUIDField, value) != true))
                {
                    GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
    }

    [Serializable]
    [DataContract(Name = "LoadSecurePayIVRDataExtendedRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class LoadSecurePayIVRDataExtendedRequest : MerchantRequest
    {

        [OptionalField]
        private string ANIField;
        [OptionalField]
        private SecurePayBill[] BillDataField;
        [OptionalField]
        private string PayorAddressField;
        [OptionalField]
        private string PayorBusinessNameField;
        [OptionalField]
        private string PayorCityField;
        [OptionalField]
        private string PayorCountryField;
        [OptionalField]
        private string PayorEmailAddressField;
        [OptionalField]
        private string PayorFirstNameField;
        [OptionalField]
        private string PayorLastNameField;
        [OptionalField]
        private string PayorMiddleNameField;
        [OptionalField]
        private string PayorPhoneNumberField;
        [OptionalField]
        private string PayorPostalCodeField;
        [OptionalField]
        private string PayorStateField;
        [OptionalField]
        private int SecurePayPaymentType_IDField;
        [OptionalField]
        private Language SelectedLanguageField;

        [DataMember]
        public string ANI
        {
            get
            {
                return ANIField;
            }
            set
            {
                if ((object.ReferenceEquals(ANIField, value) != true))
                {
                    ANIField = value;
                    this.RaisePropertyChanged("ANI");
                }
            }
        }
        [DataMember]
        public SecurePayBill[] BillData
        {
            get
            {
                return BillDataField;
            }
            set
            {
                if ((object.ReferenceEquals(BillDataField, value) != true))
                {
                    BillDataField = value;
                    this.RaisePropertyChanged("BillData");
                }
            }
        }
        [DataMember]
        public string PayorAddress
        {
            get
            {
                return PayorAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorAddressField, value) != true))
                {
                    PayorAddressField = value;
                    this.RaisePropertyChanged("PayorAddress");
                }
            }
        }
        [DataMember]
        public string PayorBusinessName
        {
            get
            {
                return PayorBusinessNameField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorBusinessNameField, value) != true))
                {
                    PayorBusinessNameField = value;
                    this.RaisePropertyChanged("PayorBusinessName");
                }
            }
        }
        [DataMember]
        public string PayorCity
        {
            get
            {
                return PayorCityField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorCityField, value) != true))
                {
                    PayorCityField = value;
                    this.RaisePropertyChanged("PayorCity");
                }
            }
        }
        [DataMember]
        public string PayorCountry
        {
            get
            {
                return PayorCountryField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorCountryField, value) != true))
                {
                    PayorCountryField = value;
                    this.RaisePropertyChanged("PayorCountry");
                }
            }
        }
        [DataMember]
        public string PayorEmailAddress
        {
            get
            {
                return PayorEmailAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorEmailAddressField, value) != true))
                {
                    PayorEmailAddressField = value;
                    this.RaisePropertyChanged("PayorEmailAddress");
                }
            }
        }
        [DataMember]
        public string PayorFirstName
        {
            get
            {
                return PayorFirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorFirstNameField, value) != true))
                {
                    PayorFirstNameField = value;
                    this.RaisePropertyChanged("PayorFirstName");
                }
            }
        }
        [DataMember]
        public string PayorLastName
        {
            get
            {
                return PayorLastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorLastNameField, value) != true))
                {
                    PayorLastNameField = value;
                    this.RaisePropertyChanged("PayorLastName");
                }
            }
        }
        [DataMember]
        public string PayorMiddleName
        {
            get
            {
                return PayorMiddleNameField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorMiddleNameField, value) != true))
                {
                    PayorMiddleNameField = value;
                    this.RaisePropertyChanged("PayorMiddleName");
                }
            }
        }
        [DataMember]
        public string PayorPhoneNumber
        {
            get
            {
                return PayorPhoneNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorPhoneNumberField, value) != true))
                {
                    PayorPhoneNumberField = value;
                    this.RaisePropertyChanged("PayorPhoneNumber");
                }
            }
        }
        [DataMember]
        public string PayorPostalCode
        {
            get
            {
                return PayorPostalCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorPostalCodeField, value) != true))
                {
                    PayorPostalCodeField = value;
                    this.RaisePropertyChanged("PayorPostalCode");
                }
            }
        }
        [DataMember]
        public string PayorState
        {
            get
            {
                return PayorStateField;
            }
            set
            {
                if ((object.ReferenceEquals(PayorStateField, value) != true))
                {
                    PayorStateField = value;
                    this.RaisePropertyChanged("PayorState");
                }
            }
        }
        [DataMember]
        public int SecurePayPaymentType_ID
        {
            get
            {
                return SecurePayPaymentType_IDField;
            }
            set
            {
                if ((SecurePayPaymentType_IDField.Equals(value) != true))
                {
                    SecurePayPaymentType_IDField = value;
                    this.RaisePropertyChanged("SecurePayPaymentType_ID");
                }
            }
        }
        [DataMember]
        public Language SelectedLanguage
        {
            get
            {
                return SelectedLanguageField;
            }
            set
            {
                if ((SelectedLanguageField.Equals(value) != true))
                {
                    SelectedLanguageField = value;
                    this.RaisePropertyChanged("SelectedLanguage");
                }
            }
        }
    }
}
