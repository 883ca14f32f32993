using System;

using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillImage", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class BillImage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DetectedMIMETypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] FileContentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private float SizeInMBField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DetectedMIMEType
        {
            get
            {
                return this.DetectedMIMETypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DetectedMIMETypeField, value) != true))
                {
                    this.DetectedMIMETypeField = value;
                    this.RaisePropertyChanged("DetectedMIMEType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileContent
        {
            get
            {
                return this.FileContentField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FileContentField, value) != true))
                {
                    this.FileContentField = value;
                    this.RaisePropertyChanged("FileContent");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public float SizeInMB
        {
            get
            {
                return this.SizeInMBField;
            }
            set
            {
                if ((this.SizeInMBField.Equals(value) != true))
                {
                    this.SizeInMBField = value;
                    this.RaisePropertyChanged("SizeInMB");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "OptionalBillAmounts", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class OptionalBillAmounts : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount1Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount2Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount3Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount4Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount5Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount6Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount7Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount8Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.OptionalBillAmount OptionalAmount9Field;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount1
        {
            get
            {
                return this.OptionalAmount1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount1Field, value) != true))
                {
                    this.OptionalAmount1Field = value;
                    this.RaisePropertyChanged("OptionalAmount1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount2
        {
            get
            {
                return this.OptionalAmount2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount2Field, value) != true))
                {
                    this.OptionalAmount2Field = value;
                    this.RaisePropertyChanged("OptionalAmount2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount3
        {
            get
            {
                return this.OptionalAmount3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount3Field, value) != true))
                {
                    this.OptionalAmount3Field = value;
                    this.RaisePropertyChanged("OptionalAmount3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount4
        {
            get
            {
                return this.OptionalAmount4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount4Field, value) != true))
                {
                    this.OptionalAmount4Field = value;
                    this.RaisePropertyChanged("OptionalAmount4");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount5
        {
            get
            {
                return this.OptionalAmount5Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount5Field, value) != true))
                {
                    this.OptionalAmount5Field = value;
                    this.RaisePropertyChanged("OptionalAmount5");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount6
        {
            get
            {
                return this.OptionalAmount6Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount6Field, value) != true))
                {
                    this.OptionalAmount6Field = value;
                    this.RaisePropertyChanged("OptionalAmount6");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount7
        {
            get
            {
                return this.OptionalAmount7Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount7Field, value) != true))
                {
                    this.OptionalAmount7Field = value;
                    this.RaisePropertyChanged("OptionalAmount7");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount8
        {
            get
            {
                return this.OptionalAmount8Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount8Field, value) != true))
                {
                    this.OptionalAmount8Field = value;
                    this.RaisePropertyChanged("OptionalAmount8");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OptionalBillAmount OptionalAmount9
        {
            get
            {
                return this.OptionalAmount9Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalAmount9Field, value) != true))
                {
                    this.OptionalAmount9Field = value;
                    this.RaisePropertyChanged("OptionalAmount9");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillTransactionRecord", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class BillTransactionRecord : TxObjects.Heartland.BillTransaction
    {

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillTypeLabels BillTypeLabelsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement1Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement2Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement3Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement4Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement5Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement6Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement7Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement8Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataElement9Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NetAmountToApplyToBillField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public BillTypeLabels BillTypeLabels
        {
            get
            {
                return this.BillTypeLabelsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillTypeLabelsField, value) != true))
                {
                    this.BillTypeLabelsField = value;
                    this.RaisePropertyChanged("BillTypeLabels");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement1
        {
            get
            {
                return this.DataElement1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement1Field, value) != true))
                {
                    this.DataElement1Field = value;
                    this.RaisePropertyChanged("DataElement1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement2
        {
            get
            {
                return this.DataElement2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement2Field, value) != true))
                {
                    this.DataElement2Field = value;
                    this.RaisePropertyChanged("DataElement2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement3
        {
            get
            {
                return this.DataElement3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement3Field, value) != true))
                {
                    this.DataElement3Field = value;
                    this.RaisePropertyChanged("DataElement3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement4
        {
            get
            {
                return this.DataElement4Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement4Field, value) != true))
                {
                    this.DataElement4Field = value;
                    this.RaisePropertyChanged("DataElement4");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement5
        {
            get
            {
                return this.DataElement5Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement5Field, value) != true))
                {
                    this.DataElement5Field = value;
                    this.RaisePropertyChanged("DataElement5");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement6
        {
            get
            {
                return this.DataElement6Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement6Field, value) != true))
                {
                    this.DataElement6Field = value;
                    this.RaisePropertyChanged("DataElement6");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement7
        {
            get
            {
                return this.DataElement7Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement7Field, value) != true))
                {
                    this.DataElement7Field = value;
                    this.RaisePropertyChanged("DataElement7");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement8
        {
            get
            {
                return this.DataElement8Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement8Field, value) != true))
                {
                    this.DataElement8Field = value;
                    this.RaisePropertyChanged("DataElement8");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataElement9
        {
            get
            {
                return this.DataElement9Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataElement9Field, value) != true))
                {
                    this.DataElement9Field = value;
                    this.RaisePropertyChanged("DataElement9");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NetAmountToApplyToBill
        {
            get
            {
                return this.NetAmountToApplyToBillField;
            }
            set
            {
                if ((this.NetAmountToApplyToBillField.Equals(value) != true))
                {
                    this.NetAmountToApplyToBillField = value;
                    this.RaisePropertyChanged("NetAmountToApplyToBill");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ReversalBillTransaction", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class ReversalBillTransaction : TxObjects.Heartland.BillIdentifier
    {

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountToReverseField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmountToReverse
        {
            get
            {
                return this.AmountToReverseField;
            }
            set
            {
                if ((this.AmountToReverseField.Equals(value) != true))
                {
                    this.AmountToReverseField = value;
                    this.RaisePropertyChanged("AmountToReverse");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillIdentifierWithLabels", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class BillIdentifierWithLabels : TxObjects.Heartland.BillIdentifier
    {

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID1LabelField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID2LabelField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID3LabelField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID4LabelField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ID1Label
        {
            get
            {
                return this.ID1LabelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ID1LabelField, value) != true))
                {
                    this.ID1LabelField = value;
                    this.RaisePropertyChanged("ID1Label");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ID2Label
        {
            get
            {
                return this.ID2LabelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ID2LabelField, value) != true))
                {
                    this.ID2LabelField = value;
                    this.RaisePropertyChanged("ID2Label");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ID3Label
        {
            get
            {
                return this.ID3LabelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ID3LabelField, value) != true))
                {
                    this.ID3LabelField = value;
                    this.RaisePropertyChanged("ID3Label");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ID4Label
        {
            get
            {
                return this.ID4LabelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ID4LabelField, value) != true))
                {
                    this.ID4LabelField = value;
                    this.RaisePropertyChanged("ID4Label");
                }
            }
        }
    }
}
