using System.Linq;
using System.Runtime.Serialization;


namespace TxObjects.Heartland
{
    /// <summary>
    /// Stores the different types of Gateways. These are the possible paths to the processor authorization.
    /// This parameter is required and should be set with one of the objects in the Gateways class.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Gateway
    {

        /// <summary>
        /// Default when no gateway has been set; the summary requires a real value.
        /// </summary>
        [EnumMember]
        Unassigned = 0,
        /// <summary>
        /// Heartland powered Gateway that allows for full range of functionality harnessing the processors exact features
        /// </summary>
        [EnumMember]
        POSGateway = 1,
        /// <summary>
        /// Heartland powered XML based Gateway that fully processes authorizations, refunds, reversals, and captures
        /// </summary>
        [EnumMember]
        HPSConnect = 2,
        /// <summary>
        /// Gateway that relies on authorizing the transaction and eventually settling with a paper trail
        /// </summary>
        [EnumMember]
        DirectToExchange = 3,
        /// <summary>
        /// Values 4 and up are processors or devices other than the Heartland gateways described
        /// above.
        /// </summary>
        [EnumMember]
        Other = 4,
        [EnumMember]
        Transmodus = 5,
        [EnumMember]
        POSGatewayDebitSale = 6,
        /// <summary>
        /// ACH gateways carry bank-account payments, not card payments.
        /// </summary>
        [EnumMember]
        ACHGateway = 7,
        [EnumMember]
        ACHCardGateway = 8,
        [EnumMember]
        PAXTerminalDevice = 9
    }

    /// <summary>
    /// Tells the system what source the card was processed from
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Application
    {
        /// <summary>
        /// Default for an unset source. Values go over the wire by member name under the data
        /// contract, so names and numbers must not be changed or reused. Deprecated members stay so
        /// older records still deserialize.
        /// </summary>
        [EnumMember]
        Unassigned = 0,
        /// <summary>
        /// Payment processed via WebCart that is not recurring
        /// </summary>
        [EnumMember]
        WebCart = 1,
        /// <summary>
        /// Payment processed on the web that either has a payment plan or an autopilot
        /// </summary>
        [EnumMember]
        WebCartPlus = 2,
        /// <summary>
        /// Payment processed using the API
        /// </summary>
        [EnumMember]
        ExternalAPI = 3,
        /// <summary>
        /// Payment processed on the WinForms Cashier
        /// </summary>
        [EnumMember]
        Cashier = 4,
        /// <summary>
        /// Payment processed on the WebConnect service
        /// </summary>
        [EnumMember]
        WebConnect = 5,
        /// <summary>
        /// Payment processed on the Admin. (Deprecated)
        /// </summary>
        [EnumMember]
        Admin = 6,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        CashierAdmin = 7,
        /// <summary>
        /// Payment processed on the IVR system
        /// </summary>
        [EnumMember]
        IVR = 8,
        /// <summary>
        /// Payment processed on a WinForms disposal system
        /// </summary>
        [EnumMember]
        MegabyteWeb = 9,
        /// <summary>
        /// Payment processed on the WebPortal
        /// </summary>
        [EnumMember]
        WebPortal = 10,
        /// <summary>
        /// Payment processed using the SecurePay API that does not show the customer or does hold the customer's invoices
        /// </summary>
        [EnumMember]
        SecurePay = 11,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalIVR = 12,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalWeb = 13,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalBatch = 14,
        /// <summary>
        /// Payment processed using the API on a MOTO transaction
        /// </summary>
        [EnumMember]
        ExternalAPIMOTO = 15,
        /// <summary>
        /// Payment processed using the SecurePay API on a MOTO transaction
        /// </summary>
        [EnumMember]
        SecurePayMOTO = 16,
        /// <summary>
        /// Payment processed using the MoveOut system
        /// </summary>
        [EnumMember]
        MerchantView = 17,
        /// <summary>
        /// Payment processed on the Mobile Cashier
        /// </summary>
        [EnumMember]
        MobileCashier = 18,
        /// <summary>
        /// Payment processed on the Mobile Cashier on a MOTO transaction
        /// </summary>
        [EnumMember]
        MobileCashierMOTO = 19,
        /// <summary>
        /// Payment processed using the SecurePay API on a IVR transaction
        /// </summary>
        [EnumMember]
        SecurePayIVR = 20,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalQuickPay = 21,
        /// <summary>
        /// Payment processed using the QuickPay service that is public facing and does not require any authentication
        /// </summary>
        [EnumMember]
        QuickPay = 22,
        /// <summary>
        /// Payment processed on a POS device
        /// </summary>
        [EnumMember]
        TornelioTerminal = 23,
        /// <summary>
        /// Payment processed on a POS device using the MOTO flag
        /// </summary>
        [EnumMember]
        TornelioTerminalMOTO = 24,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalPOS = 25,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalPOSMOTO = 26,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalQuickPayMOTO = 27,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        SecurePayPOS = 28,
        /// <summary>
        /// Deprecated
        /// </summary>
        [EnumMember]
        ExternalAdmin = 29,
        /// <summary>
        /// Payment taken by the payment-plan service.
        /// </summary>
        [EnumMember]
        PaymentPlanService = 30,
        /// <summary>
        /// Payment processed on a Tornelio Device with multiple apps (Admin, Invoicing, Scale)
        /// </summary>
        [EnumMember]
        TornelioDeviceService = 31,
        /// <summary>
        /// Payment taken by the service that runs future-dated payments.
        /// </summary>
        [EnumMember]
        FutureDatedPaymentService = 32,
        /// <summary>
        /// Payment processed using the WebPortal with an autopilot or payment plan
        /// </summary>
        [EnumMember]
        WebPortalPlus = 33,
        /// <summary>
        /// Payment processed using the SecurePay API that does not show the customer or does hold the customer's invoices and has an autopilot or payment plan
        /// </summary>
        [EnumMember]
        SecurePayPlus = 34,
        /// <summary>
        /// Payment processed using the SecurePay API on a MOTO transaction and has a payment plan or autopilot
        /// </summary>
        [EnumMember]
        SecurePayMOTOPlus = 35,
        /// <summary>
        /// Payment taken through text-to-pay.
        /// </summary>
        [EnumMember]
        Text2Pay = 36,
        /// <summary>
        /// Payment processed using MobilePOS
        /// </summary>
        [EnumMember]
        MobilePOS = 37,
        /// <summary>
        /// Payment processed using MobilePOS with the MOTO flag
        /// </summary>
        [EnumMember]
        MobilePOSMOTO = 38,
        /// <summary>
        /// Payment processed using the Tornelio Service with a SigPad
        /// </summary>
        [EnumMember]
        TopazDeviceService = 39,
        /// <summary>
        /// Payment processed using the VirtualTerminal
        /// </summary>
        [EnumMember]
        VirtualTerminal = 40,
        /// <summary>
        /// Payment processed using the VirtualTerminal with the MOTO flag
        /// </summary>
        [EnumMember]
        VirtualTerminalMOTO = 41,
        /// <summary>
        /// Payment taken from the VirtualTerminal admin.
        /// </summary>
        [EnumMember]
        VirtualTerminalAdmin = 42,
        /// <summary>
        /// Deperecated
        /// </summary>
        [EnumMember]
        QueueServices = 43,
        /// <summary>
        /// Newest source; new values go after this one.
        /// </summary>
        [EnumMember]
        AssistPay = 44
    }

    /// <summary>
    /// Used to determine what type of method was used to enter card information
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CardEntryMethod
    {
        /// <summary>
        /// Zero is kept for an entry method that was never set, so a default value does not pass
        /// for a real one.
        /// </summary>
        [EnumMember]
        Unassigned = 0,
        [EnumMember]
        Insert = 1,
        [EnumMember]
        Tap = 2,
        [EnumMember]
        Swipe = 3,
        [EnumMember]
        Manual = 4
    }

    /// <summary>
    /// Used to determine if the card was a debit card or a credit card
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CardProcessingMethod
    {
        /// <summary>
        /// Zero means the card type is not known.
        /// </summary>
        [EnumMember]
        Unassigned = 0,
        [EnumMember]
        Credit = 1,
        [EnumMember]
        Debit = 2,
        [EnumMember]
        PINDebit = 3
    }

    /// <summary>
    /// Belongs to a different contract namespace from the other enums and has no Unassigned member,
    /// so zero is ManualEntry. It does not line up with CardEntryMethod; for example Swipe is 1
    /// here and 3 there, so map by name, not by number.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/POSGateway.Wrapper"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CardEntryType
    {
        [EnumMember]
        ManualEntry = 0,
        [EnumMember]
        Swipe = 1,
        [EnumMember]
        Emv = 2,
        [EnumMember]
        Tap = 3
    }

    /// <summary>
    /// Only Full is defined besides the unset default.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum BillPresentment
    {
        [EnumMember]
        Unassigned = 0,
        [EnumMember]
        Full = 1
    }

    /// <summary>
    /// Used to determine the type of payment that was authorized
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AuthorizationType
    {
        /// <summary>
        /// Standard Authorization
        /// </summary>
        [EnumMember]
        Base = 1,
        /// <summary>
        /// Used only when a fee is requested by the vendor.
        /// Allows for transaction to be broken down in reporting.
        /// </summary>
        [EnumMember]
        ConvenienceFee = 2
    }


    /// <summary>
    /// NACHA standard entry class codes for an ACH payment, such as CCD for corporate and PPD for
    /// personal; zero means unset.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ACHStandardEntryClass
    {
        [EnumMember]
        Unassigned = 0,
        [EnumMember]
        CCD = 1,
        [EnumMember]
        PPD = 2,
        [EnumMember]
        TEL = 3,
        [EnumMember]
        WEB = 4,
        [EnumMember]
        CIE = 5
    }

    /// <summary>
    /// Chooses which date a search for ACH returns filters on.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/BDMS.NewModel"), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ACHReturnsByDateSearchBy
    {

        /// <summary>
        /// Default when no search field was given.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        DateOfOriginalTransaction = 1,
        [EnumMember]
        DateOfReturn = 2,
    }
}
