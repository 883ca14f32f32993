/*
 * Holds a base URL and private key, set once at construction and read-only afterward.
 */
namespace TxObjects.CreditCardProcessing.TorsaNor
{
  public class TxCredentials
  {
    public string BaseUrl { get; private set; }
    public string PrivateKey { get; private set; }
    public TxCredentials(string baseUrl, string privateKey)
    {
      BaseUrl = baseUrl;
      PrivateKey = privateKey;
    }
  }
}
