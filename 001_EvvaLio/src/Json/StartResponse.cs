/*
 * Start reply: an integer start field plus a single error string.
 */
using Newtonsoft.Json;

namespace EvvaLio.Json
{
    internal class StartResponse
    {
        [JsonProperty("start")]
        public int Start { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }
    }
}
