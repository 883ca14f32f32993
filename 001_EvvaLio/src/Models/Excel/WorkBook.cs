/*
 * Builds an Excel .xls workbook as a byte array. It loads a template embedded as a resource and
 * appends one row per record to its "base", "vehicle" and "stop" sheets. The records come from the
 * Sheets container, which callers fill through the Sheets property before calling GetProjectBytes;
 * the method only reads those collections. Each sheet is filled in its own block that starts at
 * row 1 and writes record properties to fixed column indexes. Nullable durations become
 * hour:minute:second text, booleans become their ToString text, and the stop quantity is rounded
 * to three decimals before the workbook is written out.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EvvaLio.Models.Excel {
    /// <summary>
    /// Holds the record collections for one export and turns them into spreadsheet bytes. Nothing
    /// here writes to a file; the caller decides what to do with the returned array.
    /// </summary>
    internal class WorkBook {
        
        /// <summary>
        /// This field is readonly, so one container lives as long as the WorkBook. Callers change
        /// its contents, not the reference, and every call to GetProjectBytes reads whatever it
        /// holds at that moment.
        /// </summary>
        private readonly Sheets _sheets = new Sheets();
        
        /// <summary>
        /// Exposes the shared container so callers can fill Base.Bases, Vehicle.Vehicles and
        /// Stop.Stops before the export. There is no setter, so the container cannot be swapped
        /// out.
        /// </summary>
        public Sheets Sheets {
            get { return _sheets; }
        }

        /// <summary>
        /// Each call opens a fresh copy of the template, so repeated calls do not pile up rows from
        /// earlier exports. Row positions come only from the order of each collection. The column
        /// order in each block must match the headers the template defines, because nothing here
        /// checks them.
        /// </summary>
        private byte[] GetProjectBytes()
        {
            // The template is an embedded resource, so its sheet names and column layout are fixed
            // at build time. Any change to the template's columns must be matched by the indexes
            // below.
            var buffer = Properties.Resources.C2RouteApp_API_project_template;
            HSSFWorkbook hssfwb;
            // HSSFWorkbook reads the legacy binary .xls format. It loads the stream fully in its
            // constructor, so the stream can be disposed right after, while the workbook stays
            // usable until it is written.
            using (Stream file = new MemoryStream(buffer))
            {
                hssfwb = new HSSFWorkbook(file);
            }

            //Bases
            {
                // GetSheet finds the sheet by name. The template must contain a sheet called
                // "base"; if it does not, sheet is null and the first CreateRow call fails.
                var sheet = hssfwb.GetSheet("base");

                //Data
                var row_no = 0;
                // If the collection is empty, no rows are created and the sheet keeps only the
                // template's contents.
                foreach (var item in _sheets.Base.Bases)
                {
                    // The row number is incremented before use, so the first record goes to row 1
                    // and row 0 is left as the template has it. Three records land in rows 1, 2
                    // and 3.
                    ++row_no;
                    // A newly created row has no cells. CREATE_NULL_AS_BLANK therefore makes a
                    // blank cell at each index before its value is set, instead of returning null.
                    IRow row = sheet.CreateRow(row_no);                    
                    // Active becomes "TRUE" or "FALSE" through bool.ToString and ToUpper. The
                    // other booleans below, such as IsFacility, keep the mixed-case "True"/"False"
                    // text.
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.City);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Comment);
                    // CreatedAt is written as text using the current culture's default format, not
                    // as an Excel date. The same string can therefore look different on machines
                    // with different regional settings.
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CreatedAt.ToString());
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.HouseNumber);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.IsFacility.ToString());
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Latitude);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Longitude);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Name);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.SourceType);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.StateID);
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Street);
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.ZipCode);
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotDaysopen1);
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotDaysopen2);
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotDaysopen3);
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotDaysopen4);
                    // Hours come from Math.Floor(TotalHours), so they are not capped at 24.
                    // Minutes and seconds are the TimeSpan components. For example, 1 day 2 hours
                    // 5 minutes gives "26:05:00", and 90 minutes gives "01:30:00". A null window
                    // becomes an empty string, so the cell still exists but holds no text.
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw1Start.HasValue ? $"{Math.Floor(item.DepotTimeWdw1Start.Value.TotalHours):00}:{item.DepotTimeWdw1Start.Value.Minutes:00}:{item.DepotTimeWdw1Start.Value.Seconds:00}" : "");
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw1End.HasValue ? $"{Math.Floor(item.DepotTimeWdw1End.Value.TotalHours):00}:{item.DepotTimeWdw1End.Value.Minutes:00}:{item.DepotTimeWdw1End.Value.Seconds:00}" : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw2Start.HasValue ? $"{Math.Floor(item.DepotTimeWdw2Start.Value.TotalHours):00}:{item.DepotTimeWdw2Start.Value.Minutes:00}:{item.DepotTimeWdw2Start.Value.Seconds:00}" : "");
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw2End.HasValue ? $"{Math.Floor(item.DepotTimeWdw2End.Value.TotalHours):00}:{item.DepotTimeWdw2End.Value.Minutes:00}:{item.DepotTimeWdw2End.Value.Seconds:00}" : "");
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw3Start.HasValue ? $"{Math.Floor(item.DepotTimeWdw3Start.Value.TotalHours):00}:{item.DepotTimeWdw3Start.Value.Minutes:00}:{item.DepotTimeWdw3Start.Value.Seconds:00}" : "");
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw3End.HasValue ? $"{Math.Floor(item.DepotTimeWdw3End.Value.TotalHours):00}:{item.DepotTimeWdw3End.Value.Minutes:00}:{item.DepotTimeWdw3End.Value.Seconds:00}" : "");
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw4Start.HasValue ? $"{Math.Floor(item.DepotTimeWdw4Start.Value.TotalHours):00}:{item.DepotTimeWdw4Start.Value.Minutes:00}:{item.DepotTimeWdw4Start.Value.Seconds:00}" : "");
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DepotTimeWdw4End.HasValue ? $"{Math.Floor(item.DepotTimeWdw4End.Value.TotalHours):00}:{item.DepotTimeWdw4End.Value.Minutes:00}:{item.DepotTimeWdw4End.Value.Seconds:00}" : "");
                    // The six UserData columns close the base row at index 30. A new base column
                    // added in the template has to be placed and indexed to match.
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData1);
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData2);
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData3);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData4);
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData5);
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData6);
                }
            }

            //Vehicles
            {
                // The same pattern as the base block applies: the template must contain a
                // "vehicle" sheet, and its row counter restarts at 0, so vehicles also start at
                // row 1.
                var sheet = hssfwb.GetSheet("vehicle");

                //Data
                var row_no = 0;
                // Vehicles are written in collection order, one row each. An empty collection
                // leaves the sheet as the template has it.
                foreach (var item in _sheets.Vehicle.Vehicles)
                {
                    ++row_no;
                    IRow row = sheet.CreateRow(row_no);
                    // As on the base sheet, only Active is upper-cased. PreferMajorRoads,
                    // PayWholeDay and the other converted values below use plain ToString.
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Comment);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CreatedAt.ToString());
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Name);
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TotalDriveDistance);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TotalDriveTime);
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Facilities);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Starts);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Ends);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TomTomUID);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CharacteristicsResource);
                    // OpenStart, OpenStop, LoadBeforeDeparture, LoadOnReturnResource,
                    // OptimumStartTimeResource and OverTimeHours are turned to text with ToString.
                    // Their format therefore follows each value's own type and the current
                    // culture.
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OpenStart.ToString());
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OpenStop.ToString());
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LoadBeforeDeparture.ToString());
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LoadOnReturnResource.ToString());
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.FixedLoadingDuration);
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LoadingDurationPerUnit);
                    // TimeToComplete and StartTime use the same hours-from-TotalHours format as
                    // the base time windows. A value of 8 hours 30 minutes becomes "08:30:00", and
                    // null becomes an empty string.
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeToComplete.HasValue ? $"{Math.Floor(item.TimeToComplete.Value.TotalHours):00}:{item.TimeToComplete.Value.Minutes:00}:{item.TimeToComplete.Value.Seconds:00}" : "");
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.StartTime.HasValue ? $"{Math.Floor(item.StartTime.Value.TotalHours):00}:{item.StartTime.Value.Minutes:00}:{item.StartTime.Value.Seconds:00}" : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.WorkingDaysResource);
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OptimumStartTimeResource.ToString());
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.BriefingDurationResource);
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DebriefingDurationResource);
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LunchTimeResource);
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LunchDurationResource);
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OverTimeHours.ToString());
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OverTimeCost);
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.VehicleCapacity);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity2Resource);
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity3Resource);
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity4Resource);
                    row.GetCell(31, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity5Resource);
                    row.GetCell(32, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity6Resource);
                    row.GetCell(33, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity7Resource);
                    row.GetCell(34, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Capacity8Resource);
                    row.GetCell(35, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.SpeedAdjustmentResource);
                    row.GetCell(36, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PreferMajorRoads.ToString());
                    row.GetCell(37, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.HourlyCostResource);
                    row.GetCell(38, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.FixedCostPerVisitResource);
                    row.GetCell(39, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.FixedCostOfUserRsource);
                    row.GetCell(40, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.NonUsePenalty);
                    row.GetCell(41, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PayWholeDay.ToString());
                    row.GetCell(42, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DistanceCostResource);
                    row.GetCell(43, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DistanceCost2Resource);
                    row.GetCell(44, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DistanceCostThreshold2Resource);
                    row.GetCell(45, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DistanceCost3Resource);
                    row.GetCell(46, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DistanceCostThreshold3Resource);
                    row.GetCell(47, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OvernightDrivingThresholdResource);
                    row.GetCell(48, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.MaxNightsOutPerJourneyResource);
                    row.GetCell(49, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.OvernightCostResource);
                    row.GetCell(50, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LegalMaxDrivingResource);
                    row.GetCell(51, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LegalMinRestDurationResource);
                    row.GetCell(52, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LegalMaxDailyDrivingResource);
                    row.GetCell(53, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.LegalNightRestDurationResource);
                    row.GetCell(54, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData1);
                    row.GetCell(55, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData2);
                    row.GetCell(56, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData3);
                    row.GetCell(57, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData4);
                    row.GetCell(58, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData5);
                    row.GetCell(59, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData6);
                }
            }

            //Stops
            {
                // The stop block needs a "stop" sheet in the template and also starts writing at
                // row 1.
                var sheet = hssfwb.GetSheet("stop");

                //Data
                var row_no = 0;
                foreach (var item in _sheets.Stop.Stops)
                {
                    ++row_no;
                    IRow row = sheet.CreateRow(row_no);
                    // The stop row follows the same conventions: Active is upper-case text,
                    // CreatedAt uses culture-dependent text, and the other fields are written
                    // directly to their fixed column indexes 0 to 50.
                    row.GetCell(0, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Active.ToString().ToUpper());
                    row.GetCell(1, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.City);
                    row.GetCell(2, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Comment);
                    row.GetCell(3, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CreatedAt.ToString());
                    row.GetCell(4, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Latitude);
                    row.GetCell(5, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Longitude);
                    row.GetCell(6, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Name);
                    row.GetCell(7, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.SourceType);
                    row.GetCell(8, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.SplitDeiveryFactor);
                    row.GetCell(9, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.StateID);
                    row.GetCell(10, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Street);
                    row.GetCell(11, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.ZipCode);
                    row.GetCell(12, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TypeStops.ToString());
                    row.GetCell(13, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CustomerRevenue);
                    row.GetCell(14, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CharacteristicsStops);
                    row.GetCell(15, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.AllCharacteristicsStops.ToString());
                    row.GetCell(16, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.ExcludeResourcesStops);
                    row.GetCell(17, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.ServiceSide);
                    // FixedVisitDuration and the three time-window pairs below use the
                    // hour:minute:second text format. Hours can go past 24, and a null duration
                    // becomes an empty string.
                    row.GetCell(18, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.FixedVisitDuration.HasValue ? $"{Math.Floor(item.FixedVisitDuration.Value.TotalHours):00}:{item.FixedVisitDuration.Value.Minutes:00}:{item.FixedVisitDuration.Value.Seconds:00}" : "");
                    row.GetCell(19, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UnloadingDurationPerUnit);
                    row.GetCell(20, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PunctualityStops);
                    row.GetCell(21, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.WholeVisitInTimeWindowStops.ToString());
                    row.GetCell(22, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.DelayPenaltyPerHourStops);
                    row.GetCell(23, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.FrequencyStops);
                    row.GetCell(24, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PossibleVisitDays1);
                    row.GetCell(25, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw1Start.HasValue ? $"{Math.Floor(item.TimeWdw1Start.Value.TotalHours):00}:{item.TimeWdw1Start.Value.Minutes:00}:{item.TimeWdw1Start.Value.Seconds:00}" : "");
                    row.GetCell(26, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw1End.HasValue ? $"{Math.Floor(item.TimeWdw1End.Value.TotalHours):00}:{item.TimeWdw1End.Value.Minutes:00}:{item.TimeWdw1End.Value.Seconds:00}" : "");
                    row.GetCell(27, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PossibleVisitDays2Stops);
                    row.GetCell(28, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw2StartStops.HasValue ? $"{Math.Floor(item.TimeWdw2StartStops.Value.TotalHours):00}:{item.TimeWdw2StartStops.Value.Minutes:00}:{item.TimeWdw2StartStops.Value.Seconds:00}" : "");
                    row.GetCell(29, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw2EndStops.HasValue ? $"{Math.Floor(item.TimeWdw2EndStops.Value.TotalHours):00}:{item.TimeWdw2EndStops.Value.Minutes:00}:{item.TimeWdw2EndStops.Value.Seconds:00}" : "");
                    row.GetCell(30, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.PossibleVisitDays3Stops);
                    row.GetCell(31, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw3StartStops.HasValue ? $"{Math.Floor(item.TimeWdw3StartStops.Value.TotalHours):00}:{item.TimeWdw3StartStops.Value.Minutes:00}:{item.TimeWdw3StartStops.Value.Seconds:00}" : "");
                    row.GetCell(32, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.TimeWdw3EndStops.HasValue ? $"{Math.Floor(item.TimeWdw3EndStops.Value.TotalHours):00}:{item.TimeWdw3EndStops.Value.Minutes:00}:{item.TimeWdw3EndStops.Value.Seconds:00}" : "");
                    row.GetCell(33, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.MinPartialDurationStops);
                    row.GetCell(34, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.MinDurationStops);
                    // Quantity is the only stop field that is reformatted rather than copied as it
                    // is. It is parsed into a decimal here so the value can be rounded.
                    var qty = default(decimal);
                    // The TryParse result is not checked. Text that cannot be parsed, or a null
                    // Quantity, leaves qty at zero. Parsing uses the current culture, so the
                    // decimal separator it accepts depends on the machine's settings.
                    Decimal.TryParse(item.Quantity, out qty);
                    // Decimal.Round uses banker's rounding by default, so a midpoint goes to the
                    // even digit. For example, 1.2345 becomes 1.234 and 1.2355 becomes 1.236.
                    qty = Decimal.Round(qty, 3);
                    // The "######.###" pattern drops trailing zeros and drops the decimal point
                    // when there is no fraction. For example, 12.3 gives "12.3" and 5 gives "5".
                    // Zero has no significant digits under this pattern, so an unparsed or zero
                    // quantity produces no digits in the cell.
                    row.GetCell(35, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(qty.ToString("######.###"));
                    // Quantity2 and the Quantity3Stops to Quantity8Stops values are written as
                    // they are, without the parsing and rounding applied to the first quantity.
                    row.GetCell(36, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity2);
                    row.GetCell(37, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity3Stops);
                    row.GetCell(38, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity4Stops);
                    row.GetCell(39, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity5Stops);
                    row.GetCell(40, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity6Stops);
                    row.GetCell(41, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity7Stops);
                    row.GetCell(42, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.Quantity8Stops);
                    row.GetCell(43, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.CourierCostStops);
                    row.GetCell(44, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.AssignResources);
                    row.GetCell(45, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData1);
                    row.GetCell(46, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData2);
                    row.GetCell(47, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData3);
                    row.GetCell(48, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData4);
                    row.GetCell(49, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData5);
                    row.GetCell(50, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(item.UserData6);
                }
            }

            // Serialisation happens only after all three sheets are filled. Any row added later
            // would not appear in the returned bytes.
            using (var memoryStream = new MemoryStream())
            {
                // Write emits the whole workbook in .xls format, including the template sheets and
                // rows this method did not touch.
                hssfwb.Write(memoryStream);
                // ToArray copies the stream's written contents into a new array. The result is
                // still valid after the using block disposes the stream.
                return memoryStream.ToArray();
            }
        }
    }
}
