/*
 * Holds the data shapes used in card and ACH processing (card-holder details, ACH and card account
 * info, token receipts and new-card URL replies) and adds an extension that tokenizes a batch of
 * requests. Tokenize reads one merchant's gateway URL and login from the MERCHANT and GATEWAY
 * tables. It picks the Global Payment or ACI Worldwide processor by the runtime type of the
 * requests, then hands the whole batch to that processor's GenerateTokensAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AciWorldWide = TxObjects.CreditCardProcessing.AciWorldWide;
using GlobalPayment = TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.Cryptography;
using MelveZo;
using Heartland = TxObjects.Heartland;

namespace TxObjects.CreditCardProcessing.Common
{
  /// <summary>
  /// Pairs a URL with a Guid, and its only public constructor requires both values.
  /// </summary>
  public class NewCardUrlResponse
  {
    public string Guid { get; set; }
    public string Url { get; set; }

    /// <summary>
    /// Private, so outside code must use the two-argument constructor.
    /// </summary>
    private NewCardUrlResponse()
    {

    }

    public NewCardUrlResponse(string url, string guid)
    {
      Url = url;
      Guid = guid;
    }
  }

  public class TxTokenReceipt
  {
    public string AccountLastFour { get; set; }
    public int ExpirationMonth { get; set; }
    public int ExpirationYear { get; set; }
    public string Token { get; set; }
    public bool Successful { get; set; }
    public TxAccountType AccountType { get; set; }

    /// <summary>
    /// Defaults the account type to Chequing, which callers may overwrite after construction.
    /// </summary>
    public TxTokenReceipt()
    {
      AccountType = TxAccountType.Chequing;
    }
  }

  /// <summary>
  /// Tokenize throws this when no credentials row matches the merchant and gateway.
  /// </summary>
  public class PaymentProcessorException : Exception
  {
    public PaymentProcessorException()
    {

    }
    public PaymentProcessorException(string message) : base(message)
    {

    }
    public PaymentProcessorException(string message, Exception inner) : base (message, inner)
    {

    }
  }


  /// <summary>
  /// Shares ITxPaymentInfo and the AccountHolderData shape with TxCreditInfo.
  /// </summary>
  public class TxAchInfo : ITxPaymentInfo
  {
    public TxAchDepositType DepositType { get; set; }
    public TxAchAccountType AccountType { get; set; }

    public string AccountNumber { get; set; }
    public string RoutingNumber { get; set; }
    public TxCardHolder AccountHolderData { get; set; }
  }

  public class TxCardHolder
  {
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Address { get; set; }
    public string City { get; set; }
    public string Zip { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string State { get; set; }
  }

  public class TxCreditInfo : ITxPaymentInfo
  {
    public Heartland.TokenPaymentMethod PaymentMethod { get; set; }
    public string AccountNumber { get; set; }
    public int ExpirationMonth { get; set; }
    public int ExpirationYear { get; set; }
    public int CVV2 { get; set; }
    public TxCardHolder AccountHolderData { get; set; }
  }

  public static class TxTokenRequestExtensions
  {
    /// <summary>
    /// Forwards to the cancellable overload with CancellationToken.None, so this batch cannot be
    /// cancelled.
    /// </summary>
    public static async Task<IEnumerable<GlobalPayment.TxTokenResponse>> Tokenize(this List<ITxTokenRequest> tokenRequests, int merchantId, IProgress<bool> progress = null, int gateway = 0)
    {
      return await Tokenize(tokenRequests, merchantId, CancellationToken.None, progress, gateway);
    }

    public static async Task<IEnumerable<GlobalPayment.TxTokenResponse>> Tokenize(this List<ITxTokenRequest> tokenRequests, int merchantId, CancellationToken cancellationToken, IProgress<bool> progress = null, int gateway = 0)
    {
      // Connection settings come from the static User fields, which must be set before the first
      // call.
      var database = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
      // All returns true for an empty list, so an empty batch takes the Global Payment path. Any
      // other mix falls to the ACI branch, where Cast throws InvalidCastException during ToList
      // unless every element is an AciWorldWide.TxTokenRequest.
      if (tokenRequests.All(x => x is GlobalPayment.TxTokenRequest))
      {
        // This query uses the fixed gateway code 9999, and the gateway argument plays no part on
        // this path.
        var sql = string.Format("SELECT GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_GTW = 9999 and MERCHANT_ID = {0}", merchantId);
        DataView dv = database.GetDataView(sql, "GATEWAY");
        // Only the first matching row is used when several match.
        if (dv.Count > 0)
        {
          // The stored password passes through DecodeUserPassword before it reaches the processor.
          var credentials = new Heartland.MerchantCredentials
                { ApplicationID = 3, UserName = dv[0]["MERCHANT_LOGIN"].ToString(), Password = UserPassword.DecodeUserPassword(dv[0]["MERCHANT_PASS"].ToString()), MerchantName = dv[0]["MERCHANT_NAME"].ToString() };
          var processor = new GlobalPayment.TxGlobalPayment(credentials, dv[0]["GATEWAY_URL"].ToString());
          return await processor.GenerateTokensAsync(tokenRequests.Cast<GlobalPayment.TxTokenRequest>().ToList(), cancellationToken, progress);
        }
        else
          throw new PaymentProcessorException("Could not find credentials for Global Payment");
      }
      else
      {
        // Here the gateway argument selects the row. With its default of 0, only merchants whose
        // MERCHANT_GTW is 0 match.
        var sql = string.Format("SELECT GATEWAY_URL,MERCHANT_LOGIN,MERCHANT_PASS,MERCHANT_NAME FROM MERCHANT INNER JOIN GATEWAY ON MERCHANT_GTW = GATEWAY_CODE WHERE MERCHANT_GTW = " + gateway + " and MERCHANT_ID = {0}", merchantId);
        DataView dv = database.GetDataView(sql, "GATEWAY");
        if (dv.Count > 0)
        {
          var processor = new AciWorldWide.TxAciWorldWide(dv[0]["MERCHANT_LOGIN"].ToString(), UserPassword.DecodeUserPassword(dv[0]["MERCHANT_PASS"].ToString()), dv[0]["GATEWAY_URL"].ToString());
          return await processor.GenerateTokensAsync(tokenRequests.Cast<AciWorldWide.TxTokenRequest>().ToList(), cancellationToken, progress);
        }
        else
          throw new PaymentProcessorException("Could not find credentials for ACI Worldwide payment");
      }
    }
  }
}
