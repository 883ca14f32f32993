/*
 * A stop identified by an id that is set at construction.
 */
namespace RouteOptimizer.Models
{
    public class Stop
    {
        public Stop(string id)
        {
            StopId = id;
        }

        public string StopId { get; private set; }
    }
}
