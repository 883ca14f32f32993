// Replies of the card gateway behind TxAciWorldWide (gateway 9998) that the tree leaves out, and
// its token request. Written from TxAciWorldWide, the only user: the replies are read from JSON
// and carry only what that class reads, plus the gateway's id and result.
using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TxObjects.CreditCardProcessing.Common;

namespace TxObjects.CreditCardProcessing.AciWorldWide.Messages
{
    /// <summary>
    /// Outcome block of every reply: a result code and its text.
    /// </summary>
    public class Result
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}

namespace TxObjects.CreditCardProcessing.AciWorldWide.Messages.Checkout
{
    public class CreateCheckoutResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("result")]
        public Result Result { get; set; }
    }
}

namespace TxObjects.CreditCardProcessing.AciWorldWide.Messages.TokenReceipt
{
    public class TokenStatusResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("result")]
        public Result Result { get; set; }
    }
}

namespace TxObjects.CreditCardProcessing.AciWorldWide.Messages.Payment
{
    public class PaymentResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("result")]
        public Result Result { get; set; }
    }
}

namespace TxObjects.CreditCardProcessing.AciWorldWide
{
    /// <summary>
    /// Reply to a registration (tokenize) request: the registration id is the token.
    /// </summary>
    public class GetTokenResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("result")]
        public Messages.Result Result { get; set; }

        [JsonProperty("card")]
        public AccountDetails AccountDetails { get; set; }
    }

    public class AccountDetails
    {
        [JsonProperty("last4Digits")]
        public string Last4 { get; set; }
    }

    /// <summary>
    /// A card or bank account of a CC02 (or CC02_TMP) row to tokenize through this gateway.
    /// </summary>
    public class TxTokenRequest : ITxTokenRequest
    {
        public int Id { get; private set; }
        public string CompanyCode { get; private set; }
        public bool IsTempCard { get; private set; }
        public bool SkipValidation { get; set; }
        public ITxPaymentInfo PaymentInfo { get; private set; }

        public TxTokenRequest(int cc02Id, ITxPaymentInfo paymentInfo, string companyCode, bool isTempCard = false)
        {
            Id = cc02Id;
            PaymentInfo = paymentInfo;
            CompanyCode = companyCode;
            IsTempCard = isTempCard;
        }

        public Task<GlobalPayment.TxTokenResponse> GenerateTokenAsync()
        {
            return GenerateTokenAsync(CancellationToken.None);
        }

        public Task<GlobalPayment.TxTokenResponse> GenerateTokenAsync(CancellationToken cancellationToken)
        {
            return new TxAciWorldWide().GenerateTokenAsync(this, cancellationToken);
        }
    }
}
