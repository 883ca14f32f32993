/*
 * Holds a status reply decoded with Json.NET, each property bound to the camelCase key in its
 * attribute, with Routes carrying nested Route and Stop results.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CalbeVio.Json
{
    public class CheckResponse
    {
        [JsonProperty("processingStatus")]
        public string ProcessingStatus { get; set; }

        [JsonProperty("processingProgress")]
        public int ProcessingProgress { get; set; }

        [JsonProperty("isFinished")]
        public bool IsFinished { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Left null when the reply has no routes key.
        /// </summary>
        [JsonProperty("routes")]
        public List<Route> Routes { get; set; }

        [JsonProperty("isSuccessful")]
        public bool IsSuccessful { get; set; }
    }
}
