/*
 * Describes how one route starts and whether it returns, each property nullable and omitted when
 * null.
 */
using Newtonsoft.Json;

namespace CalbeVio.Models
{
    public class SpecificRouteConstraints
    {
        [JsonProperty("startAddressIdNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? StartAddressIdNumber { get; set; }

        /// <summary>
        /// A start can be given by id number, by address text or both; this class enforces no
        /// choice.
        /// </summary>
        [JsonProperty("startAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string StartAddress { get; set; }

        [JsonProperty("returnRoute", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReturnRoute { get; set; }
    }
}
