using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TxObjects.Cryptography;
using TxObjects.Heartland;
using MelveZo;

namespace TxObjects.CreditCardProcessing.GlobalPayment
{
    /// <summary>
    /// Class to hold credit card data for tokenization
    /// </summary>
    public class TxTokenRequest
    {
        /// <summary>
        /// Id of CC02 record to be used for build javascript control ids
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Company code of the company the card belongs to
        /// </summary>
        public string CompanyCode { get; private set; }

        /// <summary>
        /// Indicates a temporary card is being tokenized
        /// </summary>
        public bool IsTempCard { get; private set; }

        /// <summary>
        /// GetTokenRequest obtained from Global Payment converter script
        /// </summary>
        public GetTokenRequest Card { get; private set; }

        /// <summary>
        /// Instantiate TxTokenRequest
        ///     Used in web calls
        /// </summary>
        /// <param name="cc02Id">Id of CC02 record to be used for build javascript control ids</param>
        /// <param name="card">Card information from Global Converter script</param>
        /// <param name="companyCode">Company code of the company the card belongs to</param>
        /// <param name="isTempCard">Indicator for Credit Card creation</param>
        public TxTokenRequest(int cc02Id, GetTokenRequest card, string companyCode, bool isTempCard = false)
        {
            IsTempCard = isTempCard;
            CompanyCode = companyCode;
            Id = cc02Id;
            Card = card;
        }

        /// <summary>
        /// Instantiate TxTokenRequest - USE CONSTRUCTOR WITH COMPANY CODE INSTEAD
        /// </summary>
        /// <param name="cc02Id">Id of CC02 record to be used for build javascript control ids</param>
        /// <param name="card">Card information from Global Converter script</param>
        /// <param name="isTempCard">Indicator for Credit Card creation</param>
        public TxTokenRequest(int cc02Id, GetTokenRequest card, bool isTempCard = false)
        {
            IsTempCard = isTempCard;

            //the logged in User's Login object is used to set the CompanyCode
            CompanyCode = MelveZo.User.strLoggedInCompanyCode;

            Id = cc02Id;
            Card = card;
        }

        /// <summary>
        /// Request that Global Payment generate a tokenized for a credit card
        /// </summary>
        /// <returns>Instance of TxTokenResponse</returns>
        public async Task<TxTokenResponse> GenerateTokenAsync()
        {
            // With CancellationToken.None the gateway call cannot be cancelled through this
            // overload.
            return await GenerateTokenAsync(CancellationToken.None);
        }

        /// <summary>
        ///Request that Global Payment generate a tokenized for a credit card with the option to cancel the request
        /// </summary>
        /// <param name="cancellationToken">Thread Cancel Token</param>
        /// <returns>Instance of TxTokenResponse</returns>
		public async Task<TxTokenResponse> GenerateTokenAsync(CancellationToken cancellationToken)
        {
            // Connection settings are read from the static User fields when the token is
            // requested, not when this request is built.
            MelveZo.Database db = new MelveZo.Database(
                User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            // Single quotes in the company code are doubled so the value stays one SQL string
            // literal (O'Hare becomes O''Hare). Only rows whose merchant gateway is 9999 match.
            var sql = $@"select GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME from SY03 
                left join merchant on merchant.MERCHANT_ID = SY03_MERCHID
                INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE 
                where sy03_code = '{CompanyCode.Replace("'", "''")}' and MERCHANT_GTW = 9999";

            var companyData = db.GetDataView(sql, "GATEWAY");
            // Only the first matching row is used if several come back. No row means no
            // credentials, so this throws instead of returning a response with errors.
            if (companyData.Count > 0)
            {
                var merchantCredentials = new MerchantCredentials()
                {
                    ApplicationID = 3,
                    UserName = companyData[0]["MERCHANT_LOGIN"].ToString(),
                    Password = UserPassword.DecodeUserPassword(companyData[0]["MERCHANT_PASS"].ToString()),
                    MerchantName = companyData[0]["MERCHANT_NAME"].ToString()
                };
                // The whole request is passed on, not just Card, so the gateway call has the Id,
                // company code and temp-card flag as well.
                var gateway = new TxGlobalPayment(merchantCredentials, companyData[0]["GATEWAY_URL"].ToString());
                return await gateway.GenerateTokenAsync(this, cancellationToken);
            }
            else
            {
                throw new GlobalPaymentException("Could not find credentials for global payment");
            }
        }
    }
}
