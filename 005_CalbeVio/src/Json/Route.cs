/*
 * Maps one route from a reply: its number, its stop count and its Stop entries in JSON order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CalbeVio.Json
{
    public class Route
    {
        [JsonProperty("routeNumber")]
        public int RouteNumber { get; set; }

        [JsonProperty("totalStops")]
        public int TotalStops { get; set; }

        [JsonProperty("stops")]
        public List<Stop> Stops { get; set; }
    }
}
