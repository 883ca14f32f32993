/*
 * Describes one address in the routing input; every property is nullable or a reference and is
 * marked to be left out of the JSON when null, so only fields a caller sets are written.
 */
using Newtonsoft.Json;

namespace CalbeVio.Models
{
    public class InputAddress
    {
        /// <summary>
        /// Nullable so an unset id is omitted instead of being written as 0.
        /// </summary>
        [JsonProperty("idNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? IdNumber { get; set; }

        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }

        [JsonProperty("serviceTimeInMinutes", NullValueHandling = NullValueHandling.Ignore)]
        public int? ServiceTimeInMinutes { get; set; }

        [JsonProperty("territory", NullValueHandling = NullValueHandling.Ignore)]
        public string Territory { get; set; }

        /// <summary>
        /// This class does not check that WindowFrom is below WindowUntil or that either is set
        /// with the other.
        /// </summary>
        [JsonProperty("windowFrom", NullValueHandling = NullValueHandling.Ignore)]
        public int? WindowFrom { get; set; }

        [JsonProperty("windowUntil", NullValueHandling = NullValueHandling.Ignore)]
        public int? WindowUntil { get; set; }

        [JsonProperty("groupingRoute", NullValueHandling = NullValueHandling.Ignore)]
        public string GroupingRoute { get; set; }

        [JsonProperty("pickupId", NullValueHandling = NullValueHandling.Ignore)]
        public int? PickupId { get; set; }

        [JsonProperty("dropoffId", NullValueHandling = NullValueHandling.Ignore)]
        public int? DropoffId { get; set; }

        [JsonProperty("volume", NullValueHandling = NullValueHandling.Ignore)]
        public int? Volume { get; set; }

        [JsonProperty("comments", NullValueHandling = NullValueHandling.Ignore)]
        public string Comments { get; set; }


        /// <summary>
        /// Sets only the id and address; every other field stays null and is skipped on
        /// serialization, so a fresh object writes just these two keys.
        /// </summary>
        public InputAddress(int idNumber, string address)
        {
            IdNumber = idNumber;
            Address = address;
        }
    }
}
