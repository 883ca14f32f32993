using System;

using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillDataElements", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class BillDataElements : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement1Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement2Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement3Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement4Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement5Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement6Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement7Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement8Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BillDataElement DataElement9Field;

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
        public BillDataElement DataElement1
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
        public BillDataElement DataElement2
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
        public BillDataElement DataElement3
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
        public BillDataElement DataElement4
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
        public BillDataElement DataElement5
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
        public BillDataElement DataElement6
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
        public BillDataElement DataElement7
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
        public BillDataElement DataElement8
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
        public BillDataElement DataElement9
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
}
