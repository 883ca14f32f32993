namespace TxObjects.Heartland {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "MakePaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [KnownType(typeof(MakeSecurePayPaymentRequest))]
    [KnownType(typeof(MakePaymentPlanPaymentRequest))]
    public class MakePaymentRequest : MerchantRequest
    {

        [OptionalField()]
        private ACHAccountToCharge[] ACHAccountsToChargeField;

        [OptionalField()]
        private ACHCardToCharge[] ACHCardsToChargeField;

        [OptionalField()]
        private string ACHReturnEmailAddressField;

        [OptionalField()]
        private AESCardToCharge[] AESCreditCardsToChargeField;

        [OptionalField()]
        private BillTransaction[] BillTransactionsField;

        [OptionalField()]
        private ClearSwipeCardToCharge[] ClearSwipeCardsToChargeField;

        [OptionalField()]
        private ClearTextCardToCharge[] ClearTextCreditCardsToChargeField;

        [OptionalField()]
        private string CustomerANIField;

        [OptionalField()]
        private E3CardToCharge[] E3CreditCardsToChargeField;

        [OptionalField()]
        private E3DebitCardWithPINToCharge[] E3DebitCardsWithPINToChargeField;

        [OptionalField()]
        private string EndUserBrowserTypeField;

        [OptionalField()]
        private string EndUserIPAddressField;

        [OptionalField()]
        private string IVRCallingANIField;

        [OptionalField()]
        private bool IncludeReceiptInResponseField;

        [OptionalField()]
        private bool IsRecurringPaymentField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private string OrderIDField;

        [OptionalField()]
        private PAXDeviceToCharge[] PAXDevicesToChargeField;

        [OptionalField()]
        private bool PreventEmailReceiptField;

        [OptionalField()]
        private bool SendEmailOnACHReturnField;

        [OptionalField()]
        private TDESDUKPTCardToCharge[] TDESDUKPTCardsToChargeField;

        [OptionalField()]
        private int TimeoutInSecondsField;

        [OptionalField()]
        private TokenToCharge[] TokensToChargeField;

        [OptionalField()]
        private Transaction TransactionField;

        [DataMember()]
        public ACHAccountToCharge[] ACHAccountsToCharge
        {
            get
            {
                return this.ACHAccountsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ACHAccountsToChargeField, value) != true))
                {
                    this.ACHAccountsToChargeField = value;
                    this.RaisePropertyChanged("ACHAccountsToCharge");
                }
            }
        }

        [DataMember()]
        public ACHCardToCharge[] ACHCardsToCharge
        {
            get
            {
                return this.ACHCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ACHCardsToChargeField, value) != true))
                {
                    this.ACHCardsToChargeField = value;
                    this.RaisePropertyChanged("ACHCardsToCharge");
                }
            }
        }

        [DataMember()]
        public string ACHReturnEmailAddress
        {
            get
            {
                return this.ACHReturnEmailAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ACHReturnEmailAddressField, value) != true))
                {
                    this.ACHReturnEmailAddressField = value;
                    this.RaisePropertyChanged("ACHReturnEmailAddress");
                }
            }
        }

        [DataMember()]
        public AESCardToCharge[] AESCreditCardsToCharge
        {
            get
            {
                return this.AESCreditCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AESCreditCardsToChargeField, value) != true))
                {
                    this.AESCreditCardsToChargeField = value;
                    this.RaisePropertyChanged("AESCreditCardsToCharge");
                }
            }
        }

        [DataMember()]
        public BillTransaction[] BillTransactions
        {
            get
            {
                return this.BillTransactionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillTransactionsField, value) != true))
                {
                    this.BillTransactionsField = value;
                    this.RaisePropertyChanged("BillTransactions");
                }
            }
        }

        [DataMember()]
        public ClearSwipeCardToCharge[] ClearSwipeCardsToCharge
        {
            get
            {
                return this.ClearSwipeCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClearSwipeCardsToChargeField, value) != true))
                {
                    this.ClearSwipeCardsToChargeField = value;
                    this.RaisePropertyChanged("ClearSwipeCardsToCharge");
                }
            }
        }

        [DataMember()]
        public ClearTextCardToCharge[] ClearTextCreditCardsToCharge
        {
            get
            {
                return this.ClearTextCreditCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClearTextCreditCardsToChargeField, value) != true))
                {
                    this.ClearTextCreditCardsToChargeField = value;
                    this.RaisePropertyChanged("ClearTextCreditCardsToCharge");
                }
            }
        }

        [DataMember()]
        public string CustomerANI
        {
            get
            {
                return this.CustomerANIField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CustomerANIField, value) != true))
                {
                    this.CustomerANIField = value;
                    this.RaisePropertyChanged("CustomerANI");
                }
            }
        }

        [DataMember()]
        public E3CardToCharge[] E3CreditCardsToCharge
        {
            get
            {
                return this.E3CreditCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.E3CreditCardsToChargeField, value) != true))
                {
                    this.E3CreditCardsToChargeField = value;
                    this.RaisePropertyChanged("E3CreditCardsToCharge");
                }
            }
        }

        [DataMember()]
        public E3DebitCardWithPINToCharge[] E3DebitCardsWithPINToCharge
        {
            get
            {
                return this.E3DebitCardsWithPINToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.E3DebitCardsWithPINToChargeField, value) != true))
                {
                    this.E3DebitCardsWithPINToChargeField = value;
                    this.RaisePropertyChanged("E3DebitCardsWithPINToCharge");
                }
            }
        }

        [DataMember()]
        public string EndUserBrowserType
        {
            get
            {
                return this.EndUserBrowserTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndUserBrowserTypeField, value) != true))
                {
                    this.EndUserBrowserTypeField = value;
                    this.RaisePropertyChanged("EndUserBrowserType");
                }
            }
        }

        [DataMember()]
        public string EndUserIPAddress
        {
            get
            {
                return this.EndUserIPAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndUserIPAddressField, value) != true))
                {
                    this.EndUserIPAddressField = value;
                    this.RaisePropertyChanged("EndUserIPAddress");
                }
            }
        }

        [DataMember()]
        public string IVRCallingANI
        {
            get
            {
                return this.IVRCallingANIField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IVRCallingANIField, value) != true))
                {
                    this.IVRCallingANIField = value;
                    this.RaisePropertyChanged("IVRCallingANI");
                }
            }
        }

        [DataMember()]
        public bool IncludeReceiptInResponse
        {
            get
            {
                return this.IncludeReceiptInResponseField;
            }
            set
            {
                if ((this.IncludeReceiptInResponseField.Equals(value) != true))
                {
                    this.IncludeReceiptInResponseField = value;
                    this.RaisePropertyChanged("IncludeReceiptInResponse");
                }
            }
        }

        [DataMember()]
        public bool IsRecurringPayment
        {
            get
            {
                return this.IsRecurringPaymentField;
            }
            set
            {
                if ((this.IsRecurringPaymentField.Equals(value) != true))
                {
                    this.IsRecurringPaymentField = value;
                    this.RaisePropertyChanged("IsRecurringPayment");
                }
            }
        }

        [DataMember()]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        [DataMember()]
        public string OrderID
        {
            get
            {
                return this.OrderIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderIDField, value) != true))
                {
                    this.OrderIDField = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }

        [DataMember()]
        public PAXDeviceToCharge[] PAXDevicesToCharge
        {
            get
            {
                return this.PAXDevicesToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PAXDevicesToChargeField, value) != true))
                {
                    this.PAXDevicesToChargeField = value;
                    this.RaisePropertyChanged("PAXDevicesToCharge");
                }
            }
        }

        [DataMember()]
        public bool PreventEmailReceipt
        {
            get
            {
                return this.PreventEmailReceiptField;
            }
            set
            {
                if ((this.PreventEmailReceiptField.Equals(value) != true))
                {
                    this.PreventEmailReceiptField = value;
                    this.RaisePropertyChanged("PreventEmailReceipt");
                }
            }
        }

        [DataMember()]
        public bool SendEmailOnACHReturn
        {
            get
            {
                return this.SendEmailOnACHReturnField;
            }
            set
            {
                if ((this.SendEmailOnACHReturnField.Equals(value) != true))
                {
                    this.SendEmailOnACHReturnField = value;
                    this.RaisePropertyChanged("SendEmailOnACHReturn");
                }
            }
        }

        [DataMember()]
        public TDESDUKPTCardToCharge[] TDESDUKPTCardsToCharge
        {
            get
            {
                return this.TDESDUKPTCardsToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TDESDUKPTCardsToChargeField, value) != true))
                {
                    this.TDESDUKPTCardsToChargeField = value;
                    this.RaisePropertyChanged("TDESDUKPTCardsToCharge");
                }
            }
        }

        [DataMember()]
        public int TimeoutInSeconds
        {
            get
            {
                return this.TimeoutInSecondsField;
            }
            set
            {
                if ((this.TimeoutInSecondsField.Equals(value) != true))
                {
                    this.TimeoutInSecondsField = value;
                    this.RaisePropertyChanged("TimeoutInSeconds");
                }
            }
        }

        [DataMember()]
        public TokenToCharge[] TokensToCharge
        {
            get
            {
                return this.TokensToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TokensToChargeField, value) != true))
                {
                    this.TokensToChargeField = value;
                    this.RaisePropertyChanged("TokensToCharge");
                }
            }
        }

        [DataMember()]
        public Transaction Transaction
        {
            get
            {
                return this.TransactionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TransactionField, value) != true))
                {
                    this.TransactionField = value;
                    this.RaisePropertyChanged("Transaction");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "MakeSecurePayPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class MakeSecurePayPaymentRequest : MakePaymentRequest
    {

        [OptionalField()]
        private string PaymentIdentifierField;

        [DataMember()]
        public string PaymentIdentifier
        {
            get
            {
                return this.PaymentIdentifierField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PaymentIdentifierField, value) != true))
                {
                    this.PaymentIdentifierField = value;
                    this.RaisePropertyChanged("PaymentIdentifier");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "MakePaymentPlanPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class MakePaymentPlanPaymentRequest : MakePaymentRequest
    {

        [OptionalField()]
        private int PaymentPlanInstanceAttempt_IDField;

        [OptionalField()]
        private int PaymentPlanInstance_IDField;

        [DataMember()]
        public int PaymentPlanInstanceAttempt_ID
        {
            get
            {
                return this.PaymentPlanInstanceAttempt_IDField;
            }
            set
            {
                if ((this.PaymentPlanInstanceAttempt_IDField.Equals(value) != true))
                {
                    this.PaymentPlanInstanceAttempt_IDField = value;
                    this.RaisePropertyChanged("PaymentPlanInstanceAttempt_ID");
                }
            }
        }

        [DataMember()]
        public int PaymentPlanInstance_ID
        {
            get
            {
                return this.PaymentPlanInstance_IDField;
            }
            set
            {
                if ((this.PaymentPlanInstance_IDField.Equals(value) != true))
                {
                    this.PaymentPlanInstance_IDField = value;
                    this.RaisePropertyChanged("PaymentPlanInstance_ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "ReversePaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class ReversePaymentRequest : MerchantRequest
    {

        [OptionalField()]
        private decimal? BaseAmountToRefundField;

        [OptionalField()]
        private ReversalBillTransaction[] BillsToReverseField;

        [OptionalField()]
        private E3DebitCardWithPINToCharge[] E3DebitCardsWithPINToChargeField;

        [OptionalField()]
        private string EndUserBrowserTypeField;

        [OptionalField()]
        private string EndUserIPAddressField;

        [OptionalField()]
        private decimal? ExpectedFeeAmountToRefundField;

        [OptionalField()]
        private bool IncludeReceiptInResponseField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private string OrderIDOfReversalField;

        [OptionalField()]
        private string ReversalReasonField;

        [OptionalField()]
        private int Transaction_IDField;

        [DataMember()]
        public decimal? BaseAmountToRefund
        {
            get
            {
                return this.BaseAmountToRefundField;
            }
            set
            {
                if ((this.BaseAmountToRefundField.Equals(value) != true))
                {
                    this.BaseAmountToRefundField = value;
                    this.RaisePropertyChanged("BaseAmountToRefund");
                }
            }
        }

        [DataMember()]
        public ReversalBillTransaction[] BillsToReverse
        {
            get
            {
                return this.BillsToReverseField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillsToReverseField, value) != true))
                {
                    this.BillsToReverseField = value;
                    this.RaisePropertyChanged("BillsToReverse");
                }
            }
        }

        [DataMember()]
        public E3DebitCardWithPINToCharge[] E3DebitCardsWithPINToCharge
        {
            get
            {
                return this.E3DebitCardsWithPINToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.E3DebitCardsWithPINToChargeField, value) != true))
                {
                    this.E3DebitCardsWithPINToChargeField = value;
                    this.RaisePropertyChanged("E3DebitCardsWithPINToCharge");
                }
            }
        }

        [DataMember()]
        public string EndUserBrowserType
        {
            get
            {
                return this.EndUserBrowserTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndUserBrowserTypeField, value) != true))
                {
                    this.EndUserBrowserTypeField = value;
                    this.RaisePropertyChanged("EndUserBrowserType");
                }
            }
        }

        [DataMember()]
        public string EndUserIPAddress
        {
            get
            {
                return this.EndUserIPAddressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndUserIPAddressField, value) != true))
                {
                    this.EndUserIPAddressField = value;
                    this.RaisePropertyChanged("EndUserIPAddress");
                }
            }
        }

        [DataMember()]
        public decimal? ExpectedFeeAmountToRefund
        {
            get
            {
                return this.ExpectedFeeAmountToRefundField;
            }
            set
            {
                if ((this.ExpectedFeeAmountToRefundField.Equals(value) != true))
                {
                    this.ExpectedFeeAmountToRefundField = value;
                    this.RaisePropertyChanged("ExpectedFeeAmountToRefund");
                }
            }
        }

        [DataMember()]
        public bool IncludeReceiptInResponse
        {
            get
            {
                return this.IncludeReceiptInResponseField;
            }
            set
            {
                if ((this.IncludeReceiptInResponseField.Equals(value) != true))
                {
                    this.IncludeReceiptInResponseField = value;
                    this.RaisePropertyChanged("IncludeReceiptInResponse");
                }
            }
        }

        [DataMember()]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        [DataMember()]
        public string OrderIDOfReversal
        {
            get
            {
                return this.OrderIDOfReversalField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderIDOfReversalField, value) != true))
                {
                    this.OrderIDOfReversalField = value;
                    this.RaisePropertyChanged("OrderIDOfReversal");
                }
            }
        }

        [DataMember()]
        public string ReversalReason
        {
            get
            {
                return this.ReversalReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReversalReasonField, value) != true))
                {
                    this.ReversalReasonField = value;
                    this.RaisePropertyChanged("ReversalReason");
                }
            }
        }

        [DataMember()]
        public int Transaction_ID
        {
            get
            {
                return this.Transaction_IDField;
            }
            set
            {
                if ((this.Transaction_IDField.Equals(value) != true))
                {
                    this.Transaction_IDField = value;
                    this.RaisePropertyChanged("Transaction_ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetReceiptRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetReceiptRequest : MerchantRequest
    {

        [OptionalField()]
        private ReceiptFileType ReceiptFileTypeField;

        [OptionalField()]
        private int Transaction_IDField;

        [DataMember()]
        public ReceiptFileType ReceiptFileType
        {
            get
            {
                return this.ReceiptFileTypeField;
            }
            set
            {
                if ((this.ReceiptFileTypeField.Equals(value) != true))
                {
                    this.ReceiptFileTypeField = value;
                    this.RaisePropertyChanged("ReceiptFileType");
                }
            }
        }

        [DataMember()]
        public int Transaction_ID
        {
            get
            {
                return this.Transaction_IDField;
            }
            set
            {
                if ((this.Transaction_IDField.Equals(value) != true))
                {
                    this.Transaction_IDField = value;
                    this.RaisePropertyChanged("Transaction_ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetSignatureByTransactionIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetSignatureByTransactionIDRequest : MerchantRequest
    {

        [OptionalField()]
        private int Transaction_IDField;

        [DataMember()]
        public int Transaction_ID
        {
            get
            {
                return this.Transaction_IDField;
            }
            set
            {
                if ((this.Transaction_IDField.Equals(value) != true))
                {
                    this.Transaction_IDField = value;
                    this.RaisePropertyChanged("Transaction_ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetReversalTypeRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetReversalTypeRequest : MerchantRequest
    {

        [OptionalField()]
        private int Transaction_IDField;

        [DataMember()]
        public int Transaction_ID
        {
            get
            {
                return this.Transaction_IDField;
            }
            set
            {
                if ((this.Transaction_IDField.Equals(value) != true))
                {
                    this.Transaction_IDField = value;
                    this.RaisePropertyChanged("Transaction_ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetConvenienceFeeRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetConvenienceFeeRequest : MerchantRequest
    {

        [OptionalField()]
        private decimal BaseAmountField;

        [OptionalField()]
        private string CardNumberField;

        [OptionalField()]
        private CardProcessingMethod CardProcessingMethodField;

        [OptionalField()]
        private string EncryptedTrackTwoDataField;

        [OptionalField()]
        private string KTBField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private PaymentMethod PaymentMethodField;

        [OptionalField()]
        private string RoutingNumberField;

        [DataMember()]
        public decimal BaseAmount
        {
            get
            {
                return this.BaseAmountField;
            }
            set
            {
                if ((this.BaseAmountField.Equals(value) != true))
                {
                    this.BaseAmountField = value;
                    this.RaisePropertyChanged("BaseAmount");
                }
            }
        }

        [DataMember()]
        public string CardNumber
        {
            get
            {
                return this.CardNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true))
                {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }

        [DataMember()]
        public CardProcessingMethod CardProcessingMethod
        {
            get
            {
                return this.CardProcessingMethodField;
            }
            set
            {
                if ((this.CardProcessingMethodField.Equals(value) != true))
                {
                    this.CardProcessingMethodField = value;
                    this.RaisePropertyChanged("CardProcessingMethod");
                }
            }
        }

        [DataMember()]
        public string EncryptedTrackTwoData
        {
            get
            {
                return this.EncryptedTrackTwoDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EncryptedTrackTwoDataField, value) != true))
                {
                    this.EncryptedTrackTwoDataField = value;
                    this.RaisePropertyChanged("EncryptedTrackTwoData");
                }
            }
        }

        [DataMember()]
        public string KTB
        {
            get
            {
                return this.KTBField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KTBField, value) != true))
                {
                    this.KTBField = value;
                    this.RaisePropertyChanged("KTB");
                }
            }
        }

        [DataMember()]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        [DataMember()]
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

        [DataMember()]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetCardTypeRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetCardTypeRequest : MerchantRequest
    {

        [OptionalField()]
        private string CardNumberField;

        [OptionalField()]
        private CardProcessingMethod CardProcessingMethodField;

        [OptionalField()]
        private Language LanguageField;

        [DataMember()]
        public string CardNumber
        {
            get
            {
                return this.CardNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true))
                {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }

        [DataMember()]
        public CardProcessingMethod CardProcessingMethod
        {
            get
            {
                return this.CardProcessingMethodField;
            }
            set
            {
                if ((this.CardProcessingMethodField.Equals(value) != true))
                {
                    this.CardProcessingMethodField = value;
                    this.RaisePropertyChanged("CardProcessingMethod");
                }
            }
        }

        [DataMember()]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "GetConvenienceFeeDescriptionRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    public class GetConvenienceFeeDescriptionRequest : MerchantRequest
    {

        [OptionalField()]
        private string CardNumberField;

        [OptionalField()]
        private CardProcessingMethod CardProcessingMethodField;

        [OptionalField()]
        private string EncryptedTrackTwoDataField;

        [OptionalField()]
        private string KTBField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private PaymentMethod PaymentMethodField;

        [DataMember()]
        public string CardNumber
        {
            get
            {
                return this.CardNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNumberField, value) != true))
                {
                    this.CardNumberField = value;
                    this.RaisePropertyChanged("CardNumber");
                }
            }
        }

        [DataMember()]
        public CardProcessingMethod CardProcessingMethod
        {
            get
            {
                return this.CardProcessingMethodField;
            }
            set
            {
                if ((this.CardProcessingMethodField.Equals(value) != true))
                {
                    this.CardProcessingMethodField = value;
                    this.RaisePropertyChanged("CardProcessingMethod");
                }
            }
        }

        [DataMember()]
        public string EncryptedTrackTwoData
        {
            get
            {
                return this.EncryptedTrackTwoDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EncryptedTrackTwoDataField, value) != true))
                {
                    this.EncryptedTrackTwoDataField = value;
                    this.RaisePropertyChanged("EncryptedTrackTwoData");
                }
            }
        }

        [DataMember()]
        public string KTB
        {
            get
            {
                return this.KTBField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KTBField, value) != true))
                {
                    this.KTBField = value;
                    this.RaisePropertyChanged("KTB");
                }
            }
        }

        [DataMember()]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        [DataMember()]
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
    }
}
