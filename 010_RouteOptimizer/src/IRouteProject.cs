/*
 * Declares one project's operations, which match the planner's id-based calls without needing an
 * id; readiness, optimization and download each have a plain and a cancellable overload.
 */
namespace RouteOptimizer
{
    using System.Threading;
    using System.Threading.Tasks;
    using Models;

    public interface IRouteProject
    {
        string ProjectId { get; }

        Task<Result> OptimizeAsync();
        Task<Result> OptimizeAsync(CancellationToken cancellationToken);

        Task<RouteDictionary> DownloadAsync();
        Task<Result> IsReadyAsync();
        Task<Result> IsReadyAsync(CancellationToken cancellationToken);

        Task<RouteDictionary> DownloadAsync(CancellationToken cancellationToken);

        Task<bool> CancelAsync();
    }
}
