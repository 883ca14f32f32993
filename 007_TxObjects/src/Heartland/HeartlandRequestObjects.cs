using System;
using System.Runtime.Serialization;

namespace TxObjects.Heartland
{
    #region Pre-Auth

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AddAccountToPreAuthorizedPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.AddBaseToPreAuthorizedEmvPaymentRequest))]
    [Serializable]
    public class AddAccountToPreAuthorizedPaymentRequest : TxObjects.Heartland.PreAuthorizeAccountRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private int PreAuthorizedTransaction_IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizedTransaction_ID
        {
            get
            {
                return this.PreAuthorizedTransaction_IDField;
            }
            set
            {
                if ((this.PreAuthorizedTransaction_IDField.Equals(value) != true))
                {
                    this.PreAuthorizedTransaction_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizedTransaction_ID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AddBaseToPreAuthorizedEmvPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class AddBaseToPreAuthorizedEmvPaymentRequest : TxObjects.Heartland.AddAccountToPreAuthorizedPaymentRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.BillTransaction[] IntendedBillTransactionsField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Transaction IntendedTransactionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillTransaction[] IntendedBillTransactions
        {
            get
            {
                return this.IntendedBillTransactionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntendedBillTransactionsField, value) != true))
                {
                    this.IntendedBillTransactionsField = value;
                    this.RaisePropertyChanged("IntendedBillTransactions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Transaction IntendedTransaction
        {
            get
            {
                return this.IntendedTransactionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntendedTransactionField, value) != true))
                {
                    this.IntendedTransactionField = value;
                    this.RaisePropertyChanged("IntendedTransaction");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CapturePreAuthorizedPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CapturePreAuthorizedSecurePayPaymentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TxObjects.Heartland.CapturePreAuthorizedEmvPaymentRequest))]
    [Serializable]
    public class CapturePreAuthorizedPaymentRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.BillTransaction[] BillTransactionsField;

        [System.Runtime.Serialization.OptionalField()]
        private string EndUserBrowserTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string EndUserIPAddressField;

        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeReceiptInResponseField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Language LanguageField;

        [System.Runtime.Serialization.OptionalField()]
        private string MerchantCustomerIDField;

        [System.Runtime.Serialization.OptionalField()]
        private string OrderIDField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Transaction TransactionField;

        [System.Runtime.Serialization.OptionalField()]
        private int TransactionAuthorization_IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillTransaction[] BillTransactions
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Language Language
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MerchantCustomerID
        {
            get
            {
                return this.MerchantCustomerIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchantCustomerIDField, value) != true))
                {
                    this.MerchantCustomerIDField = value;
                    this.RaisePropertyChanged("MerchantCustomerID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Transaction Transaction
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionAuthorization_ID
        {
            get
            {
                return this.TransactionAuthorization_IDField;
            }
            set
            {
                if ((this.TransactionAuthorization_IDField.Equals(value) != true))
                {
                    this.TransactionAuthorization_IDField = value;
                    this.RaisePropertyChanged("TransactionAuthorization_ID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CapturePreAuthorizedEmvPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class CapturePreAuthorizedEmvPaymentRequest : TxObjects.Heartland.CapturePreAuthorizedPaymentRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.EmvAuthCaptureData[] EmvAuthCaptureDataField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.EmvAuthCaptureData[] EmvAuthCaptureData
        {
            get
            {
                return this.EmvAuthCaptureDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvAuthCaptureDataField, value) != true))
                {
                    this.EmvAuthCaptureDataField = value;
                    this.RaisePropertyChanged("EmvAuthCaptureData");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CapturePreAuthorizedSecurePayPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class CapturePreAuthorizedSecurePayPaymentRequest : TxObjects.Heartland.CapturePreAuthorizedPaymentRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private string PaymentIdentifierField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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

    #endregion

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AddSignatureRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class AddSignatureRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Language LanguageField;

        [System.Runtime.Serialization.OptionalField()]
        private string SignatureImageInBase64Field;

        [System.Runtime.Serialization.OptionalField()]
        private int Transaction_IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Language Language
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignatureImageInBase64
        {
            get
            {
                return this.SignatureImageInBase64Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SignatureImageInBase64Field, value) != true))
                {
                    this.SignatureImageInBase64Field = value;
                    this.RaisePropertyChanged("SignatureImageInBase64");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AddAuthorizationWaveRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class AddAuthorizationWaveRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private string AuthorizationWaveInBase64Field;

        [System.Runtime.Serialization.OptionalField()]
        private int TransactionIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthorizationWaveInBase64
        {
            get
            {
                return this.AuthorizationWaveInBase64Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.AuthorizationWaveInBase64Field, value) != true))
                {
                    this.AuthorizationWaveInBase64Field = value;
                    this.RaisePropertyChanged("AuthorizationWaveInBase64");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionID
        {
            get
            {
                return this.TransactionIDField;
            }
            set
            {
                if ((this.TransactionIDField.Equals(value) != true))
                {
                    this.TransactionIDField = value;
                    this.RaisePropertyChanged("TransactionID");
                }
            }
        }
    }

    #region Payment Plans

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AddPaymentPlanAuthorizationRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class AddPaymentPlanAuthorizationRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.RecurringAuthorizationType AuthorizationTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.PaymentPlanAuthorizationFileType PaymentPlanAuthorizationFileTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string PaymentPlanAuthorizationInBase64Field;

        [System.Runtime.Serialization.OptionalField()]
        private int PaymentPlanIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.RecurringAuthorizationType AuthorizationType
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.PaymentPlanAuthorizationFileType PaymentPlanAuthorizationFileType
        {
            get
            {
                return this.PaymentPlanAuthorizationFileTypeField;
            }
            set
            {
                if ((this.PaymentPlanAuthorizationFileTypeField.Equals(value) != true))
                {
                    this.PaymentPlanAuthorizationFileTypeField = value;
                    this.RaisePropertyChanged("PaymentPlanAuthorizationFileType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentPlanAuthorizationInBase64
        {
            get
            {
                return this.PaymentPlanAuthorizationInBase64Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PaymentPlanAuthorizationInBase64Field, value) != true))
                {
                    this.PaymentPlanAuthorizationInBase64Field = value;
                    this.RaisePropertyChanged("PaymentPlanAuthorizationInBase64");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentPlanID
        {
            get
            {
                return this.PaymentPlanIDField;
            }
            set
            {
                if ((this.PaymentPlanIDField.Equals(value) != true))
                {
                    this.PaymentPlanIDField = value;
                    this.RaisePropertyChanged("PaymentPlanID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RemovePaymentPlanAuthorizationRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class RemovePaymentPlanAuthorizationRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private int PaymentPlanIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentPlanID
        {
            get
            {
                return this.PaymentPlanIDField;
            }
            set
            {
                if ((this.PaymentPlanIDField.Equals(value) != true))
                {
                    this.PaymentPlanIDField = value;
                    this.RaisePropertyChanged("PaymentPlanID");
                }
            }
        }
    }

    #endregion

    #region Cashout

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DisburseFundsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class DisburseFundsRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.ACHAccountToCharge ACHAccountToDisburseToField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.BillTransaction[] BillTransactionsField;

        [System.Runtime.Serialization.OptionalField()]
        private string EndUserBrowserTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string EndUserIPAddressField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Language LanguageField;

        [System.Runtime.Serialization.OptionalField()]
        private string OrderIDField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.TokenToCharge TokenToDisburseToField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Transaction TransactionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHAccountToCharge ACHAccountToDisburseTo
        {
            get
            {
                return this.ACHAccountToDisburseToField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ACHAccountToDisburseToField, value) != true))
                {
                    this.ACHAccountToDisburseToField = value;
                    this.RaisePropertyChanged("ACHAccountToDisburseTo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillTransaction[] BillTransactions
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Language Language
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.TokenToCharge TokenToDisburseTo
        {
            get
            {
                return this.TokenToDisburseToField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TokenToDisburseToField, value) != true))
                {
                    this.TokenToDisburseToField = value;
                    this.RaisePropertyChanged("TokenToDisburseTo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Transaction Transaction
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

    #endregion

    #region ACH Returns

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "GetACHReturnsByDateRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class GetACHReturnsByDateRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private int EndDayField;

        [System.Runtime.Serialization.OptionalField()]
        private int EndMonthField;

        [System.Runtime.Serialization.OptionalField()]
        private int EndYearField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.ACHReturnsByDateSearchBy SearchByField;

        [System.Runtime.Serialization.OptionalField()]
        private int StartDayField;

        [System.Runtime.Serialization.OptionalField()]
        private int StartMonthField;

        [System.Runtime.Serialization.OptionalField()]
        private int StartYearField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Timezone TimeZoneField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndDay
        {
            get
            {
                return this.EndDayField;
            }
            set
            {
                if ((this.EndDayField.Equals(value) != true))
                {
                    this.EndDayField = value;
                    this.RaisePropertyChanged("EndDay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndMonth
        {
            get
            {
                return this.EndMonthField;
            }
            set
            {
                if ((this.EndMonthField.Equals(value) != true))
                {
                    this.EndMonthField = value;
                    this.RaisePropertyChanged("EndMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndYear
        {
            get
            {
                return this.EndYearField;
            }
            set
            {
                if ((this.EndYearField.Equals(value) != true))
                {
                    this.EndYearField = value;
                    this.RaisePropertyChanged("EndYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.ACHReturnsByDateSearchBy SearchBy
        {
            get
            {
                return this.SearchByField;
            }
            set
            {
                if ((this.SearchByField.Equals(value) != true))
                {
                    this.SearchByField = value;
                    this.RaisePropertyChanged("SearchBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartDay
        {
            get
            {
                return this.StartDayField;
            }
            set
            {
                if ((this.StartDayField.Equals(value) != true))
                {
                    this.StartDayField = value;
                    this.RaisePropertyChanged("StartDay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartMonth
        {
            get
            {
                return this.StartMonthField;
            }
            set
            {
                if ((this.StartMonthField.Equals(value) != true))
                {
                    this.StartMonthField = value;
                    this.RaisePropertyChanged("StartMonth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartYear
        {
            get
            {
                return this.StartYearField;
            }
            set
            {
                if ((this.StartYearField.Equals(value) != true))
                {
                    this.StartYearField = value;
                    this.RaisePropertyChanged("StartYear");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Timezone TimeZone
        {
            get
            {
                return this.TimeZoneField;
            }
            set
            {
                if ((this.TimeZoneField.Equals(value) != true))
                {
                    this.TimeZoneField = value;
                    this.RaisePropertyChanged("TimeZone");
                }
            }
        }
    }

    #endregion

    #region Pre-Auth Related

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "VoidPreAuthorizedTransactionRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class VoidPreAuthorizedTransactionRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private string EmvDataField;

        [System.Runtime.Serialization.OptionalField()]
        private bool ForceCreditReversalField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.BillTransaction[] IntendedBillTransactionsField;

        [System.Runtime.Serialization.OptionalField()]
        private TxObjects.Heartland.Transaction IntendedTransactionField;

        [System.Runtime.Serialization.OptionalField()]
        private int PreAuthorizedTransaction_IDField;

        [System.Runtime.Serialization.OptionalField()]
        private string VoidReasonField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmvData
        {
            get
            {
                return this.EmvDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmvDataField, value) != true))
                {
                    this.EmvDataField = value;
                    this.RaisePropertyChanged("EmvData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForceCreditReversal
        {
            get
            {
                return this.ForceCreditReversalField;
            }
            set
            {
                if ((this.ForceCreditReversalField.Equals(value) != true))
                {
                    this.ForceCreditReversalField = value;
                    this.RaisePropertyChanged("ForceCreditReversal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.BillTransaction[] IntendedBillTransactions
        {
            get
            {
                return this.IntendedBillTransactionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntendedBillTransactionsField, value) != true))
                {
                    this.IntendedBillTransactionsField = value;
                    this.RaisePropertyChanged("IntendedBillTransactions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TxObjects.Heartland.Transaction IntendedTransaction
        {
            get
            {
                return this.IntendedTransactionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntendedTransactionField, value) != true))
                {
                    this.IntendedTransactionField = value;
                    this.RaisePropertyChanged("IntendedTransaction");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizedTransaction_ID
        {
            get
            {
                return this.PreAuthorizedTransaction_IDField;
            }
            set
            {
                if ((this.PreAuthorizedTransaction_IDField.Equals(value) != true))
                {
                    this.PreAuthorizedTransaction_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizedTransaction_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoidReason
        {
            get
            {
                return this.VoidReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VoidReasonField, value) != true))
                {
                    this.VoidReasonField = value;
                    this.RaisePropertyChanged("VoidReason");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "RemovePreAuthorizedAccountRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class RemovePreAuthorizedAccountRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private int PreAuthorizationAccount_IDField;

        [System.Runtime.Serialization.OptionalField()]
        private int PreAuthorizedTransaction_IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizationAccount_ID
        {
            get
            {
                return this.PreAuthorizationAccount_IDField;
            }
            set
            {
                if ((this.PreAuthorizationAccount_IDField.Equals(value) != true))
                {
                    this.PreAuthorizationAccount_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizationAccount_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PreAuthorizedTransaction_ID
        {
            get
            {
                return this.PreAuthorizedTransaction_IDField;
            }
            set
            {
                if ((this.PreAuthorizedTransaction_IDField.Equals(value) != true))
                {
                    this.PreAuthorizedTransaction_IDField = value;
                    this.RaisePropertyChanged("PreAuthorizedTransaction_ID");
                }
            }
        }
    }

    #endregion

    #region Card batch management

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CloseCurrentCardBatchRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class CloseCurrentCardBatchRequest : TxObjects.Heartland.MerchantRequest
    {
    }

    #endregion

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "GetTransactionByOrderIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [Serializable]
    public class GetTransactionByOrderIDRequest : TxObjects.Heartland.MerchantRequest
    {

        [System.Runtime.Serialization.OptionalField()]
        private string OrderIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
}
