/*
 * Delete reply whose errors field arrives as one string.
 */
using Newtonsoft.Json;

namespace EvvaLio.Json
{
    internal class DeleteResponse
    {
        [JsonProperty("errors")]
        public string Errors { get; set; }
    }
}
