/*
 * Enumerates the kinds of document an email notification can concern, with None as the zero
 * default.
 */
namespace TxObjects.EmailNotification
{
    public enum DocumentType : int
    {
        None,
        Invoice,
        Statement,
        OverdueLetter,
        CustomerIssue,
        OnlinePaymentReceipt,
        DisposalTicketTransaction,
        DisposalTicket,
        WorkOrder,
        Announcement,
        PriceIncrease,
        NotificationLetter,
        OnlineBinOrderReceipt,
        /// <summary>
        /// These aliases share values with earlier members, so they compare equal to them, and
        /// ToString on such a value may return either name.
        /// </summary>
        NONE = None,
        CreditCardProcessing = OnlinePaymentReceipt,
        DisposalReceipt = DisposalTicketTransaction,
        DISPOSALTICKET = DisposalTicket
    }
}
