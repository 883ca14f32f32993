namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReceiptResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetReceiptResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HtmlTemplateField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HtmlTemplate {
            get {
                return this.HtmlTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.HtmlTemplateField, value) != true)) {
                    this.HtmlTemplateField = value;
                    this.RaisePropertyChanged("HtmlTemplate");
                }
            }
        }
    }
    // end GetReceiptResponse

    /// <summary>
    /// [Service Response] Response containing return items.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetACHReturnsByDateResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetACHReturnsByDateResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHReturnRecord[] ReturnsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ACHReturnTotals SummaryTotalField;

        /// <summary>
        /// Returns list of return items.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHReturnRecord[] Returns {
            get {
                return this.ReturnsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnsField, value) != true)) {
                    this.ReturnsField = value;
                    this.RaisePropertyChanged("Returns");
                }
            }
        }

        /// <summary>
        /// Returns ACH return totals.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHReturnTotals SummaryTotal {
            get {
                return this.SummaryTotalField;
            }
            set {
                if ((object.ReferenceEquals(this.SummaryTotalField, value) != true)) {
                    this.SummaryTotalField = value;
                    this.RaisePropertyChanged("SummaryTotal");
                }
            }
        }
    }
    // end GetACHReturnsByDateResponse

    /// <summary>
    /// [Service Response] Response containing payment plan agreement.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPaymentPlanContractResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.GetRecurringPaymentContractResponse))]
    [System.SerializableAttribute()]
    public class GetPaymentPlanContractResponse : TxObjects.Heartland.GetFileResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.RecurringAuthorizationType AuthTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasUploadedAuthorizationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentPlanType PlanTypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.RecurringAuthorizationType AuthType {
            get {
                return this.AuthTypeField;
            }
            set {
                if ((this.AuthTypeField.Equals(value) != true)) {
                    this.AuthTypeField = value;
                    this.RaisePropertyChanged("AuthType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasUploadedAuthorization {
            get {
                return this.HasUploadedAuthorizationField;
            }
            set {
                if ((this.HasUploadedAuthorizationField.Equals(value) != true)) {
                    this.HasUploadedAuthorizationField = value;
                    this.RaisePropertyChanged("HasUploadedAuthorization");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentPlanType PlanType {
            get {
                return this.PlanTypeField;
            }
            set {
                if ((this.PlanTypeField.Equals(value) != true)) {
                    this.PlanTypeField = value;
                    this.RaisePropertyChanged("PlanType");
                }
            }
        }
    }
    // end GetPaymentPlanContractResponse

    /// <summary>
    /// [Service Response] Response containing recurring payment agreement.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRecurringPaymentContractResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetRecurringPaymentContractResponse : TxObjects.Heartland.GetPaymentPlanContractResponse {
    }
    // end GetRecurringPaymentContractResponse

    /// <summary>
    /// Returns signature image.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSignatureByTransactionIDResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetSignatureByTransactionIDResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureImageInBase64Field;

        /// <summary>
        /// Signature image
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignatureImageInBase64 {
            get {
                return this.SignatureImageInBase64Field;
            }
            set {
                if ((object.ReferenceEquals(this.SignatureImageInBase64Field, value) != true)) {
                    this.SignatureImageInBase64Field = value;
                    this.RaisePropertyChanged("SignatureImageInBase64");
                }
            }
        }
    }
    // end GetSignatureByTransactionIDResponse

    /// <summary>
    /// [Service Response] Reversal type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReversalTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetReversalTypeResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ReversalType FeeReversalTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.ReversalType ReversalTypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ReversalType FeeReversalType {
            get {
                return this.FeeReversalTypeField;
            }
            set {
                if ((this.FeeReversalTypeField.Equals(value) != true)) {
                    this.FeeReversalTypeField = value;
                    this.RaisePropertyChanged("FeeReversalType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ReversalType ReversalType {
            get {
                return this.ReversalTypeField;
            }
            set {
                if ((this.ReversalTypeField.Equals(value) != true)) {
                    this.ReversalTypeField = value;
                    this.RaisePropertyChanged("ReversalType");
                }
            }
        }
    }
    // end GetReversalTypeResponse

    /// <summary>
    /// [Service Response] Convenience Fee.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConvenienceFeeResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetConvenienceFeeResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.BankInformation BankInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ConvenienceFeeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public TxObjects.Heartland.BankInformation BankInformation {
            get {
                return this.BankInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.BankInformationField, value) != true)) {
                    this.BankInformationField = value;
                    this.RaisePropertyChanged("BankInformation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ConvenienceFee {
            get {
                return this.ConvenienceFeeField;
            }
            set {
                if ((this.ConvenienceFeeField.Equals(value) != true)) {
                    this.ConvenienceFeeField = value;
                    this.RaisePropertyChanged("ConvenienceFee");
                }
            }
        }

        /// <summary>
        /// Payment Method
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
    }
    // end GetConvenienceFeeResponse

    /// <summary>
    /// [Service Response] Response containing card type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCardTypeResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetCardTypeResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
    }
    // end GetCardTypeResponse

    /// <summary>
    /// [Service Response] Description of the convenience fee.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConvenienceFeeDescriptionResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetConvenienceFeeDescriptionResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FeeDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] UniqueFeeDescriptionsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FeeDescription {
            get {
                return this.FeeDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.FeeDescriptionField, value) != true)) {
                    this.FeeDescriptionField = value;
                    this.RaisePropertyChanged("FeeDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] UniqueFeeDescriptions {
            get {
                return this.UniqueFeeDescriptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.UniqueFeeDescriptionsField, value) != true)) {
                    this.UniqueFeeDescriptionsField = value;
                    this.RaisePropertyChanged("UniqueFeeDescriptions");
                }
            }
        }
    }
    // end GetConvenienceFeeDescriptionResponse

    /// <summary>
    /// [Service Response] Token.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetTokenResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;

        /// <summary>
        /// Payment method
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }

        /// <summary>
        /// Token
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
    }
    // end GetTokenResponse

    /// <summary>
    /// [Service Response] Contains details of a specific token.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenInformationResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetTokenInformationResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.TokenDetails TokenDetailsField;

        /// <summary>
        /// Token details
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.TokenDetails TokenDetails {
            get {
                return this.TokenDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenDetailsField, value) != true)) {
                    this.TokenDetailsField = value;
                    this.RaisePropertyChanged("TokenDetails");
                }
            }
        }
    }
    // end GetTokenInformationResponse
    
    /// <summary>
    /// [Service Response] Returns responses from PAX device.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenFromPAXResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class GetTokenFromPAXResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountLast4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExpirationYearField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TxObjects.Heartland.PaymentMethod PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;

        /// <summary>
        /// PAX device account last 4
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountLast4 {
            get {
                return this.AccountLast4Field;
            }
            set {
                if ((object.ReferenceEquals(this.AccountLast4Field, value) != true)) {
                    this.AccountLast4Field = value;
                    this.RaisePropertyChanged("AccountLast4");
                }
            }
        }

        /// <summary>
        /// PAX device expiration month
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationMonth {
            get {
                return this.ExpirationMonthField;
            }
            set {
                if ((this.ExpirationMonthField.Equals(value) != true)) {
                    this.ExpirationMonthField = value;
                    this.RaisePropertyChanged("ExpirationMonth");
                }
            }
        }

        /// <summary>
        /// PAX device expiration year
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationYear {
            get {
                return this.ExpirationYearField;
            }
            set {
                if ((this.ExpirationYearField.Equals(value) != true)) {
                    this.ExpirationYearField = value;
                    this.RaisePropertyChanged("ExpirationYear");
                }
            }
        }

        /// <summary>
        /// PAX device payment method
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentMethod PaymentMethod {
            get {
                return this.PaymentMethodField;
            }
            set {
                if ((this.PaymentMethodField.Equals(value) != true)) {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }

        /// <summary>
        /// PAX device token
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
    }
    // end GetTokenFromPAXResponse

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSecurePayBillDataResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class LoadSecurePayBillDataResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.GUIDField, value) != true)) {
                    this.GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
    }
    // end LoadSecurePayBillDataResponse

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadSecurePayIVRDataResponse", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.SerializableAttribute()]
    public class LoadSecurePayIVRDataResponse : TxObjects.Heartland.Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransferIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransferID {
            get {
                return this.TransferIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TransferIDField, value) != true)) {
                    this.TransferIDField = value;
                    this.RaisePropertyChanged("TransferID");
                }
            }
        }
    }
    // end LoadSecurePayIVRDataResponse
}
