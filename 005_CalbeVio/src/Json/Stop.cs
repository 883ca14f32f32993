/*
 * Maps one stop inside a route to plain properties, binding each to the camelCase JSON key named
 * in its attribute through Json.NET.
 */
using Newtonsoft.Json;

namespace CalbeVio.Json
{
    public class Stop
    {
        [JsonProperty("stopNumber")]
        public int StopNumber { get; set; }

        [JsonProperty("stopAddressId")]
        public int StopAddressId { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("googlePlaceId")]
        public string GooglePlaceId { get; set; }

        /// <summary>
        /// Coordinates are non-nullable doubles, so a missing key leaves them at 0 rather than
        /// null.
        /// </summary>
        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }

        [JsonProperty("stopType")]
        public string StopType { get; set; }

        /// <summary>
        /// Units come from the key names: whole minutes here and whole meters below.
        /// </summary>
        [JsonProperty("travelTimeMinutes")]
        public int TravelTimeMinutes { get; set; }

        [JsonProperty("travelDistanceInMeters")]
        public int TravelDistanceInMeters { get; set; }
    }
}
