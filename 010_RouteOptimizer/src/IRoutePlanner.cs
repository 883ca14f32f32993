/*
 * Declares the planner contract for route projects: creating a project from a RouteModel, listing
 * projects, and, by project id, checking readiness, optimizing, downloading routes keyed by route
 * number, and cancelling.
 */
namespace RouteOptimizer
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;

    public interface IRoutePlanner
    {
        Task<List<IRouteProject>> GetProjects();
        Task<IRouteProject> NewProjectAsync(RouteModel routeModel);
        Task<RouteDictionary> DownloadProjectAsync(string projectId);
        /// <summary>
        /// Calls that wait on the service have an overload taking a CancellationToken.
        /// </summary>
        Task<RouteDictionary> DownloadProjectAsync(string projectId, CancellationToken cancellationToken);
        Task<Result> IsReadyAsync(string projectId);
        Task<Result> IsReadyAsync(string projectId, CancellationToken cancellationToken);
        Task<Result> OptimizeProjectAsync(string projectId);
        Task<Result> OptimizeProjectAsync(string projectId, CancellationToken cancellationToken);
        Task<bool> CancelProjectAsync(string projectId);
    }
}
