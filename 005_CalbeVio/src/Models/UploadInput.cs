/*
 * Builds the root JSON body from an address list, routing parameters and route constraints, all
 * created by the constructor so each is written as an object or array instead of being dropped.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CalbeVio.Models
{
    public class UploadInput
    {
        /// <summary>
        /// The private setter means callers fill the list the constructor made rather than
        /// replacing it.
        /// </summary>
        [JsonProperty("addresses", NullValueHandling = NullValueHandling.Ignore)]
        public List<InputAddress> Addresses { get; private set; }

        [JsonProperty("routingParameters", NullValueHandling = NullValueHandling.Ignore)]
        public RoutingParameters RoutingParameters { get; set; }

        [JsonProperty("routesConstraints", NullValueHandling = NullValueHandling.Ignore)]
        public RoutesConstraints RoutesConstraints { get; set; }

        public UploadInput()
        {
            RoutingParameters = new RoutingParameters();
            Addresses = new List<InputAddress>();
            RoutesConstraints = new RoutesConstraints();
        }
    }
}
