// Stand-in for the EvvaLio route optimization REST service that 001_EvvaLio (EvvaLioApi) calls.
// It keeps cookie sessions, takes the uploaded .xls project (sheets base, vehicle, stop), orders
// each vehicle's stops (user_data5 names the vehicle) by nearest neighbour from its start base
// and hands back the result workbook (sheet "route"). Projects live in memory only.
// Run: dotnet EvvaLioStandIn.dll --port N   (listens on 127.0.0.1:N)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RouteOptimizerStandIns;

namespace EvvaLioStandIn
{
    /// <summary>
    /// Each project holds the active vehicles and their stops, read from the upload once, along
    /// with its status and the result workbook bytes. Any non-empty user name and password open a
    /// session cookie; the token from /projects/new.json must then match the authenticity_token
    /// sent with the upload. Optimization runs at once within the startroute request rather than in
    /// the background, so a status query right after reports finished and never running. Stopping
    /// afterwards marks the project terminated but leaves its result downloadable. Legs are
    /// great-circle distances driven at a fixed 40 km/h, not road routes.
    /// </summary>
    public class Project
    {
        public int Id;
        public string Name;
        public DateTime CreatedAt;
        public string Status = "Wasn't optimizing";
        public List<Vehicle> Vehicles;
        public byte[] Result;
    }

    public class Vehicle
    {
        public string Name;
        public double Lat, Lon;
        public TimeSpan StartTime;
        public string Base;
        public List<StopRow> Stops = new List<StopRow>();
    }

    public class StopRow
    {
        public string Name;
        public double Lat, Lon;
        public TimeSpan Visit;
    }

    public static class Program
    {
        static readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        static readonly List<Project> projects = new List<Project>();
        static readonly object sync = new object();
        const double KmPerHour = 40;

        public static void Main(string[] args)
        {
            int port = Ordering.ReadPort(args);
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();

            app.Use(async (ctx, next) =>
            {
                if (ctx.Request.Path != "/session.json" && Session(ctx) == null)
                {
                    ctx.Response.StatusCode = 401;
                    await ctx.Response.WriteAsJsonAsync(new Dictionary<string, object> { ["error"] = "Not logged in" });
                    return;
                }
                await next();
            });

            app.MapPost("/session.json", async (HttpContext ctx) =>
            {
                var login = await ctx.Request.ReadFromJsonAsync<Dictionary<string, string>>();
                if (login == null || string.IsNullOrEmpty(login.GetValueOrDefault("username")) || string.IsNullOrEmpty(login.GetValueOrDefault("password")))
                {
                    return Results.Json(new Dictionary<string, object> { ["logged_in"] = 0 });
                }
                string id = Guid.NewGuid().ToString("N");
                lock (sync) sessions[id] = null;
                ctx.Response.Cookies.Append("_session_id", id, new CookieOptions { Path = "/" });
                return Results.Json(new Dictionary<string, object> { ["logged_in"] = 1, ["token"] = id });
            });

            app.MapGet("/projects", () =>
            {
                lock (sync) return Results.Json(projects.Select(p => new Dictionary<string, object> { ["id"] = p.Id, ["name"] = p.Name, ["created_at"] = p.CreatedAt }).ToList());
            });

            app.MapGet("/projects/new.json", (HttpContext ctx) =>
            {
                string token = Guid.NewGuid().ToString("N");
                lock (sync) sessions[Session(ctx)] = token;
                return Results.Json(new Dictionary<string, object> { ["authentication_token"] = token });
            });

            app.MapPost("/projects.json", async (HttpContext ctx) =>
            {
                var form = await ctx.Request.ReadFormAsync();
                var errors = new List<string>();
                string token;
                lock (sync) token = sessions[Session(ctx)];
                var file = form.Files["project[uploaded_data]"];
                if (token == null || form["authenticity_token"] != token) errors.Add("Invalid authenticity token");
                else if (file == null) errors.Add("No project file uploaded");
                List<Vehicle> vehicles = null;
                if (errors.Count == 0)
                {
                    using (var stream = file.OpenReadStream())
                    {
                        vehicles = ReadProject(stream, errors);
                    }
                }
                if (errors.Count > 0)
                {
                    return Results.Json(new Dictionary<string, object> { ["errors"] = errors }, statusCode: 422);
                }
                lock (sync)
                {
                    var project = new Project { Id = projects.Count + 1, Name = form["project[name]"], CreatedAt = DateTime.UtcNow, Vehicles = vehicles };
                    projects.Add(project);
                    return Results.Json(new Dictionary<string, object> { ["project_id"] = project.Id, ["count"] = projects.Count, ["limit"] = 0 });
                }
            });

            app.MapPost("/projects/{id:int}/startroute.json", (int id) =>
            {
                var project = Find(id);
                if (project == null) return Results.Json(new Dictionary<string, object> { ["error"] = "Project not found" }, statusCode: 404);
                lock (sync)
                {
                    if (project.Status == "terminated") return Results.Json(new Dictionary<string, object> { ["start"] = 0, ["error"] = "Project was stopped" });
                    project.Result = Optimize(project.Vehicles);
                    project.Status = "finished";
                }
                return Results.Json(new Dictionary<string, object> { ["start"] = 1 });
            });

            app.MapGet("/projects/{id:int}/query_optimization_status.json", (int id) =>
            {
                var project = Find(id);
                if (project == null) return Results.Json(new Dictionary<string, object> { ["error"] = "Project not found" }, statusCode: 404);
                lock (sync)
                {
                    var status = new Dictionary<string, object> { ["status"] = project.Status, ["completed"] = project.Status == "finished" ? "true" : "false", ["running"] = "false" };
                    if (project.Status == "terminated") status["stopped"] = "true";
                    return Results.Json(status);
                }
            });

            app.MapGet("/projects/{id:int}/save_by_id", (int id) =>
            {
                var project = Find(id);
                if (project == null || project.Result == null) return Results.NotFound();
                return Results.File(project.Result, "application/vnd.ms-excel", $"project_{id}.xls");
            });

            app.MapGet("/projects/{id:int}/stop_by_id.json", (int id) =>
            {
                var project = Find(id);
                if (project == null) return Results.Json(new Dictionary<string, object> { ["error"] = "Project not found" }, statusCode: 404);
                lock (sync) project.Status = "terminated";
                return Results.Json(new Dictionary<string, object> { ["stopped"] = "true" });
            });

            Console.WriteLine($"EvvaLio stand-in listening on http://127.0.0.1:{port}/");
            app.Run();
        }

        static string Session(HttpContext ctx)
        {
            string id = ctx.Request.Cookies["_session_id"];
            lock (sync) return id != null && sessions.ContainsKey(id) ? id : null;
        }

        static Project Find(int id)
        {
            lock (sync) return projects.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Reads the sheets by their header names; every problem found becomes one error text.
        /// </summary>
        static List<Vehicle> ReadProject(Stream stream, List<string> errors)
        {
            IWorkbook workbook;
            try
            {
                workbook = new HSSFWorkbook(stream);
            }
            catch (Exception ex)
            {
                errors.Add("Not an .xls workbook: " + ex.Message);
                return null;
            }
            var bases = Rows(workbook, "base", errors);
            var vehicleRows = Rows(workbook, "vehicle", errors);
            var stopRows = Rows(workbook, "stop", errors);
            if (errors.Count > 0) return null;

            var vehicles = new List<Vehicle>();
            foreach (var v in vehicleRows.Where(r => r.GetValueOrDefault("active", "").Equals("TRUE", StringComparison.OrdinalIgnoreCase)))
            {
                var b = bases.FirstOrDefault(r => r.GetValueOrDefault("name") == v.GetValueOrDefault("starts"));
                if (b == null || !Ordering.TryParseLatLon(b.GetValueOrDefault("latitude"), b.GetValueOrDefault("longitude"), out double lat, out double lon))
                {
                    errors.Add($"Vehicle {v.GetValueOrDefault("name")}: start base {v.GetValueOrDefault("starts")} missing or without coordinates");
                    continue;
                }
                vehicles.Add(new Vehicle
                {
                    Name = v.GetValueOrDefault("name"),
                    Base = b["name"],
                    Lat = lat,
                    Lon = lon,
                    StartTime = TimeSpan.TryParse(v.GetValueOrDefault("start_time"), CultureInfo.InvariantCulture, out var start) ? start : new TimeSpan(8, 0, 0)
                });
            }
            foreach (var s in stopRows)
            {
                string name = s.GetValueOrDefault("name");
                var vehicle = vehicles.FirstOrDefault(v => v.Name == s.GetValueOrDefault("user_data5"));
                if (vehicle == null)
                {
                    errors.Add($"Stop {name}: no vehicle {s.GetValueOrDefault("user_data5")}");
                }
                else if (!Ordering.TryParseLatLon(s.GetValueOrDefault("latitude"), s.GetValueOrDefault("longitude"), out double lat, out double lon))
                {
                    errors.Add($"Stop {name}: no coordinates");
                }
                else
                {
                    vehicle.Stops.Add(new StopRow
                    {
                        Name = name,
                        Lat = lat,
                        Lon = lon,
                        Visit = TimeSpan.TryParse(s.GetValueOrDefault("fixed_visit_duration"), CultureInfo.InvariantCulture, out var visit) ? visit : TimeSpan.Zero
                    });
                }
            }
            if (errors.Count == 0 && stopRows.Count == 0) errors.Add("The project has no stops");
            return vehicles;
        }

        static List<Dictionary<string, string>> Rows(IWorkbook workbook, string sheetName, List<string> errors)
        {
            var result = new List<Dictionary<string, string>>();
            var sheet = workbook.GetSheet(sheetName);
            if (sheet == null || sheet.GetRow(0) == null)
            {
                errors.Add($"Sheet '{sheetName}' missing");
                return result;
            }
            var header = sheet.GetRow(0);
            for (int r = 1; r <= sheet.LastRowNum; r++)
            {
                var row = sheet.GetRow(r);
                if (row == null) continue;
                var values = new Dictionary<string, string>();
                foreach (var cell in header.Cells)
                {
                    values[cell.StringCellValue] = row.GetCell(cell.ColumnIndex)?.ToString() ?? "";
                }
                if (!string.IsNullOrWhiteSpace(values.GetValueOrDefault("name"))) result.Add(values);
            }
            return result;
        }

        /// <summary>
        /// Builds the result workbook: per vehicle a start row at its base, the stops in nearest-
        /// neighbour order and an end row back at the base, with start times at 40 km/h.
        /// </summary>
        static byte[] Optimize(List<Vehicle> vehicles)
        {
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet("route");
            string[] headers = { "vehicle_id", "day_id", "ts_stop_position", "customer_name", "stop_type", "ts_stop_start_time", "ts_stop_drive_distance" };
            var headerRow = sheet.CreateRow(0);
            for (int i = 0; i < headers.Length; i++) headerRow.CreateCell(i).SetCellValue(headers[i]);

            int rowNo = 0;
            foreach (var vehicle in vehicles)
            {
                int day = 1, position = 0;
                TimeSpan time = vehicle.StartTime;
                double lat = vehicle.Lat, lon = vehicle.Lon;
                void Write(string customer, string type, double toLat, double toLon, TimeSpan visit)
                {
                    double km = Ordering.DistanceKm(lat, lon, toLat, toLon);
                    time += TimeSpan.FromHours(km / KmPerHour);
                    while (time >= TimeSpan.FromDays(1))
                    {
                        time -= TimeSpan.FromDays(1);
                        day++;
                    }
                    var row = sheet.CreateRow(++rowNo);
                    row.CreateCell(0).SetCellValue(vehicle.Name);
                    row.CreateCell(1).SetCellValue(day);
                    row.CreateCell(2).SetCellValue(position++);
                    row.CreateCell(3).SetCellValue(customer);
                    row.CreateCell(4).SetCellValue(type);
                    row.CreateCell(5).SetCellValue(time.ToString(@"hh\:mm\:ss"));
                    row.CreateCell(6).SetCellValue(Math.Round(km, 3));
                    time += visit;
                    lat = toLat;
                    lon = toLon;
                }
                Write(vehicle.Base, "start", vehicle.Lat, vehicle.Lon, TimeSpan.Zero);
                foreach (var stop in Ordering.NearestNeighbour(vehicle.Lat, vehicle.Lon, vehicle.Stops, s => (s.Lat, s.Lon)))
                {
                    Write(stop.Name, "stop", stop.Lat, stop.Lon, stop.Visit);
                }
                Write(vehicle.Base, "end", vehicle.Lat, vehicle.Lon, TimeSpan.Zero);
            }
            using (var ms = new MemoryStream())
            {
                workbook.Write(ms);
                return ms.ToArray();
            }
        }
    }
}
