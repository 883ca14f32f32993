/*
 * Carries invoice printing and notification email options as a plain value with no logic of its
 * own.
 */
namespace TxObjects.EmailNotification
{
    /// <summary>
    /// Being a struct, it is copied on assignment and when passed by value, so edits to a copy
    /// leave the original unchanged.
    /// </summary>
    public struct InvoiceOptions 
    {
        public string InvoiceType { get; set; }
        public bool PrintZeroInvoices { get; set; }
        public bool PrintZeroAccounts { get; set; }
        public string GeneralMessage1 { get; set; }
        public string GeneralMessage2 { get; set; }
        public string CcMessage { get; set; }
        public string PpMessage { get; set; }
        public bool PrintCreditInvoice { get; set; }
        public bool PrintCreditAccounts { get; set; }
        public bool NotificationOnly { get; set; }
        public bool CompressAttachments { get; set; }
        public string EmailBodyInvoiceType { get; set; }
        public string NotificationEmailBody { get; set; }
        public string NotificationEmailSubject { get; set; }
        public string AttachFile { get; set; }
    }
}
