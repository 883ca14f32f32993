/*
 * Checks odometer and engine-hour readings for a truck or a container against the readings
 * recorded before and after a reference time, and against per-day usage limits. Each constructor
 * resets the fields, stores the readings and dates it is given, and asks the asset-transfer helper
 * for a period (date, odometer and hour bounds plus a validity flag) for the logged-in company. It
 * then opens the company database through Initialize. The Get...DataView methods query RM05, ME01
 * and RO01 rows, settle on one day, mark outlying readings and return a one-row view; the
 * Get...OdomAndHours wrappers turn that row into a Telemetry clamped to the period bounds. The
 * Validate overloads compare the entered readings with those results through message-dialog
 * prompts, while the validatedailylimits methods read a history view and compare usage over
 * elapsed days with limits held on User.
 */
using System;
using System.Linq;
using MelveZo;
using TxObjects;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using System.Data;

namespace TxObjects
{
    /// <summary>
    /// One instance holds one set of readings; the transfer period, Period_Valid and the database
    /// connection are worked out only in the constructors, so later property changes do not
    /// recompute them.
    /// </summary>
    public class TxTelemetry
    {
        /// <summary>
        /// A value of -1 means no reading was supplied; the odometer checks in Validate run only
        /// when odometer entry is required or when either of odom1 and odom2 differs from -1.
        /// </summary>
        private int odom1;
        private int odom2;
        /// <summary>
        /// Also starts at -1; Validate(Control) skips the hour checks while it is -1, whereas the
        /// other two overloads compare it against 0.
        /// </summary>
        private decimal engineHours;
        /// <summary>
        /// Reference time for every lookup: "last" readings come from before it and "next" readings
        /// from after it, and the six-argument constructor also chooses the transfer period by it.
        /// </summary>
        private DateTime date1;
        private DateTime date2;
        private int truck;
        /// <summary>
        /// Set only by the nine-argument constructor, where it is the date used to choose the
        /// transfer period; the queries themselves use date1.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// route and seq1 stay at -1 unless the nine-argument constructor sets them; a route above
        /// -1 adds an exclusion clause to the RM05 part of the last and next odometer queries.
        /// </summary>
        private int route;
        private decimal seq1;
        /// <summary>
        /// Created by Initialize as the last step of every constructor; every query in this class
        /// runs through it, so no method here works on an instance before a constructor has
        /// finished.
        /// </summary>
        private Database db;
        /// <summary>
        /// Set to true only by the single-odometer constructor; GetOdomDesc then labels the reading
        /// "Odometer" instead of "Start Odometer" or "End Odometer".
        /// </summary>
        private bool oneOdom;
        /// <summary>
        /// Set to true by the Validate overloads when the third character of the company type is
        /// "1" and never set back to false, so it stays true for later calls on the same instance.
        /// When true, the first warning in a check becomes a Yes/No question; when false that
        /// question is skipped and treated as a No.
        /// </summary>
        private bool MI;
        private string container;
        /// <summary>
        /// Holds the Telemetry from the most recent completed GetLastOdomAndHours call so
        /// GetLastOdomAndHoursNoDB can hand it back without another query.
        /// </summary>
        private Telemetry lastValues;

        /// <summary>
        /// Used for every asset-transfer question: whether the company uses transfers, the truck's
        /// transfer periods, the bounds of the period covering a date, and the last readings when
        /// the period is not valid.
        /// </summary>
        private TxAssetTransfer at;
        /// <summary>
        /// The Period_ fields bound the data: Start and End limit the dates in the SQL, StartOdom
        /// and StartHour act as floors for last readings, EndOdom and EndHour as ceilings for next
        /// readings. Period_Valid false means the asset was not with the logged-in company on the
        /// chosen date.
        /// </summary>
        private DateTime Period_Start;
        private int Period_StartOdom;
        private int Period_StartHour;
        private DateTime Period_End;
        private int Period_EndOdom;
        private int Period_EndHour;
        private bool Period_Valid;

        #region Public Setter/Getter
        /// <summary>
        /// Odom1, Odom2 and EngineHours can only be written, which lets a caller load readings
        /// after construction for Validate(bool, bool) to check.
        /// </summary>
        public int Odom1
        {
            set { odom1 = value; }
        }
        public int Odom2
        {
            set { odom2 = value; }
        }
        public decimal EngineHours
        {
            set { engineHours = value; }
        }
        /// <summary>
        /// Changing Date1 moves the reference time of the queries, but the transfer period and
        /// Period_Valid keep the values the constructor derived from the original date.
        /// </summary>
        public DateTime Date1
        {
            get { return date1; }
            set { date1 = value; }
        }
        public DateTime Date2
        {
            get { return date2; }
            set { date2 = value; }
        }
        public int Truck
        {
            get { return truck; }
            set { truck = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets every field to its "unset" value and the wide default period without asking about
        /// transfers, so Period_Valid stays true; the database is still opened.
        /// </summary>
        public TxTelemetry()
        {
            odom1 = -1;
            odom2 = -1;
            engineHours = -1.00M;
            date1 = DateTime.MinValue;
            date2 = DateTime.MinValue;
            date = DateTime.MinValue;
            route = -1;
            seq1 = -1.00M;
            container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            // Default bounds used when no transfer period is fetched: the floors of -1 leave last
            // readings unchanged unless they are missing, and GetNextHoursForContainer treats an
            // hour ceiling of 10000000 as no end limit.
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;

            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;
            //setup
            Initialize();
        }

        /// <summary>
        /// For a truck and a date with no readings yet: both odometers stay at -1 and both dates
        /// take the given date.
        /// </summary>
        public TxTelemetry(int truck, DateTime date)
        {
            odom1 = -1;
            odom2 = -1;
            engineHours = -1.00M;
            date1 = DateTime.MinValue;
            date2 = DateTime.MinValue;
            this.date = DateTime.MinValue;
            route = -1;
            seq1 = -1.00M;
            container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;

            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;

            this.truck = truck;
            date1 = date;
            date2 = date;
            odom1 = -1;
            odom2 = -1;

            // Runs only for companies that use asset transfers. With exactly one transfer period
            // for the truck, or several with the date inside the initial one, the default bounds
            // stay and the period is valid. Otherwise GetPeriodInfo fills the six bounds by ref,
            // and a false return makes Period_Valid false so every Validate overload refuses. A
            // count of zero falls through to GetPeriodInfo.
            if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                if ((at.GetTransferPeriod(truck, "").Count == 1) || ((at.GetTransferPeriod(truck, "").Count > 1) && at.InInitialPeriod(truck, "", date)))
                {
                    Period_Valid = true;
                }
                else if (!at.GetPeriodInfo(truck, "", date, User.strLoggedInCompanyCode, ref Period_Start, ref Period_End, ref Period_StartOdom, ref Period_EndOdom, ref Period_StartHour, ref Period_EndHour))
                {
                    Period_Valid = false;
                }
            }

            //setup
            Initialize();
        }

        /// <summary>
        /// For a single odometer reading: start and end both take it, so the start-above-end and
        /// range checks in Validate pass unless the Odom1 or Odom2 setters later change them, and
        /// oneOdom switches the prompt labels.
        /// </summary>
        public TxTelemetry(int truck, int odom, decimal engineHours, DateTime date)
        {
            odom1 = -1;
            odom2 = -1;
            this.engineHours = -1.00M;
            date1 = DateTime.MinValue;
            date2 = DateTime.MinValue;
            this.date = DateTime.MinValue;
            route = -1;
            seq1 = -1.00M;
            container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;

            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;

            oneOdom = true;
            this.truck = truck;
            odom1 = odom;
            odom2 = odom;
            this.engineHours = engineHours;
            date1 = date;
            date2 = date;

            // Same transfer-period choice as the truck and date constructor, keyed on this truck
            // and the given date.
            if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                if ((at.GetTransferPeriod(truck, "").Count == 1) || ((at.GetTransferPeriod(truck, "").Count > 1) && at.InInitialPeriod(truck, "", date)))
                {
                    Period_Valid = true;
                }
                else if (!at.GetPeriodInfo(truck, "", date, User.strLoggedInCompanyCode, ref Period_Start, ref Period_End, ref Period_StartOdom, ref Period_EndOdom, ref Period_StartHour, ref Period_EndHour))
                {
                    Period_Valid = false;
                }
            }

            //setup
            Initialize();
        }

        /// <summary>
        /// For a container: truck keeps its field default of 0, so the container hour lookups and
        /// Validate(Control) are the paths that apply; the container code feeds the ci01-based
        /// queries.
        /// </summary>
        public TxTelemetry(string container, decimal engineHours, DateTime date)
        {
            odom1 = -1;
            odom2 = -1;
            this.engineHours = -1.00M;
            date1 = DateTime.MinValue;
            date2 = DateTime.MinValue;
            this.date = DateTime.MinValue;
            route = -1;
            seq1 = -1.00M;
            this.container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;
            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;

            this.container = container;
            this.engineHours = engineHours;
            date1 = date;
            date2 = date;

            // The first two tests pass the truck field, still 0 here, while GetPeriodInfo receives
            // 0 with the container code, so any bounds it fills come from the container's transfer
            // record.
            if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                if ((at.GetTransferPeriod(truck, "").Count == 1) || ((at.GetTransferPeriod(truck, "").Count > 1) && at.InInitialPeriod(truck, "", date)))
                {
                    Period_Valid = true;
                }
                else if (!at.GetPeriodInfo(0, container, date, User.strLoggedInCompanyCode, ref Period_Start, ref Period_End, ref Period_StartOdom, ref Period_EndOdom, ref Period_StartHour, ref Period_EndHour))
                {
                    Period_Valid = false;
                }
            }

            //setup
            Initialize();
        }

        /// <summary>
        /// For separate start and end odometers with their own dates; oneOdom is false and the
        /// transfer period is chosen by date1.
        /// </summary>
        public TxTelemetry(int truck, int odom1, int odom2, decimal engineHours, DateTime date1, DateTime date2)
        {
            this.odom1 = -1;
            this.odom2 = -1;
            this.engineHours = -1.00M;
            this.date1 = DateTime.MinValue;
            this.date2 = DateTime.MinValue;
            date = DateTime.MinValue;
            route = -1;
            seq1 = -1.00M;
            container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;

            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;

            oneOdom = false;
            this.truck = truck;
            this.odom1 = odom1;
            this.odom2 = odom2;
            this.engineHours = engineHours;
            this.date1 = date1;
            this.date2 = date2;

            if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                if ((at.GetTransferPeriod(truck, "").Count == 1) || ((at.GetTransferPeriod(truck, "").Count > 1) && at.InInitialPeriod(truck, "", date1)))
                {
                    Period_Valid = true;
                }
                else if (!at.GetPeriodInfo(truck, "", date1, User.strLoggedInCompanyCode, ref Period_Start, ref Period_End, ref Period_StartOdom, ref Period_EndOdom, ref Period_StartHour, ref Period_EndHour))
                {
                    Period_Valid = false;
                }
            }
            //setup
            Initialize();
        }

        /// <summary>
        /// Adds the route date, route and seq1 to the start and end readings; the period is chosen
        /// by the route date rather than date1, and the route makes the last and next queries drop
        /// matching RM05 rows.
        /// </summary>
        public TxTelemetry(int truck, int odom1, int odom2, decimal engineHours, DateTime date1, DateTime date2, DateTime date, int route, decimal seq1)
        {
            this.odom1 = -1;
            this.odom2 = -1;
            this.engineHours = -1.00M;
            this.date1 = DateTime.MinValue;
            this.date2 = DateTime.MinValue;
            this.date = DateTime.MinValue;
            this.route = -1;
            this.seq1 = -1.00M;
            container = "";
            lastValues = new Telemetry();

            // taking asset transfer into account.
            at = new TxAssetTransfer();
            Period_Start = new DateTime(1900, 1, 1);
            Period_StartOdom = -1;
            Period_StartHour = -1;

            Period_End = new DateTime(2079, 6, 6);
            Period_EndOdom = 10000000;
            Period_EndHour = 10000000;

            Period_Valid = true;

            oneOdom = false;
            this.truck = truck;
            this.odom1 = odom1;
            this.odom2 = odom2;
            this.engineHours = engineHours;
            this.date1 = date1;
            this.date2 = date2;
            this.date = date;
            this.route = route;
            this.seq1 = seq1;

            if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                if ((at.GetTransferPeriod(truck, "").Count == 1) || ((at.GetTransferPeriod(truck, "").Count > 1) && at.InInitialPeriod(truck, "", date)))
                {
                    Period_Valid = true;
                }
                else if (!at.GetPeriodInfo(truck, "", date, User.strLoggedInCompanyCode, ref Period_Start, ref Period_End, ref Period_StartOdom, ref Period_EndOdom, ref Period_StartHour, ref Period_EndHour))
                {
                    Period_Valid = false;
                }
            }
            //setup
            Initialize();
        }
        #endregion

        #region Public Subroutines
        #region ODOM/HOURS
        /// <summary>
        /// When the period is invalid for a transferring company the result comes from the transfer
        /// helper. Otherwise the single row from GetLastOdomAndHoursDataView is read, a null or -1
        /// value is replaced by the period floor, and any reading below the floor is raised to it.
        /// Example: a stored 120500 with Period_StartOdom 130000 gives 130000; with the default
        /// floor of -1 a missing reading gives -1, which Validate reads as "no last reading".
        /// </summary>
        public Telemetry GetLastOdomAndHours(bool includeTodaysdata = false)
        {
            // taking asset transfer into account, so that values are within the period
            if (!Period_Valid)
            {
                if (at.IsTransferrableComp(User.strLoggedInCompanyCode))
                    return at.GetLastOdomAndHours(truck);
            }
            Telemetry ret = new Telemetry();
            // Cleared before the lookup and replaced by the result at the end; the early return
            // above leaves the previous cache in place.
            lastValues = new Telemetry();

            DataView dv = GetLastOdomAndHoursDataView(includeTodaysdata);
            if (dv != null && dv.Count > 0)
            {
                // The -1 tested here is the placeholder row's value, so "nothing found" and a
                // stored null both fall back to Period_StartOdom.
                if (dv[0]["ODOM"] != DBNull.Value && Convert.ToInt32(dv[0]["ODOM"]) != -1) // taking asset transfer into account
                    ret.Odom = Convert.ToInt32(dv[0]["ODOM"]) > Period_StartOdom ? Convert.ToInt32(dv[0]["ODOM"]) : Period_StartOdom;
                else
                    ret.Odom = Period_StartOdom;

                // Same floor rule for hours; the integer Period_StartHour is widened to decimal
                // for the comparison and the result.
                if (dv[0]["HOURS"] != DBNull.Value && Convert.ToDecimal(dv[0]["HOURS"]) != -1) // taking asset transfer into account
                    ret.EngineHours = Convert.ToDecimal(dv[0]["HOURS"]) > Period_StartHour ? Convert.ToDecimal(dv[0]["HOURS"]) : Period_StartHour;
                else
                    ret.EngineHours = Period_StartHour;

                // Rollover counts come from tr01 through the query and default to 0 when null;
                // DataRow lookup by name is case-insensitive, so "ODOMRO" finds the odomRO alias.
                if (dv[0]["ODOMRO"] != DBNull.Value)
                    ret.OdomRollover = Convert.ToInt32(dv[0]["ODOMRO"]);
                else
                    ret.OdomRollover = 0;
                if (dv[0]["HOURRO"] != DBNull.Value)
                    ret.HoursRollover = Convert.ToInt32(dv[0]["HOURRO"]);
                else
                    ret.HoursRollover = 0;
            }
            else
            {
                // Reached only when the view is null or empty; with the default bounds both values
                // come back as -1.
                ret.Odom = Period_StartOdom;
                ret.EngineHours = Period_StartHour;
                ret.OdomRollover = 0;
                ret.HoursRollover = 0;
            }
            lastValues = ret;
            return ret;
        }

        /// <summary>
        /// Makes no query; before any GetLastOdomAndHours call it returns the empty Telemetry
        /// created in the constructor.
        /// </summary>
        public Telemetry GetLastOdomAndHoursNoDB()
        {
            return lastValues;
        }

        /// <summary>
        /// Container counterpart of GetLastOdomAndHours for hours only. Unlike the truck version it
        /// does not consult the transfer helper when the period is invalid, and it reports a
        /// missing reading as 0 rather than -1.
        /// </summary>
        public Telemetry GetLastHoursForContainer()
        {
            Telemetry ret = new Telemetry();

            DataView dv = GetLastHoursDataView();
            if (dv != null && dv.Count > 0)
            {
                if (dv[0]["HOURS"] != DBNull.Value)
                {
                    if (dv[0]["HOURS"] != DBNull.Value) // taking asset transfer into account
                        ret.EngineHours = Convert.ToDecimal(dv[0]["HOURS"]) > Period_StartHour ? Convert.ToDecimal(dv[0]["HOURS"]) : Period_StartHour;
                    else
                        ret.EngineHours = Period_StartHour;
                    // The placeholder row of GetLastHoursDataView carries -1.00, and with the
                    // default floor of -1 the clamp keeps it; that "nothing found" value is
                    // reported as 0 hours. With a floor of 500 the same row would give 500.
                    if (ret.EngineHours == -1)
                    {
                        ret.EngineHours = 0;
                    }
                }
                else
                {
                    // A null hours value takes the floor directly, so here a floor of -1 is
                    // returned as -1 and not turned into 0.
                    ret.EngineHours = Period_StartHour; // taking asset transfer into account
                }
            }
            else
                ret.EngineHours = 0;

            return ret;
        }

        /// <summary>
        /// Mirror of GetLastOdomAndHours using ceilings: readings above Period_EndOdom or
        /// Period_EndHour are cut down to them, and a missing or -1 value becomes the ceiling.
        /// Example: a next reading of 250000 with Period_EndOdom 240000 gives 240000; with no later
        /// record and default bounds the placeholder -1 becomes 10000000. callIssues receives lines
        /// from the DataView method when no reading of the day passes its outlier check.
        /// </summary>
        public Telemetry GetNextOdomAndHours(ref string callIssues)
        {
            DataView dv = GetNextOdomAndHoursDataView(ref callIssues);

            Telemetry ret = new Telemetry();
            if (dv != null && dv.Count > 0)
            {
                if (dv[0]["ODOM"] != DBNull.Value && Convert.ToInt32(dv[0]["ODOM"]) != -1) // taking asset transfer into account
                    ret.Odom = Convert.ToInt32(dv[0]["ODOM"]) < Period_EndOdom ? Convert.ToInt32(dv[0]["ODOM"]) : Period_EndOdom;
                else
                    ret.Odom = Period_EndOdom;

                if (dv[0]["HOURS"] != DBNull.Value && Convert.ToDecimal(dv[0]["HOURS"]) != -1) // taking asset transfer into account
                    ret.EngineHours = Convert.ToDecimal(dv[0]["HOURS"]) < Period_EndHour ? Convert.ToDecimal(dv[0]["HOURS"]) : Period_EndHour;
                else
                    ret.EngineHours = Period_EndHour;

                if (dv[0]["ODOMRO"] != DBNull.Value)
                    ret.OdomRollover = Convert.ToInt32(dv[0]["ODOMRO"]);
                else
                    ret.OdomRollover = 0;
                if (dv[0]["HOURRO"] != DBNull.Value)
                    ret.HoursRollover = Convert.ToInt32(dv[0]["HOURRO"]);
                else
                    ret.HoursRollover = 0;
            }
            else
            {
                // Only when the view itself is null or empty; the DataView method normally returns
                // its placeholder row, so the usual "nothing found" result is the ceiling rather
                // than -1.
                ret.Odom = -1;
                ret.EngineHours = -1;
                ret.OdomRollover = 0;
                ret.HoursRollover = 0;
            }
            return ret;
        }

        /// <summary>
        /// The label goes into the Validate messages; start is ignored when the instance was built
        /// for a single reading.
        /// </summary>
        public string GetOdomDesc(bool start)
        {
            string ret = "";
            if (oneOdom)
            {
                ret = "Odometer";
            }
            else if (start)
            {
                ret = "Start Odometer";
            }
            else
            {
                ret = "End Odometer";
            }
            return ret;
        }
        #endregion

        #region Get DataView
        /// <summary>
        /// Returns one row with columns ODOM, HOURS, DATE, TABLE, odomRO and hourRO describing the
        /// last day with readings before date1. includeTodaysdata turns the strict "before date1"
        /// tests into "at or before".
        /// </summary>
        public DataView GetLastOdomAndHoursDataView(bool includeTodaysdata = false)
        {
            DataView ret = new DataView();
            // Same delegation as GetLastOdomAndHours, so callers of either get the transfer
            // helper's values for an invalid period.
            if (!Period_Valid && at.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                return at.GetLastOdomAndHoursDataView(truck);
            }
            // the asset transfer period (Period_Start to Period_End) is taken into account
            try
            {
                {
                    // One-row shell whose -1 values mean "no reading"; the code below either
                    // replaces its row or overwrites its fields, and it is returned unchanged when
                    // the query finds nothing.
                    ret = db.GetDataView("SELECT -1 as ODOM, -1.00 as HOURS, cast(null as smalldatetime) as [DATE], '' as [TABLE], 0 as odomRO, 0 as hourRO", "X");

                    // Window for the query: readings before date1 (or at it with
                    // includeTodaysdata), later than one year before date1, and on or inside the
                    // period dates. date1 is written with a 12-hour clock and AM/PM. When route is
                    // above -1 an RM05 row is kept only if its route, date and seq1 all differ
                    // from the current ones.
                    string sql = @"declare @date1 as smalldatetime set @date1 = '" + date1.ToString("MM/dd/yyyy hh:mm tt") + @"' 
                            declare @date2 as smalldatetime set @date2 = '" + date1.AddYears(-1).ToString("MM/dd/yyyy hh:mm tt") + @"' 
                            declare @truck as int set @truck = " + truck.ToString() + @"
                            declare @seq as decimal(18,2) set @seq = " + seq1 + @"
                            declare @rout as int set @rout = " + route + @"
                            declare @pstart as smalldatetime set @pstart = '" + Period_Start.ToShortDateString() + @"' 
                            declare @pend as smalldatetime set @pend = '" + Period_End.ToShortDateString() + @"' 

                            select x.*, isnull(tr01_odomro,0) as odomRO, isnull(tr01_hourRO,0) as hourRO, " +
                                            @"cast(0 as bit) as ignoreOdom, cast(0 as bit) as ignoreHours, " +
                                            @"cast(0 as bit) as beenChecked from
                            (
                                select ISNULL(RM05_ODM2,0) AS ODOM, ISNULL(RM05_ENDHOUR,0) AS [HOURS], RM05_TIM2 AS [DATE], 'RM05' AS [TABLE]
                                from rm05 
                                where rm05_tim2 " + (includeTodaysdata ? "<=" : "<") + @" @date1 and RM05_TRUK = @truck and rm05_date>=@pstart and rm05_date<=@pend and rm05_date > @date2 " +
                                        (route > -1 ? "  and (RM05_ROUT <> @rout and RM05_DATE <> @date1 and rm05_seq1 <>  @seq) " : "") + @"
                                UNION
                                SELECT ISNULL(ME01_ENDODOM,0) AS ODOM, ISNULL(ME01_ENDHOUR,0) AS [HOURS], ME01_DATE AS [DATE], 'ME01' AS [TABLE]
                                FROM ME01
                                inner join tr01 on tr01_numb=@truck and tr01_mi=1
                                WHERE ME01_DATE " + (includeTodaysdata ? "<=" : "<") + @" @date1 AND ME01_TRUK = @truck and me01_date > @date2 and ME01_DATE>=@pstart and ME01_DATE<=@pend 
                                UNION
                                SELECT ISNULL(RO01_ODOM,0) AS ODOM, ISNULL(RO01_HOUR,0) AS [HOURS], RO01_SDTE AS [DATE], 'RO01' AS [TABLE]
                                FROM RO01
                                inner join tr01 on tr01_numb=@truck and tr01_mi=1
                                WHERE RO01_SDTE " + (includeTodaysdata ? "<=" : "<") + @" @date1 AND RO01_TRUK = @truck and RO01_SDTE>=@pstart and RO01_SDTE<=@pend and not (ro01_odom is null and ro01_hour is null) and RO01_VDATE is null and ro01_sdte > @date2
                            )x
                            inner join tr01 on tr01_numb = @truck
                            ORDER BY [DATE] DESC";

                    // RM05 rows always count, while ME01 and RO01 rows count only when the truck
                    // has tr01_mi = 1 through their inner join; RO01 rows that are voided or lack
                    // both readings are dropped. ISNULL makes missing readings 0, tr01 supplies
                    // rollovers, and newest-first order makes dv[0] the latest reading.
                    DataView dv = db.GetDataView(sql, "LASTVALUES");
                    if (dv != null && dv.Count > 0)
                    {
                        // dt is the latest reading's day at midnight; the filter covers that whole
                        // day from 12:00 AM to 11:59 PM and keeps rows with a positive odometer. A
                        // latest row at 4:15 PM therefore selects every reading from that calendar
                        // day.
                        DateTime tmpDate = Convert.ToDateTime(dv[0]["DATE"]);
                        DateTime dt = Convert.ToDateTime(tmpDate.ToShortDateString());
                        dv.RowFilter = "DATE>='" + dt.ToShortDateString() + " 12:00 AM' AND DATE<='" + dt.ToShortDateString() + " 11:59 PM' AND ODOM>0";
                        // None of that day's rows has a positive odometer (for instance hours-only
                        // entries turned into 0 by ISNULL): the filter is cleared and the newest
                        // row is copied whole as the result, zero odometer included.
                        if (dv.Count == 0)
                        {
                            ret.Table.Clear();
                            dv.RowFilter = "";
                            ret.Table.ImportRow(dv[0].Row);
                        }
                        else
                        {
                            //mark if below value
                            dv.Sort = "ODOM DESC";
                            int lastValue = 0;
                            foreach (DataRowView row in dv)
                            {
                                if (lastValue > 0 && Convert.ToInt32(row["ODOM"]) > 0 && (lastValue - Convert.ToInt32(row["ODOM"])) >= 10000)
                                {
                                    row["IGNOREODOM"] = true;
                                }
                                if (Convert.ToInt32(row["ODOM"]) > 0)
                                    lastValue = Convert.ToInt32(row["ODOM"]);
                            }
                            // Same pass for hours with a gap of 1000; values are rounded to whole
                            // numbers by Convert.ToInt32 before comparing, and the ODOM>0 filter
                            // still applies, so rows with a zero odometer take no part here.
                            dv.Sort = "HOURS DESC";
                            lastValue = 0;
                            foreach (DataRowView row in dv)
                            {
                                if (lastValue > 0 && Convert.ToInt32(row["HOURS"]) > 0 && (lastValue - Convert.ToInt32(row["HOURS"])) >= 1000)
                                {
                                    row["IGNOREHOURS"] = true;
                                }
                                if (Convert.ToInt32(row["HOURS"]) > 0)
                                    lastValue = Convert.ToInt32(row["HOURS"]);
                            }

                            //get the max from the day
                            dv.RowFilter = "DATE>='" + dt.ToShortDateString() + " 12:00 AM' AND DATE<='" + dt.ToShortDateString() + " 11:59 PM'" + " AND IGNOREODOM=0";
                            // The new filter drops the ODOM>0 condition and keeps unmarked rows,
                            // so the highest surviving odometer of the day is taken; the date
                            // written is midnight of that day, not the reading's own time.
                            dv.Sort = "ODOM DESC";
                            if (dv.Count > 0)
                            {
                                ret[0]["DATE"] = dt;

                                ret[0]["HOURRO"] = dv[0]["HOURRO"];
                                ret[0]["ODOMRO"] = dv[0]["ODOMRO"];
                                ret[0]["ODOM"] = dv[0]["ODOM"];
                                // Hours are picked separately as the highest unmarked value of the
                                // day, so they may come from a different row than the odometer.
                                dv.RowFilter = "DATE>='" + dt.ToShortDateString() + " 12:00 AM' AND DATE<='" + dt.ToShortDateString() + " 11:59 PM'" + " AND IGNOREHOURS=0";
                                dv.Sort = "HOURS DESC";
                                if (ret.Count > 0)
                                {
                                    ret[0]["HOURS"] = dv[0]["HOURS"];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog and whatever ret held at that moment is returned:
                // the placeholder, a partly filled row, or the empty view created at the top if
                // the placeholder query itself failed.
                TxMessageDialog.Show(ex.ToString());
            }
            return (ret);
        }

        /// <summary>
        /// Returns one row describing the first day with readings after date1, with the same
        /// columns as the last-values view. calls gains text describing up to two later records
        /// when no reading of that day passes the outlier check.
        /// </summary>
        public DataView GetNextOdomAndHoursDataView(ref string calls)
        {
            DateTime tmpDate;
            // Placeholder row as in the last-values method; there is no try/catch here, so query
            // errors reach the caller.
            DataView ret = db.GetDataView("SELECT -1 as ODOM, -1.00 as HOURS, cast(null as smalldatetime) as [DATE], '' as [TABLE], 0 as odomRO, 0 as hourRO", "X");

            // the asset transfer period (Period_Start to Period_End) is taken into account
            string sql = @" declare @date1 as smalldatetime set @date1 = '" + date1.ToString("MM/dd/yyyy hh:mm tt") + @"' 
                                declare @truck as int set @truck = " + truck.ToString() + @"
                                declare @seq as decimal(18,2) set @seq = " + seq1 + @"
                                declare @rout as int set @rout = " + route + @"
                                declare @pstart as smalldatetime set @pstart = '" + Period_Start.ToShortDateString() + @"' 
                                declare @pend as smalldatetime set @pend = '" + Period_End.ToShortDateString() + @"' 

                            select x.*, isnull(tr01_odomro,0) as odomRO, isnull(tr01_hourRO,0) as hourRO, cast(0 as bit) as ignoreOdom, cast(0 as bit) as ignoreHours, tr01_ouom from
                            (
                                select ISNULL(RM05_ODM2,0) AS ODOM, ISNULL(RM05_ENDHOUR,0) AS [HOURS], RM05_TIM2 AS [DATE], 'RM05' AS [TABLE]
                                from rm05 
                                where RM05_TIM2 > @date1 and RM05_TRUK = @truck and rm05_date>=@pstart and rm05_date<=@pend " + 
                                        (route > -1 ? "  and (RM05_ROUT <> @rout and RM05_DATE <> @date1 and rm05_seq1 <>  @seq) " : "") + @"
                                UNION
                                SELECT ISNULL(ME01_ENDODOM,0) AS ODOM, ISNULL(ME01_ENDHOUR,0) AS [HOURS], ME01_DATE AS [DATE], 'ME01' AS [TABLE]
                                FROM ME01
                                inner join tr01 on tr01_numb=@truck and tr01_mi=1
                                WHERE ME01_DATE > @date1 AND ME01_TRUK = @truck and ME01_DATE>=@pstart and ME01_DATE<=@pend 
                                UNION
                                SELECT ISNULL(RO01_ODOM,0) AS ODOM, ISNULL(RO01_HOUR,0) AS [HOURS], RO01_SDTE AS [DATE], 'RO01' AS [TABLE] 
                                FROM RO01
                                inner join tr01 on tr01_numb=@truck and tr01_mi=1
                                WHERE RO01_SDTE > @date1 AND RO01_TRUK = @truck and RO01_SDTE>=@pstart and RO01_SDTE<=@pend and not (ro01_odom is null and ro01_hour is null) and RO01_VDATE is null
                            )x
                            inner join tr01 on tr01_numb = @truck
                            ORDER BY [DATE] ASC";

            // Readings strictly after date1 within the period dates, with no one-year limit; the
            // route exclusion and tr01_mi joins match the last-values query, and tr01_ouom is
            // added for the calls text. Oldest first, so dv[0] fixes the day.
            DataView dv = db.GetDataView(sql, "NEXTVALUES");
            if (dv != null && dv.Count > 0)
            {
                // tmpDate keeps the time of the earliest later reading; only its date part goes
                // into the day filter.
                tmpDate = Convert.ToDateTime(dv[0]["DATE"]);
                dv.RowFilter = "DATE>='" + tmpDate.ToShortDateString() + " 12:00 AM' AND DATE<='" + tmpDate.ToShortDateString() + " 11:59 PM'";
                // Fallback when the day filter matches nothing: the earliest row is copied whole
                // as the result.
                if (dv.Count == 0)
                {
                    dv.RowFilter = "";
                    if (dv.Count > 0)
                    {
                        ret.Table.Clear();
                        ret.Table.ImportRow(dv[0].Row);
                    }
                }
                else
                {
                    // Every pair of positive readings of the day is compared, and a row is marked
                    // if any other differs from it by 10000 or more. The test is symmetric: with
                    // 50200, 50300 and 150000, the first two are each far from 150000 and 150000
                    // is far from both, so all three are marked and the listing path below runs.
                    dv.Sort = "ODOM ASC";
                    foreach (DataRowView row in dv)
                    {
                        foreach (DataRowView checkRow in dv)
                        {
                            //try to use the odom that is close to other odoms
                            if (Convert.ToInt32(row["ODOM"]) > 0 && Convert.ToInt32(checkRow["ODOM"]) > 0 && Math.Abs(Convert.ToInt32(row["ODOM"]) - Convert.ToInt32(checkRow["ODOM"])) >= 10000)
                            {
                                row["IGNOREODOM"] = true;
                            }
                        }
                    }
                    // Same pairwise marking for hours with a gap of 1000, after rounding the
                    // values to whole numbers.
                    dv.Sort = "HOURS ASC";
                    foreach (DataRowView row in dv)
                    {
                        foreach (DataRowView checkRow in dv)
                        {
                            if (Convert.ToInt32(row["HOURS"]) > 0 && Convert.ToInt32(checkRow["HOURS"]) > 0 && Math.Abs(Convert.ToInt32(row["HOURS"]) - Convert.ToInt32(checkRow["HOURS"])) >= 1000)
                            {
                                row["IGNOREHOURS"] = true;
                            }
                        }
                    }
                    // Keeps the day's unmarked rows with the lowest odometer first, so the
                    // smallest plausible reading after date1 is chosen.
                    dv.RowFilter = "DATE>='" + tmpDate.ToShortDateString() + " 12:00 AM' AND DATE<='" + tmpDate.ToShortDateString() + " 11:59 PM'" + " AND IGNOREODOM=0";
                    dv.Sort = "ODOM ASC";
                    bool flagDone = false;
                    // Nothing survived: the filter is cleared and the first two rows of the whole
                    // view, now the two lowest odometer readings after date1 from any day, are
                    // added to calls as "date - source - odometer unit - hours", one per line. An
                    // unknown TABLE code gives an empty source name.
                    if (dv.Count == 0)
                    {
                        //get all the records
                        dv.RowFilter = "";
                        int count = 0;
                        foreach (DataRowView row in dv)
                        {
                            if (count < 2)
                            {
                                string data = "";
                                switch (row["TABLE"].ToString())
                                {
                                    case "RM05":
                                        data = "Route Completion";
                                        break;
                                    case "ME01":
                                        data = "Usage Entry";
                                        break;
                                    case "RO01":
                                        data = "Repair Order";
                                        break;
                                }
                                if (calls != "")
                                    calls += "\r\n";
                                calls += Convert.ToDateTime(row["DATE"]).ToString("MM/dd/yyyy") + " - " + data + " - " + row["ODOM"].ToString() + " " + row["TR01_OUOM"].ToString() + " - " + row["Hours"].ToString() + " hours";
                            }
                            count++;
                        }
                        flagDone = true;
                    }

                    // The date written keeps tmpDate's time of day, unlike the last-values view,
                    // which writes midnight. After the listing path dv has no filter, so dv[0]
                    // here is the lowest odometer among all later rows.
                    ret[0]["DATE"] = tmpDate;
                    ret[0]["HOURRO"] = dv[0]["HOURRO"];
                    ret[0]["ODOMRO"] = dv[0]["ODOMRO"];
                    ret[0]["ODOM"] = dv[0]["ODOM"];
                    // Hours are chosen separately as the lowest unmarked value on the same day.
                    dv.RowFilter = "DATE>='" + tmpDate.ToShortDateString() + " 12:00 AM' AND DATE<='" + tmpDate.ToShortDateString() + " 11:59 PM' AND IGNOREHOURS=0";
                    dv.Sort = "HOURS ASC";
                    if (dv.Count == 0)
                    {
                        //get all the records
                        dv.RowFilter = "";
                        // flagDone stops a second listing, so this method adds at most two lines
                        // to calls per call.
                        if (!flagDone)
                        {
                            int count = 0;
                            foreach (DataRowView row in dv)
                            {
                                if (count < 2)
                                {
                                    string data = "";
                                    switch (row["TABLE"].ToString())
                                    {
                                        case "RM05":
                                            data = "Route Completion";
                                            break;
                                        case "ME01":
                                            data = "Usage Entry";
                                            break;
                                        case "RO01":
                                            data = "Repair Order";
                                            break;
                                    }
                                    if (calls != "")
                                        calls += "\r\n";
                                    calls += Convert.ToDateTime(row["DATE"]).ToString("MM/dd/yyyy") + " - " + data + " - " + row["ODOM"].ToString() + " " + row["TR01_OUOM"].ToString() + " - " + row["Hours"].ToString() + " hours";
                                }
                                count++;
                            }
                        }
                    }
                    // After the fallback above the filter is empty, so this is the lowest hours
                    // reading among all rows after date1.
                    ret[0]["HOURS"] = dv[0]["HOURS"];
                }
            }

            return (ret);
        }

        /// <summary>
        /// Container version of the last-values view with columns HOURS, DATE and TABLE only. It
        /// has no check on Period_Valid.
        /// </summary>
        public DataView GetLastHoursDataView(bool includeTodaysdata = false)
        {
            DataView ret = new DataView();
            try
            {
                // Placeholder row with -1.00 hours, overwritten or replaced below;
                // GetLastHoursForContainer reports that -1 as 0.
                ret = db.GetDataView("SELECT -1.00 as HOURS, cast(null as smalldatetime) as [DATE], '' as [TABLE]", "X");

                // the asset transfer period (Period_Start to Period_End) is taken into account
                string sql = @"
                            declare @date1 as smalldatetime set @date1 = '" + date1.ToString("MM/dd/yyyy hh:mm tt") + @"' 
                            declare @cont as varchar(20) set @cont = '" + container.Replace("'", "''") + @"'
                            declare @pstart as smalldatetime set @pstart = '" + Period_Start.ToShortDateString() + @"' 
                            declare @pend as smalldatetime set @pend = '" + Period_End.ToShortDateString() + @"' 

                            select x.*, cast(0 as bit) as ignoreHours, cast(0 as bit) as beenChecked from
                            (
                                SELECT ISNULL(ME01_ENDHOUR,0) AS [HOURS], ME01_DATE AS [DATE], 'ME01' AS [TABLE]
                                FROM ME01
                                inner join ci01 on ci01_unit=@cont and ci01_mi=1
                                WHERE ME01_DATE " + (includeTodaysdata ? "<=" : "<") + @" @date1 AND ME01_CONT = @cont and ME01_DATE>=@pstart and ME01_DATE<=@pend 
                                UNION
                                SELECT ISNULL(RO01_HOUR,0) AS [HOURS], RO01_SDTE AS [DATE], 'RO01' AS [TABLE]
                                FROM RO01
                                inner join ci01 on ci01_unit=@cont and ci01_mi=1
                                WHERE RO01_SDTE " + (includeTodaysdata ? "<=" : "<") + @" @date1 AND RO01_CONT = @cont and RO01_SDTE>=@pstart and RO01_SDTE<=@pend and not (ro01_hour is null) and RO01_VDATE is null
                            )x
                            inner join ci01 on ci01_unit = @cont
                            ORDER BY [DATE] DESC";

                // ME01 and RO01 rows for the container, counted only when ci01_mi = 1, before
                // date1 (or at it with includeTodaysdata) and inside the period dates, with no
                // one-year limit. RO01 rows that are voided or lack hours are dropped. Single
                // quotes in the container code are doubled before it is embedded. Newest first.
                DataView dv = db.GetDataView(sql, "LASTVALUES");
                if (dv != null && dv.Count > 0)
                {
                    DateTime tmpDate = Convert.ToDateTime(dv[0]["DATE"]);
                    DateTime dt = Convert.ToDateTime(tmpDate.ToShortDateString());

                    //get only the day's data with hours above zero
                    dv.RowFilter = "DATE>='" + dt.ToShortDateString() + " 12:00 AM' AND DATE<='" + dt.ToShortDateString() + " 11:59 PM'" + " AND HOURS>0";
                    // No reading of the latest day has positive hours: the newest row is copied
                    // whole, zero hours included.
                    if (dv.Count == 0)
                    {
                        ret.Table.Clear();
                        dv.RowFilter = "";
                        ret.Table.ImportRow(dv[0].Row);
                    }
                    else
                    {
                        //set the row to ignore
                        dv.Sort = "HOURS DESC";
                        // Pairwise marking with a gap of 1000 over the day's rows; as in the
                        // next-values method, one far value marks every row it is far from, so
                        // 3200, 3210 and 9000 are all marked.
                        foreach (DataRowView row in dv)
                        {
                            foreach (DataRowView checkRow in dv)
                            {
                                //try to use the hours that are close to other hours
                                if (Convert.ToInt32(row["HOURS"]) > 0 && Convert.ToInt32(checkRow["HOURS"]) > 0 && Math.Abs(Convert.ToInt32(row["HOURS"]) - Convert.ToInt32(checkRow["HOURS"])) >= 1000)
                                {
                                    row["IGNOREHOURS"] = true;
                                }
                            }
                        }

                        // Date is midnight of the day; hours are the highest unmarked reading of
                        // that day.
                        ret[0]["DATE"] = dt;
                        dv.RowFilter = "DATE>='" + dt.ToShortDateString() + " 12:00 AM' AND DATE<='" + dt.ToShortDateString() + " 11:59 PM'" + " AND IGNOREHOURS=0";
                        dv.Sort = "HOURS DESC";
                        ret[0]["HOURS"] = dv[0]["HOURS"];
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the truck version, the error is shown and ret is returned in whatever
                // state it reached.
                TxMessageDialog.Show(ex.ToString());
            }
            return (ret);
        }

        /// <summary>
        /// Container counterpart of the next-values view: the first day with hour readings after
        /// date1, with no try/catch, so errors reach the caller.
        /// </summary>
        public DataView GetNextHoursDataView()
        {
            DateTime tmpDate;
            DataView ret = db.GetDataView("SELECT -1.00 as HOURS, cast(null as smalldatetime) as [DATE], '' as [TABLE]", "X");

            // the asset transfer period (Period_Start to Period_End) is taken into account
            string sql = @" declare @date1 as smalldatetime set @date1 = '" + date1.ToString("MM/dd/yyyy hh:mm tt") + @"' 
                                declare @cont as varchar(20) set @cont = '" + container.Replace("'", "''") + @"'
                                declare @pstart as smalldatetime set @pstart = '" + Period_Start.ToShortDateString() + @"' 
                                declare @pend as smalldatetime set @pend = '" + Period_End.ToShortDateString() + @"' 
                            select x.*, cast(0 as bit) as ignoreHours from
                            (
                                SELECT ISNULL(ME01_ENDHOUR,0) AS [HOURS], ME01_DATE AS [DATE], 'ME01' AS [TABLE]
                                FROM ME01
                                inner join ci01 on ci01_unit=@cont and ci01_mi=1
                                WHERE ME01_DATE > @date1 AND ME01_CONT = @cont  and ME01_DATE>=@pstart and ME01_DATE<=@pend 
                                UNION
                                SELECT ISNULL(RO01_HOUR,0) AS [HOURS], RO01_SDTE AS [DATE], 'RO01' AS [TABLE]
                                FROM RO01
                                inner join ci01 on ci01_unit=@cont and ci01_mi=1
                                WHERE RO01_SDTE > @date1 AND RO01_CONT = @cont and RO01_SDTE>=@pstart and RO01_SDTE<=@pend  and not (ro01_hour is null) and RO01_VDATE is null
                            )x
                            inner join ci01 on ci01_unit = @cont
                            ORDER BY [DATE] ASC";

            // Same sources and filters as the last-hours query but strictly after date1, oldest
            // first, so dv[0] fixes the day.
            DataView dv = db.GetDataView(sql, "NEXTVALUES");
            if (dv != null && dv.Count > 0)
            {
                tmpDate = Convert.ToDateTime(dv[0]["DATE"]);
                dv.RowFilter = "DATE>='" + tmpDate.ToShortDateString() + " 12:00 AM' AND DATE<='" + tmpDate.ToShortDateString() + " 11:59 PM'";
                // Fallback when the day filter matches nothing: the earliest row is copied whole.
                if (dv.Count == 0)
                {
                    ret.Table.Clear();
                    ret.Table.ImportRow(dv[0].Row);
                }
                else
                {
                    //set the row to ignore
                    dv.Sort = "HOURS ASC";
                    // Pairwise marking with a gap of 1000, as in the other hour checks.
                    foreach (DataRowView row in dv)
                    {
                        foreach (DataRowView checkRow in dv)
                        {
                            //try to use the hours that are close to other hours
                            if (Convert.ToInt32(row["HOURS"]) > 0 && Convert.ToInt32(checkRow["HOURS"]) > 0 && Math.Abs(Convert.ToInt32(row["HOURS"]) - Convert.ToInt32(checkRow["HOURS"])) >= 1000)
                            {
                                row["IGNOREHOURS"] = true;
                            }
                        }
                    }

                    // Date keeps the earliest reading's time; hours are the lowest unmarked value
                    // of that day.
                    ret[0]["DATE"] = tmpDate;
                    dv.RowFilter = "DATE>='" + tmpDate.ToShortDateString() + " 12:00 AM' AND DATE<='" + tmpDate.ToShortDateString() + " 11:59 PM'" + " AND IGNOREHOURS=0";
                    dv.Sort = "HOURS ASC";
                    ret[0]["HOURS"] = dv[0]["HOURS"];
                }
            }
            return (ret);
        }

        /// <summary>
        /// A found value above Period_EndHour is cut down to it. The placeholder -1.00 is below the
        /// default ceiling, so "nothing found" comes back as -1, which Validate(Control) reads as
        /// "no next reading" because it tests for values above -1.
        /// </summary>
        public Telemetry GetNextHoursForContainer()
        {
            DataView dv = GetNextHoursDataView();

            Telemetry ret = new Telemetry();
            if (dv != null && dv.Count > 0)
            {
                // A null value falls back to the ceiling, except that the default 10000000 is
                // returned as -1 so no false upper limit reaches the prompts.
                if (dv[0]["HOURS"] != DBNull.Value)
                    ret.EngineHours = Convert.ToDecimal(dv[0]["HOURS"]) < Period_EndHour ? Convert.ToDecimal(dv[0]["HOURS"]) : Period_EndHour; // taking asset transfer into account
                else
                    ret.EngineHours = Period_EndHour == 10000000 ? -1 : Period_EndHour; // taking asset transfer into account
            }
            else
                ret.EngineHours = -1;
            return ret;
        }

        /// <summary>
        /// Same history without a lower date bound, because DateTime.MinValue switches the date
        /// filter off.
        /// </summary>
        public DataView GetLocalOdomAndHoursDataView(int truck, string cont)
        {
            DateTime LatestPMDate = DateTime.MinValue;
            return GetLocalOdomAndHoursDataView(truck, cont, LatestPMDate);
        }

        /// <summary>
        /// Builds a history view with the same columns from every source, a one-letter M_H tag per
        /// source and a Note text. A truck number other than 0 selects the truck query, otherwise
        /// the container one. A LatestPMDate other than MinValue keeps rows on or after that date,
        /// written as a date only. Rows are ordered by date, then odometer, then hours. These
        /// queries do not use the transfer period bounds.
        /// </summary>
        public DataView GetLocalOdomAndHoursDataView(int truck, string cont, DateTime LatestPMDate)
        {
            string strSQL = "";
            string whereTimeConstraint =  " ";
            if (LatestPMDate != DateTime.MinValue)
            {
                whereTimeConstraint = " where [Date]>='" + LatestPMDate.ToShortDateString() + "' ";
            }

            
            // Truck history: ME01 and RM05 rows, plus RO01 rows that are not voided; the truck
            // number is embedded between quotes, and RO01 notes name the repair order and any PM01
            // name.
            if (truck != 0)
            {
                strSQL = @"
                        SELECT * 
                        FROM (  SELECT ME01_TRUK AS TRUCK, ME01_DATE AS [DATE],  
                                ME01_ENDHOUR AS ENDHOUR, ME01_ENDODOM AS ENDODOM, CAST(ME01_FUEL AS VARCHAR(50)) + ' ' + ME01_FUOM AS FUELDESC, 
                                ME01_FUEL AS FUEL, ME01_FUOM AS FUEL_UOM, CAST(ME01_OIL AS VARCHAR(50)) + ' ' + ME01_OIL_UOM AS OILDESC, 
                                ME01_OIL AS OIL, ME01_OIL_UOM AS OIL_UOM, ME01_ID AS [ME01ID], NULL AS RM05_ROUT, NULL AS RM05_SEQ1, NULL AS RM05_SEQ2, 0 as ROID,
                                'M' as M_H,NULL AS Note
                            FROM ME01 
                            LEFT OUTER JOIN CD04 FUEL ON FUEL.CD04_CODE = ME01_FUOM
                            LEFT OUTER JOIN CD04 OIL ON OIL.CD04_CODE = ME01_OIL_UOM
                            WHERE ME01_TRUK = '" + truck + @"'
                            UNION ALL
                            SELECT RM05_TRUK AS TRUCK, RM05_DATE AS [DATE], 
                                RM05_ENDHOUR AS ENDHOUR, RM05_ODM2 AS ENDODOM, CAST(RM05_FUEL AS VARCHAR(50)) + ' ' + RM05_FUOM AS FUELDESC, 
                                RM05_FUEL AS FUEL, RM05_FUOM AS FUEL_UOM, CAST(RM05_OIL AS VARCHAR(50)) + ' ' + RM05_OIL_UOM AS OILDESC, 
                                RM05_OIL AS OIL, RM05_OIL_UOM AS OIL_UOM, NULL AS [ME01ID], RM05_ROUT, RM05_SEQ1, RM05_SEQ2, 0 as ROID, 'H' as M_H, 'Route:'+cast(RM05_ROUT as varchar)+' ('+cast(RM05_SEQ1 as varchar) +'-'+cast(RM05_SEQ2 as varchar)+')' AS Note
                            FROM RM05
                            LEFT OUTER JOIN CD04 FUEL ON FUEL.CD04_CODE = RM05_FUOM
                            LEFT OUTER JOIN CD04 OIL ON OIL.CD04_CODE = RM05_OIL_UOM
                            WHERE RM05_TRUK = '" + truck + @"'
                            UNION ALL
		                    SELECT RO01_TRUK AS TRUCK,RO01_SDTE AS [DATE], RO01_HOUR AS ENDHOUR, RO01_ODOM AS ENDODOM,
			                    NULL AS FUELDESC, NULL AS FUEL, NULL AS FUEL_UOM, NULL AS OILDESC, NULL AS OIL, NULL AS OIL_UOM,
			                    NULL AS [ME01ID], NULL AS RM05_ROUT,NULL AS RM05_SEQ1, NULL AS RM05_SEQ2,RO01_ID as ROID, 'R' AS M_H, 'Repair Order:'+cast(RO01_Number as varchar)+case when isnull(PM01_NAME,'')='' then '' else '  PM:'+PM01_NAME end  AS Note
		                    FROM RO01
		                    LEFT OUTER JOIN PM01 ON PM01_ID=RO01_PM
		                    WHERE RO01_TRUK='" + truck + @"' and ro01_vdate is null
                        ) A "+ whereTimeConstraint +@" 
                        ORDER BY [DATE],ENDODOM,ENDHOUR ";
            }
            else
            {
                // Container history has no RM05 part, so only ME01 and RO01 rows appear; single
                // quotes in the container code are doubled before embedding.
                strSQL = @"SELECT *
                        FROM (  SELECT ME01_CONT AS TRUCK, ME01_DATE AS [DATE], ME01_ENDHOUR AS ENDHOUR, ME01_ENDODOM AS ENDODOM, CAST(ME01_FUEL AS VARCHAR(50)) + ' ' + ME01_FUOM AS FUELDESC,
                                    ME01_FUEL AS FUEL, ME01_FUOM AS FUEL_UOM, CAST(ME01_OIL AS VARCHAR(50)) + ' ' + ME01_OIL_UOM AS OILDESC, ME01_OIL AS OIL, ME01_OIL_UOM AS OIL_UOM,
                                    ME01_ID AS [ME01ID], NULL AS RM05_ROUT, NULL AS RM05_SEQ1, NULL AS RM05_SEQ2, 0 as ROID,'M' AS M_H, NULL AS NOTE
                                FROM ME01
                                LEFT OUTER JOIN CD04 FUEL ON FUEL.CD04_CODE=ME01_FUOM
                                LEFT OUTER JOIN CD04 OIL ON OIL.CD04_CODE=ME01_OIL_UOM
                                WHERE ME01_CONT='" + cont.Replace("'", "''") + @"'
                        UNION ALL
                        SELECT RO01_CONT AS TRUCK, RO01_SDTE AS [DATE], RO01_HOUR AS ENDHOUR, RO01_ODOM AS ENDODOM, NULL AS FUELDESC, NULL AS FUEL, NULL AS FUEL_UOM,
                            NULL AS OILDESC, NULL AS OIL, NULL AS OIL_UOM, NULL AS [ME01ID], NULL AS RM05_ROUT, NULL AS RM05_SEQ1, NULL AS RM05_SEQ2, RO01_ID as ROID,'R' AS M_H,
                            'Repair Order:' + CAST(RO01_NUMBER AS VARCHAR(50)) + CASE WHEN ISNULL(PM01_NAME,'')='' THEN '' ELSE '  PM:' + PM01_NAME END AS NOTE
                        FROM RO01
                        LEFT OUTER JOIN PM01 ON PM01_ID=RO01_PM
                        WHERE RO01_CONT='" + cont.Replace("'", "''") + @"' AND RO01_VDATE IS NULL
                        ) A " + whereTimeConstraint +@" 
                        ORDER BY [DATE] ,ENDODOM,ENDHOUR";
            }
            return db.GetDataView(strSQL, "HISTORY");
        }
        #endregion

        #region Validate
        /// <summary>
        /// The single odometer control is passed for both start and end, so both "required" checks
        /// read the same text and focus the same control.
        /// </summary>
        public bool Validate(bool odomRequired, bool hoursRequired,
            Control odomControl, Control hoursControl)
        {
            return Validate(odomRequired, hoursRequired, odomControl, odomControl, hoursControl);
        }

        /// <summary>
        /// Steps: required text fields, then the transfer period, then the company type for MI,
        /// then the last and next lookups, then odometer checks and hour checks. Each refusal
        /// focuses the related control, shows any collected record warnings, and returns false. The
        /// checks compare the field values, not the control texts.
        /// </summary>
        public bool Validate(bool odomRequired, bool hoursRequired,
            Control odom1Control, Control odom2Control, Control hoursControl)
        {
            // The required checks read only the controls' text; an empty or blank entry focuses
            // that control and stops validation before any query runs.
            if (odomRequired && odom1Control.Text.Trim().Length == 0)
            {
                TxMessageDialog.Show("'Odometer Start' is a required field.", "Field Required", MessageBoxButtons.OK);
                odom1Control.Focus();
                return false;
            }
            if (odomRequired && odom2Control.Text.Trim().Length == 0)
            {
                TxMessageDialog.Show("'Odometer End' is a required field.", "Field Required", MessageBoxButtons.OK);
                odom2Control.Focus();
                return false;
            }
            if (hoursRequired && hoursControl.Text.Trim().Length == 0)
            {
                TxMessageDialog.Show("'Engine Hours' is a required field.", "Field Required", MessageBoxButtons.OK);
                hoursControl.Focus();
                return false;
            }
            // the asset may have been transferred to a company that is not its
            // owner within the current transfer period
            if (!Period_Valid)
            {
                // An invalid transfer period is refused outright, before any lookup, and no
                // control is focused.
                TxMessageDialog.Show("The asset is not in company '" + User.strLoggedInCompanyCode + "' on selected date.", "Asset Transfer Validation", MessageBoxButtons.OK);
                return false;
            }
            //done checking required
            //check against last usage

            TxCompany comp = new TxCompany(true);
            // Only ever turns MI on; a later company with another type does not reset it on this
            // instance.
            if (comp.CompanyType.Substring(2, 1) == "1")
            {
                MI = true;
            }
            // callIssues collects up to two record descriptions from GetNextOdomAndHours; warnings
            // is that text behind a line break and is shown only when a check ends in refusal.
            string callIssues = "";
            string atWarnings = "";
            // Both lookups run on every call past this point, even when neither the odometer nor
            // the hour block below applies.
            Telemetry lastTelemetry = GetLastOdomAndHours();
            Telemetry nextTelemtry = GetNextOdomAndHours(ref callIssues);

            string warnings = atWarnings + (callIssues == "" ? "" : "\r\n") + callIssues;
            // Odometer checks run when required or when either reading was supplied, -1 being the
            // unset value.
            if (odomRequired || odom1 != -1 || odom2 != -1)
            {
                int lastOdom = lastTelemetry.Odom;
                int nextOdom = nextTelemtry.Odom;
                // Start above end: with MI the user may accept it; without MI it is refused
                // straight away.
                if (odom1 > odom2)
                {
                    DialogResult result = MI ? TxMessageDialog.Show("Start Odometer is less than End Odometer. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        TxMessageDialog.Show("Start Odometer must be less than End Odometer.", "Invalid Odometer");
                        odom1Control.Focus();
                        return false;
                    }
                }
                // Range rule: end minus start may be at most 9999. Start 100000 and end 110000
                // give 10000 and are refused, while 109999 is accepted; an accepted start above
                // end gives a negative difference and passes.
                if ((odom2 - odom1) > 9999)
                {
                    TxMessageDialog.Show("The difference between Start and End Odometer must be less than or equal to 9999.", "Warning", MessageBoxButtons.OK);
                    odom1Control.Focus();
                    return false;
                }
                // A last odometer of -1 means none was found, so the check is skipped. Example:
                // last 120000 and start 119500 lead, without MI or after a No, to a second Yes/No
                // prompt showing the expected range; only a No or Cancel there refuses.
                if (lastOdom > -1 && odom1 < lastOdom)
                {
                    DialogResult result = MI ? TxMessageDialog.Show(GetOdomDesc(true) + " is less than last Odometer reading.Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;

                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        string msg = "";
                        // The "between" wording needs a next reading above the last one. With no
                        // later record and default bounds the next value is 10000000, so the
                        // message reads "between 120000 and 10000000".
                        if (nextOdom > -1 && lastOdom < nextOdom)
                        {
                            msg = "The " + GetOdomDesc(true) + " reading should be between " + lastOdom.ToString() + " and " + nextOdom.ToString();
                        }
                        else
                        {
                            msg = "The " + GetOdomDesc(true) + " reading should be greater than " + lastOdom.ToString();
                        }
                        DialogResult result2 = TxMessageDialog.Show(msg + ". Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            odom1Control.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                    else if (nextOdom > -1 && odom2 > nextOdom)
                    {
                        // Reached when the MI prompt was accepted: the end reading is then also
                        // checked against the next reading.
                        DialogResult result2 = DialogResult.None;
                        result2 = TxMessageDialog.Show("The " + GetOdomDesc(false) + " reading should be between " + lastOdom.ToString() + " and " + nextOdom.ToString() + ". Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            odom2Control.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                }
                else if (nextOdom > 0 && odom2 > nextOdom)
                {
                    // Start not below the last reading: only the end is compared with the next
                    // reading, which here must be above 0.
                    DialogResult result = TxMessageDialog.Show("The " + GetOdomDesc(false) + " reading should be less than " + nextOdom.ToString() + ". Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        odom2Control.Focus();
                        if (warnings != "")
                            TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                        return false;
                    }
                }
            }
            // Hour checks run when required or when engineHours is not 0; the field's default of
            // -1 therefore also enters this block.
            if (hoursRequired || engineHours != 0)
            {
                decimal lastHours = lastTelemetry.EngineHours;
                decimal nextHours = nextTelemtry.EngineHours;
                // A last value of 0 or below counts as "no last reading".
                if (lastHours > 0 && engineHours < lastHours)
                {
                    DialogResult result = MI ? TxMessageDialog.Show("The Engine Hours reading is less than last Engine Hours reading. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;
                    // Only a No leads to the range prompt; any other answer, Yes included, moves
                    // on to the next-reading check below.
                    if (result == DialogResult.No)
                    {
                        string msg = "";
                        // Uses <= here, so equal last and next values still get the "between"
                        // wording.
                        if (nextHours > 0 && lastHours <= nextHours)
                        {
                            msg = "The Engine Hours reading should be between " + lastHours.ToString() + " and " + nextHours.ToString();
                        }
                        else
                        {
                            msg = "The Engine Hours reading should be greater than " + lastHours.ToString();
                        }
                        DialogResult result2 = TxMessageDialog.Show(msg + ".  Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            hoursControl.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                    else if (nextHours > 0 && engineHours > nextHours)
                    {
                        DialogResult result2 = DialogResult.None;
                        result2 = TxMessageDialog.Show("The Engine Hours reading should be between (" + lastHours.ToString() + " and " + nextHours.ToString() + "). Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            hoursControl.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                }
                else if (nextHours > 0 && engineHours > nextHours)
                {
                    // Hours not below the last reading: only the upper limit from the next reading
                    // is checked.
                    DialogResult result = TxMessageDialog.Show("The Engine Hours reading should be less than " + nextHours.ToString() + ". Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        hoursControl.Focus();
                        if (warnings != "")
                            TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                        return false;
                    }
                }
            }
            // Every applicable check passed or its warning was accepted.
            return true;
        }

        /// <summary>
        /// Same checks as the control overload but on values already set through the properties or
        /// constructor. "Required" means not 0 here, so the unset -1 passes the required tests, and
        /// nothing is focused on refusal.
        /// </summary>
        public bool Validate(bool odomRequired, bool hoursRequired)
        {
            if (odomRequired && odom1 == 0)
            {
                TxMessageDialog.Show("'Odometer Start' is a required field.", "Field Required", MessageBoxButtons.OK);
                return false;
            }
            if (odomRequired && odom2 == 0)
            {
                TxMessageDialog.Show("'Odometer End' is a required field.", "Field Required", MessageBoxButtons.OK);
                return false;
            }
            if (hoursRequired && engineHours == 0)
            {
                TxMessageDialog.Show("'Engine Hours' is a required field.", "Field Required", MessageBoxButtons.OK);
                return false;
            }
            // the asset may have been transferred to a company that is not its
            // owner within the current transfer period
            if (!Period_Valid)
            {
                TxMessageDialog.Show("The asset is not in company '" + User.strLoggedInCompanyCode + "' on selected date.", "Asset Transfer Validation", MessageBoxButtons.OK);
                return false;
            }
            //done checking required
            //check against last usage

            TxCompany comp = new TxCompany(true);
            if (comp.CompanyType.Substring(2, 1) == "1")
            {
                MI = true;
            }
            // As in the control overload, warnings holds only the record descriptions from the
            // next-values lookup.
            string callIssues = "";
            string atWarnings = "";
            Telemetry lastTelemetry = GetLastOdomAndHours();
            Telemetry nextTelemtry = GetNextOdomAndHours(ref callIssues);

            string warnings = atWarnings + (callIssues == "" ? "" : "\r\n") + callIssues;
            // Same odometer rules as the control overload: start above end, a range of at most
            // 9999, then last and next comparisons.
            if (odomRequired || odom1 != -1 || odom2 != -1)
            {
                int lastOdom = lastTelemetry.Odom;
                int nextOdom = nextTelemtry.Odom;
                if (odom1 > odom2)
                {
                    DialogResult result = MI ? TxMessageDialog.Show("Start Odometer is less than End Odometer. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        TxMessageDialog.Show("Start Odometer must be less than End Odometer.", "Invalid Odometer");
                        return false;
                    }
                }
                if ((odom2 - odom1) > 9999)
                {
                    TxMessageDialog.Show("The difference between Start and End Odometer must be less than or equal to 9999.", "Warning", MessageBoxButtons.OK);
                    return false;
                }
                if (lastOdom > -1 && odom1 < lastOdom)
                {
                    DialogResult result = MI ? TxMessageDialog.Show(GetOdomDesc(true) + " is less than last Odometer reading. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;

                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        string msg = "";
                        // Unlike the control overload, equal last and next readings also get the
                        // "between" wording here.
                        if (nextOdom > -1 && lastOdom <= nextOdom)
                        {
                            msg = "The " + GetOdomDesc(true) + " reading should be between " + lastOdom.ToString() + " and " + nextOdom.ToString();
                        }
                        else
                        {
                            msg = "The " + GetOdomDesc(true) + " reading should be greater than " + lastOdom.ToString();
                        }
                        DialogResult result2 = TxMessageDialog.Show(msg + ". Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                    else if (nextOdom > -1 && odom2 > nextOdom)
                    {
                        DialogResult result2 = DialogResult.None;
                        result2 = TxMessageDialog.Show("The " + GetOdomDesc(false) + " reading should be between " + lastOdom.ToString() + " and " + nextOdom.ToString() + ". Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                }
                else if (nextOdom > 0 && odom2 > nextOdom)
                {
                    DialogResult result = TxMessageDialog.Show("The " + GetOdomDesc(false) + " reading should be less than " + nextOdom.ToString() + ". Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        if (warnings != "")
                            TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                        return false;
                    }
                }
            }
            // Same hour rules as the control overload; zero is used only to build one message
            // text.
            if (hoursRequired || engineHours != 0)
            {
                decimal lastHours = lastTelemetry.EngineHours;
                decimal nextHours = nextTelemtry.EngineHours;
                decimal zero = 0.00M;
                if (lastHours > 0 && engineHours < lastHours)
                {
                    DialogResult result = MI ? TxMessageDialog.Show("The Engine Hours reading is less than last Engine Hours reading. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;
                    if (result == DialogResult.No)
                    {
                        string msg = "";
                        if (nextHours > 0 && lastHours <= nextHours)
                        {
                            msg = "The Engine Hours reading should be between " + lastHours.ToString() + " and " + nextHours.ToString();
                        }
                        else
                        {
                            msg = "The Engine Hours reading should be greater than " + lastHours.ToString();
                        }
                        DialogResult result2 = TxMessageDialog.Show(msg + ".  Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                    else if (nextHours > 0 && engineHours > nextHours)
                    {
                        DialogResult result2 = DialogResult.None;
                        // With MI and a last value not above the next, the message shows two
                        // ranges joined by 0, from the last value to 0 and from 0 to the next
                        // value.
                        if (MI && lastHours <= nextHours)
                        {
                            result2 = TxMessageDialog.Show("The Engine Hours reading should be between (" + lastHours.ToString() + " and " + zero.ToString() + ") and (0 and " + nextHours.ToString() + "). Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        }
                        else
                        {
                            result2 = TxMessageDialog.Show("The Engine Hours reading should be between (" + lastHours.ToString() + " and " + nextHours.ToString() + "). Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        }
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                }
                else if (nextHours > 0 && engineHours > nextHours)
                {
                    DialogResult result = TxMessageDialog.Show("The Engine Hours reading should be less than " + nextHours.ToString() + ". Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        if (warnings != "")
                            TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Container validation: no required-field checks, the transfer period check, then hour
        /// checks against GetLastHoursForContainer and GetNextHoursForContainer. callIssues is
        /// never filled here, so warnings stays empty and the extra record dialog is not shown.
        /// </summary>
        public bool Validate(Control hoursControl)
        {
            // the asset may have been transferred to a company that is not its
            // owner within the current transfer period
            if (!Period_Valid)
            {
                TxMessageDialog.Show("The asset is not in company '" + User.strLoggedInCompanyCode + "' on selected date.", "Asset Transfer Validation", MessageBoxButtons.OK);
                return false;
            }
            TxCompany comp = new TxCompany(true);
            if (comp.CompanyType.Substring(2, 1) == "1")
            {
                MI = true;
            }
            string callIssues = "";
            string atWarnings = "";
            Telemetry lastTelemetry = GetLastHoursForContainer();
            Telemetry nextTelemtry = GetNextHoursForContainer();

            string warnings = atWarnings + (callIssues == "" ? "" : "\r\n") + callIssues;
            // Skipped while engineHours keeps its unset value of -1.
            if (engineHours != -1)
            {
                decimal lastHours = lastTelemetry.EngineHours;
                decimal nextHours = nextTelemtry.EngineHours;
                // Tests against -1 because the container lookups report "no last reading" as 0 and
                // "no next reading" as -1; a last value of 0 still takes part, so only negative
                // entries can fall below it.
                if (lastHours > -1 && engineHours < lastHours)
                {
                    DialogResult result = MI ? TxMessageDialog.Show("The Engine Hours reading is less than last Engine Hours reading. Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo) : DialogResult.No;
                    if (result == DialogResult.No)
                    {
                        string msg = "";
                        // The "between" wording needs a next reading of 0 or more that is not
                        // below the last one.
                        if (nextHours > -1 && lastHours <= nextHours)
                        {
                            msg = "The Engine Hours reading should be between " + lastHours.ToString() + " and " + nextHours.ToString();
                        }
                        else
                        {
                            msg = "The Engine Hours reading should be greater than " + lastHours.ToString();
                        }
                        DialogResult result2 = TxMessageDialog.Show(msg + ".  Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            hoursControl.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                    else if (nextHours > -1 && engineHours > nextHours)
                    {
                        DialogResult result2 = DialogResult.None;
                        result2 = TxMessageDialog.Show("The Engine Hours reading should be between (" + lastHours.ToString() + " and " + nextHours.ToString() + "). Do you want to continue?",
                            "Warning", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No || result2 == DialogResult.Cancel)
                        {
                            hoursControl.Focus();
                            if (warnings != "")
                                TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                            return false;
                        }
                    }
                }
                else if (nextHours > -1 && engineHours > nextHours)
                {
                    // Hours not below the last reading: only the next reading, when present, sets
                    // an upper limit.
                    DialogResult result = TxMessageDialog.Show("The Engine Hours readingshould be less than " + nextHours.ToString() + ". Do you want to continue?",
                        "Warning", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        hoursControl.Focus();
                        if (warnings != "")
                            TxMessageDialog.Show("The following records may contain odom and/or engine hours that are outside normal values\r\n" + warnings, "Warning");
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #region Max limits
        /// <summary>
        /// Checks the entry against the nearest earlier reading day and then the nearest later one;
        /// the first refusal stops the check and returns false.
        /// </summary>
        public bool validatedailylimits(int truk, string cont, DateTime dt, int odom, decimal hour, bool noMessage)
        {
            bool ret = true;
            //this checks will only happen if there is a limit set and the previous is not zero

            //check with the record before
            if (!validatedailylimits_prev(truk, cont, dt, odom, hour, noMessage))
                return false;

            //check with record after
            if (!validatedailylimits_next(truk, cont, dt, odom, hour, noMessage))
                return false;

            return ret;
        }

        /// <summary>
        /// Caller supplies the earlier reading. A truck compares both odometer and hours; a
        /// container is checked only when the earlier hours are positive, and its odometers are
        /// passed as 0 so only hours count.
        /// </summary>
        public bool validatedailylimits_prev(int truk, string cont, DateTime dt, int odom, decimal hour, DateTime dt_last, int odom_last, decimal hour_last, bool noMessage)
        {
            bool ret = true;
            //check with the truck in current location or container

            if (truk > 0)
            {
                if (!validatedailylimits(truk, cont, odom_last, hour_last, dt_last, odom, hour, dt, noMessage))
                    return false;
            }
            else
            {
                if (hour_last > 0)
                {
                    if (!validatedailylimits(truk, cont, 0, hour_last, dt_last, 0, hour, dt, noMessage))
                        return false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks up the earlier reading from the history view and then applies the same rule as the
        /// overload above.
        /// </summary>
        public bool validatedailylimits_prev(int truk, string cont, DateTime dt, int odom, decimal hour, bool noMessage)
        {
            bool ret = true;
            int lastOdom = 0;
            DateTime lastDate = new DateTime();
            decimal lastHour = 0;
            DataView dv = GetLocalOdomAndHoursDataView(truk, cont);
            // The filter keeps rows before midnight of dt's day, so readings on the same day are
            // left out; the descending sort puts the latest earlier reading first, with the
            // highest odometer and hours winning ties.
            dv.RowFilter = "DATE<'" + dt.ToShortDateString() + "'";
            dv.Sort = "DATE DESC,ENDODOM DESC,ENDHOUR DESC";
            // No earlier row leaves the zeros and the default DateTime: a truck is then compared
            // from zero over the very long span since that date, and a container is skipped
            // because its last hours stay 0.
            if (dv.Count > 0)
            {
                if (truk > 0)
                {
                    // Values are parsed from their text form, with a null column taken as 0 or
                    // 0.00.
                    lastOdom = int.Parse(dv[0]["ENDODOM"] == DBNull.Value ? "0" : dv[0]["ENDODOM"].ToString());
                }
                lastHour = decimal.Parse(dv[0]["ENDHOUR"] == DBNull.Value ? "0.00" : dv[0]["ENDHOUR"].ToString());
                lastDate = DateTime.Parse(dv[0]["DATE"].ToString());
            }
            if (truk > 0)
            {
                if (!validatedailylimits(truk, cont, lastOdom, lastHour, lastDate, odom, hour, dt, noMessage))
                    return false;
            }
            else
            {
                if (lastHour > 0)
                {
                    if (!validatedailylimits(truk, cont, 0, lastHour, lastDate, 0, hour, dt, noMessage))
                        return false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Caller supplies the later reading; the current reading is the starting point and the
        /// later one the end point of the comparison, with the same truck and container rules as
        /// the earlier-reading overload.
        /// </summary>
        public bool validatedailylimits_next(int truk, string cont, DateTime dt, int odom, decimal hour, DateTime dt_next, int odom_next, decimal hour_next, bool noMessage)
        {
            bool ret = true;
            //check with the truck in current location or container

            if (truk > 0)
            {
                if (!validatedailylimits(truk, cont, odom, hour, dt, odom_next, hour_next, dt_next, noMessage))
                    return false;
            }
            else
            {
                if (hour_next > 0)
                {
                    if (!validatedailylimits(truk, cont, 0, hour, dt, 0, hour_next, dt_next, noMessage))
                        return false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks up the first later reading from the history view and then applies the same rule as
        /// the overload above.
        /// </summary>
        public bool validatedailylimits_next(int truk, string cont, DateTime dt, int odom, decimal hour, bool noMessage)
        {
            bool ret = true;
            int nextOdom = 0;
            DateTime nextDate = new DateTime();
            decimal nextHour = 0;
            DataView dv = GetLocalOdomAndHoursDataView(truk, cont);
            // The filter keeps rows after midnight of the day following dt. For dt on a Monday
            // afternoon, a Tuesday 8 AM row is included while Monday rows and one exactly at
            // Tuesday midnight are not.
            dv.RowFilter = "DATE>'" + dt.AddDays(1).ToShortDateString() + "'";
            dv.Sort = "DATE,ENDODOM,ENDHOUR ";
            // No later row leaves the default DateTime as the end date, so the day count is
            // negative and the limit check passes; a container is skipped because its next hours
            // stay 0.
            if (dv.Count > 0)
            {
                if (truk > 0)
                {
                    nextOdom = int.Parse(dv[0]["ENDODOM"] == DBNull.Value ? "0" : dv[0]["ENDODOM"].ToString());
                }
                nextHour = decimal.Parse(dv[0]["ENDHOUR"] == DBNull.Value ? "0.00" : dv[0]["ENDHOUR"].ToString());
                nextDate = DateTime.Parse(dv[0]["DATE"].ToString());
            }
            if (truk > 0)
            {
                if (!validatedailylimits(truk, cont, odom, hour, dt, nextOdom, nextHour, nextDate, noMessage))
                    return false;
            }
            else
            {
                if (nextHour > 0)
                {
                    if (!validatedailylimits(truk, cont, 0, hour, dt, 0, nextHour, nextDate, noMessage))
                        return false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Walks the history from LatestPMDate onward in date order and checks each reading against
        /// the last reading of the preceding date, with messages off. Example: day 1 at 100, day 2
        /// at 200 and 250, day 3 at 400 gives checks 100 to 200, 100 to 250, then 250 to 400. The
        /// first breach returns false.
        /// </summary>
        public bool validatedailylimits(int truk, string cont, DateTime LatestPMDate)
        {
            bool ret = true;
            int lastOdom = 0;
            int endOdom = 0;
            int startOdom = 0;
            DateTime endDate = new DateTime();
            DateTime startDate = new DateTime();
            DateTime lastDate = new DateTime();
            decimal lastHour = 0;
            decimal startHour = 0;
            decimal endHour = 0;

            
            DataView dv = GetLocalOdomAndHoursDataView(truk, cont, LatestPMDate);

            if (dv.Count > 0)
            {
                //first time set the start system
                if (truk > 0)
                {
                    // The first row seeds every baseline: start and last values, and both
                    // startDate and endDate.
                    int odom = dv[0]["ENDODOM"] == DBNull.Value ? 0 : int.Parse(dv[0]["ENDODOM"].ToString());
                    startOdom = odom;
                    lastOdom = odom;
                }
                decimal hour = (dv[0]["ENDHOUR"] == DBNull.Value ? 0 : decimal.Parse(dv[0]["ENDHOUR"].ToString()));
                startHour = hour;
                lastHour = hour;
                startDate = endDate = DateTime.Parse(dv[0]["DATE"].ToString());

                //see if the row is on the same date or next date . If not, check the limits

                for (int i = 1; i < dv.Count; i++)
                {
                    if (truk > 0)
                    {
                        endOdom = (dv[i]["ENDODOM"] == DBNull.Value ? 0 : int.Parse(dv[i]["ENDODOM"].ToString()));
                    }
                    endHour = (dv[i]["ENDHOUR"] == DBNull.Value ? 0 : decimal.Parse(dv[i]["ENDHOUR"].ToString()));
                    lastDate = DateTime.Parse(dv[i]["DATE"].ToString());
                    //check to see if new date is the same date previous
                    if (lastDate.ToShortDateString() == endDate.ToShortDateString())
                    {
                        lastOdom = startOdom = endOdom;
                        lastHour = startHour = endHour;
                        endDate = startDate = lastDate;
                    }
                    //check to see if in the next day
                    else if (lastDate.ToShortDateString() == startDate.ToShortDateString())
                    {
                        if (truk > 0)
                        {
                            // Another reading on the current date: compared with the last reading
                            // of the previous date held in lastOdom, lastHour and endDate, then it
                            // becomes the current date's latest reading.
                            if (!validatedailylimits(truk, cont, lastOdom, lastHour, endDate, endOdom, endHour, lastDate, true))
                                return false;
                        }
                        else
                        {
                            if (lastHour > 0)
                            {
                                if (!validatedailylimits(truk, cont, 0, lastHour, endDate, 0, endHour, lastDate, true))
                                    return false;
                            }
                        }

                        startOdom = endOdom;
                        startHour = endHour;
                        startDate = lastDate;
                    }
                    else
                    {
                        //outside 2 days, reset the first set
                        lastOdom = startOdom;
                        // A new date begins: the latest reading of the date just finished, held in
                        // the start values, becomes the previous-date baseline together with
                        // endDate, and the new row is compared with it.
                        lastHour = startHour;
                        endDate = startDate;
                        if (truk > 0)
                        {
                            if (!validatedailylimits(truk, cont, startOdom, startHour, startDate, endOdom, endHour, lastDate, true))
                                return false;
                        }
                        else
                        {
                            if (lastHour > 0)
                            {
                                if (!validatedailylimits(truk, cont, 0, startHour, startDate, 0, endHour, lastDate, true))
                                    return false;
                            }
                        }

                        // The new row becomes the current date's latest reading, ready for further
                        // rows on its date or for the next new date.
                        startOdom = endOdom;
                        startHour = endHour;
                        startDate = lastDate;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Core rule: usage between two readings may not exceed the daily limit times the days
        /// between them. numDays comes from Convert.ToInt32, which rounds halves to even, so 1.5
        /// days gives 2 and 2.5 days gives 2. Zero or negative spans are not checked, and a limit
        /// of 0 switches its check off.
        /// </summary>
        public bool validatedailylimits(int truk, string cont, int odom1, decimal hour1, DateTime date1, int odom2, decimal hour2, DateTime date2, bool noMessage)
        {
            bool ret = true;
            //check max numbers based on timeframe
            int numDays = Convert.ToInt32((date2 - date1).TotalDays);
            if (truk > 0)
            {
                if (numDays > 0)
                {
                    // Example: MaxOdomDaily 500 over 2 days allows 1000, so odometers 10000 and
                    // 11200 (usage 1200) break the limit. With messages off the breach returns
                    // false; otherwise the user may accept it.
                    if (User.MaxOdomDaily != 0 && odom2 - odom1 > User.MaxOdomDaily * numDays)
                    {
                        if (!noMessage)
                        {
                            DialogResult result = TxMessageDialog.Show("Odometer usage for vehicle " + truk + " between " + date1.ToShortDateString() + " and " + date2.ToShortDateString() + " is more than the daily maximum limit. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
                            if (result == DialogResult.No || result == DialogResult.Cancel)
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Trucks use the truck hour limit; the hour test runs even when the odometer
                    // breach above was accepted.
                    if (User.MaxHourDaily_TRUK != 0.00M && hour2 - hour1 > User.MaxHourDaily_TRUK * numDays)
                    {
                        if (!noMessage)
                        {
                            DialogResult result = TxMessageDialog.Show("Engine hour usage for vehicle " + truk + "  between " + date1.ToShortDateString() + " and " + date2.ToShortDateString() + " is more than the daily maximum limit. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
                            if (result == DialogResult.No || result == DialogResult.Cancel)
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                if (numDays > 0)
                {
                    // Containers use their own hour limit, and odometer values are ignored.
                    if (User.MaxHourDaily_CONT != 0.00M && hour2 - hour1 > User.MaxHourDaily_CONT * numDays)
                    {
                        if (!noMessage)
                        {
                            DialogResult result = TxMessageDialog.Show("Engine hour usage container " + cont + " between " + date1.ToShortDateString() + " and " + date2.ToShortDateString() + " is more than the daily maximum limit. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
                            if (result == DialogResult.No || result == DialogResult.Cancel)
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return ret;
        }
        #endregion

        #region Database
        /// <summary>
        /// Connects with the server, credentials and company database held on User.
        /// </summary>
        private void Initialize()
        {
            // use the last viewed company's database, as management companies have their own databases
            db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity, false);
        }
        #endregion
        #endregion
    }
}
