namespace TxObjects.Heartland {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialPaymentMethod", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum InitialPaymentMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Card = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 2,
    }
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Language : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotProvided = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        English = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spanish = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chinese = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vietnamese = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Armenian = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Korean = 6,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageLevels", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MessageLevels : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 999,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentMethod", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaymentMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisaCredit = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MastercardCredit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscoverCredit = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AmericanExpressCredit = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JCB = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GSB = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACH = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCheck = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debit = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cash = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VisaDebit = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MastercardDebit = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DiscoverDebit = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AmericanExpressDebit = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACHCard = 15,
        
        // Method groups the hosted payment page is asked for (015 WS_PayByCreditCard): the card brands
        // and the bank methods under the names the services use.
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EFT = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CREDIT = 17,
        
        CHECKING = eCheck,
        
        VISA = VisaCredit,
        
        MASTERCARD = MastercardCredit,
        
        AMEX = AmericanExpressCredit,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentPlanAuthorizationFileType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaymentPlanAuthorizationFileType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MP3 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 2,
    }
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentPlanScheduleType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaymentPlanScheduleType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 1,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentPlanType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaymentPlanType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaymentPlan = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RecurringPayment = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RecurringPaymentBillLookup = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PreferredContactMethod", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PreferredContactMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceiptFileType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ReceiptFileType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PNG = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TXT = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RecurringAuthorizationType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum RecurringAuthorizationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SignedContractAlreadyInPlace = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NeedToPrintContractForSigning = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RecordedTelephoneCallInPlace = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversalCode", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ReversalCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AmtEr = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Crdt = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuBill = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuPay = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExAth = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fraud = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NSF = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Othrc = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Othrr = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrErr = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Qual = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R01 = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R02 = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R03 = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R04 = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R06 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R07 = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R08 = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R09 = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R10 = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R11 = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R12 = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R13 = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R14 = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R15 = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R16 = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R17 = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R18 = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R19 = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R20 = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R21 = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R22 = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R23 = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R24 = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R25 = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R26 = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R27 = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R28 = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R29 = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R30 = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R31 = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R32 = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R33 = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R34 = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R35 = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R36 = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R37 = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R38 = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R39 = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R40 = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R41 = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R42 = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R43 = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R44 = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R45 = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R46 = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R47 = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R50 = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R51 = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R52 = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R53 = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R61 = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R67 = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R68 = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R69 = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R70 = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R71 = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R72 = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R73 = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R74 = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R75 = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R76 = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R80 = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R81 = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R82 = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R83 = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R84 = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rnvls = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Void = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R05 = 80,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversalType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ReversalType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Void = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Return = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduleType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ScheduleType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weekly = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BiWeekly = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SemiMonthly = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BiMonthly = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quarterly = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SemiAnnually = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Annually = 8,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurePayPaymentType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SecurePayPaymentType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MakePayment = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MakePaymentReturnToken = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnTokenOnly = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MyAccount = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Sortable", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Sortable : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTimeAdded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cashier = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Channel = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Timezone", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Timezone : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pacific = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mountain = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Central = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Eastern = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UTC = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hawaii = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arizona = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alaska = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Atlantic = 9,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenPaymentMethod", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TokenPaymentMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unassigned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Credit = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACH = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TrackType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Track1 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Track2 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Track3 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pan = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionType", Namespace="http://schemas.datacontract.org/2004/07/BDMS.NewModel")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TransactionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Payment = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reversal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Return = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disbursement = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisbursementReversal = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisbursementReturn = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoidOfRefund = 7,
    }
}
