/*
 * Adapts a route-optimization service to the IRoutePlanner interface by building a new CalbeVioApi
 * or CalbeVioProject for each call and awaiting its matching method. The only shared state is the
 * credentials passed in at construction. Callers create a project from a route model, then use its
 * id to check readiness, optimize, download or cancel it.
 */
using RouteOptimizer;
using RouteOptimizer.Authentication;
using RouteOptimizer.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CalbeVio
{
	public class RoutePlanner : IRoutePlanner
	{
		/// <summary>
		/// Passed to every API and project object this class creates; nothing else is kept between
		/// calls.
		/// </summary>
		private readonly Credentials _credentials;
		public RoutePlanner( Credentials credentials )
		{
			_credentials = credentials;
		}
		/// <summary>
		/// The service keeps no project list, so the API call throws NotImplementedException.
		/// </summary>
		public async Task<List<IRouteProject>> GetProjects()
		{
			CalbeVioApi calbeVioApi = new CalbeVioApi( _credentials );
			return await calbeVioApi.GetProjectsAsync();
		}

		public async Task<IRouteProject> NewProjectAsync( RouteModel routeModel )
		{
			// A null, empty or whitespace id counts as failure and raises a plain Exception; on
			// success the same object that made the request is returned.
			CalbeVioProject calbeVioProject = new CalbeVioProject( _credentials, routeModel );
			string projectId = await calbeVioProject.NewProjectAsync();

			if( string.IsNullOrWhiteSpace( projectId ) )
			{
				throw new Exception( "Failed to create route project" );
			}

			return calbeVioProject;
		}

		/// <summary>
		/// The overloads without a token pass CancellationToken.None, so those calls cannot be
		/// cancelled.
		/// </summary>
		public async Task<RouteDictionary> DownloadProjectAsync( string projectId )
		{
			return await DownloadProjectAsync( projectId, CancellationToken.None );
		}

		public async Task<RouteDictionary> DownloadProjectAsync( string projectId, CancellationToken cancellationToken )
		{
			// A new project object is built from only the id on each call, so nothing is cached
			// between readiness checks, optimization and download.
			CalbeVioProject calbeVioProject =
				new CalbeVioProject( _credentials, projectId );

			return await calbeVioProject.DownloadAsync( cancellationToken );
		}

		public async Task<Result> IsReadyAsync( string projectId )
		{
			return await IsReadyAsync( projectId, CancellationToken.None );
		}

		public async Task<Result> IsReadyAsync( string projectId, CancellationToken cancellationToken )
		{
			CalbeVioProject calbeVioProject = new CalbeVioProject( _credentials, projectId );


			return await calbeVioProject.IsReadyAsync( cancellationToken );
		}

		public async Task<Result> OptimizeProjectAsync( string projectId )
		{
			return await OptimizeProjectAsync( projectId, CancellationToken.None );
		}

		public async Task<Result> OptimizeProjectAsync( string projectId, CancellationToken cancellationToken )
		{
			CalbeVioProject calbeVioProject =
				new CalbeVioProject( _credentials, projectId );

			return await calbeVioProject.OptimizeAsync( cancellationToken );
		}

		/// <summary>
		/// Unlike the other operations, this one takes no cancellation token.
		/// </summary>
		public async Task<bool> CancelProjectAsync( string projectId )
		{
			CalbeVioProject calbeVioProject =
				new CalbeVioProject( _credentials, projectId );

			return await calbeVioProject.CancelAsync();
		}
	}
}
