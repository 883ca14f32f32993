/*
 * Converts a Heartland reverse-payment or make-payment response into one shape with transaction
 * id, amount, response codes, error list and authorization codes. Both constructors follow the
 * same steps. A null response gives a single error with code "-1" and leaves every other field at
 * its default.
 */
using System.Collections.Generic;
using System.Linq;

namespace TxObjects.CreditCardProcessing.GlobalPayment
{
    using TxObjects.Heartland;

    /// <summary>
    /// Immutable code and description pair, built only through the constructor.
    /// </summary>
    public class TxError
    {
        public string Code { get; private set; }

        public string Description { get; private set; }

        public TxError(string code, string description)
        {
            this.Code = code;
            this.Description = description;
        }
    }

    public class TxPaymentResponse
    {
        public int TransactionId { get; private set; }

        public decimal Amount { get; private set; }

        /// <summary>
        /// Left null when the response has no Messages. It is a deferred LINQ query, so each
        /// enumeration re-reads the messages and builds new TxError objects.
        /// </summary>
        public IEnumerable<TxError> Errors { get; private set; }

        public string ResponseCode { get; private set; }

        public string IssuerResponseCode { get; private set; }

        /// <summary>
        /// Unlike the other properties, this one can be set from outside after construction.
        /// </summary>
        public string AuthCode { get; set; }

        public TxPaymentResponse(ReversePaymentResponse paymentResponse)
        {
            if(paymentResponse != null)
            {
                // TransactionId and Amount come from the reversal transaction and stay 0 when it
                // is missing.
                if (paymentResponse.ReversalTransactionWithReversalAuthorizations != null)
                {
                    this.TransactionId = paymentResponse.ReversalTransactionWithReversalAuthorizations.TransactionID;
                    this.Amount = paymentResponse.ReversalTransactionWithReversalAuthorizations.Amount;
                }

                this.ResponseCode = paymentResponse.ResponseCode;
                this.IssuerResponseCode = paymentResponse.IssuerResponseCode;

                if (paymentResponse.Messages != null)
                {
                    // && binds tighter than ||, so Error-level messages are always kept, while
                    // Unknown-level ones are kept only for an unsuccessful response. On a
                    // successful response an Unknown message is dropped.
                    this.Errors = paymentResponse.Messages
                                            .Where(message => message.Level == MessageLevels.Error ||
                                                              message.Level == MessageLevels.Unknown && !paymentResponse.isSuccessful)
                                            .Select(message => new TxError(message.Code.ToString(), message.MessageDescription));
                }

                if (paymentResponse.ReversalTransactionWithReversalAuthorizations != null)
                {
                    // Only non-blank Base authorization codes are joined. Codes "A1" and "B2" give
                    // "A1, B2", and no match gives an empty string.
                    this.AuthCode = string.Join(", ", paymentResponse.ReversalTransactionWithReversalAuthorizations.ReversalAuthorizations
                                                   .Where(message => !string.IsNullOrWhiteSpace(message.AuthCode) && message.AuthorizationType == AuthorizationType.Base)
                                                   .Select(message => message.AuthCode));
                }
            }
            else
            {
                Errors = new List<TxError>(1) { new TxError("-1", "Unknown error occured.") };
            }
        }

        public TxPaymentResponse(MakePaymentResponse paymentResponse)
        {
            if(paymentResponse != null)
            {
                // Here the transaction id is read from the response itself, while the amount still
                // needs the Transaction object.
                this.TransactionId = paymentResponse.Transaction_ID;
                if (paymentResponse.Transaction != null)
                {
                    this.Amount = paymentResponse.Transaction.Amount;
                }

                this.ResponseCode = paymentResponse.ResponseCode;
                this.IssuerResponseCode = paymentResponse.IssuerResponseCode;

                if (paymentResponse.Messages != null)
                {
                    this.Errors = paymentResponse.Messages
                                            .Where(message => message.Level == MessageLevels.Error ||
                                                              message.Level == MessageLevels.Unknown && !paymentResponse.isSuccessful)
                                            .Select(message => new TxError(message.Code.ToString(), message.MessageDescription));
                }

                // The same Base-code filter and join as the reversal constructor, applied to
                // Authorizations.
                if (paymentResponse.Authorizations != null)
                {
                    this.AuthCode = string.Join(", ", paymentResponse.Authorizations
                                                   .Where(message => !string.IsNullOrWhiteSpace(message.AuthCode) && message.AuthorizationType == AuthorizationType.Base)
                                                   .Select(message => message.AuthCode));
                }
            }
            else
            {
                Errors = new List<TxError>(1) { new TxError("-1", "Unknown error occured.") };
            }
        }
    }
}
