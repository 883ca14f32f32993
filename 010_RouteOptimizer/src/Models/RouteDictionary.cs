/*
 * Maps route numbers to the StopDictionary holding each route's stops.
 */
namespace RouteOptimizer.Models
{
    using System.Collections.Generic;

    public class RouteDictionary : Dictionary<int, StopDictionary>
    {
        /// <summary>
        /// Only a getter is available through this type; a route number that is not present throws
        /// KeyNotFoundException.
        /// </summary>
        public StopDictionary this[int routeNumber]
        {
            get { return base[routeNumber]; }
        }

        public new void Add(int routeNumber, StopDictionary route)
        {
            base.Add(routeNumber, route);
        }
    }
}
