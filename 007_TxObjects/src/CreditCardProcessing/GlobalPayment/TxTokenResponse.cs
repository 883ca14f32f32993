using System.Collections.Generic;
using System.Linq;
using TxObjects.Heartland;
using TxObjects.CreditCardProcessing.Common;

namespace TxObjects.CreditCardProcessing.GlobalPayment
{
    /// <summary>
    /// Class to return result from a tokenization request to the Global Payment gateway
    /// </summary>
    public class TxTokenResponse
    {
        /// <summary>
        ///  CC02 Id that will be referenced as a query string
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        ///  Indicates the CC with this token is a temporary card on creation
        /// </summary>
        public bool IsTempCard { get; private set; }

        /// <summary>
        /// Token returned by the Global Payment Gateway
        /// </summary>
        public string Token { get; private set; }

        /// <summary>
        /// Any errors resulting from the tokenization request
        /// </summary>
        public IEnumerable<TxError> Errors { get; private set; }

        /// <summary>
        /// Company code of the company the card belongs to
        /// </summary>
        public string CompanyCode { get; private set; }

        /// <summary>
        /// Instantiate TxTokenResponse with results from tokenization request
        /// </summary>
        /// <param name="cc02Id">Int - Used to build CC02 unique keys in javascript</param>
        /// <param name="companyCode">User Entered Company Code</param>
        /// <param name="isTempCard">Indicator for Credit Card creation</param>
        /// <param name="tokenResponse"> Token response from Global Payment token creation API</param>
        public TxTokenResponse(int cc02Id, string companyCode, bool isTempCard = false, GetTokenResponse tokenResponse = null)
        {
            IsTempCard = isTempCard;
            CompanyCode = companyCode;
            Id = cc02Id;

            if (tokenResponse != null)
            {
                Token = tokenResponse.Token;
                // Errors is a deferred query. It runs again on every enumeration and builds new
                // TxError objects each time. Unknown-level messages count only when the response
                // reports failure, and other non-error levels are dropped. A response with no
                // messages gives an empty sequence, even if Token is empty.
                Errors = tokenResponse.Messages == null ? Enumerable.Empty<TxError>() : tokenResponse.Messages
                    .Where((message) => 
                        message.Level == MessageLevels.Error ||
                        (message.Level == MessageLevels.Unknown && !tokenResponse.isSuccessful))
                    .Select((message) => { return new TxError(message.Code.ToString(), message.MessageDescription); });
            }
            else
            {
                //Unknown error
                Errors = new List<TxError>(1) { new TxError("-1", "Unknown error occured.") };
            }
        }

        /// <summary>
        /// Instantiate TxTokenResponse with results from tokenization request
        /// </summary>
        /// <param name="cc02Id">Int - Used to build CC02 unique keys in javascript</param>
        /// <param name="isTempCard">Indicator for Credit Card creation</param>
        /// <param name="tokenResponse"> Token response from Global Payment token creation API</param>
        /// <summary>
        /// Builds the result of a registration at the card gateway of TxAciWorldWide. The
        /// registration id is the token; a failed request carries the gateway's result as its
        /// error.
        /// </summary>
        public TxTokenResponse(int cc02Id, string companyCode, bool isTempCard, TxObjects.CreditCardProcessing.AciWorldWide.GetTokenResponse tokenResponse, bool success)
        {
            IsTempCard = isTempCard;
            CompanyCode = companyCode;
            Id = cc02Id;
            // Errors starts empty, so a successful call never exposes null.
            Errors = new List<TxError>();

            // The registration Id is used as the token and is set even when success is false.
            if (tokenResponse != null)
                Token = tokenResponse.Id;
            // Failure is decided by the success flag alone, not by the response. If the response
            // or its Result is missing, the generic -1 error is reported instead.
            if (!success)
                Errors = new List<TxError>(1) { tokenResponse != null && tokenResponse.Result != null ? new TxError(tokenResponse.Result.Code, tokenResponse.Result.Description) : new TxError("-1", "Unknown error occured.") };
        }

        public TxTokenResponse(int cc02Id, bool isTempCard = false, GetTokenResponse tokenResponse = null)
        {
            IsTempCard = isTempCard;

            //the logged in User's Login object is used to set the CompanyCode
            CompanyCode = MelveZo.User.strLoggedInCompanyCode;

            Id = cc02Id;

            if (tokenResponse != null)
            {
                Token = tokenResponse.Token;
                // This applies the same filtering as the constructor taking a company code:
                // Error-level messages always count, and Unknown-level ones only when the request
                // failed.
                Errors = tokenResponse.Messages == null ? Enumerable.Empty<TxError>() : tokenResponse.Messages
                    .Where((message) =>
                        message.Level == MessageLevels.Error ||
                        (message.Level == MessageLevels.Unknown && !tokenResponse.isSuccessful))
                    .Select((message) => { return new TxError(message.Code.ToString(), message.MessageDescription); });
            }
            else
            {
                //Unknown error
                Errors = new List<TxError>(1) { new TxError("-1", "Unknown error occured.") };
            }
        }
    }
}
