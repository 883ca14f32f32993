/*
 * Wraps a remote billing and tokenization web service client for card payments: it reads the
 * gateway URL and merchant login for the logged-in company from the data database (or takes them
 * from the caller), then issues token lookups, convenience-fee quotes, blind payments, reversals,
 * hosted card-entry page requests and token generation. Each call builds a request stamped with
 * one of two credential objects built from the same login and password, awaits the client and maps
 * the reply into a local response type. Bulk token generation runs requests concurrently with
 * optional throttling and spacing, and writes each new token back into the company's card table
 * under a lock.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using MelveZo;
using TxObjects.Heartland;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using TxObjects.Cryptography;
using TxObjects.CreditCardProcessing.Common;

namespace TxObjects.CreditCardProcessing.GlobalPayment {
    /// <summary>
    /// Every public member depends on the client and credentials set by a constructor, and fee and
    /// payment calls expect a reachable service.
    /// </summary>
    public class TxGlobalPayment {
        /// <summary>
        /// Service proxy created by either constructor; its binding uses transport security only
        /// when the URL contains "https".
        /// </summary>
        readonly IBillingDataManagementService _securePayClient;
        /// <summary>
        /// Sent with fee, payment, reversal, hosted-page and token-generation requests; also
        /// supplies MerchantName for the hosted page URL.
        /// </summary>
        readonly MerchantCredentials _merchantCredentials;
        /// <summary>
        /// Same login and password as _merchantCredentials but without a merchant name; used only
        /// for token information lookups.
        /// </summary>
        readonly Credentials _credentials;
        readonly Database _dataDatabase;
        /// <summary>
        /// Scheme, host and port of the gateway URL, with no path; the hosted card-entry URL is
        /// built on it.
        /// </summary>
        readonly string _baseUrl;
        /// <summary>
        /// Maps two-character card type codes to service payment methods; a code not listed here is
        /// quoted as Unassigned by GetConvenienceFeeAsync(decimal, string).
        /// </summary>
        Dictionary<string, PaymentMethod> _paymentMethods = new Dictionary<string, PaymentMethod>() {
            {"01",PaymentMethod.VisaCredit },
            {"02",PaymentMethod.MastercardCredit },
            {"03",PaymentMethod.AmericanExpressCredit },
            {"04",PaymentMethod.DiscoverCredit },
            {"06",PaymentMethod.JCB },
            {"07",PaymentMethod.Debit },
            {"PP",PaymentMethod.ACH }
        };

        /// <summary>
        /// Loads the gateway settings for User.strLoggedInCompanyCode; if the query returns no row,
        /// the client, credentials and base URL are left null.
        /// </summary>
        public TxGlobalPayment() {
            this._dataDatabase = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            // Single quotes in the company code are doubled before being placed in the SQL
            // literal; only gateways with code 9999 are matched.
            var strSql = string.Format(@"select GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME from SY03 
                left join merchant on merchant.MERCHANT_ID = SY03_MERCHID
                INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE 
                where sy03_code = '{0}' and MERCHANT_GTW = 9999", User.strLoggedInCompanyCode.Replace("'", "''"));
            var getEftDataView = this._dataDatabase.GetDataView(strSql, "GATEWAY");
            // Only the first returned row is used; the stored password is decoded before it is
            // sent.
            if (getEftDataView.Count > 0) {
                this._merchantCredentials = new MerchantCredentials() {
                    ApplicationID = 3,
                    UserName = getEftDataView[0]["MERCHANT_LOGIN"].ToString(),
                    Password =UserPassword.DecodeUserPassword( getEftDataView[0]["MERCHANT_PASS"].ToString()),
                    MerchantName = getEftDataView[0]["MERCHANT_NAME"].ToString()
                };
                this._credentials = new Credentials() {
                    ApplicationID = 3,
                    UserName = getEftDataView[0]["MERCHANT_LOGIN"].ToString(),
                    Password = UserPassword.DecodeUserPassword(getEftDataView[0]["MERCHANT_PASS"].ToString())
                };
                this._baseUrl = new Uri(getEftDataView[0]["GATEWAY_URL"].ToString()).GetLeftPart(UriPartial.Authority);
                this._securePayClient = new BillingDataManagementServiceClient(getEftDataView[0]["GATEWAY_URL"].ToString().Contains("https") ? new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport) : new System.ServiceModel.BasicHttpBinding(),
                    new System.ServiceModel.EndpointAddress(getEftDataView[0]["GATEWAY_URL"].ToString()));
            }
        }

        /// <summary>
        /// Uses the supplied credentials and endpoint instead of the database lookup; the database
        /// connection is still opened because GenerateTokensAsync writes tokens through it.
        /// </summary>
        public TxGlobalPayment(MerchantCredentials merchantCredentials, string serviceUri) {
            this._dataDatabase = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            this._merchantCredentials = merchantCredentials;
            this._credentials = new Credentials() {
                ApplicationID = 3,
                UserName = this._merchantCredentials.UserName,
                Password = this._merchantCredentials.Password
            };
            this. _securePayClient = new BillingDataManagementServiceClient(serviceUri.Contains("https") ? new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport) : new System.ServiceModel.BasicHttpBinding(),
                   new System.ServiceModel.EndpointAddress(serviceUri));
            this._baseUrl = new Uri(serviceUri).GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// Returns true only when the lookup succeeds and the service reports the token as not
        /// expired; a failed lookup gives false rather than an exception.
        /// </summary>
        public async Task<bool> IsTokenValidAsync(string token) {
            bool isTokenValid = false;
            var gettokenRequest = new GetTokenInformationRequest() {
                Credential = this._credentials,
                Token = token
            };
            var gettokenResponse = await this._securePayClient.GetTokenInformationAsync(gettokenRequest).ConfigureAwait(false);
            if (gettokenResponse.isSuccessful) {
                isTokenValid = !gettokenResponse.TokenDetails.IsExpired;
            }
            return isTokenValid;
        }

        /// <summary>
        /// Passes 0 as the amount, so the request carries no BaseAmountToRefund.
        /// </summary>
        public async Task<TxPaymentResponse> ReversePaymentAsync(int transactionId) {
            return await this.ReversePaymentAsync(transactionId, 0).ConfigureAwait(false);
        }
        public async Task<TxPaymentResponse> ReversePaymentAsync(int transactionId, decimal amount) {
            ReversePaymentRequest reversePaymentRequest = new ReversePaymentRequest() {
                Credential = this._merchantCredentials,
                Transaction_ID = transactionId
            };
            // BaseAmountToRefund is set only for a positive amount; zero or negative leaves it
            // unset.
            if (amount > 0) {
                reversePaymentRequest.BaseAmountToRefund = amount;
            }
            ReversePaymentResponse response = await this._securePayClient.ReversePaymentAsync(reversePaymentRequest).ConfigureAwait(false);
            return new TxPaymentResponse(response);
        }

        /// <summary>
        /// For example code "03" is quoted as AmericanExpressCredit, while "05" or null falls back
        /// to Unassigned.
        /// </summary>
        public async Task<decimal> GetConvenienceFeeAsync(decimal amount, string creditCardCode) {
            PaymentMethod paymentMethod = TxObjects.Heartland.PaymentMethod.Unassigned;
            // ContainsKey throws ArgumentNullException for a null key, so a null code does not
            // reach the fallback.
            if (_paymentMethods.ContainsKey(creditCardCode)) {
                paymentMethod = _paymentMethods[creditCardCode];
            }
            return await this.GetConvenienceFeeAsync(paymentMethod, amount).ConfigureAwait(false);
        }
        public async Task<decimal> GetConvenienceFeeAsync(PaymentMethod paymentMethod, decimal amount) {
            var getConvRequest = new GetConvenienceFeeRequest() {
                Credential = this._merchantCredentials,
                BaseAmount = amount,
                PaymentMethod = paymentMethod,
            };
            var getConvenienceFeeResponse = await this._securePayClient.GetConvenienceFeeAsync(getConvRequest).ConfigureAwait(false);
            decimal convenienceFee = 0;
            // An unsuccessful reply yields a fee of 0, so callers cannot tell a zero fee from a
            // failed quote.
            if (getConvenienceFeeResponse.isSuccessful) {
                convenienceFee = getConvenienceFeeResponse.ConvenienceFee;
            }
            return convenienceFee;
        }
        /// <summary>
        /// Finds the token's payment method first; if the lookup fails, the fee is quoted for
        /// Unassigned.
        /// </summary>
        public async Task<decimal> GetConvenienceFeeAsync(string token, decimal amount) {
            var gettokenRequest = new GetTokenInformationRequest() {
                Credential = this._credentials,
                Token = token
            };
            var gettokenResponse = await this._securePayClient.GetTokenInformationAsync(gettokenRequest).ConfigureAwait(false);
            PaymentMethod paymentMethod = TxObjects.Heartland.PaymentMethod.Unassigned;
            if (gettokenResponse.isSuccessful) {
                paymentMethod = gettokenResponse.TokenDetails.PaymentMethod;
            }
            return await this.GetConvenienceFeeAsync(paymentMethod, amount).ConfigureAwait(false);
        }
        /// <summary>
        /// Charges one token for amount against a single bill keyed by accountNumber; when
        /// expectedFee is given, no fee lookup is made.
        /// </summary>
        public async Task<TxPaymentResponse> MakePaymentAsync(string token, decimal amount, string accountNumber, decimal? expectedFee = null) {
            // Repeats the token-then-fee lookup of GetConvenienceFeeAsync(string, decimal), but a
            // failed quote leaves expectedFee null instead of 0.
            if (!expectedFee.HasValue) {
                var gettokenRequest = new GetTokenInformationRequest() {
                    Credential = this._credentials,
                    Token = token
                };
                var gettokenResponse = await this._securePayClient.GetTokenInformationAsync(gettokenRequest).ConfigureAwait(false);
                PaymentMethod paymentMethod = TxObjects.Heartland.PaymentMethod.Unassigned;
                if (gettokenResponse.isSuccessful) {
                    paymentMethod = gettokenResponse.TokenDetails.PaymentMethod;
                }
                var getConvRequest = new GetConvenienceFeeRequest() {
                    Credential = this._merchantCredentials,
                    BaseAmount = amount,
                    PaymentMethod = paymentMethod,
                };
                var getConvenienceFeeResponse = await this._securePayClient.GetConvenienceFeeAsync(getConvRequest).ConfigureAwait(false);
                if (getConvenienceFeeResponse.isSuccessful) {
                    expectedFee = getConvenienceFeeResponse.ConvenienceFee;
                }
            }
            // The bill and the token both carry the full amount, and the request allows the
            // service 300 seconds.
            MakePaymentRequest mpr = new MakePaymentRequest() {
                Credential = this._merchantCredentials,
                TimeoutInSeconds = 300,
                Transaction = new Transaction() {
                    FeeAmount = expectedFee,
                    Amount = amount
                },
                BillTransactions = new[]{
                    new BillTransaction{
                        BillType="Melteren Bill",
                        ID1=accountNumber,
                        AmountToApplyToBill=amount
                    }
                },
                TokensToCharge = new TokenToCharge[] {
                    new TokenToCharge(){
                        // A null fee is sent as null in Transaction.FeeAmount but as 0 here,
                        // because ExpectedFeeAmount needs a value.
                        ExpectedFeeAmount = expectedFee??0,
                        Token = token,
                        Amount = amount
                    }
                }
            };
            // The payment is made with the token alone; no card data passes through this class.
            MakePaymentResponse response = await this._securePayClient.MakeBlindPaymentAsync(mpr).ConfigureAwait(false);
            return new TxPaymentResponse(response);
        }

        /// <summary>
        /// Returns the hosted card-entry page URL, or an empty string when the service call is not
        /// successful; returnUrl is used for both return and cancel.
        /// </summary>
        public async Task<string> GetNewCardUrl(string returnUrl = null, HashSet<PaymentMethod> paymentMethods = null) {
            List<PaymentMethod> deniedPaymentMethods = new List<PaymentMethod>();
            // Allowed methods are turned into a deny list of every other enum value; a null or
            // empty set denies nothing. For example, allowing only VisaCredit denies all remaining
            // values, Unassigned included.
            if (paymentMethods != null && paymentMethods.Count > 0) {
                foreach (PaymentMethod paymentMethod in (PaymentMethod[])Enum.GetValues(typeof(PaymentMethod))) {
                    if (!paymentMethods.Contains(paymentMethod)) {
                        deniedPaymentMethods.Add(paymentMethod);
                    }
                }
            }
            var iframeUrl = "";
            var loadsecurepaydataRequest = new LoadSecurePayDataExtendedRequest() {
                SecurePayPaymentType_ID = 3,
                Credential = _merchantCredentials,
                SelectedLanguage = Language.English,
                ShareTokenWithGroup = false,
                PaymentMethodsToDeny = string.Join(",", deniedPaymentMethods),
                ReturnURL = returnUrl,
                CancelURL = returnUrl
            };
            var response = await this._securePayClient.LoadSecurePayDataExtendedAsync(loadsecurepaydataRequest).ConfigureAwait(false);
            if (response.isSuccessful) {
                // The page address combines the gateway authority, the merchant name and the GUID
                // returned for this session.
                iframeUrl = $"{this._baseUrl}/WebPayments/{this._merchantCredentials.MerchantName}/guid/{response.GUID}";
            }
            return iframeUrl;
        }
        public async Task<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse> GenerateTokenAsync(TxObjects.CreditCardProcessing.GlobalPayment.TxTokenRequest tokenRequest) {
            return await this.GenerateTokenAsync(tokenRequest, CancellationToken.None);
        }
        /// <summary>
        /// Sets the caller's Card.Credential in place before sending; unlike the bulk version,
        /// nothing is written to the database.
        /// </summary>
        public async Task<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse> GenerateTokenAsync(TxObjects.CreditCardProcessing.GlobalPayment.TxTokenRequest tokenRequest, CancellationToken cancellationToken) {
            tokenRequest.Card.Credential = this._merchantCredentials;
            var response = await this._securePayClient.GetTokenAsync(tokenRequest.Card).ConfigureAwait(false);
            return new TxTokenResponse(tokenRequest.Id, tokenRequest.CompanyCode, tokenRequest.IsTempCard, response);
        }
        /// <summary>
        /// Runs without cancellation; 0 for maxConcurrentRequests or minDelayBetweenRequests turns
        /// that limit off.
        /// </summary>
        public async Task<IEnumerable<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests, IProgress<bool> progress = null, int maxConcurrentRequests = 0, int minDelayBetweenRequests = 0) {
            return await this.GenerateTokensAsync(tokenRequests, CancellationToken.None, progress, maxConcurrentRequests, minDelayBetweenRequests).ConfigureAwait(false);
        }
        public async Task<IEnumerable<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests, CancellationToken cancellationToken, int maxConcurrentRequests = 0, int minDelayBetweenRequests = 0) {
            return await this.GenerateTokensAsync(tokenRequests, cancellationToken, null, maxConcurrentRequests, minDelayBetweenRequests).ConfigureAwait(false);
        }
        /// <summary>
        /// Starts one task per request, throttled and spaced in start order, and returns when all
        /// have finished; results come back in no particular order and hold a null response for a
        /// request whose service call threw.
        /// </summary>
        public async Task<IEnumerable<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests, CancellationToken cancellationToken, IProgress<bool> progress, int maxConcurrentRequests = 0, int minDelayBetweenRequests = 0) {
            ConcurrentBag<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse> tokenResponses = new ConcurrentBag<TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse>();
            ConcurrentBag<Task> activeTaskList = new ConcurrentBag<Task>();
            List<Task> startedTaskList = new List<Task>();
            SemaphoreSlim concurrentLock = null;
            SemaphoreSlim databaseLock = new SemaphoreSlim(1, 1);
            // The semaphore caps how many requests are in flight; a slot is taken before each
            // start and returned in that task's finally block.
            if (maxConcurrentRequests > 0) {
                concurrentLock = new SemaphoreSlim(maxConcurrentRequests, maxConcurrentRequests);
            }
            var stopWatch = new System.Diagnostics.Stopwatch();
            // Requests are started in order, so a wait on the semaphore or the delay holds back
            // every later request.
            for (int i = 0; i < tokenRequests.Count; i++) {
                // Declared inside the loop, so each task captures its own flag.
                bool success = false;
                tokenRequests[i].Card.Credential = this._merchantCredentials;
                if (maxConcurrentRequests > 0 && concurrentLock != null) {
                    await concurrentLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                }
                // Spaces request starts: with a 500 ms minimum and 120 ms since the previous
                // start, the loop waits 380 ms; with 600 ms elapsed it does not wait.
                if (minDelayBetweenRequests > 0) {
                    if (i > 0) {
                        var diffTime = minDelayBetweenRequests - stopWatch.ElapsedMilliseconds;
                        if (diffTime > 0) {
                            await Task.Delay(TimeSpan.FromMilliseconds(diffTime), cancellationToken).ConfigureAwait(false);
                        }
                    }
                    stopWatch.Restart();
                }
                // The index is passed as task state rather than captured, so each task reads its
                // own request.
                var task = new Task<Task>(async index => {
                    var tokenrequest = tokenRequests[(int)index];
                    TxObjects.Heartland.GetTokenResponse response = null;
                    try {
                        response = await this._securePayClient.GetTokenAsync(tokenrequest.Card).ConfigureAwait(false);
                        // Writes are serialized through databaseLock because all tasks share one
                        // Database instance.
                        if (response.isSuccessful) {
                            await databaseLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                            try {
                                // Temporary cards are stored in CC02_TMP and others in CC02 of the
                                // company's own database; the token is encoded before it is
                                // stored.
                                if (tokenrequest.IsTempCard) {
                                    this._dataDatabase.ExecuteSqlNonQuery($"UPDATE MELTEREN_{tokenrequest.CompanyCode.Replace("'", "''")}_COMP.dbo.CC02_TMP SET CC02_TMP_TOKEN = '{CreditCard.EncodeCardNumber(response.Token)}' WHERE CC02_TMP_ID = {tokenrequest.Id}");
                                } else {
                                    this._dataDatabase.ExecuteSqlNonQuery($"UPDATE MELTEREN_{tokenrequest.CompanyCode.Replace("'", "''")}_COMP.dbo.CC02 SET CC02_TOKEN = '{CreditCard.EncodeCardNumber(response.Token)}' WHERE CC02_ID = {tokenrequest.Id}");
                                }
                                success = true;
                            }finally {
                                databaseLock.Release();
                            }
                        } else if(tokenrequest.Card.SkipAccountVerify) {
                            await databaseLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                            try {
                                if (tokenrequest.IsTempCard) {
                                    this._dataDatabase.ExecuteSqlNonQuery($"UPDATE MELTEREN_{tokenrequest.CompanyCode.Replace("'", "''")}_COMP.dbo.CC02_TMP SET CC02_TMP_TOKEN = '{"AA=="}' WHERE CC02_TMP_ID = {tokenrequest.Id}");
                                } else {
                                    this._dataDatabase.ExecuteSqlNonQuery($"UPDATE MELTEREN_{tokenrequest.CompanyCode.Replace("'", "''")}_COMP.dbo.CC02 SET CC02_TOKEN = '{"AA=="}' WHERE CC02_ID = {tokenrequest.Id}");
                                }
                            } finally {
                                databaseLock.Release();
                            }
                        }
                    }finally {
                        // Runs whether the service call succeeded, failed or threw, so progress is
                        // reported and the slot is freed for every request.
                        if (progress != null) {
                            progress.Report(success);
                        }
                        // The response is null here when GetTokenAsync threw.
                        tokenResponses.Add(new TxObjects.CreditCardProcessing.GlobalPayment.TxTokenResponse(tokenrequest.Id, tokenrequest.CompanyCode, tokenrequest.IsTempCard, response));
                        if (maxConcurrentRequests > 0 && concurrentLock != null) {
                            concurrentLock.Release();
                        }
                        Task tokenTask;
                        activeTaskList.TryTake(out tokenTask);
                    }

                }, i, cancellationToken, TaskCreationOptions.DenyChildAttach);
                // Unwrap gives a task that completes only when the async body finishes, not when
                // the outer task returns its inner task.
                var continuationTask = task.Unwrap();
                activeTaskList.Add(continuationTask);
                startedTaskList.Add(continuationTask);
                // The outer task is created cold and only runs once it is started on the default
                // scheduler.
                task.Start(TaskScheduler.Default);
            };
            // Waits for every request; an exception from any task is rethrown here after all have
            // completed.
            await Task.WhenAll(startedTaskList).ConfigureAwait(false);
            return tokenResponses.ToList();
        }
    }
}
