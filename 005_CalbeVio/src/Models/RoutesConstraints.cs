/*
 * Wraps the per-route constraint list so it serializes under a single specificRouteConstraints
 * key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CalbeVio.Models
{
    public class RoutesConstraints
    {
        [JsonProperty("specificRouteConstraints", NullValueHandling = NullValueHandling.Ignore)]
        public List<SpecificRouteConstraints> SpecificRouteConstraints { get; set; }


        /// <summary>
        /// Starts with an empty list, so callers can add without a null check and an empty array is
        /// written rather than omitted.
        /// </summary>
        public RoutesConstraints()
        {
            SpecificRouteConstraints = new List<SpecificRouteConstraints>();
        }
    }
}
