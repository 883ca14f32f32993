/*
 * Converts a RouteModel into an Excel project for a remote route optimizer, uploads it, and then
 * drives optimization, status checks, download and cancellation for that project. The first
 * constructor turns routes, facilities and stops into base, vehicle and stop objects right away,
 * writes them into an embedded .xls template through NPOI, and keeps the resulting bytes.
 * NewProjectAsync uploads those bytes and stores the returned project id. The other operations
 * send that id to a new EvvaLioApi instance, so callers must run NewProjectAsync before
 * optimizing, checking readiness or downloading. Every such call links the caller's token to one
 * shared CancellationTokenSource, which CancelAsync swaps out and Dispose cancels.
 */
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RouteOptimizer;
using RouteOptimizer.Authentication;
using RouteOptimizer.Models;
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EvvaLio.Json;

using EvvaLioBase = EvvaLio.Models.Base;
using EvvaLioVehicle = EvvaLio.Models.Vehicle;
using EvvaLioStop = EvvaLio.Models.Stop;
using EvvaLioWorkBook = EvvaLio.Models.Excel.WorkBook;

namespace EvvaLio
{
    /// <summary>
    /// Holds a single optimizer project. The project is either built from a RouteModel and uploaded
    /// later, or attached to an existing Project by id and name.
    /// </summary>
    public class EvvaLioProject : IRouteProject, IDisposable
    {
        /// <summary>
        /// Passed to each EvvaLioApi instance. Every operation creates its own instance instead of
        /// keeping one.
        /// </summary>
        private readonly Credentials _credentials;
        /// <summary>
        /// Starts as a fresh GUID string. The first constructor overwrites it only when a non-blank
        /// name is given, and the second constructor always overwrites it with the existing
        /// project's name.
        /// </summary>
        private readonly string _projectName = Guid.NewGuid().ToString();
        /// <summary>
        /// Stays -1 until NewProjectAsync stores the id returned by the upload, or the second
        /// constructor copies it from an existing Project. Before that, API calls receive -1 and
        /// ProjectId returns "-1".
        /// </summary>
        private int _projectId = -1;
        /// <summary>
        /// Workbook bytes produced once by ImportData in the first constructor. The second
        /// constructor leaves this null.
        /// </summary>
        private readonly byte[] _originalModel;
        /// <summary>
        /// Shared cancellation source linked into optimize, readiness and download calls.
        /// Cancelling it aborts those calls while they run. CancelAsync replaces it, so the field
        /// can point to a different instance over the object's lifetime.
        /// </summary>
        private CancellationTokenSource _optimizeCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Builds the workbook bytes during construction, so any conversion error surfaces here and
        /// not at upload time. For example, a null ZipCode makes Regex.IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        internal EvvaLioProject(Credentials credentials, RouteModel routeModel, string projectName)
        {
            this._credentials = credentials;
            this._originalModel = this.ImportData(routeModel);

            // A null, empty or whitespace name keeps the GUID assigned in the field initializer.
            if (!String.IsNullOrWhiteSpace(projectName))
            {
                this._projectName = projectName;
            }
        }

        /// <summary>
        /// Attaches to a project that already exists on the optimizer. No model is converted and no
        /// upload is needed, because the id is already known.
        /// </summary>
        internal EvvaLioProject(Credentials credentials, Project project)
        {
            this._credentials = credentials;
            this._projectName = project.Name;
            this._projectId = project.Id;
        }

        /// <summary>
        /// Name of the current project
        /// </summary>
        public string ProjectName
        {
            get { return this._projectName; }
        }

        /// <summary>
        /// Retrieves the identification of the current project
        /// </summary>
        public string ProjectId
        {
            // Returns the int id as text, which is "-1" while nothing has been uploaded or
            // attached.
            get { return this._projectId.ToString(); }
        }

        #region Download
        /// <summary>
        /// Download the (optimized) project from the Optimizer.
        /// </summary>
        /// <returns>RouteDictionary with the (optimized) data</returns>
        public async Task<RouteDictionary> DownloadAsync()
        {
            // Passes CancellationToken.None, so only CancelAsync or Dispose can cancel this
            // download.
            return await this.DownloadAsync(CancellationToken.None);
        }

        /// <summary>
        /// Download the (optimized) project from the Optimizer.
        /// </summary>
        /// <returns>RouteDictionary with the (optimized) data</returns>
        public async Task<RouteDictionary> DownloadAsync(CancellationToken cancellationToken)
        {
            // The linked source fires when either the caller's token or the instance's current
            // source is cancelled. The field is read at call time, so a CancelAsync issued later
            // still cancels this request, because it cancels the source that was linked here.
            CancellationTokenSource linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, this._optimizeCancellationTokenSource.Token);
            var api = new EvvaLioApi(this._credentials);
            return await api.DownloadProjectAsync(this._projectId, linkedTokenSource.Token);
        }
        #endregion

        #region Is Ready For Optimization
        /// <summary>
        /// Check if the project is ready for optimization.
        /// </summary>
        /// <returns>Result with the status of the project</returns>
        public async Task<Result> IsReadyAsync()
        {
            // Passes CancellationToken.None, so only the instance's own source can abort the
            // check.
            return await this.IsReadyAsync(CancellationToken.None);
        }

        ///<summary>
        /// Check if the project is ready for optimization.
        /// </summary>
        /// <returns>Result with the status of the project</returns>
        public async Task<Result> IsReadyAsync(CancellationToken cancellationToken)
        {
            // Links the caller's token with the current shared source, so CancelAsync or Dispose
            // also stops a readiness check in progress.
            var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, this._optimizeCancellationTokenSource.Token);
            var api = new EvvaLioApi(this._credentials);

            return await api.IsReadyAsync(this._projectId, linkedTokenSource.Token);
        }
        #endregion

        #region Cancel
        /// <summary>
        /// Cancels optimization.
        /// </summary>
        public async Task<bool> CancelAsync()
        {
            // Swaps in a new source before cancelling the old one. Calls started after this line
            // link to a source that is not cancelled, so the project stays usable after a cancel,
            // while calls already linked to the old source see cancellation.
            var oldTokenSource = Interlocked.Exchange(ref this._optimizeCancellationTokenSource, new CancellationTokenSource());
            oldTokenSource.Cancel();
            // The old source is disposed right after Cancel, once it is no longer reachable
            // through the field.
            oldTokenSource.Dispose();

            // Besides stopping local waits, asks the optimizer to cancel the project and returns
            // the API's boolean answer. This request takes no cancellation token.
            var api = new EvvaLioApi(this._credentials);
            return await api.CancelAsync(this._projectId);
        }
        #endregion

        #region Optimize Project
        /// <summary>
        /// Start optimization of the project on the Optimizer.
        /// </summary>
        /// <returns>Result structure with the result of the optimization</returns>
        public async Task<Result> OptimizeAsync()
        {
            // Uses CancellationToken.None, so only the instance's shared source can cancel the
            // request.
            return await this.OptimizeAsync(CancellationToken.None);
        }

        /// <summary>
        /// Start optimization of the project on the Optimizer.
        /// </summary>
        /// <returns>Result structure with the result of the optimization</returns>
        public async Task<Result> OptimizeAsync(CancellationToken cancellationToken)
        {
            // Linking to the shared source lets CancelAsync stop a pending optimize request, in
            // addition to the caller's own token.
            var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, this._optimizeCancellationTokenSource.Token);
            var api = new EvvaLioApi(this._credentials);
            return await api.OptimizeAsync(this._projectId, linkedTokenSource.Token);
        }
        #endregion

        #region Export Encoded Excel Project
        /// <summary>
        /// Export the current record to an encoded C2 project
        /// </summary>
        /// <param name="model">The RoutingModel the user entered</param>
        /// <returns>byte[] with the encoded project</returns>
        private byte[] ImportData(RouteModel model)
        {
            // The conversion runs in three phases: build model objects in an EvvaLioWorkBook, copy
            // them cell by cell into the embedded template's sheets, then serialize the template
            // to bytes. The bases list ends up holding every route base first, followed by every
            // facility base.
            EvvaLioWorkBook workbook = new EvvaLioWorkBook();

            // Each route becomes a base named "B" plus its route number. The vehicle built for the
            // same route below refers to that name.
            foreach (RouteModel.RouteRow route in model.Route)
            {
                // ZIP rule: if the code contains no letter and is longer than five characters,
                // only the first five are kept. "12345-6789" becomes "12345", "K1A 0B1" contains
                // letters and is kept whole, and "1234" is kept as is.
                var dashBase = new EvvaLioBase($"B{route.RouteNumber}", route.Address, route.StateID, !Regex.IsMatch(route.ZipCode, "[a-zA-Z]+") && route.ZipCode.Length > 5 ? route.ZipCode.Substring(0, 5) : route.ZipCode)
                {
                    Active = true,
                    Latitude = route.Latitude,
                    Longitude = route.Longitude,
                    IsFacility = false,
                    City = route.City
                };

                // Route bases are added in the order the routes appear in the model.
                workbook.Sheets.Base.Bases.Add(dashBase);
            }

            // A second pass over the same routes creates one vehicle per route, named by its route
            // number, that starts and ends at that route's "B" base.
            foreach (RouteModel.RouteRow route in model.Route)
            {
                // A null TimeToComplete defaults to 23:59:59, and a null StartTime defaults to
                // 08:00 (otherwise only the time-of-day part is used). A blank HourlyCost defaults
                // to "50". When the model has no facility rows, Facilities points back at the
                // vehicle's own base; otherwise it is left null.
                var dashVehicle = new EvvaLioVehicle(route.RouteNumber.ToString(), route.IsTimeToCompleteNull() ? new TimeSpan(23, 59, 59) : route.TimeToComplete, "1000")
                {
                    Active = true,
                    Starts = $"B{route.RouteNumber}",
                    Ends = $"B{route.RouteNumber}",
                    Facilities = model.Facility.Count < 1 ? $"B{route.RouteNumber}" : null,
                    StartTime = route.IsStartTimeNull() ? new TimeSpan(8, 0, 0) : route.StartTime.TimeOfDay,
                    HourlyCostResource = string.IsNullOrWhiteSpace(route.HourlyCost) ? "50" : route.HourlyCost,
                    DistanceCostResource = "3",
                    LoadOnReturnResource = true,
                    Capacity2Resource = route.VehicleCapacity
                };

                // Vehicles are listed in route order, matching the order of the route bases above.
                workbook.Sheets.Vehicle.Vehicles.Add(dashVehicle);
            }


            // Facilities become bases named "F" plus the facility number, with IsFacility set to
            // true. They use the same ZIP truncation as routes and are appended after all route
            // bases.
            foreach (RouteModel.FacilityRow facility in model.Facility)
            {
                var dashBase = new EvvaLioBase($"F{facility.FacilityNumber}", facility.Address, facility.StateID, !Regex.IsMatch(facility.ZipCode, "[a-zA-Z]+") && facility.ZipCode.Length > 5 ? facility.ZipCode.Substring(0, 5) : facility.ZipCode)
                {
                    Active = true,
                    Latitude = facility.Latitude,
                    Longitude = facility.Longitude,
                    IsFacility = true,
                    City = facility.City
                };

                workbook.Sheets.Base.Bases.Add(dashBase);
            }

            // Declared once outside the loop. This is safe because decimal.TryParse always assigns
            // its out value, 0 when parsing fails, so no value carries over from one stop to the
            // next.
            decimal maxlifts, quantity, serviceqty;
            foreach (RouteModel.StopRow stop in model.Stop)
            {
                // A null or non-numeric text becomes 0. Parsing follows the current culture's
                // number format.
                decimal.TryParse(stop.MaxLifts, out maxlifts);
                decimal.TryParse(stop.Quantity, out quantity);
                decimal.TryParse(stop.ServiceQuantity, out serviceqty);

                // The last constructor argument is maxlifts divided by quantity, rounded to three
                // decimals away from zero and capped at 999999999.999. For example, 10 and 3 give
                // 3.333. A quantity of 0 gives 0 instead of a division error. The stop name is "S"
                // followed by RM0DD_ID.
                var dashStop = new EvvaLioStop($"S{stop.RM0DD_ID}", stop.Address, stop.StateID, !Regex.IsMatch(stop.ZipCode,"[a-zA-Z]+") && stop.ZipCode.Length > 5 ? stop.ZipCode.Substring(0, 5) : stop.ZipCode, Math.Min(999999999.999M, Math.Round((quantity == 0 ? 0 : maxlifts / quantity), 3, MidpointRounding.AwayFromZero)).ToString())
                {
                    // Missing duration defaults to one minute, and missing time windows stay null,
                    // which is written as empty cells. UserData1 joins customer, site and service
                    // with hyphens, so 12, 3, 7 gives "12-3-7". UserData4 and Quantity2 get the
                    // same rounding and cap as above. The decimal ToString calls use the current
                    // culture's separator.
                    Active = true,
                    Latitude = stop.Latitude,
                    Longitude = stop.Longitude,
                    ServiceSide = "2",
                    City = stop.City,
                    FixedVisitDuration = stop.IsDurationNull() ? new TimeSpan(0, 1, 0) : stop.Duration,
                    SourceType = "Manual",
                    TypeStops = 1,
                    TimeWdw1Start = stop.IsTimeWindowStartNull() ? (TimeSpan?)null : stop.TimeWindowStart,
                    TimeWdw1End = stop.IsTimeWindowEndNull() ? (TimeSpan?)null : stop.TimeWindowEnd,
                    UserData1 = String.Join( "-", new int[] { stop.Customer, stop.Site,  stop.Service }),
                    UserData2 = stop.Schedule,
                    UserData3 = stop.MaxLifts,
                    UserData4 = Math.Min(999999999.999M, Math.Round(serviceqty, 3, MidpointRounding.AwayFromZero)).ToString(),
                    UserData5 = stop.RouteNumber.ToString(),
                    UserData6 = stop.RouteSequence,
                    Quantity2 = Math.Min(999999999.999M, Math.Round(quantity, 3, MidpointRounding.AwayFromZero)).ToString()
                };

                // Stops keep the order of the model's stop rows.
                workbook.Sheets.Stop.Stops.Add(dashStop);
            }

            // The template is an embedded .xls file read with HSSFWorkbook. It must contain sheets
            // named "base", "vehicle" and "stop", because GetSheet returns null for a missing name
            // and the CreateRow calls below would then throw.
            byte[] bytes = Properties.Resources.C2RouteApp_API_project_template;
            using (MemoryStream stream = new MemoryStream(bytes))
            {                
                HSSFWorkbook hssfwb = new HSSFWorkbook( stream );

                ISheet basesheet = hssfwb.GetSheet("base");
                ISheet vehicleSheet = hssfwb.GetSheet("vehicle");
                ISheet stopsheet = hssfwb.GetSheet("stop");

                // The counter is incremented before CreateRow, so data starts at row index 1 and
                // the template's row 0 is left as is.
                int basecounter = 0;
                foreach (EvvaLioBase b in workbook.Sheets.Base.Bases)
                {
                    basecounter++;
                    // On a freshly created row, GetCell with CREATE_NULL_AS_BLANK creates each
                    // cell on demand, so SetCellValue always has a target. Column indexes must
                    // match the template's column order; inserting a column means shifting every
                    // later index here.
                    var row = basesheet.CreateRow(basecounter);
                    // Active is written in upper case ("TRUE"), while the other booleans on this
                    // sheet are written in lower case ("false").
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.City);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Comment);
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.CreatedAt.ToString());
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.HouseNumber);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.IsFacility.ToString().ToLowerInvariant());
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Latitude);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Longitude);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Name);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.SourceType);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.StateID);
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.Street);
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.ZipCode);
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotDaysopen1);
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotDaysopen2);
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotDaysopen3);
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotDaysopen4);
                    // Time windows are written as hh:mm:ss using the floored TotalHours, so spans
                    // of 24 hours or more are not wrapped. One day and 2:30 becomes "26:30:00",
                    // and a null window becomes an empty string.
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw1Start.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw1Start.Value.TotalHours), b.DepotTimeWdw1Start.Value.Minutes, b.DepotTimeWdw1Start.Value.Seconds) : "");
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw1End.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw1End.Value.TotalHours), b.DepotTimeWdw1End.Value.Minutes, b.DepotTimeWdw1End.Value.Seconds) : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw2Start.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw2Start.Value.TotalHours), b.DepotTimeWdw2Start.Value.Minutes, b.DepotTimeWdw2Start.Value.Seconds) : "");
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw2End.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw2End.Value.TotalHours), b.DepotTimeWdw2End.Value.Minutes, b.DepotTimeWdw2End.Value.Seconds) : "");
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw3Start.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw3Start.Value.TotalHours), b.DepotTimeWdw3Start.Value.Minutes, b.DepotTimeWdw3Start.Value.Seconds) : "");
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw3End.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw3End.Value.TotalHours), b.DepotTimeWdw3End.Value.Minutes, b.DepotTimeWdw3End.Value.Seconds) : "");
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw4Start.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw4Start.Value.TotalHours), b.DepotTimeWdw4Start.Value.Minutes, b.DepotTimeWdw4Start.Value.Seconds) : "");
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.DepotTimeWdw4End.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(b.DepotTimeWdw4End.Value.TotalHours), b.DepotTimeWdw4End.Value.Minutes, b.DepotTimeWdw4End.Value.Seconds) : "");
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData1);
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData2);
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData3);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData4);
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData5);
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(b.UserData6);
                }

                // Vehicle rows use the same layout: data starts at row 1, and each property has a
                // fixed column index that must match the template's header.
                int vehiclecounter = 0;
                foreach (EvvaLioVehicle v in workbook.Sheets.Vehicle.Vehicles)
                {
                    vehiclecounter++;
                    var row = vehicleSheet.CreateRow(vehiclecounter);
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Comment);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.CreatedAt.ToString());
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Name);
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.TotalDriveDistance);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.TotalDriveTime);
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Facilities);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Starts);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Ends);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.TomTomUID);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.CharacteristicsResource);
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OpenStart.ToString().ToLowerInvariant());
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OpenStop.ToString().ToLowerInvariant());
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LoadBeforeDeparture.ToString().ToLowerInvariant());
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LoadOnReturnResource.ToString().ToLowerInvariant());
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.FixedLoadingDuration);
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LoadingDurationPerUnit);
                    // The 23:59:59 default from the model step is written as "23:59:59". A default
                    // 08:00 start time in the next column becomes "08:00:00".
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.TimeToComplete.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(v.TimeToComplete.Value.TotalHours), v.TimeToComplete.Value.Minutes, v.TimeToComplete.Value.Seconds) : "");
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.StartTime.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(v.StartTime.Value.TotalHours), v.StartTime.Value.Minutes, v.StartTime.Value.Seconds) : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.WorkingDaysResource);
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OptimumStartTimeResource.ToString().ToLowerInvariant());
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.BriefingDurationResource);
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DebriefingDurationResource);
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LunchTimeResource);
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LunchDurationResource);
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OverTimeHours.ToString());
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OverTimeCost);
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.VehicleCapacity);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity2Resource);
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity3Resource);
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity4Resource);
                    row.GetCell(31, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity5Resource);
                    row.GetCell(32, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity6Resource);
                    row.GetCell(33, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity7Resource);
                    row.GetCell(34, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.Capacity8Resource);
                    row.GetCell(35, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.SpeedAdjustmentResource);
                    row.GetCell(36, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.PreferMajorRoads.ToString().ToLowerInvariant());
                    row.GetCell(37, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.HourlyCostResource);
                    row.GetCell(38, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.FixedCostPerVisitResource);
                    row.GetCell(39, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.FixedCostOfUserRsource);
                    row.GetCell(40, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.NonUsePenalty);
                    row.GetCell(41, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.PayWholeDay.ToString().ToLowerInvariant());
                    row.GetCell(42, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DistanceCostResource);
                    row.GetCell(43, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DistanceCost2Resource);
                    row.GetCell(44, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DistanceCostThreshold2Resource);
                    row.GetCell(45, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DistanceCost3Resource);
                    row.GetCell(46, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.DistanceCostThreshold3Resource);
                    row.GetCell(47, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OvernightDrivingThresholdResource);
                    row.GetCell(48, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.MaxNightsOutPerJourneyResource);
                    row.GetCell(49, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.OvernightCostResource);
                    row.GetCell(50, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LegalMaxDrivingResource);
                    row.GetCell(51, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LegalMinRestDurationResource);
                    row.GetCell(52, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LegalMaxDailyDrivingResource);
                    row.GetCell(53, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.LegalNightRestDurationResource);
                    row.GetCell(54, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData1);
                    row.GetCell(55, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData2);
                    row.GetCell(56, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData3);
                    row.GetCell(57, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData4);
                    row.GetCell(58, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData5);
                    row.GetCell(59, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(v.UserData6);
                }

                // Stop rows follow the same scheme, one row per stop starting at index 1.
                int stopcounter = 0;
                foreach (EvvaLioStop s in workbook.Sheets.Stop.Stops)
                {
                    stopcounter++;
                    var row = stopsheet.CreateRow(stopcounter);
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.City);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Comment);
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.CreatedAt.ToString());
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Latitude);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Longitude);
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Name);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.SourceType);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.SplitDeiveryFactor);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.StateID);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Street);
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.ZipCode);
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TypeStops.ToString());
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.CustomerRevenue);
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.CharacteristicsStops);
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.AllCharacteristicsStops.ToString().ToLowerInvariant());
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.ExcludeResourcesStops);
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.ServiceSide);
                    // The one-minute default visit duration is written as "00:01:00". Longer
                    // visits keep their full hour count.
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.FixedVisitDuration.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.FixedVisitDuration.Value.TotalHours), s.FixedVisitDuration.Value.Minutes, s.FixedVisitDuration.Value.Seconds) : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UnloadingDurationPerUnit);
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.PunctualityStops);
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.WholeVisitInTimeWindowStops.ToString().ToLowerInvariant());
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.DelayPenaltyPerHourStops);
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.FrequencyStops);
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.PossibleVisitDays1);
                    // Only the first time window comes from the model. Windows two and three are
                    // written from whatever the stop object holds, and empty when null.
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw1Start.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw1Start.Value.TotalHours), s.TimeWdw1Start.Value.Minutes, s.TimeWdw1Start.Value.Seconds) : "");
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw1End.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw1End.Value.TotalHours), s.TimeWdw1End.Value.Minutes, s.TimeWdw1End.Value.Seconds) : "");
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.PossibleVisitDays2Stops);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw2StartStops.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw2StartStops.Value.TotalHours), s.TimeWdw2StartStops.Value.Minutes, s.TimeWdw2StartStops.Value.Seconds) : "");
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw2EndStops.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw2EndStops.Value.TotalHours), s.TimeWdw2EndStops.Value.Minutes, s.TimeWdw2EndStops.Value.Seconds) : "");
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.PossibleVisitDays3Stops);
                    row.GetCell(31, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw3StartStops.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw3StartStops.Value.TotalHours), s.TimeWdw3StartStops.Value.Minutes, s.TimeWdw3StartStops.Value.Seconds) : "");
                    row.GetCell(32, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.TimeWdw3EndStops.HasValue ? String.Format("{0:00}:{1:00}:{2:00}", Math.Floor(s.TimeWdw3EndStops.Value.TotalHours), s.TimeWdw3EndStops.Value.Minutes, s.TimeWdw3EndStops.Value.Seconds) : "");
                    row.GetCell(33, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.MinPartialDurationStops);
                    row.GetCell(34, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.MinDurationStops);
                    row.GetCell(35, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity);
                    row.GetCell(36, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity2);
                    row.GetCell(37, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity3Stops);
                    row.GetCell(38, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity4Stops);
                    row.GetCell(39, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity5Stops);
                    row.GetCell(40, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity6Stops);
                    row.GetCell(41, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity7Stops);
                    row.GetCell(42, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.Quantity8Stops);
                    row.GetCell(43, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.CourierCostStops);
                    row.GetCell(44, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.AssignResources);
                    row.GetCell(45, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData1);
                    row.GetCell(46, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData2);
                    row.GetCell(47, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData3);
                    row.GetCell(48, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData4);
                    row.GetCell(49, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData5);
                    row.GetCell(50, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(s.UserData6);
                }

                // Write serializes the whole modified template into a new stream. ToArray copies
                // its contents, and both streams are disposed once the array has been returned.
                using (MemoryStream ms = new MemoryStream())
                {
                    hssfwb.Write(ms);
                    return ms.ToArray();
                }
            }
        }
        #endregion
        
        #region New from Excel or from this instance
        /// <summary>
        /// Upload the workbook to the Optimizer as a new project.
        /// </summary>
        /// <returns>the projectId of this project.</returns>
        internal async Task<string> NewProjectAsync()
        {
            // Uploads only when workbook bytes exist. With an empty array it returns "-1" without
            // contacting the optimizer, and the stored id stays -1.
            if (this._originalModel.Length > 0)
            {
                var api = new EvvaLioApi(this._credentials);
                // Storing the returned id makes every later optimize, readiness, download and
                // cancel call target this upload. The project is named either the GUID or the name
                // given to the constructor.
                this._projectId = await api.NewProjectAsync(this._originalModel, this._projectName);

                return this._projectId.ToString();
            }
            else
            {
                return "-1";
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Cancels every call still linked to the current shared source, then disposes that source.
        /// The field itself is not reset.
        /// </summary>
        public void Dispose()
        {
            if (_optimizeCancellationTokenSource != null)
            {
                _optimizeCancellationTokenSource.Cancel();
                _optimizeCancellationTokenSource.Dispose();
            }
        }
        #endregion
    }
}
