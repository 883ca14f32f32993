/*
 * Maps the JSON field authentication_token onto Token via Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace EvvaLio.Json
{
    internal class AuthenticationToken
    {
        [JsonProperty("authentication_token")]
        public string Token { get; set; }
    }
}
