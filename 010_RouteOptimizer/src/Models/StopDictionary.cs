namespace RouteOptimizer.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// The stops of one route keyed by their sequence number on that route.
    /// </summary>
    public class StopDictionary : Dictionary<int, Stop>
    {
    }
}
