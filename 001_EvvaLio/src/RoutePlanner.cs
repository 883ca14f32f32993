/*
 * Adapts a remote route-optimization service to IRoutePlanner by wrapping its projects in
 * EvvaLioProject objects that carry this planner's credentials. Methods that take a project ID
 * first resolve it through GetProject, which uses a fresh EvvaLioApi, then build a wrapper and
 * hand the action to it. The credentials are the only state kept, so calls need no particular
 * order.
 */
using EvvaLio.Json;
using RouteOptimizer;
using RouteOptimizer.Authentication;
using RouteOptimizer.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaLio {
    public class RoutePlanner : IRoutePlanner
    {
        /// <summary>
        /// Handed to every EvvaLioApi client and EvvaLioProject wrapper built here.
        /// </summary>
        private readonly Credentials _credentials;

        public RoutePlanner(Credentials credentials)
        {
            _credentials = credentials;
        }

        public async Task<List<IRouteProject>> GetProjects()
        {
            var api = new EvvaLioApi(_credentials);
            // The Cast is needed because List<EvvaLioProject> does not convert to
            // List<IRouteProject>. Every wrapper shares this planner's credentials.
            return (from p in await api.GetProjectsAsync()
                    select new EvvaLioProject(_credentials, p)).Cast<IRouteProject>().ToList();
        }


        public async Task<IRouteProject> NewProjectAsync(RouteModel routeModel)
        {
            var api = new EvvaLioApi(_credentials);
            var projects = await api.GetProjectsAsync();

            foreach (Project oldProject in projects)
            {
                if (oldProject.CreationTime < DateTime.Today.AddDays(-14))
                    await api.GetProjectAsync(oldProject.Id);
            }

            // The new wrapper is named after the route model's DataSetName, but the remote project
            // is only created by the NewProjectAsync call below.
            var c2project = new EvvaLioProject(_credentials, routeModel, routeModel.DataSetName);
            var id = await c2project.NewProjectAsync();

            // The ID comes back as a string. int.Parse throws FormatException on a non-numeric
            // value, while a number below 1, such as 0, is treated as a failed create.
            if (int.Parse(id) < 1) throw new Exception("Failed to create route project");

            return c2project;
        }


        /// <summary>
        /// The overloads without a token pass CancellationToken.None, so those calls cannot be
        /// cancelled.
        /// </summary>
        public Task<RouteDictionary> DownloadProjectAsync(string projectId) => DownloadProjectAsync(projectId, CancellationToken.None);
        public async Task<RouteDictionary> DownloadProjectAsync(string projectId, CancellationToken cancellationToken)
        {
            var project = await GetProject(projectId);
            var c2project = new EvvaLioProject(_credentials, project);
            return await c2project.DownloadAsync(cancellationToken);
        }

        public Task<Result> IsReadyAsync(string projectId) => IsReadyAsync(projectId, CancellationToken.None);
        public async Task<Result> IsReadyAsync(string projectId, CancellationToken cancellationToken)
        {
            Project project = await GetProject(projectId);
            var c2project = new EvvaLioProject(_credentials, project);
            return await c2project.IsReadyAsync(cancellationToken);
        }


        public Task<Result> OptimizeProjectAsync(string projectId) => OptimizeProjectAsync(projectId, CancellationToken.None);
        public async Task<Result> OptimizeProjectAsync(string projectId, CancellationToken cancellationToken)
        {
            var project = await GetProject(projectId);
            var c2project = new EvvaLioProject(_credentials, project);
            return await c2project.OptimizeAsync(cancellationToken);
        }


        /// <summary>
        /// Unlike the other actions, cancelling has no token overload. The result is the wrapper's
        /// bool.
        /// </summary>
        public async Task<bool> CancelProjectAsync(string projectId)
        {
            var project = await GetProject(projectId);
            var c2project = new EvvaLioProject(_credentials, project);
            return await c2project.CancelAsync();
        }


        /// <summary>
        /// The ID must parse as an integer. For example, "12" fetches project 12, while "abc"
        /// throws before any request is sent.
        /// </summary>
        private async Task<Project> GetProject(string projectId)
        {
            if (!int.TryParse(projectId, out var id))
                throw new Exception("Invalid project ID");

            var api = new EvvaLioApi(_credentials);
            return await api.GetProjectAsync(id);
        }

        private EvvaLioProject Wrap(Project project)
        {
            return new EvvaLioProject(_credentials, project);
        }

    }
}
