/*
 * Names three stop kinds; Delivery is zero, so default(StopType) is Delivery.
 */
using RouteOptimizer;

namespace EvvaLio.Models
{
    public enum StopType
    {
        Delivery,
        Pickup,
        DeliverFirst
    }
}
