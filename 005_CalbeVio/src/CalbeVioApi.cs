/*
 * Wraps a form-post route-planning web API. A single HttpClient built from the credentials sends
 * Basic authentication and a JSON Accept header on every call, and each request body also carries
 * the API key. NewProjectAsync starts a plan and returns its job token, which the later methods
 * take as projectId. DownloadProjectAsync and IsReadyAsync poll the check endpoint every ten
 * seconds until the job finishes or reports failure. DownloadProjectAsync throws on failure and
 * maps the returned routes into a dictionary keyed by depot, while IsReadyAsync reports failure
 * through a Result.
 */
using CalbeVio.Json;
using CalbeVio.Models;
using Newtonsoft.Json;
using RouteOptimizer.Authentication;
using RouteOptimizer.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CalbeVio
{
    public class CalbeVioApi
    {
        private readonly HttpClient _client;
        private readonly Credentials _credentials;

        public CalbeVioApi(Credentials credentials)
        {
            _credentials = credentials;

            // The cookie container lets cookies set by the server be sent back on later requests
            // from this client. Passing false means disposing the client does not dispose the
            // handler.
            var handler = new HttpClientHandler() { CookieContainer = new CookieContainer() };
            _client = new HttpClient(handler, false) { BaseAddress = new Uri(credentials.ApiUrl) };
            // The header value is "username:password" encoded as ASCII and then Base64. Characters
            // outside ASCII become '?' before encoding.
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(string.Format("{0}:{1}", credentials.Username, credentials.Password))));
            _client.DefaultRequestHeaders.Accept.Clear();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task<string> NewProjectAsync(UploadInput project)
        {
            // The whole project is serialized to a JSON string and sent as the form field
            // "inRequest", not as a JSON request body.
            var requestString = JsonConvert.SerializeObject(project);

            List<KeyValuePair<string, string>> requestData = new List<KeyValuePair<string, string>>();
            requestData.Add(new KeyValuePair<string, string>("apiToken", _credentials.ApiKey));
            requestData.Add(new KeyValuePair<string, string>("inRequest", requestString));

            using (var content = new FormUrlEncodedContent(requestData))
            using (var response = await _client.PostAsync("ServiceInvoker.ashx?m=routePlanStart", content))
            {
                // A non-success HTTP status throws here, before any body is parsed.
                response.EnsureSuccessStatusCode();

                var responseString = await response.Content.ReadAsStringAsync();
                StartResponse startResponse = JsonConvert.DeserializeObject<StartResponse>(responseString);

                // A 200 response can still report a failed start. The service's message is used
                // when it is not blank, otherwise a fixed text.
                if (!startResponse.IsSuccessful)
                {
                    throw new Exception(!string.IsNullOrWhiteSpace(startResponse.ErrorMessage) ? startResponse.ErrorMessage : "Unable to create project");
                }

                // This job token is what the check calls send as "jobToken".
                return startResponse.JobToken;
            }
        }

        public async Task<List<RouteOptimizer.IRouteProject>> GetProjectsAsync()
        {
            throw new NotImplementedException();
        }

        public async Task<bool> CancelAsync(string projectId)
        {
            return true;
        }

        public async Task<Result> OptimizeAsync(string projectId, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            return new Result(true, null);
        }

        public async Task<RouteDictionary> DownloadProjectAsync(string projectId, CancellationToken cancellationToken)
        {
            // The response is seeded as successful so that the loop condition depends on
            // IsFinished. Polling stops once a response is either finished or unsuccessful.
            CheckResponse checkResponse = new CheckResponse { IsSuccessful = true };
            while (checkResponse.IsSuccessful && !checkResponse.IsFinished)
            {
                // The wait comes before every request, including the first, so the earliest result
                // arrives after about ten seconds. Cancelling during the wait ends it with an
                // exception.
                await Task.Delay(10000, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();

                List<KeyValuePair<string, string>> requestData = new List<KeyValuePair<string, string>>();
                requestData.Add(new KeyValuePair<string, string>("apiToken", _credentials.ApiKey));
                requestData.Add(new KeyValuePair<string, string>("jobToken", projectId));

                using (var content = new FormUrlEncodedContent(requestData))
                using (var response = await _client.PostAsync("ServiceInvoker.ashx?m=routePlanCheck", content, cancellationToken))
                {
                    response.EnsureSuccessStatusCode();

                    var responseString = await response.Content.ReadAsStringAsync();
                    checkResponse = JsonConvert.DeserializeObject<CheckResponse>(responseString);
                }
            }

            // The loop can end on failure as well as on completion, so both flags are checked
            // again, together with the presence of routes.
            var resultIsOk = checkResponse.IsSuccessful && checkResponse.IsFinished && checkResponse.Routes != null;
            if (!resultIsOk)
            {
                throw new Exception(checkResponse.ErrorMessage);
            }

            // Each route is keyed by the StopAddressId of its first stop typed "start", compared
            // case-insensitively. Routes without such a stop are skipped. Example: stops start A,
            // stop B, end C, stop D give key A with entries 1→B and 2→D.
            RouteDictionary routes = new RouteDictionary();
            foreach (var route in checkResponse.Routes)
            {
                // Numbering restarts at 1 for every route. Only stops typed "stop" receive a
                // number, in the order they appear.
                int i = 1;
                var depot = route.Stops.FirstOrDefault(stop => stop.StopType.Equals("start", StringComparison.OrdinalIgnoreCase));
                if (depot  != null)
                {
                    routes.Add(depot.StopAddressId, new StopDictionary());
                    foreach (var deliveryStop in route.Stops.Where(stop => stop.StopType.Equals("stop", StringComparison.OrdinalIgnoreCase)))
                    {
                        routes[depot.StopAddressId].Add(i, new RouteOptimizer.Models.Stop(deliveryStop.StopAddressId.ToString()));
                        ++i;
                    }
                }
            }

            return routes;
        }

        /// <summary>
        /// Runs the same polling loop as DownloadProjectAsync, but returns a failed Result carrying
        /// the service message instead of throwing. HTTP errors and cancellation still throw.
        /// </summary>
        public async Task<Result> IsReadyAsync(string projectId, CancellationToken cancellationToken)
        {
            CheckResponse checkResponse = new CheckResponse { IsSuccessful = true };
            while (checkResponse.IsSuccessful && !checkResponse.IsFinished)
            {
                await Task.Delay(10000, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();

                List<KeyValuePair<string, string>> requestData = new List<KeyValuePair<string, string>>();
                requestData.Add(new KeyValuePair<string, string>("apiToken", _credentials.ApiKey));
                requestData.Add(new KeyValuePair<string, string>("jobToken", projectId));

                using (var content = new FormUrlEncodedContent(requestData))
                using (var response = await _client.PostAsync("ServiceInvoker.ashx?m=routePlanCheck", content, cancellationToken))
                {
                    response.EnsureSuccessStatusCode();

                    var responseString = await response.Content.ReadAsStringAsync();
                    checkResponse = JsonConvert.DeserializeObject<CheckResponse>(responseString);
                }
            }

            var resultIsOk = checkResponse.IsSuccessful && checkResponse.IsFinished && checkResponse.Routes != null;
            if (!resultIsOk)
            {
                return new Result(false, checkResponse.ErrorMessage);
            }

            return new Result(true, null);
        }
    }
}
