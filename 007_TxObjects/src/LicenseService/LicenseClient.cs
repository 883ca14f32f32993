#pragma warning disable 1591

namespace TxObjects.LicenseService {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMessage", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseUpdateRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseRequest))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseUpdateSuccess))]
    [global::System.SerializableAttribute()]
    public partial class ClientMessage : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The KnownType list on ClientMessage lets the data contract serializer read and write a
        /// LicenseRequest, LicenseUpdateRequest or LicenseUpdateSuccess wherever a ClientMessage is
        /// declared. A new subclass needs its own KnownType entry or it will not round-trip. This
        /// field stores members that arrive without a matching DataMember so they are written back
        /// out unchanged. NonSerialized leaves it out of binary serialization, so only the data
        /// contract path carries those extra members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field and
        /// leave it at its default, here null. Every data field in these types carries the same
        /// attribute, so each may legitimately be missing from an incoming stream.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientVersionField;
        
        /// <summary>
        /// Keyed by string, with each value a full Company contract that is serialized inside the
        /// message. Its setter compares references only.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.Dictionary<string, Company> CompaniesField;
        
        /// <summary>
        /// The data contract serializer writes a byte array as base64 text, so the bytes travel
        /// unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] CustomerSiteIdentityField;
        
        /// <summary>
        /// Compared by reference in its setter like CustomerSiteIdentity. Overwriting bytes inside
        /// the array already held raises no notification; only assigning a different array does.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] IVField;
        
        /// <summary>
        /// The DataTable travels as one member of the message, so the receiver gets a separate
        /// table object, not the sender's instance.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Data.DataTable LicenseTableField;
        
        /// <summary>
        /// Nested contract that serializes with its own ExtensionData and change events,
        /// independent of this message's.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SqlServerInfo SqlServerInfoField;
        
        /// <summary>
        /// Required by IExtensibleDataObject; the serializer fills it on read and reads it on
        /// write. Browsable(false) hides it from property grids. Unlike the data properties, its
        /// setter raises no PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientVersion {
            get {
                return this.ClientVersionField;
            }
            set {
                // Reference comparison: assigning the same string instance does nothing, while
                // assigning a different instance with equal text still stores it and raises
                // PropertyChanged.
                if ((object.ReferenceEquals(this.ClientVersionField, value) != true)) {
                    this.ClientVersionField = value;
                    this.RaisePropertyChanged("ClientVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.Dictionary<string, Company> Companies {
            get {
                return this.CompaniesField;
            }
            set {
                // Only the reference is checked, so adding, removing or replacing entries in the
                // current dictionary raises no event. Listeners are told only when a different
                // dictionary object is assigned.
                if ((object.ReferenceEquals(this.CompaniesField, value) != true)) {
                    this.CompaniesField = value;
                    this.RaisePropertyChanged("Companies");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CustomerSiteIdentity {
            get {
                return this.CustomerSiteIdentityField;
            }
            set {
                // Assigning null while the field is already null is a no-op, because
                // ReferenceEquals treats two nulls as equal.
                if ((object.ReferenceEquals(this.CustomerSiteIdentityField, value) != true)) {
                    this.CustomerSiteIdentityField = value;
                    this.RaisePropertyChanged("CustomerSiteIdentity");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] IV {
            get {
                return this.IVField;
            }
            set {
                if ((object.ReferenceEquals(this.IVField, value) != true)) {
                    this.IVField = value;
                    this.RaisePropertyChanged("IV");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.DataTable LicenseTable {
            get {
                return this.LicenseTableField;
            }
            set {
                // Replacing the table raises LicenseTable. Edits to rows or columns of the table
                // already held do not pass through this setter and raise nothing here.
                if ((object.ReferenceEquals(this.LicenseTableField, value) != true)) {
                    this.LicenseTableField = value;
                    this.RaisePropertyChanged("LicenseTable");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SqlServerInfo SqlServerInfo {
            get {
                return this.SqlServerInfoField;
            }
            set {
                // Swapping in another SqlServerInfo raises SqlServerInfo on this message. Changing
                // a property on the nested object raises that object's own event, not this one.
                if ((object.ReferenceEquals(this.SqlServerInfoField, value) != true)) {
                    this.SqlServerInfoField = value;
                    this.RaisePropertyChanged("SqlServerInfo");
                }
            }
        }
        
        /// <summary>
        /// Raised after a setter has stored a changed value, so a handler that reads the property
        /// sees the new value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local first. A handler removed on another thread between
            // the null check and the call then cannot cause a null reference. With no subscribers
            // nothing happens.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SqlServerInfo", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class SqlServerInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// SqlServerInfo holds four strings about a database server. It has its own extension data
        /// store, reference-compared setters and change event, all separate from ClientMessage's.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InstanceNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MachineNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductVersionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InstanceName {
            get {
                return this.InstanceNameField;
            }
            set {
                // Same reference rule as the ClientMessage strings: an equal but distinct string
                // still counts as a change.
                if ((object.ReferenceEquals(this.InstanceNameField, value) != true)) {
                    this.InstanceNameField = value;
                    this.RaisePropertyChanged("InstanceName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName {
            get {
                return this.MachineNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MachineNameField, value) != true)) {
                    this.MachineNameField = value;
                    this.RaisePropertyChanged("MachineName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductVersion {
            get {
                return this.ProductVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductVersionField, value) != true)) {
                    this.ProductVersionField = value;
                    this.RaisePropertyChanged("ProductVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Each standalone contract class has its own copy of this helper and event. The
        /// ClientMessage subclasses reuse the base one, which is why it is protected rather than
        /// private.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LicenseRequest", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class LicenseRequest : ClientMessage {
        
        /// <summary>
        /// LicenseRequest adds four strings to the inherited ClientMessage members. It declares no
        /// ExtensionData or event of its own, so its setters call the base RaisePropertyChanged and
        /// unknown members land in the base store.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerNoteField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseKeyValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerNote {
            get {
                return this.CustomerNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerNoteField, value) != true)) {
                    this.CustomerNoteField = value;
                    this.RaisePropertyChanged("CustomerNote");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseKeyValue {
            get {
                return this.LicenseKeyValueField;
            }
            set {
                // The key text is stored and passed on as given; nothing in this type checks its
                // format or length.
                if ((object.ReferenceEquals(this.LicenseKeyValueField, value) != true)) {
                    this.LicenseKeyValueField = value;
                    this.RaisePropertyChanged("LicenseKeyValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseType {
            get {
                return this.LicenseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseTypeField, value) != true)) {
                    this.LicenseTypeField = value;
                    this.RaisePropertyChanged("LicenseType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                // This UserName is a separate property from the one on LicenseUpdateSuccess. The
                // two subclasses share no user name member, so code reading a ClientMessage must
                // know which subclass it holds.
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LicenseUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class LicenseUpdateRequest : ClientMessage {
        
        /// <summary>
        /// LicenseUpdateRequest adds one int. As a value type it starts at 0, and binary
        /// deserialization of a stream without this field also leaves 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MelterenIdentityField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MelterenIdentity {
            get {
                return this.MelterenIdentityField;
            }
            set {
                // Value types use Equals instead of reference comparison. Setting 5 when the field
                // already holds 5 raises nothing; setting 6 stores it and raises MelterenIdentity
                // once.
                if ((this.MelterenIdentityField.Equals(value) != true)) {
                    this.MelterenIdentityField = value;
                    this.RaisePropertyChanged("MelterenIdentity");
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LicenseUpdateSuccess", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class LicenseUpdateSuccess : ClientMessage {
        
        /// <summary>
        /// LicenseUpdateSuccess adds an int array and a user name. The array setter compares
        /// references, like the byte arrays in the base class, so changing elements in place goes
        /// unreported.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] UpdatedKeysField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int[] UpdatedKeys {
            get {
                return this.UpdatedKeysField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdatedKeysField, value) != true)) {
                    this.UpdatedKeysField = value;
                    this.RaisePropertyChanged("UpdatedKeys");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                // Same reference rule as the other string setters; assigning null over a non-null
                // name stores null and raises UserName.
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Company", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class Company : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Company is the value type of ClientMessage.Companies. It keeps its own extension data
        /// store and change event, so listeners on a message are not told when a company inside its
        /// dictionary changes.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyAddressField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyCodeField;
        
        /// <summary>
        /// String-to-int dictionary, compared by reference in its setter like Companies, so
        /// in-place edits raise no event.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.Dictionary<string, int> CompanyInformaionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        /// <summary>
        /// The five bool fields start false, and binary deserialization of a stream missing one
        /// leaves it false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HaulITField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MaintainITField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NationalCompanyField;
        
        /// <summary>
        /// SiteNumber starts at 0 and uses value comparison in its setter.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SiteNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TestCompanyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WeightITField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyAddress {
            get {
                return this.CompanyAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyAddressField, value) != true)) {
                    this.CompanyAddressField = value;
                    this.RaisePropertyChanged("CompanyAddress");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyCode {
            get {
                return this.CompanyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyCodeField, value) != true)) {
                    this.CompanyCodeField = value;
                    this.RaisePropertyChanged("CompanyCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.Dictionary<string, int> CompanyInformaion {
            get {
                return this.CompanyInformaionField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyInformaionField, value) != true)) {
                    this.CompanyInformaionField = value;
                    this.RaisePropertyChanged("CompanyInformaion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HaulIT {
            get {
                return this.HaulITField;
            }
            set {
                // Bools use Equals, so assigning true over true raises nothing, while a real flip
                // raises HaulIT once.
                if ((this.HaulITField.Equals(value) != true)) {
                    this.HaulITField = value;
                    this.RaisePropertyChanged("HaulIT");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool MaintainIT {
            get {
                return this.MaintainITField;
            }
            set {
                if ((this.MaintainITField.Equals(value) != true)) {
                    this.MaintainITField = value;
                    this.RaisePropertyChanged("MaintainIT");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool NationalCompany {
            get {
                return this.NationalCompanyField;
            }
            set {
                if ((this.NationalCompanyField.Equals(value) != true)) {
                    this.NationalCompanyField = value;
                    this.RaisePropertyChanged("NationalCompany");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SiteNumber {
            get {
                return this.SiteNumberField;
            }
            set {
                // Setting SiteNumber to its current value, for example 0 on a fresh Company,
                // raises no event.
                if ((this.SiteNumberField.Equals(value) != true)) {
                    this.SiteNumberField = value;
                    this.RaisePropertyChanged("SiteNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool TestCompany {
            get {
                return this.TestCompanyField;
            }
            set {
                if ((this.TestCompanyField.Equals(value) != true)) {
                    this.TestCompanyField = value;
                    this.RaisePropertyChanged("TestCompany");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool WeightIT {
            get {
                return this.WeightITField;
            }
            set {
                if ((this.WeightITField.Equals(value) != true)) {
                    this.WeightITField = value;
                    this.RaisePropertyChanged("WeightIT");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AccessFault", Namespace="http://schemas.datacontract.org/2004/07/WS_LicensingLibrary")]
    [global::System.SerializableAttribute()]
    public partial class AccessFault : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// AccessFault holds a single Message string, with the same extension data store,
        /// reference-compared setter and change event as the other standalone contracts.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                // Assigning a different string instance raises Message even when its text is equal
                // to the current one.
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The sender passed to every handler is this instance, and the argument carries
                // only the property name, not the old or new value.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
