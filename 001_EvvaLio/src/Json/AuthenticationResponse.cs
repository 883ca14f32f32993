/*
 * Login reply: a logged_in integer flag plus a Token string.
 */
using Newtonsoft.Json;

namespace EvvaLio.Json
{
    internal class AuthenticationResponse
    {
        [JsonProperty("logged_in")]
        public int LoggedIn { get; set; }

        public string Token { get; set; }
    }
}
