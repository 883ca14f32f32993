namespace TxObjects.Heartland
{
    using System.Runtime.Serialization;
    using System;
    using System.Data.SqlTypes;
    using System.ComponentModel;
    
    /// <summary>
    /// Class to represent a single, collected payment transaction.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Transaction", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [KnownTypeAttribute(typeof(TransactionRecordWithAuthorizations))]
    [KnownTypeAttribute(typeof(ReversalTransactionRecordWithReversalAuthorizations))]
    [KnownTypeAttribute(typeof(TransactionRecord))]
    public class Transaction : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FeeAmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantInvoiceNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantPONumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantTransactionDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MerchantTransactionIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorAddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorBusinessNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorCountryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorEmailAddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorFirstNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorID4Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorLastNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorMiddleNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPhoneNumberRegionCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorPostalCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorRelationshipToObligorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorStateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ReferenceTransactionIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TransactionDateField;

        [System.ComponentModel.Browsable(false)]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount
        {
            get
            {
                return this.AmountField;
            }
            set
            {
                if ((this.AmountField.Equals(value) != true))
                {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FeeAmount
        {
            get
            {
                return this.FeeAmountField;
            }
            set
            {
                if ((this.FeeAmountField.Equals(value) != true))
                {
                    this.FeeAmountField = value;
                    this.RaisePropertyChanged("FeeAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantInvoiceNumber
        {
            get
            {
                return this.MerchantInvoiceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantInvoiceNumberField, value) != true))
                {
                    this.MerchantInvoiceNumberField = value;
                    this.RaisePropertyChanged("MerchantInvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MerchantName
        {
            get
            {
                return this.MerchantNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantNameField, value) != true))
                {
                    this.MerchantNameField = value;
                    this.RaisePropertyChanged("MerchantName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantPONumber
        {
            get
            {
                return this.MerchantPONumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantPONumberField, value) != true))
                {
                    this.MerchantPONumberField = value;
                    this.RaisePropertyChanged("MerchantPONumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantTransactionDescription
        {
            get
            {
                return this.MerchantTransactionDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantTransactionDescriptionField, value) != true))
                {
                    this.MerchantTransactionDescriptionField = value;
                    this.RaisePropertyChanged("MerchantTransactionDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantTransactionID
        {
            get
            {
                return this.MerchantTransactionIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantTransactionIDField, value) != true))
                {
                    this.MerchantTransactionIDField = value;
                    this.RaisePropertyChanged("MerchantTransactionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ReferenceTransactionID
        {
            get
            {
                return this.ReferenceTransactionIDField;
            }
            set
            {
                if ((this.ReferenceTransactionIDField.Equals(value) != true))
                {
                    this.ReferenceTransactionIDField = value;
                    this.RaisePropertyChanged("ReferenceTransactionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TransactionDate
        {
            get
            {
                return this.TransactionDateField;
            }
            set
            {
                if ((this.TransactionDateField.Equals(value) != true))
                {
                    this.TransactionDateField = value;
                    this.RaisePropertyChanged("TransactionDate");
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

    /// <summary>
    /// Class to represent a single payment authorization.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Authorization", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [KnownTypeAttribute(typeof(ReversalAuthorizationRecord))]
    [KnownTypeAttribute(typeof(AuthorizationRecord))]
    [KnownTypeAttribute(typeof(PreAuthorization))]
    public class Authorization : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardHolderData AccountDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddToBatchReferenceNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthorizationType AuthorizationTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResultCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvsResultTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CardEntryMethod CardEntryMethodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResultCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CvvResultTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationCryptogramField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationCryptogramTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvApplicationNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvCardholderVerificationMethodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmvIssuerResponseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmvCardholderVerificationSignatureRequired EmvSignatureRequiredField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Gateway GatewayField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GatewayBatchIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GatewayDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaskedAccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaskedRoutingNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PaymentMethod PaymentMethodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ReferenceAuthorizationIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoutingNumberField;
        
        [System.ComponentModel.Browsable(false)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public CardHolderData AccountData
        {
            get
            {
                return this.AccountDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AccountDataField, value) != true))
                {
                    this.AccountDataField = value;
                    this.RaisePropertyChanged("AccountData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddToBatchReferenceNumber
        {
            get
            {
                return this.AddToBatchReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AddToBatchReferenceNumberField, value) != true))
                {
                    this.AddToBatchReferenceNumberField = value;
                    this.RaisePropertyChanged("AddToBatchReferenceNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount
        {
            get
            {
                return this.AmountField;
            }
            set
            {
                if ((this.AmountField.Equals(value) != true))
                {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthCode
        {
            get
            {
                return this.AuthCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AuthCodeField, value) != true))
                {
                    this.AuthCodeField = value;
                    this.RaisePropertyChanged("AuthCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthorizationType AuthorizationType
        {
            get
            {
                return this.AuthorizationTypeField;
            }
            set
            {
                if ((this.AuthorizationTypeField.Equals(value) != true))
                {
                    this.AuthorizationTypeField = value;
                    this.RaisePropertyChanged("AuthorizationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AvsResultCode
        {
            get
            {
                return this.AvsResultCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AvsResultCodeField, value) != true))
                {
                    this.AvsResultCodeField = value;
                    this.RaisePropertyChanged("AvsResultCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AvsResultText
        {
            get
            {
                return this.AvsResultTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AvsResultTextField, value) != true))
                {
                    this.AvsResultTextField = value;
                    this.RaisePropertyChanged("AvsResultText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public CardEntryMethod CardEntryMethod
        {
            get
            {
                return this.CardEntryMethodField;
            }
            set
            {
                if ((this.CardEntryMethodField.Equals(value) != true))
                {
                    this.CardEntryMethodField = value;
                    this.RaisePropertyChanged("CardEntryMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CvvResultCode
        {
            get
            {
                return this.CvvResultCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CvvResultCodeField, value) != true))
                {
                    this.CvvResultCodeField = value;
                    this.RaisePropertyChanged("CvvResultCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CvvResultText
        {
            get
            {
                return this.CvvResultTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CvvResultTextField, value) != true))
                {
                    this.CvvResultTextField = value;
                    this.RaisePropertyChanged("CvvResultText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvApplicationCryptogram
        {
            get
            {
                return this.EmvApplicationCryptogramField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvApplicationCryptogramField, value) != true))
                {
                    this.EmvApplicationCryptogramField = value;
                    this.RaisePropertyChanged("EmvApplicationCryptogram");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvApplicationCryptogramType
        {
            get
            {
                return this.EmvApplicationCryptogramTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvApplicationCryptogramTypeField, value) != true))
                {
                    this.EmvApplicationCryptogramTypeField = value;
                    this.RaisePropertyChanged("EmvApplicationCryptogramType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvApplicationID
        {
            get
            {
                return this.EmvApplicationIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvApplicationIDField, value) != true))
                {
                    this.EmvApplicationIDField = value;
                    this.RaisePropertyChanged("EmvApplicationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvApplicationName
        {
            get
            {
                return this.EmvApplicationNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvApplicationNameField, value) != true))
                {
                    this.EmvApplicationNameField = value;
                    this.RaisePropertyChanged("EmvApplicationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvCardholderVerificationMethod
        {
            get
            {
                return this.EmvCardholderVerificationMethodField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvCardholderVerificationMethodField, value) != true))
                {
                    this.EmvCardholderVerificationMethodField = value;
                    this.RaisePropertyChanged("EmvCardholderVerificationMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EmvIssuerResponse
        {
            get
            {
                return this.EmvIssuerResponseField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvIssuerResponseField, value) != true))
                {
                    this.EmvIssuerResponseField = value;
                    this.RaisePropertyChanged("EmvIssuerResponse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EmvCardholderVerificationSignatureRequired EmvSignatureRequired
        {
            get
            {
                return this.EmvSignatureRequiredField;
            }
            set
            {
                if ((this.EmvSignatureRequiredField.Equals(value) != true))
                {
                    this.EmvSignatureRequiredField = value;
                    this.RaisePropertyChanged("EmvSignatureRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Gateway Gateway
        {
            get
            {
                return this.GatewayField;
            }
            set
            {
                if ((this.GatewayField.Equals(value) != true))
                {
                    this.GatewayField = value;
                    this.RaisePropertyChanged("Gateway");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GatewayBatchID
        {
            get
            {
                return this.GatewayBatchIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GatewayBatchIDField, value) != true))
                {
                    this.GatewayBatchIDField = value;
                    this.RaisePropertyChanged("GatewayBatchID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GatewayDescription
        {
            get
            {
                return this.GatewayDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GatewayDescriptionField, value) != true))
                {
                    this.GatewayDescriptionField = value;
                    this.RaisePropertyChanged("GatewayDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaskedAccountNumber
        {
            get
            {
                return this.MaskedAccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MaskedAccountNumberField, value) != true))
                {
                    this.MaskedAccountNumberField = value;
                    this.RaisePropertyChanged("MaskedAccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaskedRoutingNumber
        {
            get
            {
                return this.MaskedRoutingNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MaskedRoutingNumberField, value) != true))
                {
                    this.MaskedRoutingNumberField = value;
                    this.RaisePropertyChanged("MaskedRoutingNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PaymentMethod PaymentMethod
        {
            get
            {
                return this.PaymentMethodField;
            }
            set
            {
                if ((this.PaymentMethodField.Equals(value) != true))
                {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ReferenceAuthorizationID
        {
            get
            {
                return this.ReferenceAuthorizationIDField;
            }
            set
            {
                if ((this.ReferenceAuthorizationIDField.Equals(value) != true))
                {
                    this.ReferenceAuthorizationIDField = value;
                    this.RaisePropertyChanged("ReferenceAuthorizationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNumber
        {
            get
            {
                return this.ReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReferenceNumberField, value) != true))
                {
                    this.ReferenceNumberField = value;
                    this.RaisePropertyChanged("ReferenceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string RoutingNumber
        {
            get
            {
                return this.RoutingNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RoutingNumberField, value) != true))
                {
                    this.RoutingNumberField = value;
                    this.RaisePropertyChanged("RoutingNumber");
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
