/*
 * Contract giving payment data a settable card holder record.
 */
using MelveZo;

namespace TxObjects.CreditCardProcessing.Common
{
    public interface ITxPaymentInfo
    {
        TxCardHolder AccountHolderData { get; set; }
    }
}
