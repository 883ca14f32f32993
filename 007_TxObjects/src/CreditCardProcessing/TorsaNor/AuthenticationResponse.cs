using TorsaNor;

namespace TxObjects.CreditCardProcessing.TorsaNor
{
    /// <summary>
    /// Outcome of a login to the payment-page service: whether it was accepted, and the service's
    /// reply (null when the login call itself failed).
    /// </summary>
    public class AuthenticationResponse
    {
        public bool Authenticated { get; private set; }
        public TorsaNorLoginResponse TorsaNorLoginResponse { get; private set; }

        public AuthenticationResponse(bool authenticated, TorsaNorLoginResponse torsaNorLoginResponse)
        {
            Authenticated = authenticated;
            TorsaNorLoginResponse = torsaNorLoginResponse;
        }
    }
}
