/*
 * Turns a route model into an upload payload, registers it as a remote project, then drives
 * optimization, readiness checks, download and cancellation of that project through CalbeVioApi.
 * NewProjectAsync stores the returned project id, and every later call sends that id. Each call
 * builds a fresh CalbeVioApi from the stored credentials. Optimize, ready-check and download all
 * link the caller's token to one shared source, so CancelAsync or Dispose can stop them all at
 * once.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using RouteOptimizer.Authentication;
using CalbeVio.Models;
using RouteOptimizer;
using RouteOptimizer.Models;

namespace CalbeVio
{
    public class CalbeVioProject: IRouteProject, IDisposable
    {
        private readonly UploadInput _originalModel;
        private readonly Credentials _credentials;

        /// <summary>
        /// Shared by all in-flight calls through linked tokens. CancelAsync replaces it, so calls
        /// made after a cancel start with a live token.
        /// </summary>
        private CancellationTokenSource _optimizeCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Stays "-1" until NewProjectAsync stores the id returned by the API or the second
        /// constructor supplies one.
        /// </summary>
        private string _projectId = "-1";
        public string ProjectId
        {
            get { return _projectId; }
        }

        /// <summary>
        /// Converts the model at once; the project does not exist remotely until NewProjectAsync
        /// runs.
        /// </summary>
        internal CalbeVioProject(Credentials credentials, RouteModel model)
        {
            _credentials = credentials;
            _originalModel = ImportData(model);
        }

        /// <summary>
        /// Attaches to an existing remote project by id and imports no model.
        /// </summary>
        internal CalbeVioProject(Credentials credentials, string projectId)
        {
            _credentials = credentials;
            _projectId = projectId;
        }

        internal   async Task<string> NewProjectAsync()
        {
            CalbeVioApi calbeVioApi = new CalbeVioApi(_credentials);
            _projectId = await calbeVioApi.NewProjectAsync(_originalModel);
            return _projectId.ToString();
        }

        public async Task<Result> OptimizeAsync()
        {
            return await OptimizeAsync(CancellationToken.None);
        }

        public async Task<Result> OptimizeAsync(CancellationToken cancellationToken)
        {
            // The linked token is cancelled when either the caller's token or the shared source is
            // cancelled.
            var combinedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _optimizeCancellationTokenSource.Token);

            CalbeVioApi calbeVioApi = new CalbeVioApi(_credentials);
            return await calbeVioApi.OptimizeAsync(_projectId, combinedCancellationTokenSource.Token);
        }


        public async Task<RouteDictionary> DownloadAsync()
        {
            return await DownloadAsync(CancellationToken.None);
        }

        public async Task<Result> IsReadyAsync()
        {
            return await IsReadyAsync(CancellationToken.None);
        }

        public async Task<Result> IsReadyAsync(CancellationToken cancellationToken)
        {
            var combinedCancellationTokenSource = CancellationTokenSource
                .CreateLinkedTokenSource(cancellationToken, _optimizeCancellationTokenSource.Token);

            CalbeVioApi calbeVioApi = new CalbeVioApi(_credentials);
            return await calbeVioApi.IsReadyAsync(_projectId, combinedCancellationTokenSource.Token);
        }

        public async Task<RouteDictionary> DownloadAsync(CancellationToken cancellationToken)
        {
            var combinedCancellationTokenSource = CancellationTokenSource
                .CreateLinkedTokenSource(cancellationToken, _optimizeCancellationTokenSource.Token);
            CalbeVioApi calbeVioApi = new CalbeVioApi(_credentials);
            return await calbeVioApi.DownloadProjectAsync(_projectId, combinedCancellationTokenSource.Token);
        }

        public async Task<bool> CancelAsync()
        {
            // The swap is atomic, so a concurrent call takes either the old source or the new one.
            // Calls already running hold tokens linked to the old source, which is cancelled next.
            var cancellationTokenSource = Interlocked.Exchange(ref _optimizeCancellationTokenSource, new CancellationTokenSource());
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
            CalbeVioApi calbeVioApi = new CalbeVioApi(_credentials);
            // Local calls are cancelled first; the API is then asked to cancel the remote project.
            return await calbeVioApi.CancelAsync(_projectId);
        }

        /// <summary>
        /// Routes become return-trip start constraints keyed by route number; stops become
        /// addresses keyed by RM0DD_ID.
        /// </summary>
        private UploadInput ImportData(RouteModel model)
        {
            var result = new UploadInput
            {
                RoutingParameters =
                {
                    VisitClosestFirst = false
                }
            };

            foreach (var route in model.Route)
            {
                string routeAddress;
                // Coordinates win only when both are non-empty: Latitude "40.1" and Longitude
                // "-75.2" give "40.1,-75.2". If either is empty, the street address is used.
                if (!string.IsNullOrEmpty(route.Latitude) && !string.IsNullOrEmpty(route.Longitude))
                {
                    routeAddress = $"{route.Latitude},{route.Longitude}";
                }
                else
                {
                    // Blank parts are dropped before joining: Address "12 Main St", City "",
                    // StateID "PA", ZipCode "19000" give "12 Main St PA 19000". With both state
                    // and zip empty, the third part is a single space and is dropped as
                    // whitespace.
                    string[] lineData = { route.Address, route.City, route.StateID + " " + route.ZipCode };
                    routeAddress = string.Join(" ", lineData.Where(line => !string.IsNullOrWhiteSpace(line)));
                }

                result.RoutesConstraints.SpecificRouteConstraints.Add(new SpecificRouteConstraints
                {
                    ReturnRoute = true,
                    StartAddress = routeAddress,
                    StartAddressIdNumber = route.RouteNumber
                });
            }

            foreach (var stop in model.Stop)
            {
                string stopAddress;
                if (!string.IsNullOrEmpty(stop.Latitude) && !string.IsNullOrEmpty(stop.Longitude))
                {
                    stopAddress = $"{stop.Latitude},{stop.Longitude}";
                }
                else
                {
                    // Same address rule as for routes above.
                    string[] lineData = { stop.Address, stop.City, stop.StateID + " " + stop.ZipCode };
                    stopAddress = string.Join(" ", lineData.Where(line => !string.IsNullOrWhiteSpace(line)));
                }
                var newSite = new InputAddress(stop.RM0DD_ID, stopAddress);
                result.Addresses.Add(newSite);
            }

            return result;
        }

        public void Dispose()
        {
            // Cancelling before disposal stops any operation still waiting on a linked token.
            if (_optimizeCancellationTokenSource != null)
            {
                _optimizeCancellationTokenSource.Cancel();
                _optimizeCancellationTokenSource.Dispose();
            }
        }
    }
}
