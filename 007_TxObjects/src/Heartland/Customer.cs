using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TxObjects.Heartland
{
    [Serializable]
    [DataContract(Name = "Customer", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class Customer : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string AddressField;
        [OptionalField]
        private string CityField;
        [OptionalField]
        private string CountryField;
        [OptionalField]
        private string EmailAddressField;
        [OptionalField]
        private string FirstNameField;
        [OptionalField]
        private string FullAddressField;
        [OptionalField]
        private string FullNameField;
        [OptionalField]
        private string LastNameField;
        [OptionalField]
        private string MerchantCustomerIDField;
        [OptionalField]
        private string MiddleNameField;
        [OptionalField]
        private string MobilePhoneField;
        [OptionalField]
        private string MobilePhoneCountryField;
        [OptionalField]
        private string PhoneField;
        [OptionalField]
        private string PhoneCountryField;
        [OptionalField]
        private string PostalField;
        [OptionalField]
        private PreferredContactMethod PreferredContactMethodField;
        [OptionalField]
        private string StateField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Address
        {
            get { return AddressField; }
            set
            {
                if (!ReferenceEquals(AddressField, value))
                {
                    AddressField = value;
                    RaisePropertyChanged("Address");
                }
            }
        }

        [DataMember]
        public string City
        {
            get { return CityField; }
            set
            {
                if (!ReferenceEquals(CityField, value))
                {
                    CityField = value;
                    RaisePropertyChanged("City");
                }
            }
        }

        [DataMember]
        public string Country
        {
            get { return CountryField; }
            set
            {
                if (!ReferenceEquals(CountryField, value))
                {
                    CountryField = value;
                    RaisePropertyChanged("Country");
                }
            }
        }

        [DataMember]
        public string EmailAddress
        {
            get { return EmailAddressField; }
            set
            {
                if (!ReferenceEquals(EmailAddressField, value))
                {
                    EmailAddressField = value;
                    RaisePropertyChanged("EmailAddress");
                }
            }
        }

        [DataMember]
        public string FirstName
        {
            get { return FirstNameField; }
            set
            {
                if (!ReferenceEquals(FirstNameField, value))
                {
                    FirstNameField = value;
                    RaisePropertyChanged("FirstName");
                }
            }
        }

        [DataMember]
        public string FullAddress
        {
            get { return FullAddressField; }
            set
            {
                if (!ReferenceEquals(FullAddressField, value))
                {
                    FullAddressField = value;
                    RaisePropertyChanged("FullAddress");
                }
            }
        }

        [DataMember]
        public string FullName
        {
            get { return FullNameField; }
            set
            {
                if (!ReferenceEquals(FullNameField, value))
                {
                    FullNameField = value;
                    RaisePropertyChanged("FullName");
                }
            }
        }

        [DataMember]
        public string LastName
        {
            get { return LastNameField; }
            set
            {
                if (!ReferenceEquals(LastNameField, value))
                {
                    LastNameField = value;
                    RaisePropertyChanged("LastName");
                }
            }
        }

        [DataMember]
        public string MerchantCustomerID
        {
            get { return MerchantCustomerIDField; }
            set
            {
                if (!ReferenceEquals(MerchantCustomerIDField, value))
                {
                    MerchantCustomerIDField = value;
                    RaisePropertyChanged("MerchantCustomerID");
                }
            }
        }

        [DataMember]
        public string MiddleName
        {
            get { return MiddleNameField; }
            set
            {
                if (!ReferenceEquals(MiddleNameField, value))
                {
                    MiddleNameField = value;
                    RaisePropertyChanged("MiddleName");
                }
            }
        }

        [DataMember]
        public string MobilePhone
        {
            get { return MobilePhoneField; }
            set
            {
                if (!ReferenceEquals(MobilePhoneField, value))
                {
                    MobilePhoneField = value;
                    RaisePropertyChanged("MobilePhone");
                }
            }
        }

        [DataMember]
        public string MobilePhoneCountry
        {
            get { return MobilePhoneCountryField; }
            set
            {
                if (!ReferenceEquals(MobilePhoneCountryField, value))
                {
                    MobilePhoneCountryField = value;
                    RaisePropertyChanged("MobilePhoneCountry");
                }
            }
        }

        [DataMember]
        public string Phone
        {
            get { return PhoneField; }
            set
            {
                if (!ReferenceEquals(PhoneField, value))
                {
                    PhoneField = value;
                    RaisePropertyChanged("Phone");
                }
            }
        }

        [DataMember]
        public string PhoneCountry
        {
            get { return PhoneCountryField; }
            set
            {
                if (!ReferenceEquals(PhoneCountryField, value))
                {
                    PhoneCountryField = value;
                    RaisePropertyChanged("PhoneCountry");
                }
            }
        }

        [DataMember]
        public string Postal
        {
            get { return PostalField; }
            set
            {
                if (!ReferenceEquals(PostalField, value))
                {
                    PostalField = value;
                    RaisePropertyChanged("Postal");
                }
            }
        }

        [DataMember]
        public PreferredContactMethod PreferredContactMethod
        {
            get { return PreferredContactMethodField; }
            set
            {
                if (!PreferredContactMethodField.Equals(value))
                {
                    PreferredContactMethodField = value;
                    RaisePropertyChanged("PreferredContactMethod");
                }
            }
        }

        [DataMember]
        public string State
        {
            get { return StateField; }
            set
            {
                if (!ReferenceEquals(StateField, value))
                {
                    StateField = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
