/*
 * Describes a token request that carries payment info, a company code and a temp-card flag, with
 * awaitable token generation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TxObjects.CreditCardProcessing.Common;

namespace TxObjects.CreditCardProcessing.Common
{
    public interface ITxTokenRequest
    {
        Int32 Id { get; }
        String CompanyCode { get; }
        Boolean IsTempCard { get; }
        /// <summary>
        /// The only settable member, so validation can be switched off after the request is built.
        /// </summary>
        Boolean SkipValidation { get; set; }

        ITxPaymentInfo PaymentInfo { get; }

        Task<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse> GenerateTokenAsync();
        Task<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse> GenerateTokenAsync(CancellationToken cancellationToken);
    }
}
