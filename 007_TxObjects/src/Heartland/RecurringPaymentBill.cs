using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TxObjects.Heartland
{
    /// <summary>
    /// RecurringPaymentBill
    /// </summary>    
    [Serializable]
    [DataContract(Name = "RecurringPaymentBill", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class RecurringPaymentBill : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string BillTypeField;
        [OptionalField]
        private string CustomerEnteredElement1Field;
        [OptionalField]
        private string CustomerEnteredElement2Field;
        [OptionalField]
        private string CustomerEnteredElement3Field;
        [OptionalField]
        private string CustomerEnteredElement4Field;
        [OptionalField]
        private string CustomerEnteredElement5Field;
        [OptionalField]
        private string CustomerEnteredElement6Field;
        [OptionalField]
        private string CustomerEnteredElement7Field;
        [OptionalField]
        private string CustomerEnteredElement8Field;
        [OptionalField]
        private string CustomerEnteredElement9Field;
        [OptionalField]
        private string DataElement1Field;
        [OptionalField]
        private string DataElement2Field;
        [OptionalField]
        private string DataElement3Field;
        [OptionalField]
        private string DataElement4Field;
        [OptionalField]
        private string DataElement5Field;
        [OptionalField]
        private string DataElement6Field;
        [OptionalField]
        private string DataElement7Field;
        [OptionalField]
        private string DataElement8Field;
        [OptionalField]
        private string DataElement9Field;
        [OptionalField]
        private string ID1Field;
        [OptionalField]
        private string ID2Field;
        [OptionalField]
        private string ID3Field;
        [OptionalField]
        private string ID4Field;
        [OptionalField]
        private string ObligorAddressField;
        [OptionalField]
        private string ObligorCityField;
        [OptionalField]
        private string ObligorCountryField;
        [OptionalField]
        private string ObligorEmailAddressField;
        [OptionalField]
        private string ObligorFirstNameField;
        [OptionalField]
        private string ObligorLastNameField;
        [OptionalField]
        private string ObligorMiddleNameField;
        [OptionalField]
        private string ObligorPhoneNumberField;
        [OptionalField]
        private string ObligorPhoneNumberRegionCodeField;
        [OptionalField]
        private string ObligorPostalCodeField;
        [OptionalField]
        private string ObligorStateField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string BillType
        {
            get { return BillTypeField; }
            set
            {
                if (!ReferenceEquals(BillTypeField, value))
                {
                    BillTypeField = value;
                    RaisePropertyChanged("BillType");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement1
        {
            get { return CustomerEnteredElement1Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement1Field, value))
                {
                    CustomerEnteredElement1Field = value;
                    RaisePropertyChanged("CustomerEnteredElement1");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement2
        {
            get { return CustomerEnteredElement2Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement2Field, value))
                {
                    CustomerEnteredElement2Field = value;
                    RaisePropertyChanged("CustomerEnteredElement2");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement3
        {
            get { return CustomerEnteredElement3Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement3Field, value))
                {
                    CustomerEnteredElement3Field = value;
                    RaisePropertyChanged("CustomerEnteredElement3");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement4
        {
            get { return CustomerEnteredElement4Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement4Field, value))
                {
                    CustomerEnteredElement4Field = value;
                    RaisePropertyChanged("CustomerEnteredElement4");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement5
        {
            get { return CustomerEnteredElement5Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement5Field, value))
                {
                    CustomerEnteredElement5Field = value;
                    RaisePropertyChanged("CustomerEnteredElement5");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement6
        {
            get { return CustomerEnteredElement6Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement6Field, value))
                {
                    CustomerEnteredElement6Field = value;
                    RaisePropertyChanged("CustomerEnteredElement6");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement7
        {
            get { return CustomerEnteredElement7Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement7Field, value))
                {
                    CustomerEnteredElement7Field = value;
                    RaisePropertyChanged("CustomerEnteredElement7");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement8
        {
            get { return CustomerEnteredElement8Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement8Field, value))
                {
                    CustomerEnteredElement8Field = value;
                    RaisePropertyChanged("CustomerEnteredElement8");
                }
            }
        }

        [DataMember]
        public string CustomerEnteredElement9
        {
            get { return CustomerEnteredElement9Field; }
            set
            {
                if (!ReferenceEquals(CustomerEnteredElement9Field, value))
                {
                    CustomerEnteredElement9Field = value;
                    RaisePropertyChanged("CustomerEnteredElement9");
                }
            }
        }

        [DataMember]
        public string DataElement1
        {
            get { return DataElement1Field; }
            set
            {
                if (!ReferenceEquals(DataElement1Field, value))
                {
                    DataElement1Field = value;
                    RaisePropertyChanged("DataElement1");
                }
            }
        }

        [DataMember]
        public string DataElement2
        {
            get { return DataElement2Field; }
            set
            {
                if (!ReferenceEquals(DataElement2Field, value))
                {
                    DataElement2Field = value;
                    RaisePropertyChanged("DataElement2");
                }
            }
        }

        [DataMember]
        public string DataElement3
        {
            get { return DataElement3Field; }
            set
            {
                if (!ReferenceEquals(DataElement3Field, value))
                {
                    DataElement3Field = value;
                    RaisePropertyChanged("DataElement3");
                }
            }
        }

        [DataMember]
        public string DataElement4
        {
            get { return DataElement4Field; }
            set
            {
                if (!ReferenceEquals(DataElement4Field, value))
                {
                    DataElement4Field = value;
                    RaisePropertyChanged("DataElement4");
                }
            }
        }

        [DataMember]
        public string DataElement5
        {
            get { return DataElement5Field; }
            set
            {
                if (!ReferenceEquals(DataElement5Field, value))
                {
                    DataElement5Field = value;
                    RaisePropertyChanged("DataElement5");
                }
            }
        }

        [DataMember]
        public string DataElement6
        {
            get { return DataElement6Field; }
            set
            {
                if (!ReferenceEquals(DataElement6Field, value))
                {
                    DataElement6Field = value;
                    RaisePropertyChanged("DataElement6");
                }
            }
        }

        [DataMember]
        public string DataElement7
        {
            get { return DataElement7Field; }
            set
            {
                if (!ReferenceEquals(DataElement7Field, value))
                {
                    DataElement7Field = value;
                    RaisePropertyChanged("DataElement7");
                }
            }
        }

        [DataMember]
        public string DataElement8
        {
            get { return DataElement8Field; }
            set
            {
                if (!ReferenceEquals(DataElement8Field, value))
                {
                    DataElement8Field = value;
                    RaisePropertyChanged("DataElement8");
                }
            }
        }

        [DataMember]
        public string DataElement9
        {
            get { return DataElement9Field; }
            set
            {
                if (!ReferenceEquals(DataElement9Field, value))
                {
                    DataElement9Field = value;
                    RaisePropertyChanged("DataElement9");
                }
            }
        }

        [DataMember]
        public string ID1
        {
            get { return ID1Field; }
            set
            {
                if (!ReferenceEquals(ID1Field, value))
                {
                    ID1Field = value;
                    RaisePropertyChanged("ID1");
                }
            }
        }

        [DataMember]
        public string ID2
        {
            get { return ID2Field; }
            set
            {
                if (!ReferenceEquals(ID2Field, value))
                {
                    ID2Field = value;
                    RaisePropertyChanged("ID2");
                }
            }
        }

        [DataMember]
        public string ID3
        {
            get { return ID3Field; }
            set
            {
                if (!ReferenceEquals(ID3Field, value))
                {
                    ID3Field = value;
                    RaisePropertyChanged("ID3");
                }
            }
        }

        [DataMember]
        public string ID4
        {
            get { return ID4Field; }
            set
            {
                if (!ReferenceEquals(ID4Field, value))
                {
                    ID4Field = value;
                    RaisePropertyChanged("ID4");
                }
            }
        }

        [DataMember]
        public string ObligorAddress
        {
            get { return ObligorAddressField; }
            set
            {
                if (!ReferenceEquals(ObligorAddressField, value))
                {
                    ObligorAddressField = value;
                    RaisePropertyChanged("ObligorAddress");
                }
            }
        }

        [DataMember]
        public string ObligorCity
        {
            get { return ObligorCityField; }
            set
            {
                if (!ReferenceEquals(ObligorCityField, value))
                {
                    ObligorCityField = value;
                    RaisePropertyChanged("ObligorCity");
                }
            }
        }

        [DataMember]
        public string ObligorCountry
        {
            get { return ObligorCountryField; }
            set
            {
                if (!ReferenceEquals(ObligorCountryField, value))
                {
                    ObligorCountryField = value;
                    RaisePropertyChanged("ObligorCountry");
                }
            }
        }

        [DataMember]
        public string ObligorEmailAddress
        {
            get { return ObligorEmailAddressField; }
            set
            {
                if (!ReferenceEquals(ObligorEmailAddressField, value))
                {
                    ObligorEmailAddressField = value;
                    RaisePropertyChanged("ObligorEmailAddress");
                }
            }
        }

        [DataMember]
        public string ObligorFirstName
        {
            get { return ObligorFirstNameField; }
            set
            {
                if (!ReferenceEquals(ObligorFirstNameField, value))
                {
                    ObligorFirstNameField = value;
                    RaisePropertyChanged("ObligorFirstName");
                }
            }
        }

        [DataMember]
        public string ObligorLastName
        {
            get { return ObligorLastNameField; }
            set
            {
                if (!ReferenceEquals(ObligorLastNameField, value))
                {
                    ObligorLastNameField = value;
                    RaisePropertyChanged("ObligorLastName");
                }
            }
        }

        [DataMember]
        public string ObligorMiddleName
        {
            get { return ObligorMiddleNameField; }
            set
            {
                if (!ReferenceEquals(ObligorMiddleNameField, value))
                {
                    ObligorMiddleNameField = value;
                    RaisePropertyChanged("ObligorMiddleName");
                }
            }
        }

        [DataMember]
        public string ObligorPhoneNumber
        {
            get { return ObligorPhoneNumberField; }
            set
            {
                if (!ReferenceEquals(ObligorPhoneNumberField, value))
                {
                    ObligorPhoneNumberField = value;
                    RaisePropertyChanged("ObligorPhoneNumber");
                }
            }
        }

        [DataMember]
        public string ObligorPhoneNumberRegionCode
        {
            get { return ObligorPhoneNumberRegionCodeField; }
            set
            {
                if (!ReferenceEquals(ObligorPhoneNumberRegionCodeField, value))
                {
                    ObligorPhoneNumberRegionCodeField = value;
                    RaisePropertyChanged("ObligorPhoneNumberRegionCode");
                }
            }
        }

        [DataMember]
        public string ObligorPostalCode
        {
            get { return ObligorPostalCodeField; }
            set
            {
                if (!ReferenceEquals(ObligorPostalCodeField, value))
                {
                    ObligorPostalCodeField = value;
                    RaisePropertyChanged("ObligorPostalCode");
                }
            }
        }

        [DataMember]
        public string ObligorState
        {
            get { return ObligorStateField; }
            set
            {
                if (!ReferenceEquals(ObligorStateField, value))
                {
                    ObligorStateField = value;
                    RaisePropertyChanged("ObligorState");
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
