/*
 * Wraps a remote route-optimization service that speaks JSON over HTTP and keeps a session in
 * cookies. Each public method first calls LoginAsync, which posts the credentials to session.json;
 * the handler's CookieContainer keeps the session cookie for the requests that follow on the same
 * HttpClient. NewProjectAsync uploads an Excel workbook and returns a project id, the int that the
 * project-scoped URLs of the other methods take. OptimizeAsync starts a run, IsReadyAsync and
 * DownloadProjectAsync poll its status every ten seconds, and DownloadProjectAsync then reads the
 * result workbook's "route" sheet into per-vehicle numbered stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using EvvaLio.Json;
using EvvaLio.Models;
using RouteOptimizer.Authentication;

namespace EvvaLio
{
    /// <summary>
    /// Each instance owns one HttpClient and one cookie jar, so separate instances keep separate
    /// sessions.
    /// </summary>
    public class EvvaLioApi
    {
        private readonly HttpClient _client;
        private readonly Credentials _credentials;

        public EvvaLioApi(Credentials credentials)
        {
            _credentials = credentials;

            _client = new HttpClient(new HttpClientHandler() { CookieContainer = new CookieContainer() }, false) { BaseAddress = new Uri(credentials.ApiUrl) };
            // The five-minute limit applies to every request, including each status poll and the
            // workbook download.
            _client.Timeout = TimeSpan.FromMinutes(5D);
            _client.DefaultRequestHeaders.Accept.Clear();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Returns true only for a 2xx reply whose LoggedIn is positive. Any exception, such as a
        /// network error, a timeout or unparsable JSON, becomes false, so callers see only their
        /// own generic login message.
        /// </summary>
        private async Task<bool> LoginAsync()
        {
            try
            {
                var value = new
                {
                    username = _credentials.Username,
                    password = _credentials.Password
                };

                string content = JsonConvert.SerializeObject(value);

                // A session cookie set by this response stays in the handler's container and rides
                // along on later calls.
                using (var response = await _client.PostAsync("session.json", new StringContent(content, Encoding.UTF8, "application/json")))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        var data = JsonConvert.DeserializeObject<AuthenticationResponse>(responseContent);

                        if (data.LoggedIn > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// A non-2xx reply throws HttpRequestException from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<List<Project>> GetProjectsAsync()
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Failed to login.");
            }

            using (var response = await _client.GetAsync("projects"))
            {
                response.EnsureSuccessStatusCode();

                var responseContent = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<Project>>(responseContent);
            }
        }

        /// <summary>
        /// Fetches the whole project list and picks one project out of it.
        /// </summary>
        public async Task<Project> GetProjectAsync(int projectId)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Failed to login.");
            }

            using (var response = await _client.GetAsync("projects"))
            {
                response.EnsureSuccessStatusCode();

                var responseContent = await response.Content.ReadAsStringAsync();

                var projects = JsonConvert.DeserializeObject<List<Project>>(responseContent);

                // First throws InvalidOperationException when no project has the given id.
                return projects.First(proj => proj.Id == projectId);
            }
        }

        /// <summary>
        /// Works in two steps: a GET to projects/new.json yields an authenticity token, then a
        /// multipart POST sends that token, the name and the workbook bytes.
        /// </summary>
        public async Task<int> NewProjectAsync(byte[] project, string projectName)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Login failed.");
            }

            var response = await _client.GetAsync("projects/new.json");
            response.EnsureSuccessStatusCode();

            var responseContent = await response.Content.ReadAsStringAsync();
            var token = JsonConvert.DeserializeObject<AuthenticationToken>(responseContent);

            using (var form = new MultipartFormDataContent())
            {
                form.Add(new StringContent(token.Token), "\"authenticity_token\"");
                form.Add(new StringContent(projectName), "project[name]");
                form.Add(new ByteArrayContent(project), "project[uploaded_data]", "application/vnd.ms-excel");

                // The upload's status code is not checked. Success is judged only by ProjectId in
                // the body; when it is null the Errors are joined into the message, so ["Name
                // taken","Bad file"] gives "Name taken, Bad file".
                using (response = await _client.PostAsync("projects.json", form))
                {
                    string uploadResponseContent = await response.Content.ReadAsStringAsync();
                    var data = JsonConvert.DeserializeObject<ProjectResponse>(uploadResponseContent);

                    if (data.ProjectId == null)
                    {
                        throw new Exception(string.Join(", ", data.Errors));
                    }

                    return data.ProjectId.Value;
                }
            }
        }

        /// <summary>
        /// The reply is neither checked nor read, so true comes back whenever the request completes
        /// without throwing.
        /// </summary>
        public async Task<bool> CancelAsync(int projectId)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Login failed.");
            }

            await _client.GetAsync(string.Format("projects/{0}/stop_by_id.json", projectId));
            return true;
        }

        /// <summary>
        /// Only a failed login throws. Every later failure, such as an HTTP error, bad JSON or
        /// cancellation, is caught below and returned as a failed Result that carries the exception
        /// message. Negative ids are rejected without any request, while 0 is sent.
        /// </summary>
        public async Task<RouteOptimizer.Models.Result> OptimizeAsync(int projectId, CancellationToken cancellationToken)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Login failed.");
            }

            try
            {
                if (projectId >= 0)
                {
                    using (var response = await _client.PostAsync($"projects/{projectId}/startroute.json", new StringContent(""), cancellationToken))
                    {
                        response.EnsureSuccessStatusCode();
                        string responseContent = await response.Content.ReadAsStringAsync();
                        var startResponse = JsonConvert.DeserializeObject<StartResponse>(responseContent);

                        // Only Start == 1 counts as started. Any other value returns the service's
                        // Error text, which may be null.
                        if (startResponse.Start == 1)
                        {
                            // Cancellation seen here throws, and the catch turns it into a failed
                            // Result even though the service has already started the run.
                            cancellationToken.ThrowIfCancellationRequested();
                            return new RouteOptimizer.Models.Result(true, null);
                        }
                        else
                        {
                            return new RouteOptimizer.Models.Result(false, startResponse.Error);
                        }
                    }
                }
                else
                {
                    return new RouteOptimizer.Models.Result(false, "No project ID provided.");
                }
            }
            catch (Exception ex)
            {
                return new RouteOptimizer.Models.Result(false, ex.Message);
            }
        }

        /// <summary>
        /// Waits by polling until the run ends, then requires Status "finished" in any case. It
        /// downloads the workbook and builds a RouteDictionary keyed by vehicle id, with each
        /// vehicle's stops numbered from 1.
        /// </summary>
        public async Task<RouteOptimizer.Models.RouteDictionary> DownloadProjectAsync(int projectId, CancellationToken cancellationToken)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Login failed.");
            }

            var statusResponse = new StatusResponse();

            // Poll until the service reports an error, a stop, or a terminal status, or until
            // Completed is "true" and approval is settled. A fresh StatusResponse has every field
            // null, so the loop always runs at least once. A completed run keeps polling only
            // while ExternalServiceMelteren has a "user_data6" entry that is null or lacks
            // "optimization-approved". If there is no ExternalServiceMelteren, or no "user_data6" key,
            // completion alone ends the loop.
            while (statusResponse.Error == null && statusResponse.Errors == null && statusResponse.Stopped == null && ((statusResponse.Status == null || !statusResponse.Status.Equals("terminated") && !statusResponse.Status.Equals("error") && !statusResponse.Status.Equals("Wasn't optimizing")) && (statusResponse.Completed == null || (!statusResponse.Completed.Equals("true", StringComparison.OrdinalIgnoreCase) || statusResponse.ExternalServiceMelteren != null && (statusResponse.ExternalServiceMelteren.ContainsKey("user_data6") && (statusResponse.ExternalServiceMelteren["user_data6"] == null || !statusResponse.ExternalServiceMelteren["user_data6"].ContainsKey("optimization-approved")))))))
            {
                // The first poll comes only after a ten-second wait, and cancellation during the
                // wait throws TaskCanceledException. A run that finishes after 25 seconds is first
                // seen on the third poll, at about 30 seconds plus request time.
                await Task.Delay(10000, cancellationToken);

                cancellationToken.ThrowIfCancellationRequested();

                using (var statusResult = await _client.GetAsync($"projects/{projectId}/query_optimization_status.json", cancellationToken))
                {
                    statusResult.EnsureSuccessStatusCode();
                    string statusResultContent = await statusResult.Content.ReadAsStringAsync();
                    // Each reply replaces the whole status object, so the loop condition judges
                    // only the latest poll.
                    statusResponse = JsonConvert.DeserializeObject<StatusResponse>(statusResultContent);
                }
            }

            bool optimizationFinished = statusResponse.Status != null && statusResponse.Status.Equals("finished", StringComparison.OrdinalIgnoreCase);

            if (!optimizationFinished)
            {
                // The message takes Errors first, then Error, then Status. When all three are
                // null, as in a reply that sets only Stopped, Exception falls back to its default
                // message.
                throw new Exception(statusResponse.Errors ?? statusResponse.Error ?? statusResponse.Status);
            }

            HSSFWorkbook workbook;

            using (var response = await _client.GetAsync($"projects/{projectId}/save_by_id", cancellationToken))
            {
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsByteArrayAsync();

                cancellationToken.ThrowIfCancellationRequested();

                using (var stream = new MemoryStream(content))
                {
                    workbook = new HSSFWorkbook(stream);
                }
            }

            // Row 0 holds the headers. Each column is found by name regardless of case, so the
            // sheet's column order does not matter, and a missing header makes First throw
            // InvalidOperationException.
            var sheet = workbook.GetSheet("route");

            var headerRow = sheet.GetRow(0);

            int customerNameColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("customer_name", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;
            int vehicleIdColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("vehicle_id", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;
            int stopTypeColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("stop_type", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;
            int startTimeColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("ts_stop_start_time", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;
            int positionColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("ts_stop_position", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;
            int dayIdColumn = headerRow.Cells.Where(cell => cell.StringCellValue.Equals("day_id", StringComparison.OrdinalIgnoreCase)).Select(cell => cell).First().ColumnIndex;

            var rd = new RouteOptimizer.Models.RouteDictionary();

            int rowNumber = 0;
            // The capacity is only a size hint; the list still grows as needed.
            var stops = new List<Route>(sheet.LastRowNum);

            foreach (IRow row in sheet)
            {
                rowNumber++;

                // The first row the sheet yields is the header row read above, so it is skipped.
                if (rowNumber == 1)
                {
                    continue;
                }

                // Only rows whose customer name is S or F followed by digits, such as "S123" or
                // "f45", become stops. Blank names and any other values are skipped.
                if (string.IsNullOrWhiteSpace(row.GetCell(customerNameColumn)?.ToString()) || !Regex.IsMatch(row.GetCell(customerNameColumn).ToString(), "^(S|F){1}[0-9]+$", RegexOptions.IgnoreCase))
                {
                    continue;
                }

                // vehicle_id must be a text cell holding an integer, ts_stop_start_time must be
                // text that TimeSpan can parse such as "08:30:00", and day_id and ts_stop_position
                // must be numeric cells. StopID drops the letter, so "S123" becomes "123".
                stops.Add(new Route()
                {
                    RouteNumber = int.Parse(row.GetCell(vehicleIdColumn).StringCellValue),
                    DayID = (int)row.GetCell(dayIdColumn).NumericCellValue,
                    TsStopPosition = (int)row.GetCell(positionColumn).NumericCellValue,
                    TsStopStartTime = TimeSpan.Parse(row.GetCell(startTimeColumn).StringCellValue),
                    StopID = row.GetCell(customerNameColumn).StringCellValue.Replace("S", "").Replace("F", "")
                });
            }

            // Grouping makes each vehicle id appear once, so the Add below never meets a duplicate
            // key.
            foreach (var routeStops in stops.GroupBy(stop => stop.RouteNumber))
            {
                int route = routeStops.First().RouteNumber;

                rd.Add(route, new RouteOptimizer.Models.StopDictionary());

                int sequence = 1;

                // Numbering runs on across days instead of restarting each day. For one vehicle
                // with stops at (day 2, 08:00), (day 1, 10:00) and (day 1, 09:00), the sequence
                // numbers go to day 1 09:00 = 1, day 1 10:00 = 2 and day 2 08:00 = 3.
                var stopsByDay = routeStops.OrderBy(stop => stop.DayID).ThenBy(stop => stop.TsStopStartTime).ThenBy(stop => stop.TsStopPosition);

                foreach (var stop in stopsByDay)
                {
                    rd[route].Add(sequence, new RouteOptimizer.Models.Stop(stop.StopID));
                    sequence++;
                }
            }

            // One last cancellation check, after the parsing is done, so that a cancelled call
            // returns nothing.
            cancellationToken.ThrowIfCancellationRequested();

            return rd;
        }

        /// <summary>
        /// Polls the status as DownloadProjectAsync does but downloads nothing. It reports the
        /// outcome as a Result instead of throwing, though a failed login still throws.
        /// </summary>
        public async Task<RouteOptimizer.Models.Result> IsReadyAsync(int projectId, CancellationToken cancellationToken)
        {
            var login = await LoginAsync();

            if (!login)
            {
                throw new Exception("Login failed.");
            }

            var statusResponse = new StatusResponse();

            while (statusResponse.Error == null && statusResponse.Errors == null && statusResponse.Stopped == null && ((statusResponse.Status == null || !statusResponse.Status.Equals("terminated") && !statusResponse.Status.Equals("error")) && (statusResponse.Completed == null || (!statusResponse.Completed.Equals("true", StringComparison.OrdinalIgnoreCase) || statusResponse.ExternalServiceMelteren != null && (statusResponse.ExternalServiceMelteren.ContainsKey("user_data6") && (statusResponse.ExternalServiceMelteren["user_data6"] == null || !statusResponse.ExternalServiceMelteren["user_data6"].ContainsKey("optimization-approved")))))))
            {
                // With no catch in this method, cancellation during the wait or the request
                // escapes as an exception instead of a failed Result.
                await Task.Delay(10000, cancellationToken);

                cancellationToken.ThrowIfCancellationRequested();

                using (var statusResult = await _client.GetAsync($"projects/{projectId}/query_optimization_status.json", cancellationToken))
                {
                    statusResult.EnsureSuccessStatusCode();
                    string statusResultContent = await statusResult.Content.ReadAsStringAsync();
                    statusResponse = JsonConvert.DeserializeObject<StatusResponse>(statusResultContent);
                }
            }

            bool optimizationFinished = statusResponse.Status != null && statusResponse.Status.Equals("finished", StringComparison.OrdinalIgnoreCase);

            if (!optimizationFinished)
            {
                // The failure text follows the same order: Errors, then Error, then Status.
                return new RouteOptimizer.Models.Result(false, statusResponse.Errors ?? statusResponse.Error ?? statusResponse.Status);
            }

            return new RouteOptimizer.Models.Result(true, null);
        }
    }
}
