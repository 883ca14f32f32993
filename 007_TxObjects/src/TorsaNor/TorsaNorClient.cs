// The client and the transfer objects of the payment-page service (gateway 9997) that
// TorsaNorGenerated.cs leaves out. There is no API description in the tree, so they are written
// from their callers (TxTorsaNor, ucTorsaNor, CreditCardCommon): each carries only what is read
// or set there, in the style of the generated file. Requests and replies are JSON over HTTP to
// the gateway URL stored for the merchant.
namespace TorsaNor
{
    using System.Threading.Tasks;

    /// <summary>
    /// Money value carried in payment and refund requests. Both members are Required.Always, so
    /// serializing an amount whose Currency is null throws before anything is sent.
    /// </summary>
    public class TorsaNorAmount
    {
        [Newtonsoft.Json.JsonProperty("currency", Required = Newtonsoft.Json.Required.Always)]
        public string Currency { get; set; }

        /// <summary>
        /// Written as a JSON number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("principalAmount", Required = Newtonsoft.Json.Required.Always)]
        public decimal PrincipalAmount { get; set; }
    }

    /// <summary>
    /// Customer details; NullValueHandling.Ignore leaves each field out of the JSON when it is
    /// null.
    /// </summary>
    public class TorsaNorVaultCustomerInfo
    {
        [Newtonsoft.Json.JsonProperty("customerId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerId { get; set; }

        [Newtonsoft.Json.JsonProperty("customerIP", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerIP { get; set; }
    }

    public class TorsaNorUserCredentials
    {
        /// <summary>
        /// Required.Always: a null key makes serialization in SendAsync throw, so no request goes
        /// out.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("privateKey", Required = Newtonsoft.Json.Required.Always)]
        public string PrivateKey { get; set; }
    }

    public class TorsaNorLoginResponse
    {
        /// <summary>"ok" when the key was accepted, "invalidCredentials" when it was not.</summary>
        [Newtonsoft.Json.JsonProperty("authResult", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AuthResult { get; set; }
    }

    /// <summary>
    /// Body of payments/oneoff. StringEnumConverter writes each enum as the string in its
    /// EnumMember attribute, e.g. Tokenization as "Tokenization" and MOTO as "MOTO". Every
    /// Required.Always member must be non-null when the body is serialized.
    /// </summary>
    public class TorsaNorInitiatePaymentRequest
    {
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("requestType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorInitiatePaymentRequestRequestType RequestType { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("paymentType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorInitiatePaymentRequestPaymentType PaymentType { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("transactionOrigin", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorInitiatePaymentRequestTransactionOrigin TransactionOrigin { get; set; }

        [Newtonsoft.Json.JsonProperty("callerIdentifier", Required = Newtonsoft.Json.Required.Always)]
        public string CallerIdentifier { get; set; }

        /// <summary>
        /// A Guid is written as a JSON string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("requestId", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RequestId { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("providerType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorInitiatePaymentRequestProviderType ProviderType { get; set; }

        /// <summary>
        /// Left out of the JSON when null; when reading, a JSON null for it is rejected.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("transactionAmount", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TorsaNorAmount TransactionAmount { get; set; }

        /// <summary>
        /// Always written; it is false unless the caller sets it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("canStoreProfile", Required = Newtonsoft.Json.Required.Default)]
        public bool CanStoreProfile { get; set; }

        /// <summary>
        /// Omitted when null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("redirectURL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedirectURL { get; set; }
    }

    /// <summary>
    /// Reply of payments/oneoff. CallerTransactionId is the id later passed to PollAsync, and
    /// HppUrl is where the customer enters the payment.
    /// </summary>
    public class TorsaNorInitiatePaymentResponse
    {
        /// <summary>
        /// With Required.DisallowNull the reply may leave the id out but may not send it as null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("callerTransactionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid CallerTransactionId { get; set; }

        /// <summary>Address of the hosted payment page.</summary>
        [Newtonsoft.Json.JsonProperty("hppUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HppUrl { get; set; }
    }

    /// <summary>
    /// Reply of payments/poll, giving the stored card's token, masked number, expiry and the
    /// transaction status.
    /// </summary>
    public class TorsaNorPollPaymentResponse
    {
        [Newtonsoft.Json.JsonProperty("tokenReference", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TokenReference { get; set; }

        [Newtonsoft.Json.JsonProperty("maskedProfileNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MaskedProfileNumber { get; set; }

        /// <summary>Expiry of the stored card as the service gives it (MMYY).</summary>
        [Newtonsoft.Json.JsonProperty("profileExpiryDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProfileExpiryDate { get; set; }

        /// <summary>
        /// This property has no StringEnumConverter, so the enum is written as a number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("transactionStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TorsaNorPollPaymentResponseTransactionStatus TransactionStatus { get; set; }
    }

    /// <summary>
    /// Body of payments/refund. Unlike the one-off request, every member is Required.Always,
    /// including the amount, the original payment reference and the original amount.
    /// </summary>
    public class TorsaNorRefundRequest
    {
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("requestType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorRefundRequestRequestType RequestType { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("paymentType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorRefundRequestPaymentType PaymentType { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("transactionOrigin", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorRefundRequestTransactionOrigin TransactionOrigin { get; set; }

        [Newtonsoft.Json.JsonProperty("callerIdentifier", Required = Newtonsoft.Json.Required.Always)]
        public string CallerIdentifier { get; set; }

        [Newtonsoft.Json.JsonProperty("requestId", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RequestId { get; set; }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("providerType", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorRefundRequestProviderType ProviderType { get; set; }

        [Newtonsoft.Json.JsonProperty("transactionAmount", Required = Newtonsoft.Json.Required.Always)]
        public TorsaNorAmount TransactionAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("originalPaymentReference", Required = Newtonsoft.Json.Required.Always)]
        public string OriginalPaymentReference { get; set; }

        [Newtonsoft.Json.JsonProperty("originalAmount", Required = Newtonsoft.Json.Required.Always)]
        public decimal OriginalAmount { get; set; }
    }

    /// <summary>
    /// Request type for the vault call. Each of these one-member enums serializes to the single
    /// string in its EnumMember attribute.
    /// </summary>
    public enum TorsaNorVaultRequestRequestType
    {
        [System.Runtime.Serialization.EnumMember(Value = "VaultOrAutoPayment")]
        VaultOrAutoPayment = 0,
    }

    public enum TorsaNorInitiatePaymentRequestRequestType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Tokenization")]
        Tokenization = 0,
    }

    public enum TorsaNorRefundRequestRequestType
    {
        [System.Runtime.Serialization.EnumMember(Value = "Refund")]
        Refund = 0,
    }

    /// <summary>
    /// Payment type for each request kind, written as "CARD" or "ACH" where the property uses
    /// StringEnumConverter.
    /// </summary>
    public enum TorsaNorVaultRequestPaymentType
    {
        [System.Runtime.Serialization.EnumMember(Value = "CARD")]
        CARD = 0,

        [System.Runtime.Serialization.EnumMember(Value = "ACH")]
        ACH = 1,
    }

    public enum TorsaNorInitiatePaymentRequestPaymentType
    {
        [System.Runtime.Serialization.EnumMember(Value = "CARD")]
        CARD = 0,

        [System.Runtime.Serialization.EnumMember(Value = "ACH")]
        ACH = 1,
    }

    public enum TorsaNorRefundRequestPaymentType
    {
        [System.Runtime.Serialization.EnumMember(Value = "CARD")]
        CARD = 0,

        [System.Runtime.Serialization.EnumMember(Value = "ACH")]
        ACH = 1,
    }

    /// <summary>
    /// Transaction origin for each request kind; "MOTO" is the only value offered.
    /// </summary>
    public enum TorsaNorVaultRequestTransactionOrigin
    {
        [System.Runtime.Serialization.EnumMember(Value = "MOTO")]
        MOTO = 0,
    }

    public enum TorsaNorInitiatePaymentRequestTransactionOrigin
    {
        [System.Runtime.Serialization.EnumMember(Value = "MOTO")]
        MOTO = 0,
    }

    public enum TorsaNorRefundRequestTransactionOrigin
    {
        [System.Runtime.Serialization.EnumMember(Value = "MOTO")]
        MOTO = 0,
    }

    /// <summary>
    /// Text statuses of the vault and refund replies, unlike the numeric poll status.
    /// </summary>
    public enum TorsaNorVaultResponseTransactionStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = "Approved")]
        Approved = 0,

        [System.Runtime.Serialization.EnumMember(Value = "Declined")]
        Declined = 1,

        [System.Runtime.Serialization.EnumMember(Value = "Error")]
        Error = 2,
    }

    public enum TorsaNorRefundResponseTransactionStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = "Approved")]
        Approved = 0,

        [System.Runtime.Serialization.EnumMember(Value = "Declined")]
        Declined = 1,

        [System.Runtime.Serialization.EnumMember(Value = "Error")]
        Error = 2,
    }

    /// <summary>Numeric status of a hosted-page transaction: 0 pending, 1 approved, 2 declined.</summary>
    public enum TorsaNorPollPaymentResponseTransactionStatus
    {
        /// <summary>
        /// Numeric members matching the summary above: _0 pending, _1 approved, _2 declined.
        /// </summary>
        _0 = 0,
        _1 = 1,
        _2 = 2,
        /// <summary>
        /// Pending is an alias of _0, so the two compare equal and ToString may give either name.
        /// </summary>
        Pending = _0,
    }

    /// <summary>JSON client of the payment-page service; every call posts or gets below BaseUrl.</summary>
    public class TorsaNorment
    {
        /// <summary>
        /// Supplied by the caller; this class never disposes it.
        /// </summary>
        private readonly System.Net.Http.HttpClient _httpClient;

        public TorsaNorment(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Must be set before any call: SendAsync calls TrimEnd on it, so a null BaseUrl throws
        /// NullReferenceException.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// Posts the key to auth/tokens. A non-success HTTP status throws in SendAsync rather than
        /// returning a reply.
        /// </summary>
        public Task<TorsaNorLoginResponse> AuthTokensAsync(TorsaNorUserCredentials body)
        {
            return SendAsync<TorsaNorLoginResponse>("auth/tokens", body);
        }

        /// <summary>
        /// Starts a one-off hosted-page transaction; its progress is then read with PollAsync using
        /// the reply's CallerTransactionId.
        /// </summary>
        public Task<TorsaNorInitiatePaymentResponse> OneOffAsync(TorsaNorInitiatePaymentRequest body)
        {
            return SendAsync<TorsaNorInitiatePaymentResponse>("payments/oneoff", body);
        }

        public Task<TorsaNorPollPaymentResponse> PollAsync(System.Guid callerTransactionId)
        {
            // With a null body SendAsync uses GET. Escaping leaves the id unchanged, since a Guid
            // string holds only hex digits and hyphens.
            return SendAsync<TorsaNorPollPaymentResponse>("payments/poll/" + System.Uri.EscapeDataString(callerTransactionId.ToString()), null);
        }

        public Task<TorsaNorVaultResponse> VaultAsync(TorsaNorVaultRequest body)
        {
            // Posts a vault request to payments/vault and returns the parsed reply.
            return SendAsync<TorsaNorVaultResponse>("payments/vault", body);
        }

        public Task<TorsaNorRefundResponse> RefundAsync(TorsaNorRefundRequest body)
        {
            // Posts a refund to payments/refund; failure statuses surface as HttpRequestException
            // like every other call.
            return SendAsync<TorsaNorRefundResponse>("payments/refund", body);
        }

        /// <summary>
        /// Shared by every call: GET when there is no body, otherwise POST with the body as UTF-8
        /// JSON. The reply is read before the status check so a failure's exception carries both
        /// the status code and the service's text.
        /// </summary>
        private async Task<T> SendAsync<T>(string path, object body)
        {
            // TrimEnd keeps exactly one slash between base and path, whether or not BaseUrl ends
            // in one.
            string url = BaseUrl.TrimEnd('/') + "/" + path;
            using (var request = new System.Net.Http.HttpRequestMessage(body == null ? System.Net.Http.HttpMethod.Get : System.Net.Http.HttpMethod.Post, url))
            {
                if (body != null)
                    request.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json");
                // ConfigureAwait(false) lets the continuations run without the caller's
                // synchronization context, such as a form's UI thread.
                using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new System.Net.Http.HttpRequestException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + "): " + json);
                    // Success bodies are parsed into T; a missing Required.Always member in the
                    // reply throws JsonSerializationException here.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
                }
            }
        }
    }
}
