/*
 * Contract for card and ACH payment operations: getting a URL for entering a new card, quoting
 * convenience fees, charging a token, reversing a transaction and checking a token. Every call
 * returns a Task.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using TxObjects.CreditCardProcessing.AciWorldWide;
using TxObjects.CreditCardProcessing.Common;
using TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.Heartland;
using MelveZo;

namespace TxObjects.CreditCardProcessing
{
    public interface ITxPaymentService
    {
        Task<TxObjects.CreditCardProcessing.Common.NewCardUrlResponse> GetNewCardUrlAsync(string returnUrl = null, HashSet<PaymentMethod> paymentMethods = null);
        /// <summary>
        /// The fee overloads differ by what identifies the payment: a card code, a PaymentMethod or
        /// a token.
        /// </summary>
        Task<decimal> GetConvenienceFeeAsync(decimal amount, string creditCardCode);
        Task<decimal> GetConvenienceFeeAsync(PaymentMethod paymentMethod, decimal amount);
        Task<decimal> GetConvenienceFeeAsync(string token, decimal amount);
        
        /// <summary>
        /// Card and ACH charges share one signature, and expectedFee defaults to null.
        /// </summary>
        Task<TxPaymentResponse> MakePaymentAsync(string token, decimal amount, string accountNumber, decimal? expectedFee = null);
        Task<TxPaymentResponse> MakeAchPaymentAsync(string token, decimal amount, string accountNumber, decimal? expectedFee = null);
        
        Task<TxPaymentResponse> ReversePaymentAsync(string transactionId, decimal amount);
        Task<TxPaymentResponse> ReverseAchPaymentAsync(string transactionId, decimal amount);
        
        Task<bool> IsTokenValidAsync(string token);
    }
}
