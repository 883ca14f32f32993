/*
 * Converts the result objects of several payment calls (reverse payment, make payment, a
 * third-party payment response, and vault, refund and login responses) into one read-only
 * TxPaymentResponse shape whose failures are listed as TxError code/description pairs. Each
 * constructor handles exactly one source type. Every constructor first sets Errors to an empty
 * list. When the source object is null, each one replaces that list with a single "-1" error and
 * leaves the other properties at their defaults. Callers can therefore check Errors without null
 * checks, whichever source they used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TxObjects.Heartland;
using System.Text.RegularExpressions;

namespace TxObjects.CreditCardProcessing.Common
{
    /// <summary>
    /// Represents a payment processing error.
    /// </summary>
    public class TxError
    {
        /// <summary>
        /// Error code.
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// Error message.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxError"/> class.
        /// </summary>
        /// <param name="code">Error code.</param>
        /// <param name="description">Error description.</param>
        public TxError(string code, string description)
        {
            // The code and description are stored exactly as given, with no validation, so null or
            // empty values pass through unchanged.
            Code = code;
            Description = description;
        }
    }

    /// <summary>
    /// Represents a unified payment response class
    /// </summary>
    public class TxPaymentResponse
    {
        /// <summary>
        /// ID of the transaction.
        /// </summary>
        public string TransactionId { get; private set; }

        /// <summary>
        /// Transaction total.
        /// </summary>
        public decimal Amount { get; private set; }

        /// <summary>
        /// Errors generated from the request.
        /// </summary>
        public IEnumerable<TxError> Errors { get; private set; }

        /// <summary>
        /// Code indicating the result of the request.
        /// </summary>
        public string ResponseCode { get; private set; }

        /// <summary>
        /// Code indicating the issuer response.
        /// </summary>
        public string IssuerResponseCode { get; private set; }

        /// <summary>
        /// Authorization code for the transaction.
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// Reference ID of the request.
        /// </summary>
        public string RequestId { get; private set; }

        /// <summary>
        /// Reference ID of the transaction.
        /// </summary>
        public string ReferenceId { get; private set; }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="paymentResponse">Payment response from a reverse payment call.</param>
        public TxPaymentResponse(ReversePaymentResponse paymentResponse)
        {
            // Errors starts as an empty list, not null, so a non-null response without messages
            // still gives callers something they can enumerate.
            Errors = new List<TxError>();

            if (paymentResponse != null)
            {
                // TransactionId and Amount come only from the reversal transaction. Without it
                // they stay null and 0, while the response codes below are still copied.
                if (paymentResponse.ReversalTransactionWithReversalAuthorizations != null)
                {
                    TransactionId = paymentResponse.ReversalTransactionWithReversalAuthorizations.TransactionID.ToString();
                    // A null fee counts as zero. An amount of 100.00 with FeeAmount null gives
                    // 100.00, and with FeeAmount 2.50 it gives 102.50.
                    Amount = paymentResponse.ReversalTransactionWithReversalAuthorizations.Amount + (paymentResponse.ReversalTransactionWithReversalAuthorizations.FeeAmount ?? 0);
                }

                ResponseCode = paymentResponse.ResponseCode;
                IssuerResponseCode = paymentResponse.IssuerResponseCode;

                // The result is a deferred LINQ query, not a list, so every enumeration of Errors
                // re-runs the filter and builds new TxError objects. Messages with Error level
                // always count. Unknown-level messages count only when the response is not
                // successful.
                if (paymentResponse.Messages != null)
                    Errors = paymentResponse.Messages.Where(message => message.Level == MessageLevels.Error || (message.Level == MessageLevels.Unknown && !paymentResponse.isSuccessful)).Select(message => new TxError(message.Code.ToString(), message.MessageDescription));

                if (paymentResponse.ReversalTransactionWithReversalAuthorizations != null)
                {
                    // Only Base-type authorizations with a non-blank code are joined. Codes "A1"
                    // and "B2" give "A1, B2", and if none qualify AuthCode becomes an empty string
                    // rather than null.
                    AuthCode = string.Join(", ", paymentResponse.ReversalTransactionWithReversalAuthorizations.ReversalAuthorizations.Where(message => !string.IsNullOrWhiteSpace(message.AuthCode) && message.AuthorizationType == AuthorizationType.Base).Select(message => message.AuthCode));
                    return;
                }
            }
            else
                Errors = new List<TxError> {new TxError("-1", "Unknown error occured.")};
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="paymentResponse">Payment response from a make payment call.</param>
        public TxPaymentResponse(MakePaymentResponse paymentResponse)
        {
            Errors = new List<TxError>();

            if (paymentResponse != null)
            {
                // The transaction id is read from the response itself, so it is set even when the
                // nested Transaction is null and Amount stays 0.
                TransactionId = paymentResponse.Transaction_ID.ToString();

                if (paymentResponse.Transaction != null)
                    Amount = paymentResponse.Transaction.Amount + (paymentResponse.Transaction.FeeAmount ?? 0);

                ResponseCode = paymentResponse.ResponseCode;
                IssuerResponseCode = paymentResponse.IssuerResponseCode;

                // This uses the same Error/Unknown filter as the reverse-payment constructor and
                // is also evaluated lazily on each enumeration.
                if (paymentResponse.Messages != null)
                    Errors = paymentResponse.Messages.Where(message => message.Level == MessageLevels.Error || (message.Level == MessageLevels.Unknown && !paymentResponse.isSuccessful)).Select(message => new TxError(message.Code.ToString(), message.MessageDescription));

                if (paymentResponse.Authorizations != null)
                {
                    // Same joining rule as for reversals: non-blank Base authorization codes
                    // separated by ", ". AuthCode stays null only when Authorizations itself is
                    // null.
                    AuthCode = string.Join(", ", paymentResponse.Authorizations.Where(message => !string.IsNullOrWhiteSpace(message.AuthCode) && message.AuthorizationType == AuthorizationType.Base).Select(message => message.AuthCode));
                    return;
                }
            }
            else
                Errors = new List<TxError> { new TxError("-1", "Unknown error occured.") };
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="paymentResponse">Payment response from an ACI Worldwide payment call.</param>
        public TxPaymentResponse(AciWorldWide.Messages.Payment.PaymentResponse paymentResponse)
        {
            Errors = new List<TxError>();

            if (paymentResponse != null)
            {
                // Only the id and the result code are mapped. Amount stays 0, and for a non-null
                // response Errors stays empty whatever the result code says, so callers must judge
                // success from ResponseCode.
                TransactionId = paymentResponse.Id;
                if (paymentResponse.Result != null)
                    ResponseCode = paymentResponse.Result.Code;
            }
            else
                Errors = new List<TxError> { new TxError("-1", "Unknown error occured.") };
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="paymentResponse">Payment response from a <see cref="TorsaNor.TorsaNorVaultResponse"/> call.</param>
        public TxPaymentResponse(global::TorsaNor.TorsaNorVaultResponse paymentResponse, Guid requestId)
        {
            Errors = new List<TxError>();

            if (paymentResponse != null)
            {
                TransactionId = paymentResponse.ProviderReference;

                if (paymentResponse.TransactionAmount != null)
                {
                    // PrincipalAmount is converted with Convert.ToDecimal, and the fee is not
                    // added here, unlike the two constructors above.
                    Amount = Convert.ToDecimal(paymentResponse.TransactionAmount.PrincipalAmount);
                }

                AuthCode = paymentResponse.ProviderAuthCode;
                // ResponseCode is set to an empty string rather than left null. The provider's
                // code is exposed through IssuerResponseCode instead.
                ResponseCode = "";
                ReferenceId = paymentResponse.TorsaNorReferenceId.ToString();
                // The caller's request Guid is echoed back as text so the response can be matched
                // to its request.
                RequestId = requestId.ToString();
                IssuerResponseCode = paymentResponse.ProviderResponseCode;

                // Errors are built only for a non-approved status. An approved vault response
                // keeps the empty list.
                if (paymentResponse.TransactionStatus != global::TorsaNor.TorsaNorVaultResponseTransactionStatus.Approved)
                {
                    if (!string.IsNullOrWhiteSpace(paymentResponse.Notes))
                    {
                        // In .NET, "." does not match a newline, so each capture runs to the end
                        // of its line and only the first match is used. Notes of "Result code
                        // 05\nResultDescription: Declined" yield code "05" and description
                        // "Declined".
                        MatchCollection resultMatches = Regex.Matches(paymentResponse.Notes, "Result code (.*)");
                        MatchCollection resultDescriptionMatches = Regex.Matches(paymentResponse.Notes, "ResultDescription: (.*)");

                        string resultCode = "";
                        string resultDescription = "";

                        if (resultMatches.Count > 0 && resultMatches[0].Groups.Count > 1)
                        {
                            resultCode = resultMatches[0].Groups[1].Value;
                        }

                        if (resultDescriptionMatches.Count > 0 && resultDescriptionMatches[0].Groups.Count > 1)
                        {
                            resultDescription = resultDescriptionMatches[0].Groups[1].Value;
                        }

                        // Missing parts fall back separately. A blank code becomes "-1", and a
                        // blank description is replaced by the whole Notes text.
                        Errors = new List<TxError>(1) { new TxError(string.IsNullOrWhiteSpace(resultCode) ? "-1" : resultCode, string.IsNullOrWhiteSpace(resultDescription) ? paymentResponse.Notes : resultDescription) };
                    }
                    else
                        Errors = new List<TxError>(1) { new TxError("-1", paymentResponse.Notes) };
                }
            }
            else
                Errors = new List<TxError> { new TxError("-1", "Unknown error occured.") };
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="paymentResponse">Payment response from a <see cref="TorsaNor.TorsaNorRefundResponse"/> call.</param>
        public TxPaymentResponse(global::TorsaNor.TorsaNorRefundResponse paymentResponse, Guid requestId)
        {
            Errors = new List<TxError>();

            if (paymentResponse != null)
            {
                TransactionId = paymentResponse.ProviderReference;

                if (paymentResponse.TransactionAmount != null)
                {
                    // As with vault responses, only the principal amount is converted and no fee
                    // is added.
                    Amount = Convert.ToDecimal(paymentResponse.TransactionAmount.PrincipalAmount);
                }

                AuthCode = paymentResponse.ProviderAuthCode;
                ResponseCode = "";
                ReferenceId = paymentResponse.TorsaNorReferenceId.ToString();
                RequestId = requestId.ToString();
                IssuerResponseCode = paymentResponse.ProviderResponseCode;

                // The refund status is checked against its own Approved member. Only non-approved
                // refunds get an error entry.
                if (paymentResponse.TransactionStatus != global::TorsaNor.TorsaNorRefundResponseTransactionStatus.Approved)
                {
                    if (!string.IsNullOrWhiteSpace(paymentResponse.Notes))
                    {
                        // This is the same notes parsing as the vault constructor. Notes of
                        // "Result code 14" with no description line give code "14" and the full
                        // Notes text as the description.
                        MatchCollection resultMatches = Regex.Matches(paymentResponse.Notes, "Result code (.*)");
                        MatchCollection resultDescriptionMatches = Regex.Matches(paymentResponse.Notes, "ResultDescription: (.*)");

                        string resultCode = "";
                        string resultDescription = "";

                        if (resultMatches.Count > 0 && resultMatches[0].Groups.Count > 1)
                        {
                            resultCode = resultMatches[0].Groups[1].Value;
                        }

                        if (resultDescriptionMatches.Count > 0 && resultDescriptionMatches[0].Groups.Count > 1)
                        {
                            resultDescription = resultDescriptionMatches[0].Groups[1].Value;
                        }

                        // This keeps the same fallbacks: "-1" for a missing code and the raw Notes
                        // for a missing description.
                        Errors = new List<TxError>(1) { new TxError(string.IsNullOrWhiteSpace(resultCode) ? "-1" : resultCode, string.IsNullOrWhiteSpace(resultDescription) ? paymentResponse.Notes : resultDescription) };
                    }
                    else
                        Errors = new List<TxError>(1) { new TxError("-1", paymentResponse.Notes) };
                }
            }
            else
                Errors = new List<TxError> { new TxError("-1", "Unknown error occured.") };
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TxPaymentResponse"/> class.
        /// </summary>
        /// <param name="torsaNorLoginResponse">Payment response from a <see cref="TorsaNor.TorsaNorLoginResponse"/> call.</param>
        public TxPaymentResponse(global::TorsaNor.TorsaNorLoginResponse torsaNorLoginResponse)
        {
            Errors = new List<TxError>();

            // Login responses never fill the transaction fields. Any non-null login response
            // yields exactly one error, because this constructor is only for reporting failed
            // authentication.
            if(torsaNorLoginResponse != null)
            {
                // This is an exact, case-sensitive comparison, so only the literal
                // "invalidCredentials" gets the credentials message.
                if(torsaNorLoginResponse.AuthResult == "invalidCredentials")
                {
                    // The error code is the AuthResult text itself, not a numeric code.
                    Errors = new List<TxError>(1) { new TxError(torsaNorLoginResponse.AuthResult, "Invalid merchant credentials.") };
                }
                else
                {
                    // Every other AuthResult, including null or empty, gets the generic
                    // authentication message.
                    Errors = new List<TxError>(1) { new TxError(torsaNorLoginResponse.AuthResult, "Unable to authenticate to merchant.") };
                }
            }
            else
            {
                // A null login response is reported the same way as a null payment response, with
                // one "-1" error.
                Errors = new List<TxError> { new TxError("-1", "Unknown error occured.") };
            }
        }
    }
}
