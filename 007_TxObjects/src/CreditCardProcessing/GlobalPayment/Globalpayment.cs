/*
 * Tokenizes card requests for one merchant. The credentials come from the MERCHANT and GATEWAY
 * tables and go to TxGlobalPayment.GenerateTokensAsync. GlobalPaymentException is raised when no
 * credential row exists for the merchant id.
 */
using System;

namespace TxObjects.CreditCardProcessing.GlobalPayment
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    using Newtonsoft.Json;

    using TxObjects.Heartland;

    using MelveZo;
    /// <summary>
    /// Raised when Global Payment tokenization can't start. The three constructors follow the
    /// standard exception pattern.
    /// </summary>
    public class GlobalPaymentException : Exception
    {
        public GlobalPaymentException()
        {
        }

        public GlobalPaymentException(string message) : base(message)
        {
        }

        public GlobalPaymentException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public static class TokenRequestExtensions
    {
        /// <summary>
        /// Convenience overload that runs the tokenization with CancellationToken.None.
        /// </summary>
        public static async Task<IEnumerable<TxTokenResponse>> Tokenize(this List<TxTokenRequest> tokenRequests, int merchantId, IProgress<bool> progress = null)
        {
            return await Tokenize(tokenRequests, merchantId, CancellationToken.None, progress);
        }

        public static async Task <IEnumerable<TxTokenResponse>> Tokenize(this List<TxTokenRequest> tokenRequests, int merchantId, CancellationToken cancellationToken, IProgress<bool> progress = null)
        {
            var merchantCredentials = default(MerchantCredentials);
            // The connection settings are read from static fields on User on every call.
            var Db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            // Only merchants on gateway code 9999 match. merchantId is an int, so the interpolated
            // text is always a number.
            var merchantCredentialsStatement = $"SELECT GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_GTW = 9999 and MERCHANT_ID = {merchantId}";

            var merchantCredentialsDataView = Db.GetDataView(merchantCredentialsStatement, "GATEWAY");

            // Only the first matching row is used. The stored password is decoded before it is
            // handed to the gateway client.
            if(merchantCredentialsDataView.Count > 0)
            {
                merchantCredentials = new MerchantCredentials
                                        {
                                            ApplicationID = 3,
                                            UserName = merchantCredentialsDataView[0]["MERCHANT_LOGIN"].ToString(),
                                            Password = TxObjects.Cryptography.UserPassword.DecodeUserPassword(merchantCredentialsDataView[0]["MERCHANT_PASS"].ToString()),
                                            MerchantName =
                                                merchantCredentialsDataView[0]["MERCHANT_NAME"].ToString()
                                        };

                // The GATEWAY_URL column is passed as the second TxGlobalPayment constructor
                // argument.
                var merchantCredentialsParameters = merchantCredentialsDataView[0]["GATEWAY_URL"].ToString();

                var globalPayment = new TxGlobalPayment(merchantCredentials, merchantCredentialsParameters);

                return await globalPayment.GenerateTokensAsync(tokenRequests, cancellationToken, progress, 4, 0);
            }
            else
            {
                // No row for this merchant on that gateway ends the call here, before any request
                // is sent.
                throw new GlobalPaymentException("Could not find credentials for global payment");
            }
        }
    }
}
