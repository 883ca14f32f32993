using System;

namespace TxObjects.Heartland
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LoadSecurePayPOSPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class LoadSecurePayPOSPaymentRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private SecurePayPOSBill[] BillDataField;

        [System.Runtime.Serialization.OptionalField()]
        private string CancelURLField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool IsAtMerchantLocationField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorAddressField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorAddressIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorBusinessNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorBusinessNameIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorCityField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorCityIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorCountryField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorCountryIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorEmailAddressField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorEmailAddressIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorFirstNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorFirstNameIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorID1Field;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorID1IsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorID2Field;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorID2IsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorID3Field;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorID3IsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorID4Field;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorID4IsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorLastNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorLastNameIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorMiddleNameField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorMiddleNameIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorPhoneNumberField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorPhoneNumberIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorPhoneNumberRegionCodeField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorPostalCodeField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorPostalCodeIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorRelationshipToObligorField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorRelationshipToObligorIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string PayorStateField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool PayorStateIsEditableField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string ReturnURLField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool SkipToPaymentField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SecurePayPOSBill[] BillData
        {
            get
            {
                return this.BillDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillDataField, value) != true))
                {
                    this.BillDataField = value;
                    this.RaisePropertyChanged("BillData");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CancelURL
        {
            get
            {
                return this.CancelURLField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CancelURLField, value) != true))
                {
                    this.CancelURLField = value;
                    this.RaisePropertyChanged("CancelURL");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAtMerchantLocation
        {
            get
            {
                return this.IsAtMerchantLocationField;
            }
            set
            {
                if ((this.IsAtMerchantLocationField.Equals(value) != true))
                {
                    this.IsAtMerchantLocationField = value;
                    this.RaisePropertyChanged("IsAtMerchantLocation");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorAddress
        {
            get
            {
                return this.PayorAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorAddressField, value) != true))
                {
                    this.PayorAddressField = value;
                    this.RaisePropertyChanged("PayorAddress");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorAddressIsEditable
        {
            get
            {
                return this.PayorAddressIsEditableField;
            }
            set
            {
                if ((this.PayorAddressIsEditableField.Equals(value) != true))
                {
                    this.PayorAddressIsEditableField = value;
                    this.RaisePropertyChanged("PayorAddressIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorBusinessName
        {
            get
            {
                return this.PayorBusinessNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorBusinessNameField, value) != true))
                {
                    this.PayorBusinessNameField = value;
                    this.RaisePropertyChanged("PayorBusinessName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorBusinessNameIsEditable
        {
            get
            {
                return this.PayorBusinessNameIsEditableField;
            }
            set
            {
                if ((this.PayorBusinessNameIsEditableField.Equals(value) != true))
                {
                    this.PayorBusinessNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorBusinessNameIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorCity
        {
            get
            {
                return this.PayorCityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorCityField, value) != true))
                {
                    this.PayorCityField = value;
                    this.RaisePropertyChanged("PayorCity");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorCityIsEditable
        {
            get
            {
                return this.PayorCityIsEditableField;
            }
            set
            {
                if ((this.PayorCityIsEditableField.Equals(value) != true))
                {
                    this.PayorCityIsEditableField = value;
                    this.RaisePropertyChanged("PayorCityIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorCountry
        {
            get
            {
                return this.PayorCountryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorCountryField, value) != true))
                {
                    this.PayorCountryField = value;
                    this.RaisePropertyChanged("PayorCountry");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorCountryIsEditable
        {
            get
            {
                return this.PayorCountryIsEditableField;
            }
            set
            {
                if ((this.PayorCountryIsEditableField.Equals(value) != true))
                {
                    this.PayorCountryIsEditableField = value;
                    this.RaisePropertyChanged("PayorCountryIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorEmailAddress
        {
            get
            {
                return this.PayorEmailAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorEmailAddressField, value) != true))
                {
                    this.PayorEmailAddressField = value;
                    this.RaisePropertyChanged("PayorEmailAddress");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorEmailAddressIsEditable
        {
            get
            {
                return this.PayorEmailAddressIsEditableField;
            }
            set
            {
                if ((this.PayorEmailAddressIsEditableField.Equals(value) != true))
                {
                    this.PayorEmailAddressIsEditableField = value;
                    this.RaisePropertyChanged("PayorEmailAddressIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorFirstName
        {
            get
            {
                return this.PayorFirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorFirstNameField, value) != true))
                {
                    this.PayorFirstNameField = value;
                    this.RaisePropertyChanged("PayorFirstName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorFirstNameIsEditable
        {
            get
            {
                return this.PayorFirstNameIsEditableField;
            }
            set
            {
                if ((this.PayorFirstNameIsEditableField.Equals(value) != true))
                {
                    this.PayorFirstNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorFirstNameIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID1
        {
            get
            {
                return this.PayorID1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorID1Field, value) != true))
                {
                    this.PayorID1Field = value;
                    this.RaisePropertyChanged("PayorID1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorID1IsEditable
        {
            get
            {
                return this.PayorID1IsEditableField;
            }
            set
            {
                if ((this.PayorID1IsEditableField.Equals(value) != true))
                {
                    this.PayorID1IsEditableField = value;
                    this.RaisePropertyChanged("PayorID1IsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID2
        {
            get
            {
                return this.PayorID2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorID2Field, value) != true))
                {
                    this.PayorID2Field = value;
                    this.RaisePropertyChanged("PayorID2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorID2IsEditable
        {
            get
            {
                return this.PayorID2IsEditableField;
            }
            set
            {
                if ((this.PayorID2IsEditableField.Equals(value) != true))
                {
                    this.PayorID2IsEditableField = value;
                    this.RaisePropertyChanged("PayorID2IsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID3
        {
            get
            {
                return this.PayorID3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorID3Field, value) != true))
                {
                    this.PayorID3Field = value;
                    this.RaisePropertyChanged("PayorID3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorID3IsEditable
        {
            get
            {
                return this.PayorID3IsEditableField;
            }
            set
            {
                if ((this.PayorID3IsEditableField.Equals(value) != true))
                {
                    this.PayorID3IsEditableField = value;
                    this.RaisePropertyChanged("PayorID3IsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorID4
        {
            get
            {
                return this.PayorID4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorID4Field, value) != true))
                {
                    this.PayorID4Field = value;
                    this.RaisePropertyChanged("PayorID4");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorID4IsEditable
        {
            get
            {
                return this.PayorID4IsEditableField;
            }
            set
            {
                if ((this.PayorID4IsEditableField.Equals(value) != true))
                {
                    this.PayorID4IsEditableField = value;
                    this.RaisePropertyChanged("PayorID4IsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorLastName
        {
            get
            {
                return this.PayorLastNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorLastNameField, value) != true))
                {
                    this.PayorLastNameField = value;
                    this.RaisePropertyChanged("PayorLastName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorLastNameIsEditable
        {
            get
            {
                return this.PayorLastNameIsEditableField;
            }
            set
            {
                if ((this.PayorLastNameIsEditableField.Equals(value) != true))
                {
                    this.PayorLastNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorLastNameIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorMiddleName
        {
            get
            {
                return this.PayorMiddleNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorMiddleNameField, value) != true))
                {
                    this.PayorMiddleNameField = value;
                    this.RaisePropertyChanged("PayorMiddleName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorMiddleNameIsEditable
        {
            get
            {
                return this.PayorMiddleNameIsEditableField;
            }
            set
            {
                if ((this.PayorMiddleNameIsEditableField.Equals(value) != true))
                {
                    this.PayorMiddleNameIsEditableField = value;
                    this.RaisePropertyChanged("PayorMiddleNameIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPhoneNumber
        {
            get
            {
                return this.PayorPhoneNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorPhoneNumberField, value) != true))
                {
                    this.PayorPhoneNumberField = value;
                    this.RaisePropertyChanged("PayorPhoneNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorPhoneNumberIsEditable
        {
            get
            {
                return this.PayorPhoneNumberIsEditableField;
            }
            set
            {
                if ((this.PayorPhoneNumberIsEditableField.Equals(value) != true))
                {
                    this.PayorPhoneNumberIsEditableField = value;
                    this.RaisePropertyChanged("PayorPhoneNumberIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPhoneNumberRegionCode
        {
            get
            {
                return this.PayorPhoneNumberRegionCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorPhoneNumberRegionCodeField, value) != true))
                {
                    this.PayorPhoneNumberRegionCodeField = value;
                    this.RaisePropertyChanged("PayorPhoneNumberRegionCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorPostalCode
        {
            get
            {
                return this.PayorPostalCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorPostalCodeField, value) != true))
                {
                    this.PayorPostalCodeField = value;
                    this.RaisePropertyChanged("PayorPostalCode");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorPostalCodeIsEditable
        {
            get
            {
                return this.PayorPostalCodeIsEditableField;
            }
            set
            {
                if ((this.PayorPostalCodeIsEditableField.Equals(value) != true))
                {
                    this.PayorPostalCodeIsEditableField = value;
                    this.RaisePropertyChanged("PayorPostalCodeIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorRelationshipToObligor
        {
            get
            {
                return this.PayorRelationshipToObligorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorRelationshipToObligorField, value) != true))
                {
                    this.PayorRelationshipToObligorField = value;
                    this.RaisePropertyChanged("PayorRelationshipToObligor");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorRelationshipToObligorIsEditable
        {
            get
            {
                return this.PayorRelationshipToObligorIsEditableField;
            }
            set
            {
                if ((this.PayorRelationshipToObligorIsEditableField.Equals(value) != true))
                {
                    this.PayorRelationshipToObligorIsEditableField = value;
                    this.RaisePropertyChanged("PayorRelationshipToObligorIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PayorState
        {
            get
            {
                return this.PayorStateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PayorStateField, value) != true))
                {
                    this.PayorStateField = value;
                    this.RaisePropertyChanged("PayorState");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PayorStateIsEditable
        {
            get
            {
                return this.PayorStateIsEditableField;
            }
            set
            {
                if ((this.PayorStateIsEditableField.Equals(value) != true))
                {
                    this.PayorStateIsEditableField = value;
                    this.RaisePropertyChanged("PayorStateIsEditable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnURL
        {
            get
            {
                return this.ReturnURLField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReturnURLField, value) != true))
                {
                    this.ReturnURLField = value;
                    this.RaisePropertyChanged("ReturnURL");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipToPayment
        {
            get
            {
                return this.SkipToPaymentField;
            }
            set
            {
                if ((this.SkipToPaymentField.Equals(value) != true))
                {
                    this.SkipToPaymentField = value;
                    this.RaisePropertyChanged("SkipToPayment");
                }
            }
        }
    }
}
