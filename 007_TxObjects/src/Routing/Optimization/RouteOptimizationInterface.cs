/*
 * Names route optimization back ends; each value is a character code, such as 'R' giving 82.
 */
using EvvaLio;
using TxObjects.WSScaling;
using MelveZo;

namespace TxObjects.Routing.Optimization
{
    public enum RouteOptimizationInterface
    {
        None = 0,
        EvvaLio = 'C',
        IitRouteLogistics = 'I',
        RouteSmartRaas = 'A',
        ZalnoNo = 'M',
        RouteSmart = 'R',
        Iit = 'T'
    }
}
