/*
 * Registers cards and bank accounts with a payment gateway over HTTP, starts hosted checkouts,
 * reads registration receipts and charges stored registrations. Each instance holds one HttpClient
 * and the entity id sent with every request. The client's base address and bearer credential come
 * either from the logged-in company's merchant row in the data database or from constructor
 * arguments. Token requests go through PopulateFormContent, which builds a card or bank form by
 * payment type and infers the card brand from the number, and then post to the registrations
 * endpoint. The batch overload runs these posts concurrently, limited by an optional semaphore and
 * minimum spacing, and writes returned tokens into each company's card tables under a
 * single-writer lock.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TxObjects.Cryptography;
using TxObjects.CreditCardProcessing.AciWorldWide.Messages;
using TxObjects.CreditCardProcessing.AciWorldWide.Messages.Checkout;
using TxObjects.CreditCardProcessing.AciWorldWide.Messages.Payment;
using TxObjects.CreditCardProcessing.AciWorldWide.Messages.TokenReceipt;
using TxObjects.CreditCardProcessing.Common;
using TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.Heartland;
using MelveZo;

namespace TxObjects.CreditCardProcessing.AciWorldWide
{
    public class TxAciWorldWide
    {
        /// <summary>
        /// Data database object shared by every concurrent batch task; writes through it are
        /// serialized by databaseLock in the batch method.
        /// </summary>
        private readonly Database _dataDatabase;
        /// <summary>
        /// Merchant login sent as the entityId form field or query value on every gateway call;
        /// stays null when the merchant query returns no row.
        /// </summary>
        private readonly string _entityId;
        /// <summary>
        /// One client per instance; its base address and authorization header are set once in a
        /// constructor and reused by every request, including the concurrent batch requests.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();

        public TxAciWorldWide()
        {
            // Built from the static User connection settings, so the instance works against
            // whichever server and data database the logged-in user is configured for.
            this._dataDatabase = new Database(
                 User.strServer,
                 User.strUserId,
                 User.strPassWord,
                 User.strDataBase_DATA,
                 true);

            // Reads the gateway URL and merchant credentials for the logged-in company, limited to
            // the AciWorldWide gateway code; single quotes in the company code are doubled so it
            // stays inside the SQL string literal, for example O'Neil becomes O''Neil.
            var strMerchantQuery = string.Format(@"select GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME from SY03 
                left join merchant on merchant.MERCHANT_ID = SY03_MERCHID
                INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE 
                where sy03_code = '{0}' and MERCHANT_GTW = {1}", User.strLoggedInCompanyCode.Replace("'", "''"), (int)TxGateWay.AciWorldWide);
            var dvwMerchant = this._dataDatabase.GetDataView(strMerchantQuery, "GATEWAY");

            // With no matching row the entity id and base address stay unset, so relative requests
            // made later have no base to resolve against.
            if (dvwMerchant.Count > 0)
            {
                this._entityId = dvwMerchant[0]["MERCHANT_LOGIN"].ToString();
                // Only the scheme, host and port of the stored gateway URL are kept, so relative
                // paths such as v1/checkouts resolve from the server root whatever path the stored
                // URL has.
                this._httpClient.BaseAddress = new Uri(new Uri(dvwMerchant[0]["GATEWAY_URL"].ToString()).GetLeftPart(UriPartial.Authority));
                // The stored merchant password is decoded and sent as the bearer token on every
                // request.
                this._httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", UserPassword.DecodeUserPassword(dvwMerchant[0]["MERCHANT_PASS"].ToString()));
            }
        }

        /// <summary>
        /// Takes the entity id, bearer token and service address directly instead of reading the
        /// merchant table; the data database is still built because batch tokenization writes
        /// tokens back through it.
        /// </summary>
        public TxAciWorldWide(string entityId, string token, string serviceUri)
        {
            this._dataDatabase = new Database(
                     User.strServer,
                     User.strUserId,
                     User.strPassWord,
                     User.strDataBase_DATA,
                     true);
            this._entityId = entityId;
            // As in the other constructor, any path in serviceUri is dropped and only scheme, host
            // and port are kept.
            this._httpClient.BaseAddress = new Uri(new Uri(serviceUri).GetLeftPart(UriPartial.Authority));
            this._httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
        }

        /// <summary>
        /// Creates a CreateChekoutResponse to hold the payment widget response data.
        /// </summary>
        public async Task<CreateCheckoutResponse> CreateCheckoutAsync()
        {
            // The form carries only the entity id and createRegistration set to "true"; the
            // deserialized response is returned unchanged.
            var formContent = new List<KeyValuePair<string, string>>();
            formContent.Add(new KeyValuePair<string, string>("entityId", this._entityId));
            formContent.Add(new KeyValuePair<string, string>("createRegistration", "true"));

            using (var request = new FormUrlEncodedContent(formContent))
            using (var response = await this._httpClient.PostAsync("v1/checkouts", request))
            {
                // A non-success status throws HttpRequestException here, so callers get an
                // exception rather than a partly filled response.
                response.EnsureSuccessStatusCode();
                string jsonContent = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<CreateCheckoutResponse>(jsonContent);
            }
        }

        /// <summary>
        /// Uses the ID of a registration to get the details of the registered card.
        /// </summary>
        /// <param name="receiptUrl">The url of the registration receipt.</param>
        public async Task<TokenStatusResponse> GetTokenReceiptAsync(string receiptUrl)
        {
            // The entity id is appended as a query string; an absolute receiptUrl is used as
            // given, while a relative one resolves against the client's base address.
            using (var response = await this._httpClient.GetAsync(string.Format(receiptUrl + "?entityId={0}", this._entityId)))
            {
                response.EnsureSuccessStatusCode();
                string jsonContent = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<TokenStatusResponse>(jsonContent);
            }
        }

        /// <summary>
        /// Checks to see if an account token is valid.
        /// </summary>
        /// <param name="token">The token to check.</param>
        public async Task<bool> IsTokenValidAsync(string token)
        {
            return false;
        }

        /// <summary>
        /// Reverses the payment for the specified payment ID.
        /// </summary>
        /// <param name="transactionId">The transaction's ID.</param>
        /// <returns>The response from the payment processor.</returns>
        public async Task<TxPaymentResponse> ReversePaymentAsync(int transactionId)
        {
            return await this.ReversePaymentAsync(transactionId, 0).ConfigureAwait(false);
        }

        /// <summary>
        /// Reverses the payment for the specified payment ID.
        /// </summary>
        /// <param name="transactionId">The transaction's ID.</param>
        /// <param name="amount">The amount to reverse.</param>
        /// <returns>The response from the payment processor.</returns>
        public async Task<TxPaymentResponse> ReversePaymentAsync(int transactionId, decimal amount)
        {
            return new TxPaymentResponse(new MakePaymentResponse());
        }

        /// <summary>
        /// Makes a payment with the specified token and amount.
        /// </summary>
        /// <param name="token">The registration token of the stored card.</param>
        /// <param name="amount">The amount of the charge.</param>
        /// <returns>The response from the payment processor.</returns>
        public async Task<TxPaymentResponse> MakePaymentAsync(string token, decimal amount, string accountNumber, decimal? expectedFee = null)
        {
            // The charge is posted to the payments path of the given registration token with fixed
            // currency USD, payment type DB and fixed standing instruction source, mode and type
            // values.
            var formContent = new List<KeyValuePair<string, string>>();
            formContent.Add(new KeyValuePair<string, string>("entityId", this._entityId));
            formContent.Add(new KeyValuePair<string, string>("amount", amount.ToString()));
            formContent.Add(new KeyValuePair<string, string>("currency", "USD"));
            formContent.Add(new KeyValuePair<string, string>("paymentType", "DB"));
            formContent.Add(new KeyValuePair<string, string>("standingInstruction.source", "CIT"));
            formContent.Add(new KeyValuePair<string, string>("standingInstruction.mode", "REPEATED"));
            formContent.Add(new KeyValuePair<string, string>("standingInstruction.type", "UNSCHEDULED"));

            using (var request = new FormUrlEncodedContent(formContent))
            using (var response = await this._httpClient.PostAsync(string.Format("v1/registrations/{0}/payments", token), request).ConfigureAwait(false))
            {
                // Any non-success status throws before deserialization; on success the
                // PaymentResponse is wrapped in a TxPaymentResponse.
                response.EnsureSuccessStatusCode();
                string jsonContent = await response.Content.ReadAsStringAsync();
                var paymentResponse = JsonConvert.DeserializeObject<PaymentResponse>(jsonContent);
                return new TxPaymentResponse(paymentResponse);
            }
        }

        /// <summary>
        /// Create a string to allow user to add api base uri to create their url.
        /// </summary>
        /// <param name="returnUrl">The URL to return to after completion of new cad url.</param>
        /// <param name="paymentMethods">Allowed payment methods.</param>
        /// <returns>A string with the url</returns>
        public async Task<string> GetNewCardUrl(string returnUrl = null, HashSet<PaymentMethod> paymentMethods = null)
        {
            var strPaymentMethods = new List<PaymentMethod>();
            if (paymentMethods != null && paymentMethods.Count > 0)
            {
                foreach (PaymentMethod value in Enum.GetValues(typeof(PaymentMethod)))
                {
                    if (!paymentMethods.Contains(value))
                    {
                        strPaymentMethods.Add(value);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Infers the brand name sent as paymentBrand from the number's prefix and length; checks
        /// run in a fixed order and the first match wins, with UNKNOWN for anything unmatched.
        /// </summary>
        private string GetPaymentBrand(string number)
        {
            string cardNumber = number;

            // Non-numeric input returns UNKNOWN before any prefix test or integer parse.
            if (!CommonUtility.IsAllDigits(cardNumber))
            {
                return "UNKNOWN";
            }

            //AMEX
            if (cardNumber.StartsWith("34") || cardNumber.StartsWith("37"))
            {
                // A 34 or 37 prefix with any length other than 15 does not return here and falls
                // through to the later checks.
                if (cardNumber.Length == 15)
                {
                    return "AMEX";
                }
            }

            //DINERS CLUB INTERNATIONAL
            if (((cardNumber.StartsWith("300") ||
                     cardNumber.StartsWith("301") ||
                     cardNumber.StartsWith("302") ||
                     cardNumber.StartsWith("303") ||
                     cardNumber.StartsWith("304") ||
                     cardNumber.StartsWith("305") ||
                     cardNumber.StartsWith("36")) && cardNumber.Length == 14) ||
                 (cardNumber.StartsWith("54") && cardNumber.Length == 16))
            {
                // Because this check runs before the MASTER one, a 16-digit number starting with
                // 54 returns DINERS, not MASTER.
                return "DINERS";
            }

            // Stays -1 unless the number has more than six digits, so the range test below cannot
            // match short input; for example 6221260000000000 parses to 622126, inside 622126 to
            // 622925.
            int firstSixDigits = -1;

            if (cardNumber.Length > 6)
            {
                firstSixDigits = int.Parse(cardNumber.Substring(0, 6));
            }

            //DISCOVER
            if ((cardNumber.StartsWith("6011") ||
                    cardNumber.StartsWith("644") ||
                    cardNumber.StartsWith("645") ||
                    cardNumber.StartsWith("646") ||
                    cardNumber.StartsWith("647") ||
                    cardNumber.StartsWith("648") ||
                    cardNumber.StartsWith("649") ||
                    cardNumber.StartsWith("65") ||
                    (firstSixDigits >= 622126 && firstSixDigits <= 622925)))
            {
                // A matching prefix or six-digit range with any length other than 16 continues to
                // the later checks instead of returning.
                if (cardNumber.Length == 16)
                {
                    return "DISCOVER";
                }
            }

            // Same guard with four digits: -1 for four or fewer, otherwise for example
            // 3530111333300000 gives 3530, which falls in the JCB range 3528 to 3589.
            int firstFourDigits = -1;

            if (cardNumber.Length > 4)
            {
                firstFourDigits = int.Parse(cardNumber.Substring(0, 4));
            }

            //JCB
            if (firstFourDigits >= 3528 && firstFourDigits <= 3589 && cardNumber.Length == 16)
            {
                return "JCB";
            }

            //MASTER
            if (cardNumber.StartsWith("51") ||
                cardNumber.StartsWith("52") ||
                cardNumber.StartsWith("53") ||
                cardNumber.StartsWith("54") ||
                cardNumber.StartsWith("55") ||
                cardNumber.StartsWith("22") ||
                cardNumber.StartsWith("23") ||
                cardNumber.StartsWith("24") ||
                cardNumber.StartsWith("25") ||
                cardNumber.StartsWith("26") ||
                cardNumber.StartsWith("27"))
            {
                // Prefixes 51 to 55 and 22 to 27 with 16 to 19 digits are MASTER; a 16-digit
                // number starting with 54 has already returned DINERS.
                if (cardNumber.Length >= 16 && cardNumber.Length <= 19)
                {
                    return "MASTER";
                }
            }

            //VISA
            if (cardNumber.StartsWith("4") && (cardNumber.Length >= 13 && cardNumber.Length <= 16))
            {
                // Any number starting with 4 and 13 to 16 digits long is VISA; everything still
                // unmatched after this is UNKNOWN.
                return "VISA";
            }

            return "UNKNOWN";
        }



        /// <summary>
        /// Gives the bracketed database name that qualifies CC02 and CC02_TMP in the batch updates,
        /// so each token is written into the database of its own request's company.
        /// </summary>
        private static string CompanyDatabaseName(string companyCode)
        {
            // Brackets are doubled so the company code stays inside one bracketed identifier. For
            // example, "A]B" becomes [MELTEREN_A]]B_COMP].
            return "[MELTEREN_" + companyCode.Replace("]", "]]") + "_COMP]";
        }

        /// <summary>
        /// Builds the registration form for one request: card fields for TxCreditInfo, bank fields
        /// for TxAchInfo, and an exception for any other payment type, which in the batch path is
        /// caught inside the task and recorded as a failed response.
        /// </summary>
        private List<KeyValuePair<string, string>> PopulateFormContent(TxTokenRequest tokenRequest)
        {
            List<KeyValuePair<string, string>> formContent = null;
            if (tokenRequest.PaymentInfo is TxCreditInfo)
            {
                var creditInfo = (TxCreditInfo)tokenRequest.PaymentInfo;
                // The expiry month is zero-padded to two digits, for example 3 becomes "03", while
                // the year goes out as plain integer text; the holder field carries only the first
                // name.
                formContent = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("entityId", this._entityId),
                    new KeyValuePair<string, string>("paymentBrand", this.GetPaymentBrand(creditInfo.AccountNumber)),
                    new KeyValuePair<string, string>("card.number", creditInfo.AccountNumber),
                    new KeyValuePair<string, string>("card.holder", creditInfo.AccountHolderData.FirstName),
                    new KeyValuePair<string, string>("card.expiryMonth", creditInfo.ExpirationMonth.ToString("00")),
                    new KeyValuePair<string, string>("card.expiryYear", creditInfo.ExpirationYear.ToString())
                };
                // The CVV is sent only when positive, so a zero value leaves card.cvv out of the
                // form entirely.
                if (creditInfo.CVV2 > 0)
                {
                    formContent.Add(new KeyValuePair<string, string>("card.cvv", creditInfo.CVV2.ToString()));
                }
            }
            else if (tokenRequest.PaymentInfo is TxAchInfo)
            {
                var achInfo = (TxAchInfo)tokenRequest.PaymentInfo;
                // The bank number field joins routing and account numbers with no separator, for
                // example routing 123456789 and account 4321 give 1234567894321.
                formContent = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("entityId", this._entityId),
                    new KeyValuePair<string, string>("bankAccount.number", achInfo.RoutingNumber + achInfo.AccountNumber),
                    new KeyValuePair<string, string>("bankAccount.holder", achInfo.AccountHolderData.FirstName)
                };
            }
            else
            {
                throw new Exception("Unknown token request");
            }

            return formContent;
        }

        /// <summary>
        /// Same single-card registration with no way to cancel it.
        /// </summary>
        public async Task<TxTokenResponse> GenerateTokenAsync(TxTokenRequest tokenRequest)
        {
            return await this.GenerateTokenAsync(tokenRequest, CancellationToken.None);
        }

        /// <summary>
        /// Single-card registration: posts the form and returns the gateway's answer without
        /// writing anything to the database, unlike the batch overload.
        /// </summary>
        public async Task<TxTokenResponse> GenerateTokenAsync(TxTokenRequest tokenRequest, CancellationToken cancellationToken)
        {
            List<KeyValuePair<string, string>> formContent = this.PopulateFormContent(tokenRequest);

            using (var request = new FormUrlEncodedContent(formContent))
            using (var response = await this._httpClient.PostAsync("v1/registrations", request, cancellationToken))
            {
                // Unlike the checkout and payment calls, the status code does not throw here. The
                // response is built with success set from the gateway's status code.
                string jsonContent = await response.Content.ReadAsStringAsync();
                GetTokenResponse resultObject = JsonConvert.DeserializeObject<GetTokenResponse>(jsonContent);

                return new TxTokenResponse(tokenRequest.Id, tokenRequest.CompanyCode, tokenRequest.IsTempCard, resultObject, response.IsSuccessStatusCode);
            }
        }

        /// <summary>
        /// Generate a token for multiple credit cards.
        /// </summary>
        /// <param name="tokenRequests"></param>
        public async Task<IEnumerable<TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests,
            IProgress<bool> progress = null,
            int maxConcurrentRequests = 0,
            int minDelayBetweenRequests = 0)
        {
            // Forwards with no cancellation; a zero maxConcurrentRequests or
            // minDelayBetweenRequests turns that limit off.
            return await this.GenerateTokensAsync(tokenRequests, CancellationToken.None, progress, maxConcurrentRequests, minDelayBetweenRequests).ConfigureAwait(false);
        }

        /// <summary>
        /// Generate a token for multiple credit cards.
        /// </summary>
        /// <param name="tokenRequests"></param>
        public async Task<IEnumerable<TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests,
            CancellationToken cancellationToken,
            int maxConcurrentRequests = 0,
            int minDelayBetweenRequests = 0)
        {
            // Forwards with no progress reporter, so no per-request success flags are reported.
            return await this.GenerateTokensAsync(tokenRequests, cancellationToken, null, maxConcurrentRequests, minDelayBetweenRequests).ConfigureAwait(false);
        }

        /// <summary>
        /// Generate a token for multiple credit cards.
        /// </summary>
        /// <param name="tokenRequests"></param>
        public async Task<IEnumerable<TxTokenResponse>> GenerateTokensAsync(List<TxTokenRequest> tokenRequests,
            CancellationToken cancellationToken,
            IProgress<bool> progress,
            int maxConcurrentRequests = 0,
            int minDelayBetweenRequests = 0)
        {
            // Create a concurrent collection to retrieve our token responses.
            var tokenResponses = new ConcurrentBag<TxTokenResponse>();
            // Holds the unwrapped task of every request so the final WhenAll waits for the inner
            // async work, not just for each lambda to start.
            var activeTaskList = new ConcurrentBag<Task>();
            // Stays null when maxConcurrentRequests is zero or negative, leaving the number of
            // requests in flight unlimited.
            SemaphoreSlim concurrentLock = null;
            // Allows one writer at a time: the shared database object is used from many tasks, so
            // every update takes this lock first and releases it in a finally.
            SemaphoreSlim databaseLock = new SemaphoreSlim(1, 1);
            if (maxConcurrentRequests > 0)
            {
                concurrentLock = new SemaphoreSlim(maxConcurrentRequests, maxConcurrentRequests);
            }

            var iteration = 0;
            var minDelayTimer = new Stopwatch();
            // Requests are launched in input order, but their tasks finish in any order.
            for (var index = 0; index < tokenRequests.Count; index++)
            {
                // Declared inside the loop so each iteration's task captures its own flag; it
                // turns true only after a token has been written.
                var success = false;
                if (maxConcurrentRequests > 0 && concurrentLock != null)
                {
                    // The loop waits here once maxConcurrentRequests requests are in flight; each
                    // task's finally releases its slot, so with a limit of 4 the fifth request
                    // starts only when one of the first four finishes.
                    await concurrentLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                }

                // Manage the min delay between requests
                if (minDelayBetweenRequests > 0)
                {
                    if (iteration > 0)
                    {
                        // Gaps are measured from the previous launch, not from its completion:
                        // with a 500 ms minimum and 120 ms elapsed the loop waits 380 ms, and with
                        // 600 ms elapsed it does not wait.
                        long millisecondToDelay = minDelayBetweenRequests - minDelayTimer.ElapsedMilliseconds;
                        if (millisecondToDelay > 0)
                        {
                            await Task.Delay(TimeSpan.FromMilliseconds(millisecondToDelay), cancellationToken).ConfigureAwait(false);
                        }
                    }
                    // Restarted on every iteration, including the first, so the next gap is
                    // counted from this launch.
                    minDelayTimer.Restart();
                }


                // The index is passed as the task's state object rather than captured, because a
                // for loop shares one variable that would have moved on by the time the task runs.
                var apiTask = new Task<Task>(async (object i) =>
                {
                    GetTokenResponse resultObject = null;
                    var tokenRequest = tokenRequests[(int)i];
                    try
                    {
                        List<KeyValuePair<string, string>> formContent = this.PopulateFormContent(tokenRequest);

                        using (var request = new FormUrlEncodedContent(formContent))
                        using (var response = await this._httpClient.PostAsync("v1/registrations", request, cancellationToken).ConfigureAwait(false))
                        {
                            // Deserializes the JSON response from the API POST request.
                            string jsonContent = await response.Content.ReadAsStringAsync();
                            resultObject = JsonConvert.DeserializeObject<GetTokenResponse>(jsonContent);

                            // A token is stored only when the gateway returned a success status
                            // and a non-blank id; otherwise resultObject is still kept for the
                            // returned response.
                            if (!string.IsNullOrWhiteSpace(resultObject.Id) && response.IsSuccessStatusCode)
                            {
                                await databaseLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                                try
                                {
                                    // Temporary cards update CC02_TMP and regular ones CC02, in
                                    // the database named for the request's company code.
                                    if (tokenRequest.IsTempCard)
                                    {
                                        var strQuery = string.Format(@"UPDATE {0}.dbo.CC02_TMP SET CC02_TMP_TOKEN = ?, CC02_TMP_LAST_4 = ? WHERE CC02_TMP_ID = {1}",
                                            CompanyDatabaseName(tokenRequest.CompanyCode),
                                            tokenRequest.Id);
                                        // The ? placeholders are filled in order, so the encoded
                                        // token must come before the last four digits to match the
                                        // SET clause.
                                        this._dataDatabase.ExecuteSqlNonQuery(strQuery, CreditCard.EncodeCardNumber(resultObject.Id), resultObject.AccountDetails.Last4);
                                    }
                                    else
                                    {
                                        var strQuery = string.Format(@"UPDATE {0}.dbo.CC02 SET CC02_TOKEN = ?, CC02_LAST_4 = ? WHERE CC02_ID = {1}",
                                            CompanyDatabaseName(tokenRequest.CompanyCode),
                                            tokenRequest.Id);
                                        this._dataDatabase.ExecuteSqlNonQuery(strQuery, CreditCard.EncodeCardNumber(resultObject.Id), resultObject.AccountDetails.Last4);
                                    }
                                    success = true;
                                }
                                finally
                                {
                                    databaseLock.Release();
                                }
                            }
                            // If the request is not successful and validation is skipped, the stored token is cleared.
                            else if (tokenRequest.SkipValidation)
                            {
                                // Unlike the success branch, only the token column changes here;
                                // the last-four column keeps its value and success stays false.
                                await databaseLock.WaitAsync(cancellationToken).ConfigureAwait(false);
                                try
                                {
                                    if (tokenRequest.IsTempCard)
                                    {
                                        var strQuery = string.Format(@"UPDATE {0}.dbo.CC02_TMP SET CC02_TMP_TOKEN = '{1}' WHERE CC02_TMP_ID = {2}",
                                            CompanyDatabaseName(tokenRequest.CompanyCode),
                                            @"AA==",
                                            tokenRequest.Id);
                                        this._dataDatabase.ExecuteSqlNonQuery(strQuery);
                                    }
                                    else
                                    {
                                        var strQuery = string.Format(@"UPDATE {0}.dbo.CC02 SET CC02_TOKEN = '{1}' WHERE CC02_ID = {2}",
                                            CompanyDatabaseName(tokenRequest.CompanyCode),
                                            @"AA==",
                                            tokenRequest.Id);
                                        this._dataDatabase.ExecuteSqlNonQuery(strQuery);
                                    }
                                }
                                finally
                                {
                                    databaseLock.Release();
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        // The finally runs after success, failure or any caught exception, such as
                        // a network error, a cancelled wait or the unknown-type exception, so each
                        // request gets one progress report and one response, possibly with a null
                        // result, and gives back its concurrency slot.
                        if (progress != null)
                        {
                            progress.Report(success);
                        }
                        tokenResponses.Add(new TxTokenResponse(tokenRequest.Id, tokenRequest.CompanyCode, tokenRequest.IsTempCard, resultObject, success));
                        if (maxConcurrentRequests > 0 && concurrentLock != null)
                        {
                            concurrentLock.Release();
                        }
                    }
                },
                index, cancellationToken, TaskCreationOptions.DenyChildAttach);
                // Unwrap gives a task that finishes when the async lambda's inner work finishes;
                // it is added to the bag before Start so WhenAll cannot miss it.
                var apiRequest = apiTask.Unwrap();
                activeTaskList.Add(apiRequest);
                // Started on the default scheduler so each request runs on the thread pool
                // whatever the caller's synchronization context.
                apiTask.Start(TaskScheduler.Default);

                iteration++;
            }
            // Because each task catches its own exceptions, completion normally means every
            // response has been added to the bag.
            await Task.WhenAll(activeTaskList).ConfigureAwait(false);

            // The bag does not keep input order, so callers match responses to requests by Id,
            // company code and temp-card flag.
            return tokenResponses.ToList();
        }


    }
}
