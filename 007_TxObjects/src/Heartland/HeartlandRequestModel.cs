using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace TxObjects.Heartland
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "ReversePaymentByOrderIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class ReversePaymentByOrderIDRequest : MerchantRequest
    {

        [OptionalField()]
        private Nullable<decimal> BaseAmountToRefundField;

        [OptionalField()]
        private string EndUserBrowserTypeField;

        [OptionalField()]
        private string EndUserIPAddressField;

        [OptionalField()]
        private Nullable<decimal> FeeAmountToRefundField;

        [OptionalField()]
        private string OrderIDOfReversalField;

        [OptionalField()]
        private string OrderIDToReverseField;

        [DataMemberAttribute()]
        public Nullable<decimal> BaseAmountToRefund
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public Nullable<decimal> FeeAmountToRefund
        {
            get
            {
                return this.FeeAmountToRefundField;
            }
            set
            {
                if ((this.FeeAmountToRefundField.Equals(value) != true))
                {
                    this.FeeAmountToRefundField = value;
                    this.RaisePropertyChanged("FeeAmountToRefund");
                }
            }
        }

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public string OrderIDToReverse
        {
            get
            {
                return this.OrderIDToReverseField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderIDToReverseField, value) != true))
                {
                    this.OrderIDToReverseField = value;
                    this.RaisePropertyChanged("OrderIDToReverse");
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "VoidPreAuthorizedTransactionByOrderIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class VoidPreAuthorizedTransactionByOrderIDRequest : MerchantRequest
    {

        [OptionalField()]
        private string OrderIDField;

        [DataMemberAttribute()]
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

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "MakeQuickPayPaymentRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class MakeQuickPayPaymentRequest : MerchantRequest
    {

        [OptionalField()]
        private BillTransaction[] BillTransactionsField;

        [OptionalField()]
        private string EndUserBrowserTypeField;

        [OptionalField()]
        private string EndUserIPAddressField;

        [OptionalField()]
        private bool IsRecurringPaymentField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private string OrderIDField;

        [OptionalField()]
        private QuickPayACHAccountToCharge QuickPayACHAccountToChargeField;

        [OptionalField()]
        private QuickPayCardToCharge QuickPayCardToChargeField;

        [OptionalField()]
        private Transaction TransactionField;

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public QuickPayACHAccountToCharge QuickPayACHAccountToCharge
        {
            get
            {
                return this.QuickPayACHAccountToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QuickPayACHAccountToChargeField, value) != true))
                {
                    this.QuickPayACHAccountToChargeField = value;
                    this.RaisePropertyChanged("QuickPayACHAccountToCharge");
                }
            }
        }

        [DataMemberAttribute()]
        public QuickPayCardToCharge QuickPayCardToCharge
        {
            get
            {
                return this.QuickPayCardToChargeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QuickPayCardToChargeField, value) != true))
                {
                    this.QuickPayCardToChargeField = value;
                    this.RaisePropertyChanged("QuickPayCardToCharge");
                }
            }
        }

        [DataMemberAttribute()]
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

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "PreloadBillsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class PreloadBillsRequest : MerchantRequest
    {

        [OptionalField()]
        private Bill[] BillsField;

        [DataMemberAttribute()]
        public Bill[] Bills
        {
            get
            {
                return this.BillsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillsField, value) != true))
                {
                    this.BillsField = value;
                    this.RaisePropertyChanged("Bills");
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "GetBillsSummaryRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class GetBillsSummaryRequest : MerchantRequest
    {

        [OptionalField()]
        private BillLoadStatus BillLoadStatusField;

        [DataMemberAttribute()]
        public BillLoadStatus BillLoadStatus
        {
            get
            {
                return this.BillLoadStatusField;
            }
            set
            {
                if ((this.BillLoadStatusField.Equals(value) != true))
                {
                    this.BillLoadStatusField = value;
                    this.RaisePropertyChanged("BillLoadStatus");
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "GetBillsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class GetBillsRequest : MerchantRequest
    {

        [OptionalField()]
        private BillIdentifier BillIdentifiersField;

        [OptionalField()]
        private BillLoadStatus BillLoadStatusField;

        [OptionalField()]
        private Nullable<System.DateTime> DueDateField;

        [DataMemberAttribute()]
        public BillIdentifier BillIdentifiers
        {
            get
            {
                return this.BillIdentifiersField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BillIdentifiersField, value) != true))
                {
                    this.BillIdentifiersField = value;
                    this.RaisePropertyChanged("BillIdentifiers");
                }
            }
        }

        [DataMemberAttribute()]
        public BillLoadStatus BillLoadStatus
        {
            get
            {
                return this.BillLoadStatusField;
            }
            set
            {
                if ((this.BillLoadStatusField.Equals(value) != true))
                {
                    this.BillLoadStatusField = value;
                    this.RaisePropertyChanged("BillLoadStatus");
                }
            }
        }

        [DataMemberAttribute()]
        public Nullable<System.DateTime> DueDate
        {
            get
            {
                return this.DueDateField;
            }
            set
            {
                if ((this.DueDateField.Equals(value) != true))
                {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "CancelRefundRequest", Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [SerializableAttribute()]
    public class CancelRefundRequest : MerchantRequest
    {

        [OptionalField()]
        private string CancelRefundReasonField;

        [OptionalField()]
        private string EndUserBrowserTypeField;

        [OptionalField()]
        private string EndUserIPAddressField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private int RefundTransaction_IDField;

        [DataMemberAttribute()]
        public string CancelRefundReason
        {
            get
            {
                return this.CancelRefundReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CancelRefundReasonField, value) != true))
                {
                    this.CancelRefundReasonField = value;
                    this.RaisePropertyChanged("CancelRefundReason");
                }
            }
        }

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public int RefundTransaction_ID
        {
            get
            {
                return this.RefundTransaction_IDField;
            }
            set
            {
                if ((this.RefundTransaction_IDField.Equals(value) != true))
                {
                    this.RefundTransaction_IDField = value;
                    this.RaisePropertyChanged("RefundTransaction_ID");
                }
            }
        }
    }
}
