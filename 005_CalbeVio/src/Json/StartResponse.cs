/*
 * Maps a reply carrying a job token, a success flag and an error message, each bound to its
 * camelCase JSON key.
 */
using Newtonsoft.Json;

namespace CalbeVio.Json
{
    public class StartResponse
    {
        [JsonProperty("jobToken")]
        public string JobToken { get; set; }

        [JsonProperty("isSuccessful")]
        public bool IsSuccessful { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
