/*
 * Adapts a hosted-payment gateway client to ITxPaymentService. Each instance resolves its private
 * key, base URL and currency once, at construction; every later operation first logs in with that
 * key and goes on only when the login reports success. Card or bank setup starts with
 * GetNewCardUrlAsync, which returns a hosted page URL and a caller transaction id, and
 * GetTokenResponseAsync then polls that id until the gateway leaves the Pending state. Stored
 * tokens are charged with the two payment methods and reversed by reference with the two refund
 * methods. Gateway exceptions are logged and rethrown, while failed logins come back as return
 * values.
 */
using TorsaNor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TxObjects.Cryptography;
using TxObjects.CreditCardProcessing.Common;
using TxObjects.Heartland;

namespace TxObjects.CreditCardProcessing.TorsaNor
{
    public class TxTorsaNor : ITxPaymentService
    {
        /// <summary>
        /// Stays null when the company has no matching gateway row, since only that branch of the
        /// first constructor assigns it.
        /// </summary>
        private readonly TorsaNorment _client;
        /// <summary>
        /// One HttpClient per instance, handed to the gateway client that is built in whichever
        /// constructor runs.
        /// </summary>
        private readonly System.Net.Http.HttpClient _httpClient = new System.Net.Http.HttpClient();
        private readonly string _privateKey;
        /// <summary>
        /// Defaults to the logged-in user's company; the first constructor may replace it, the
        /// credentials constructor never does.
        /// </summary>
        private readonly string _companyCode = MelveZo.User.strLoggedInCompanyCode;
        /// <summary>
        /// Put into every request's TransactionAmount, so all amounts from one instance share a
        /// single currency.
        /// </summary>
        private readonly string _currencyCode;

        public TxTorsaNor(string companyCode = null)
        {
            // A null argument keeps the logged-in company; an empty string does not, and is used
            // as given.
            if (companyCode != null)
                _companyCode = companyCode;

            // Only a company currency code of exactly "1" gives USD; any other value gives CAD, so
            // "2" or an empty code both become CAD.
            _currencyCode = new TxCompany(_companyCode).CurrencyCode == "1" ? "USD" : "CAD";
            
            // Opens the data database with the connection settings held on the logged-in user.
            MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, true);
            // Single quotes in the company code are doubled to stay inside the SQL literal, so
            // AB'C is sent as 'AB''C'. The gateway filter compares against the enum's integer
            // value, so only merchants bound to this gateway match.
            string sql = $@"select GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME from SY03 
                left join merchant on merchant.MERCHANT_ID = SY03_MERCHID
                INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE 
                where sy03_code = '{_companyCode.Replace("'", "''")}' and MERCHANT_GTW = {(int)TxGateWay.TorsaNor}";
            
            var dv = db.GetDataView(sql, "GATEWAY");
            
            // Only the first row is read. With no rows, _privateKey and _client stay null;
            // AuthenticateAsync then fails inside its try, so the error is logged and treated as a
            // failed login rather than thrown.
            if (dv.Count > 0)
            {
                // The stored merchant password is decoded and used as the private key for every
                // login.
                _privateKey = UserPassword.DecodeUserPassword(dv[0]["MERCHANT_PASS"].ToString());
                _client = new TorsaNorment(_httpClient) { BaseUrl = dv[0]["GATEWAY_URL"].ToString() };
            }
        }

        /// <summary>
        /// Skips the database lookup entirely, but the currency still comes from the logged-in
        /// user's company, because _companyCode cannot be set here.
        /// </summary>
        public TxTorsaNor(TxCredentials credentials)
        {
            _currencyCode = new TxCompany(_companyCode).CurrencyCode == "1" ? "USD" : "CAD";
            _client = new TorsaNorment(_httpClient) { BaseUrl = credentials.BaseUrl };
            _privateKey = credentials.PrivateKey;
        }
        
        /// <summary>
        /// delay adds a wait after each successful poll; the default of -1, like 0, adds nothing.
        /// </summary>
        public async Task<TorsaNorPollPaymentResponse> GetTokenResponseAsync(Guid callerTransactionId, int delay = -1, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            TorsaNorPollPaymentResponse response = null;
            
            // A fixed 700 ms wait comes before the first poll, whatever delay is passed.
            await System.Threading.Tasks.Task.Delay(700).ConfigureAwait(false);

            int failures = 0;
            // Polls until a non-pending status arrives, five calls have thrown or the caller
            // cancels (the page's control does when it is closed). A gateway that keeps answering
            // Pending keeps this loop running until then.
            while ((response == null || response.TransactionStatus == TorsaNorPollPaymentResponseTransactionStatus.Pending) && failures < 5 && !cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // The cancellation token is given neither to PollAsync nor to the waits, so
                    // cancelling takes effect only at the next loop test. With delay = 500, each
                    // Pending round costs the call time plus 100 ms plus 500 ms.
                    response = await _client.PollAsync(callerTransactionId).ConfigureAwait(false);
                    await System.Threading.Tasks.Task.Delay(100).ConfigureAwait(false);

                    if (delay > 0)
                        await System.Threading.Tasks.Task.Delay(delay).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // The count is never reset by a later success, so five throws in total end the
                    // loop; there is no wait after a throw, so retries follow at once.
                    failures++;
                    MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                    logger.Write("SYNOLIO Pay API error message");
                }
            }
            
            // Returns null if every attempt threw. It can also return a response that is still
            // Pending only if a failure happened after that response arrived, or the caller
            // cancelled.
            return response;
        }

        private async Task<AuthenticationResponse> AuthenticateAsync()
        {
            bool authenticated = false;
            TorsaNorLoginResponse loginResponse = null;

            try
            {
                // The private key is the only credential sent to the login call.
                loginResponse = await _client.AuthTokensAsync(new TorsaNorUserCredentials { PrivateKey = _privateKey }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                // loginResponse is still null here, so callers that unwrap TorsaNorLoginResponse
                // after a failed login get null.
                return new AuthenticationResponse(false, loginResponse);
            }

            // Success needs an AuthResult of exactly "ok", matched case-sensitively; any other
            // value yields an unauthenticated result that still carries the login response for the
            // caller.
            if (!string.IsNullOrWhiteSpace(loginResponse.AuthResult) && loginResponse.AuthResult == "ok")
                authenticated = true;

            return new AuthenticationResponse(authenticated, loginResponse);
        }
        
        /// <summary>
        /// Returns null when login fails; gateway exceptions after a successful login are logged
        /// and rethrown.
        /// </summary>
        public async Task<TxObjects.CreditCardProcessing.Common.NewCardUrlResponse> GetNewCardUrlAsync(string returnUrl = null, HashSet<PaymentMethod> paymentMethods = null)
        {
            AuthenticationResponse authenticationResponse = await AuthenticateAsync().ConfigureAwait(false);
            
            if (!authenticationResponse.Authenticated)
                return null;

            // The Tokenization policy here is payment type dependent - only stores token after successful payment attempt
            // https://secure-test.nsoftware.com/hp/torsanor/api/doc/en/portal_guide/jersey-tokenization_policy.html
            TorsaNorInitiatePaymentRequest request;
            // ACH is chosen whenever the set contains it, even alongside other methods; a null
            // set, an empty set or a set without ACH gets a card request. Both requests carry a
            // zero amount because they only tokenize.
            if (paymentMethods != null && paymentMethods.Contains(PaymentMethod.ACH))
                request = new TorsaNorInitiatePaymentRequest
                {
                    RequestType = TorsaNorInitiatePaymentRequestRequestType.Tokenization,
                    PaymentType = TorsaNorInitiatePaymentRequestPaymentType.ACH,
                    TransactionOrigin = TorsaNorInitiatePaymentRequestTransactionOrigin.MOTO,
                    CallerIdentifier = "Melteren",
                    RequestId = Guid.NewGuid(),
                    ProviderType = TorsaNorInitiatePaymentRequestProviderType.ACIElectronic,
                    TransactionAmount = new TorsaNorAmount { Currency = _currencyCode, PrincipalAmount = new decimal(0) },
                    CanStoreProfile = true,
                    RedirectURL = returnUrl
                };
            else
                request = new TorsaNorInitiatePaymentRequest
                {
                    RequestType = TorsaNorInitiatePaymentRequestRequestType.Tokenization,
                    PaymentType = TorsaNorInitiatePaymentRequestPaymentType.CARD,
                    TransactionOrigin = TorsaNorInitiatePaymentRequestTransactionOrigin.MOTO,
                    CallerIdentifier = "Melteren",
                    RequestId = Guid.NewGuid(),
                    ProviderType = TorsaNorInitiatePaymentRequestProviderType.ACICards,
                    TransactionAmount = new TorsaNorAmount { Currency = _currencyCode, PrincipalAmount = new decimal(0) },
                    CanStoreProfile = true,
                    RedirectURL = returnUrl
                };

            try
            {
                // Each call sends a fresh RequestId, so repeating the call starts a new hosted
                // session rather than resuming an earlier one.
                TorsaNorInitiatePaymentResponse response = await _client.OneOffAsync(request).ConfigureAwait(false);

                // The caller transaction id leaves here as a string, while GetTokenResponseAsync
                // takes a Guid, so a caller passing it back must parse it first.
                return new TxObjects.CreditCardProcessing.Common.NewCardUrlResponse(response.HppUrl, response.CallerTransactionId.ToString());
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                // throw without an argument rethrows the same exception with its stack trace,
                // after the log entry is written.
                throw;
            }
        }

        public async Task<TxPaymentResponse> MakePaymentAsync(string token, decimal amount, string accountNumber,
            decimal? expectedFee = null)
        {
            // Login happens on every payment; nothing is cached between calls.
            AuthenticationResponse authenticationResponse = await AuthenticateAsync().ConfigureAwait(false);
            
            if (!authenticationResponse.Authenticated)
                return new TxPaymentResponse(authenticationResponse.TorsaNorLoginResponse);

            // Generated here and sent as RequestId, then handed to TxPaymentResponse so the result
            // carries the same id the gateway received.
            Guid transactionId = Guid.NewGuid();
            
            var request  = new TorsaNorVaultRequest {
                RequestType = TorsaNorVaultRequestRequestType.VaultOrAutoPayment,
                PaymentType = TorsaNorVaultRequestPaymentType.CARD,
                TransactionOrigin = TorsaNorVaultRequestTransactionOrigin.MOTO,
                CallerIdentifier = "Melteren",
                RequestId = transactionId,
                ProviderType = TorsaNorVaultRequestProviderType.ACICards,
                TransactionAmount = new TorsaNorAmount {
                    Currency = _currencyCode,
                    PrincipalAmount = amount
                },
                TokenReference = token, 
                CustomerInfo = new TorsaNorVaultCustomerInfo {
                    CustomerId = accountNumber,
                    CustomerIP = "000.000.0.000"
                }
            };
            
            try
            {
                // The token goes in as TokenReference and accountNumber as CustomerId; expectedFee
                // plays no part in the request.
                var response = await _client.VaultAsync(request).ConfigureAwait(false);
                
                return new TxPaymentResponse(response, transactionId);
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                throw;
            }
        }

        /// <summary>
        /// Identical to MakePaymentAsync except for the ACH payment type and the electronic
        /// provider type.
        /// </summary>
        public async Task<TxPaymentResponse> MakeAchPaymentAsync(string token, decimal amount, string accountNumber, decimal? expectedFee = null)
        {
            AuthenticationResponse authenticationResponse = await AuthenticateAsync().ConfigureAwait(false);
            
            if (!authenticationResponse.Authenticated)
                return new TxPaymentResponse(authenticationResponse.TorsaNorLoginResponse);

            Guid transactionId = Guid.NewGuid();
            
            var request  = new TorsaNorVaultRequest {
                RequestType = TorsaNorVaultRequestRequestType.VaultOrAutoPayment,
                PaymentType = TorsaNorVaultRequestPaymentType.ACH,
                TransactionOrigin = TorsaNorVaultRequestTransactionOrigin.MOTO,
                CallerIdentifier = "Melteren",
                RequestId = transactionId,
                ProviderType = TorsaNorVaultRequestProviderType.ACIElectronic,
                TransactionAmount = new TorsaNorAmount {
                    Currency = _currencyCode,
                    PrincipalAmount = amount
                },
                TokenReference = token, 
                CustomerInfo = new TorsaNorVaultCustomerInfo {
                    CustomerId = accountNumber,
                    CustomerIP = "000.000.0.000"
                }
            };
            
            try
            {
                var response = await _client.VaultAsync(request).ConfigureAwait(false);
                
                return new TxPaymentResponse(response, transactionId);
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                throw;
            }
        }

        /// <summary>
        /// transactionId is the gateway's reference to the payment being reversed, sent as
        /// OriginalPaymentReference.
        /// </summary>
        public async Task<TxPaymentResponse> ReversePaymentAsync(string transactionId, decimal amount)
        {
            AuthenticationResponse authenticationResponse = await AuthenticateAsync().ConfigureAwait(false);
            
            if (!authenticationResponse.Authenticated)
                return new TxPaymentResponse(authenticationResponse.TorsaNorLoginResponse);

            Guid requestId = Guid.NewGuid();
            
            // OriginalAmount and the refunded principal both come from the same amount argument.
            var request  = new TorsaNorRefundRequest {
                RequestType = TorsaNorRefundRequestRequestType.Refund,
                PaymentType = TorsaNorRefundRequestPaymentType.CARD,
                TransactionOrigin = TorsaNorRefundRequestTransactionOrigin.MOTO,
                CallerIdentifier = "Melteren",
                RequestId = requestId,
                ProviderType = TorsaNorRefundRequestProviderType.ACICards,
                TransactionAmount = new TorsaNorAmount {
                    Currency = _currencyCode,
                    PrincipalAmount = amount
                },
                OriginalPaymentReference = transactionId,
                OriginalAmount = amount
            };
            
            try
            {
                var response = await _client.RefundAsync(request).ConfigureAwait(false);
                
                // The result carries the new refund request id, not the id of the original
                // payment.
                return new TxPaymentResponse(response, requestId);
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                throw;
            }
        }

        /// <summary>
        /// Matches ReversePaymentAsync except for the ACH payment type and the electronic provider
        /// type.
        /// </summary>
        public async Task<TxPaymentResponse> ReverseAchPaymentAsync(string transactionId, decimal amount)
        {
            AuthenticationResponse authenticationResponse = await AuthenticateAsync().ConfigureAwait(false);
            
            if (!authenticationResponse.Authenticated)
                return new TxPaymentResponse(authenticationResponse.TorsaNorLoginResponse);

            Guid requestId = Guid.NewGuid();
            
            var request  = new TorsaNorRefundRequest {
                RequestType = TorsaNorRefundRequestRequestType.Refund,
                PaymentType = TorsaNorRefundRequestPaymentType.ACH,
                TransactionOrigin = TorsaNorRefundRequestTransactionOrigin.MOTO,
                CallerIdentifier = "Melteren",
                RequestId = requestId,
                ProviderType = TorsaNorRefundRequestProviderType.ACIElectronic,
                TransactionAmount = new TorsaNorAmount {
                    Currency = _currencyCode,
                    PrincipalAmount = amount
                },
                OriginalPaymentReference = transactionId,
                OriginalAmount = amount
            };
            
            try
            {
                var response = await _client.RefundAsync(request).ConfigureAwait(false);
                
                return new TxPaymentResponse(response, requestId);
            }
            catch (Exception e)
            {
                MelveZo.ErrorLogging.ErrorLogger logger = new MelveZo.ErrorLogging.ErrorLogger(e);
                logger.Write("SYNOLIO Pay API error message");
                throw;
            }
        }

        /// <summary>
        /// Each fee overload returns zero without contacting the gateway, whatever arguments it is
        /// given.
        /// </summary>
        public async Task<decimal> GetConvenienceFeeAsync(decimal amount, string creditCardCode)
        {
            return 0;
        }

        public async Task<decimal> GetConvenienceFeeAsync(PaymentMethod paymentMethod, decimal amount)
        {
            return 0;
        }

        public async Task<decimal> GetConvenienceFeeAsync(string token, decimal amount)
        {
            return 0;
        }

        /// <summary>
        /// Returns true for any token, including null, without calling the gateway.
        /// </summary>
        public async Task<bool> IsTokenValidAsync(string token)
        {
            return true;
        }
    }
}
