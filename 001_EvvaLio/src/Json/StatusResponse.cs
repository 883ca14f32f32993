/*
 * Status reply whose fields are mostly plain strings, so values are kept as sent and not typed or
 * validated.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvvaLio.Json
{
    internal class StatusResponse
    {
        [JsonProperty("completed")]
        public string Completed { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("stopped")]
        public string Stopped { get; set; }

        [JsonProperty("elapsed")]
        public string Elapsed { get; set; }

        [JsonProperty("errors")]
        public string Errors { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft.Json accepts any JSON shape here: a number arrives as a
        /// primitive, and an object or array as a JToken.
        /// </summary>
        [JsonProperty("current_cost")]
        public object CurrentCost { get; set; }

        [JsonProperty("running")]
        public string Running { get; set; }

        /// <summary>
        /// The JSON key contains "::", so it must be named explicitly. It is read as a map of
        /// string maps.
        /// </summary>
        [JsonProperty("ExternalService::Melteren")]
        public Dictionary<string, Dictionary<string, string>> ExternalServiceMelteren { get; set; }
    }
}
