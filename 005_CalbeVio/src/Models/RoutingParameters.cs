/*
 * Carries routing options; a null VisitClosestFirst is left out of the JSON.
 */
using Newtonsoft.Json;

namespace CalbeVio.Models
{
    public class RoutingParameters
    {
        [JsonProperty("visitClosestFirst", NullValueHandling = NullValueHandling.Ignore)]
        public bool? VisitClosestFirst { get; set; }
    }
}
