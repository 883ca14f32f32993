// Stand-in for the CalbeVio route optimization service that 005_CalbeVio (CalbeVioApi) calls:
// POST ServiceInvoker.ashx?m=routePlanStart (form apiToken, inRequest = UploadInput JSON) and
// ?m=routePlanCheck (form apiToken, jobToken), both behind Basic authentication. Addresses are
// "latitude,longitude" (street addresses cannot be geocoded here and are refused); each address
// goes to its nearest depot (startAddressIdNumber), and each depot's stops are ordered by nearest
// neighbour. Jobs live in memory only and are finished on the first check.
// Run: dotnet CalbeVioStandIn.dll --port N   (listens on 127.0.0.1:N)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using RouteOptimizerStandIns;

namespace CalbeVioStandIn
{
    /// <summary>
    /// Works out the whole route plan inside the routePlanStart request and stores the finished
    /// routes under a random job token. routePlanCheck then answers at once with a copy of them, so
    /// one token can be checked any number of times. Legs are great-circle distances from the
    /// previous stop, with travel minutes at a fixed 40 km/h, not road distances and times. Any
    /// Basic header whose decoded pair has a non-empty part before the colon passes; the user and
    /// password themselves are not compared with anything.
    /// </summary>
    public static class Program
    {
        static readonly Dictionary<string, JsonArray> jobs = new Dictionary<string, JsonArray>();
        static readonly object sync = new object();

        public static void Main(string[] args)
        {
            int port = Ordering.ReadPort(args);
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();

            app.MapPost("/ServiceInvoker.ashx", async (HttpContext ctx) =>
            {
                var form = await ctx.Request.ReadFormAsync();
                if (!HasBasicUser(ctx.Request.Headers.Authorization.ToString()))
                {
                    return Results.Json(new JsonObject { ["isSuccessful"] = false, ["errorMessage"] = "Authentication required" }, statusCode: 401);
                }
                if (string.IsNullOrEmpty(form["apiToken"]))
                {
                    return Failure("Invalid API token");
                }
                switch (ctx.Request.Query["m"].ToString())
                {
                    case "routePlanStart":
                        return Start(form["inRequest"]);
                    case "routePlanCheck":
                        JsonArray routes;
                        lock (sync) jobs.TryGetValue(form["jobToken"].ToString(), out routes);
                        if (routes == null) return Failure("Unknown job token");
                        return Results.Json(new JsonObject
                        {
                            ["processingStatus"] = "Finished",
                            ["processingProgress"] = 100,
                            ["isFinished"] = true,
                            ["isSuccessful"] = true,
                            ["routes"] = routes.DeepClone()
                        });
                    default:
                        return Failure("Unknown method");
                }
            });

            Console.WriteLine($"CalbeVio stand-in listening on http://127.0.0.1:{port}/");
            app.Run();
        }

        static IResult Failure(string message)
        {
            return Results.Json(new JsonObject { ["isSuccessful"] = false, ["errorMessage"] = message });
        }

        static bool HasBasicUser(string header)
        {
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try
            {
                string pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                return pair.IndexOf(':') > 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        static bool TryPosition(JsonNode node, string key, out double lat, out double lon)
        {
            lat = lon = 0;
            var parts = (node?[key]?.GetValue<string>() ?? "").Split(',');
            return parts.Length == 2 && Ordering.TryParseLatLon(parts[0].Trim(), parts[1].Trim(), out lat, out lon);
        }

        static IResult Start(string inRequest)
        {
            JsonNode request;
            try
            {
                request = JsonNode.Parse(inRequest ?? "");
            }
            catch (JsonException)
            {
                return Failure("inRequest is not valid JSON");
            }
            var addresses = request?["addresses"]?.AsArray() ?? new JsonArray();
            var depots = request?["routesConstraints"]?["specificRouteConstraints"]?.AsArray() ?? new JsonArray();
            if (addresses.Count == 0) return Failure("No addresses to route");
            if (depots.Count == 0) return Failure("No routes given");

            var depotList = new List<(int Id, string Address, double Lat, double Lon, bool Return, List<(int Id, string Address, double Lat, double Lon)> Stops)>();
            foreach (var depot in depots)
            {
                if (!TryPosition(depot, "startAddress", out double lat, out double lon)) return Failure($"Start address '{depot?["startAddress"]}' could not be geocoded");
                depotList.Add((depot["startAddressIdNumber"]?.GetValue<int>() ?? 0, depot["startAddress"].GetValue<string>(), lat, lon, depot["returnRoute"]?.GetValue<bool>() ?? false, new List<(int, string, double, double)>()));
            }
            foreach (var address in addresses)
            {
                if (!TryPosition(address, "address", out double lat, out double lon)) return Failure($"Address '{address?["address"]}' could not be geocoded");
                var nearest = depotList.OrderBy(d => Ordering.DistanceKm(d.Lat, d.Lon, lat, lon)).First();
                nearest.Stops.Add((address["idNumber"]?.GetValue<int>() ?? 0, address["address"].GetValue<string>(), lat, lon));
            }

            var routes = new JsonArray();
            int routeNumber = 0;
            foreach (var depot in depotList)
            {
                var stops = new JsonArray();
                double fromLat = depot.Lat, fromLon = depot.Lon;
                JsonObject Stop(int id, string address, double lat, double lon, string type)
                {
                    double km = Ordering.DistanceKm(fromLat, fromLon, lat, lon);
                    fromLat = lat;
                    fromLon = lon;
                    return new JsonObject
                    {
                        ["stopNumber"] = stops.Count, ["stopAddressId"] = id, ["address"] = address, ["latitude"] = lat, ["longitude"] = lon,
                        ["stopType"] = type, ["travelTimeMinutes"] = (int)Math.Round(km / 40 * 60), ["travelDistanceInMeters"] = (int)Math.Round(km * 1000)
                    };
                }
                stops.Add(Stop(depot.Id, depot.Address, depot.Lat, depot.Lon, "start"));
                foreach (var s in Ordering.NearestNeighbour(depot.Lat, depot.Lon, depot.Stops, s => (s.Lat, s.Lon)))
                {
                    stops.Add(Stop(s.Id, s.Address, s.Lat, s.Lon, "stop"));
                }
                if (depot.Return) stops.Add(Stop(depot.Id, depot.Address, depot.Lat, depot.Lon, "end"));
                routes.Add(new JsonObject { ["routeNumber"] = ++routeNumber, ["totalStops"] = depot.Stops.Count, ["stops"] = stops });
            }

            string jobToken = Guid.NewGuid().ToString("N");
            lock (sync) jobs[jobToken] = routes;
            return Results.Json(new JsonObject { ["jobToken"] = jobToken, ["isSuccessful"] = true });
        }
    }
}
