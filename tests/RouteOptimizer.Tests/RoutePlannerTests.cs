/*
 * Runs two route optimization services as separate dotnet processes on free local ports and checks
 * both planners against them with the same scenarios. StandIns starts them once per test class
 * through IClassFixture, waits until each accepts TCP connections, and kills those still running
 * on disposal. Each optimize test walks a planner through create, optimize, readiness check and
 * download, in that order, and compares the returned stop order per route.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using RouteOptimizer.Authentication;
using RouteOptimizer.Models;
using Xunit;

namespace RouteOptimizer.Tests
{
    /// <summary>
    /// Starts both optimization stand-ins (stubs/RouteOptimizerStandIns) on free ports for the tests.
    /// </summary>
    public class StandIns : IDisposable
    {
        /// <summary>
        /// Slot 0 holds the EvvaLio process and slot 1 the CalbeVio one, so Dispose can reach both.
        /// </summary>
        private readonly Process[] _processes = new Process[2];
        public readonly string EvvaLioUrl, CalbeVioUrl;

        public StandIns()
        {
            EvvaLioUrl = Start("EvvaLioStandIn", 0);
            CalbeVioUrl = Start("CalbeVioStandIn", 1);
        }

        private string Start(string name, int slot)
        {
            string testDir = Path.GetDirectoryName(new Uri(typeof(StandIns).Assembly.CodeBase).LocalPath);
            // Four levels up from the test's output folder, then into the service's Debug build,
            // which must exist before the tests run.
            string dll = Path.GetFullPath(Path.Combine(testDir, "..", "..", "..", "..", "stubs", "RouteOptimizerStandIns", name, "bin", "Debug", name + ".dll"));
            // Binding to port 0 lets the system choose a free port, which is read and released for
            // the service to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _processes[slot] = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port}") { UseShellExecute = false });
            // Polls up to 150 times with 200 ms pauses, about 30 seconds, until a connection
            // succeeds, which shows the service is listening.
            for (int i = 0; i < 150; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return $"http://127.0.0.1:{port}/";
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new Exception(name + " did not start from " + dll);
        }

        public void Dispose()
        {
            // Skips slots never filled and processes that have already ended.
            foreach (var process in _processes.Where(p => p != null && !p.HasExited))
            {
                process.Kill();
            }
        }
    }

    public class RoutePlannerTests : IClassFixture<StandIns>
    {
        private readonly StandIns _standIns;

        public RoutePlannerTests(StandIns standIns)
        {
            _standIns = standIns;
        }

        private IRoutePlanner Planner(string service)
        {
            var credentials = new Credentials { Username = "dispatch", Password = "secret", ApiKey = "key" };
            // Any name other than EvvaLio gets the CalbeVio planner.
            if (service == "EvvaLio")
            {
                credentials.ApiUrl = _standIns.EvvaLioUrl;
                return new EvvaLio.RoutePlanner(credentials);
            }
            credentials.ApiUrl = _standIns.CalbeVioUrl;
            return new CalbeVio.RoutePlanner(credentials);
        }

        private static void AddStop(RouteModel model, int id, int route, string latitude, string longitude)
        {
            var stop = model.Stop.NewStopRow();
            // The id also serves as the customer number and comes back as the stop's StopId, which
            // the assertions compare.
            stop.RM0DD_ID = id;
            stop.RouteNumber = route;
            stop.Customer = id;
            stop.Site = 1;
            stop.Service = 1;
            stop.Address = id + " Main St";
            stop.City = "Springfield";
            stop.StateID = "PA";
            stop.ZipCode = "19064-1234";
            stop.Latitude = latitude;
            stop.Longitude = longitude;
            stop.Quantity = "1";
            stop.MaxLifts = "1";
            model.Stop.AddStopRow(stop);
        }

        private static void AddRoute(RouteModel model, int number, string latitude, string longitude)
        {
            var route = model.Route.NewRouteRow();
            route.RouteNumber = number;
            route.Address = "1 Depot Rd";
            route.City = "Springfield";
            route.StateID = "PA";
            route.ZipCode = "19064";
            route.Latitude = latitude;
            route.Longitude = longitude;
            model.Route.AddRouteRow(route);
        }

        [Theory]
        [InlineData("EvvaLio")]
        [InlineData("CalbeVio")]
        public async Task Optimize_ReturnsEveryStopOnceOnItsRouteInNearestNeighbourOrder(string service)
        {
            var model = new RouteModel();
            // Depots lie at latitude 40.0 and 41.0, and each stop sits due north of its own depot.
            AddRoute(model, 1, "40.0", "-75.0");
            AddRoute(model, 2, "41.0", "-76.0");
            // Stops are added out of visit order; from depot 40.0 the nearest is 12 at 40.01, then
            // 13 at 40.02, then 11 at 40.03, and route 2 gives 22 then 21.
            AddStop(model, 11, 1, "40.03", "-75.0");
            AddStop(model, 21, 2, "41.02", "-76.0");
            AddStop(model, 12, 1, "40.01", "-75.0");
            AddStop(model, 13, 1, "40.02", "-75.0");
            AddStop(model, 22, 2, "41.01", "-76.0");
            IRoutePlanner planner = Planner(service);

            IRouteProject project = await planner.NewProjectAsync(model);
            Result started = await planner.OptimizeProjectAsync(project.ProjectId);
            Assert.True(started.Success, started.Message);
            Result ready = await planner.IsReadyAsync(project.ProjectId);
            Assert.True(ready.Success, ready.Message);
            RouteDictionary routes = await planner.DownloadProjectAsync(project.ProjectId);

            // Keys are route numbers; each route's inner keys order its stops by position, so
            // sorting them gives the visit order.
            Assert.Equal(new[] { 1, 2 }, routes.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "12", "13", "11" }, routes[1].OrderBy(s => s.Key).Select(s => s.Value.StopId));
            Assert.Equal(new[] { "22", "21" }, routes[2].OrderBy(s => s.Key).Select(s => s.Value.StopId));
        }

        [Theory]
        [InlineData("EvvaLio", "The project has no stops")]
        [InlineData("CalbeVio", "No addresses to route")]
        public async Task NewProject_WithEmptyRouteModel_IsRefused(string service, string message)
        {
            // Each service rejects a model with no stops, with its own message.
            var error = await Assert.ThrowsAsync<Exception>(() => Planner(service).NewProjectAsync(new RouteModel()));
            Assert.Equal(message, error.Message);
        }
    }
}
