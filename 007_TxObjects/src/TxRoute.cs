/*
 * Loads one route's header from rm01 and its units of measure from cd14, then lets callers step
 * through the routes of the same day and the calls (rm02 rows) of the current route, using two
 * lazily loaded DataSets whose flags say whether they must be re-queried. It also renumbers a
 * scheduled route's rm03 rows for a date and rewrites the matching sequence numbers in lm02, mt02
 * and mm01 in the same pass. Most state lives in fields filled by the constructor, so read methods
 * assume a route number was given. Every query is built by string concatenation and run through
 * the Database object created at construction, unless a resequence is handed its own connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxRoute
    {
        #region Attributes
        protected int _route;
        /// <summary>
        /// Day number of the route, taken as route / 1000 when the route loads; it selects which
        /// rm01 rows the route navigation methods walk.
        /// </summary>
        protected int _dow;
        protected string _type;
        protected string _description;
        protected int _vehicleNumb;
        protected int _driverID;
        protected int _helperID;
        protected string _volumeUOM;
        protected string _distanceUOM;
        protected string _fuelUOM;
        /// <summary>
        /// Sequence of the current call; -1.00 (the value new Decimal(100, 0, 0, true, 2) builds)
        /// means no call is chosen yet, and the call navigation methods test for exactly that
        /// value.
        /// </summary>
        protected Decimal _call;

        #endregion

        #region ProtectedMembers
        /// <summary>
        /// Connection built in _initProtectedMembers from the static User settings; every query
        /// here uses it except a resequence that is passed its own Database.
        /// </summary>
        protected Database _dbData;
        /// <summary>
        /// Each flag pairs with the DataSet below it: false means the next navigation or statistics
        /// call re-queries, true means the cached rows are reused; _setRouteInfo clears both.
        /// </summary>
        protected Boolean _bIsDataSetDOWRoutes;
        protected DataSet _dsCurDOWRoutes;
        protected Boolean _bIsDataSetCalls;
        protected DataSet _dsCurRouteCalls;

        #endregion

        #region Constructors
        /// <summary>
        /// With no route number only the connection is made; no rm01 lookup runs, so the header
        /// fields keep their defaults and the day stays 0.
        /// </summary>
        public TxRoute()
        {
            _initProtectedMembers(0);
        }
        public TxRoute(int nRouteNumb)
        {
            _initProtectedMembers(nRouteNumb);
        }
        #endregion

        #region Properties
        public int Route
        {
            get { return _route; }
        }
        public int DOW
        {
            get { return _dow; }
            // Setting the day does not clear _bIsDataSetDOWRoutes, so a route list already cached
            // for another day is still used until the flag is reset.
            set
            {
                _dow = value;
            }
        }
        public Decimal Call
        {
            get { return _call; }
        }
        public string Description
        {
            get { return _description; }
        }
        public string Type
        {
            get { return _type; }
        }
        public int AssignedVehicle
        {
            get { return _vehicleNumb; }
        }
        public int AssignedDriver
        {
            get { return _driverID; }
        }
        public int AssignedHelper
        {
            get { return _helperID; }
        }
        public string VolumeUOM
        {
            get { return _volumeUOM; }
        }
        public string DistanceUOM
        {
            get { return _distanceUOM; }
        }
        public string FuelUOM
        {
            get { return _fuelUOM; }
        }
        #endregion

        #region Methods

        #region Publics

        /// <summary>
        /// Runs the resequence on the instance's own connection while a status dialog with a 0 to
        /// 100 range is shown, and passes any exception on to the caller.
        /// </summary>
        public void ResequenceScheduledRoute(int route, DateTime date)
        {
            try
            {
                using (new MelveZo.StatusDialog.LaunchStatus("Resequencing Route", 0, 100))
                {
                    ResequenceRM03(route, date, _dbData);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Same work as the overload above but on the caller's Database and with no status dialog,
        /// so it can run where no dialog should appear.
        /// </summary>
        public void ResequenceScheduledRoute(int route, DateTime date, Database db)
        {
            try
            {
                ResequenceRM03(route, date, db);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Counts four sets of rows for the route and date: rm03 rows joined to fl08, sm01 rows,
        /// fl09 rows, and rm03 rows joined to rm03a. Dates are written into the SQL as the current
        /// culture's short date string.
        /// </summary>
        public Boolean CanResequence(int route, DateTime date)
        {
            string conds = " rm03\r\n" +
                           "                            inner join fl08 on fl08_logid=rm03_logid\r\n" +
                           "                            where rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString();
            int reroutedCalls = _dbData.GetRecordCount(conds);

            conds = " sm01 where sm01_date='" + date.ToShortDateString() + "' and sm01_rout=" + route.ToString();
            int stops = _dbData.GetRecordCount(conds);

            conds = "fl09 where fl09_rdate='" + date.ToShortDateString() + "' and fl09_rout=" + route.ToString();
            int move = _dbData.GetRecordCount(conds);
            conds = "rm03 inner join rm03a on rm03a_logid=rm03_logid where rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString();
            int calls = _dbData.GetRecordCount(conds);

            // True only when no rm03 row joins fl08, no sm01 row exists, at least one fl09 row
            // exists and at least one rm03 row joins rm03a; any other mix returns false.
            if (reroutedCalls == 0 && move > 0 && calls > 0 && stops == 0)
                return true;
            else
                return false;
        }
        #endregion
        #region Privates
        /// <summary>
        /// Renumbers every rm03 row of the route and date in the order given by the first query,
        /// carries each new number into the lm02, mt02 and mm01 rows joined on the old number, then
        /// resets the sequence ranges of lm02 logs that span several calls. All lookup views are
        /// loaded before any update, so they hold the old sequence numbers.
        /// </summary>
        private void ResequenceRM03(int route, DateTime date, Database db)
        {
            #region queries
            // Rows with an rm03a record come first, ordered by start time, end time and then old
            // sequence; rows without one sort last, ordered by old sequence.
            DataView dtView = db.GetDataView("  select * \r\n                                                            from rm03 \r\n" +
                                             "                                                            left outer join RM03A on RM03A_LOGID=RM03_LOGID\r\n" +
                                             "                                                            where RM03_DATE='" + date.ToShortDateString() + "'\r\n" +
                                             "                                                                and rm03_rout=" + route.ToString() + "\r\n" +
                                             "                                                            order by case when RM03A_LOGID is null then 1 else 0 end,RM03A_STIM asc, RM03a_ETIM ASC, RM03_SEQU asc", "RM03");
            // Only logs whose seq1 and seq2 differ, that is logs covering a range of calls; logs
            // tied to a single call are reached through dtLogs instead.
            DataView dtNonBillableView = db.GetDataView("select lm02_id, lm02_tin,lm02_tout, lm02_seq1, lm02_seq2\r\n" +
                                                        "                                                    from lm02\r\n" +
                                                        "                                                    where lm02_rDATE='" + date.ToShortDateString() + "' and lm02_rout=" + route.ToString() +
                                                        " and lm02_seq1<>lm02_seq2", "LM02NONBILLABLE");
            // This join only matches logs where seq1 and seq2 both equal the call's sequence, the
            // single-call logs the main loop renumbers.
            DataView dtLogs = db.GetDataView("select rm03_sequ, lm02_id\r\n" +
                                             "                                                    from rm03\r\n" +
                                             "                                                    left outer join lm02 on LM02_rDATE=rm03_date and LM02_ROUT=rm03_rout and LM02_SEQ1=rm03_sequ and LM02_SEQ2=rm03_sequ\r\n" +
                                             "                                                    where RM03_ROUT=" + route.ToString() + " and RM03_DATE='" + date.ToShortDateString() + "'", "LM02");
            DataView dtRefers = db.GetDataView("SELECT rm03_sequ, mt02_refr \r\n" +
                                               "                                                            from rm03\r\n" +
                                               "                                                            left outer join mt02 on mt02_date=rm03_date and mt02_rout=rm03_rout and mt02_sequ=rm03_sequ\r\n" +
                                               "                                                            where rm03_rout=" + route.ToString() + " and rm03_date='" + date.ToShortDateString() + "'", "MT02");
            DataView dtMisc = db.GetDataView("SELECT rm03_sequ, mm01_numb, mm01_state\r\n" +
                                             "                                                            from rm03\r\n" +
                                             "                                                            left outer join mm01 on mm01_sdte=rm03_date and mm01_rout=rm03_rout and mm01_sequ=rm03_sequ\r\n" +
                                             "                                                            where rm03_rout=" + route.ToString() + " and rm03_date='" + date.ToShortDateString() + "'", "MM01");
            #endregion

            // Running sequence to assign; whole numbers mark calls and hundredths mark the rows
            // that follow a call, starting at .01 before any call is seen.
            decimal seq = .01m;

            // Adds 9000 to every row of the route first, so while the loop writes new numbers, as
            // long as they stay under 9000, a row not yet rewritten cannot share a number with one
            // already rewritten.
            db.ExcuteSqlNonQuery("UPDATE RM03 SET RM03_SEQU=RM03_SEQU + 9000.00 WHERE rm03_rout = " + route.ToString() + " AND RM03_DATE='" + date.ToShortDateString() + "'");

            System.Text.StringBuilder sql = new System.Text.StringBuilder();

            foreach (DataRowView routeRow in dtView)
            {
                // Worked trace with old sequences 1.00 (call), 1.50, 2.00 (call): seq .01 rounds
                // up to 1 for the first call, then becomes 1.01 after the increment; 1.50 is not
                // whole so it takes 1.01, then seq is 1.02; the next call rounds 1.02 up to 2. The
                // else branch keeps a non-call row off a whole number.
                if (routeRow["rm03_callid"] != DBNull.Value && Convert.ToDecimal(routeRow["rm03_sequ"]) == Decimal.Ceiling(Convert.ToDecimal(routeRow["rm03_sequ"])))
                    seq = Math.Ceiling(seq); //Round up
                else if (seq == Math.Ceiling(seq))
                    seq = seq + .01m; //increment by .01 if not a new call

                // Reads the row back after the 9000 offset and subtracts it, giving the row's old
                // sequence, which is the key the three lookup views are filtered on.
                decimal oSeq = (decimal)db.ExecuteScalar("SELECT rm03_sequ - 9000.00 as rm03_sequ from rm03 where rm03_logid=" + routeRow["rm03_logid"].ToString());

                //update rm03
                sql.Append(" UPDATE rm03 SET RM03_SEQU = " + seq.ToString() + " WHERE RM03_LOGID = " + routeRow["rm03_logid"].ToString() + " ");

                //update log
                dtLogs.RowFilter = "RM03_SEQU=" + oSeq.ToString() + " AND LM02_ID IS NOT NULL";
                // dtLogs was just filtered to the single-call logs joined on the old sequence;
                // each gets both its sequence columns set to the new number.
                foreach (DataRowView routeLogRow in dtLogs)
                    sql.Append(" UPDATE LM02 SET LM02_SEQ1=" + seq.ToString() + ", LM02_SEQ2=" + seq.ToString() + " WHERE LM02_ID=" + routeLogRow["LM02_ID"].ToString());

                //update refuse
                dtRefers.RowFilter = "RM03_SEQU=" + oSeq.ToString() + " AND MT02_REFR IS NOT NULL";
                // mt02 rows linked to the old sequence are moved to the new one, matched by their
                // mt02_refr value.
                foreach (DataRowView routeRefRow in dtRefers)
                    sql.Append(" UPDATE MT02 SET MT02_SEQU=" + seq.ToString() + " WHERE MT02_REFR='" + routeRefRow["MT02_REFR"].ToString() + "'");

                //update misc
                dtMisc.RowFilter = "RM03_SEQU=" + oSeq.ToString() + " AND MM01_NUMB IS NOT NULL";
                // mm01 rows are matched on both number and state, so each state row of the same
                // number is updated separately.
                foreach (DataRowView routeMiscRow in dtMisc)
                    sql.Append(" UPDATE MM01 SET MM01_SEQU=" + seq.ToString() + " WHERE MM01_NUMB=" + routeMiscRow["MM01_NUMB"].ToString()
                               + " AND MM01_STATE='" + routeMiscRow["MM01_STATE"].ToString() + "'");

                // Only calls whose number actually changed are written to the event log.
                if (oSeq != seq)
                {
                    MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.ResequenceRoute,
                                                  "Call " + oSeq.ToString() + " has been automatically resequenced to "
                                                  + seq.ToString() + " on route " + route.ToString() + " on " + date.ToShortDateString());
                }
                // Statements are concatenated into one batch and sent once it passes 700
                // characters; the buffer is then emptied and refilled.
                if (sql.Length > 700)
                {
                    db.ExcuteSqlNonQuery(sql.ToString());
                    sql.Remove(0, sql.Length);
                }
                // Advances to the next hundredth, so a row after a call takes call + .01 unless
                // the next row is itself a call.
                seq = seq + .01m;
            }
            // Sends whatever the last partial batch holds; nothing runs when the route had no
            // rows.
            if (sql.Length > 0)
                db.ExcuteSqlNonQuery(sql.ToString());

            //update non billable logs spanning several calls
            if (dtNonBillableView != null && dtNonBillableView.Count > 0)
            {
                // By now rm03 holds the new numbers, so the min/max queries below see the
                // renumbered sequences. Logs are handled in order of time in, and logs lacking
                // either time are skipped.
                dtNonBillableView.Sort = "LM02_TIN ASC";
                dtNonBillableView.RowFilter = "LM02_TIN IS NOT NULL AND LM02_TOUT IS NOT NULL";
                // Position in the sorted, filtered view, used to read the previous log's seq2.
                int logIndex = 0;
                string logSql = "";

                foreach (DataRowView logRow in dtNonBillableView)
                {
                    bool hasSeq1 = false;
                    bool hasSeq2 = false;
                    string seq1Sql = "";
                    string seq2Sql = "";
                    decimal seq1 = 0.00m;
                    decimal seq2 = 0.00m;

                    // The first log starts at the lowest timed call of the route; each later log
                    // starts at the lowest timed call above the previous log's seq2, which holds
                    // the new value if that log got one, or its stored value otherwise.
                    if (logIndex == 0)
                        seq1Sql = "select min(rm03_sequ) as seq1 \r\n" +
                                  "                                        from rm03 \r\n" +
                                  "                                        inner join rm03a on rm03a_logid=rm03_logid\r\n" +
                                  "                                        where rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString();
                    else
                        seq1Sql = "SELECT min(rm03_sequ) as seq1 \r\n" +
                                  "                                        from rm03 \r\n" +
                                  "                                        inner join rm03a on rm03a_logid=rm03_logid\r\n" +
                                  "                                        where rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString()
                                  + " and rm03_sequ > " + dtNonBillableView[logIndex - 1]["LM02_SEQ2"].ToString();

                    // A null result, from no matching rows, leaves seq1 at 0 and hasSeq1 false.
                    object seq1Value = db.ExecuteScalar(seq1Sql);
                    if (seq1Value != null && seq1Value != DBNull.Value)
                    {
                        seq1 = Convert.ToDecimal(seq1Value);
                        logRow["LM02_SEQ1"] = seq1;
                        hasSeq1 = true;
                    }

                    // The end is the highest timed call whose end time is at or before the log's
                    // time out, written as month/day/year with a 12-hour clock to the minute, e.g.
                    // 14:35:50 becomes 02:35 PM.
                    seq2Sql = "select max(rm03_sequ) as seq2\r\n" +
                              "                                    from rm03\r\n" +
                              "                                    inner join rm03a on rm03a_logid=rm03_logid\r\n" +
                              "                                    where rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString()
                              + " and rm03a_etim <= '" + Convert.ToDateTime(logRow["LM02_TOUT"]).ToString("MM/dd/yyyy hh:mm tt") + "'";

                    object seq2Value = db.ExecuteScalar(seq2Sql);
                    if (seq2Value != null && seq2Value != DBNull.Value)
                    {
                        seq2 = Convert.ToDecimal(seq2Value);
                        logRow["LM02_SEQ2"] = seq2;
                        hasSeq2 = true;
                    }

                    // A log is queued for update only when both ends were found and start is below
                    // end; any other case takes the fallback below.
                    if (hasSeq1 && hasSeq2 && seq1 < seq2)
                    {
                        logSql = logSql + " UPDATE LM02 SET LM02_SEQ1=" + logRow["LM02_SEQ1"].ToString() + ", LM02_SEQ2=" + logRow["LM02_SEQ2"].ToString()
                                 + " WHERE LM02_ID=" + logRow["LM02_ID"].ToString();
                    }
                    else
                    {
                        // Fallback: takes the lowest and highest sequence of every rm03 row of the
                        // route, 0.00 for each when there are none.
                        DataView dtRange = db.GetDataView("SELECT isnull(min(rm03_sequ),0.00) as minSequ, isnull(max(rm03_sequ),0.00) as maxSequ from rm03 where\r\n" +
                                                          "                                                                        rm03_date='" + date.ToShortDateString() + "' and rm03_rout=" + route.ToString(), "XXX");
                        if (dtRange != null && dtRange.Count > 0)
                        {
                            string minSequ = dtRange[0]["minSequ"].ToString();
                            string maxSequ = dtRange[0]["maxSequ"].ToString();
                            string logIds = "";
                            // This gathers every log in the filtered view, not only the current
                            // one, so a single fallback sets all of them to the full route range
                            // at once.
                            foreach (DataRowView idRow in dtNonBillableView)
                            {
                                if (logIds != "")
                                    logIds += ",";
                                logIds += idRow["lm02_ID"].ToString();
                            }
                            if (logIds != "")
                                db.ExecuteSqlNonQuery("UPDATE LM02 SET LM02_SEQ1=" + minSequ + ",LM02_SEQ2=" + maxSequ + " WHERE LM02_ID in (" + logIds + ")");
                        }
                    }
                    logIndex++;
                }
                // Queued updates run after the loop, so they are applied after any fallback update
                // issued during it.
                if (logSql != "")
                    db.ExecuteSqlNonQuery(logSql);
            }
            // Written once the whole resequence finishes, whether or not any call changed number.
            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.ResequenceRoute, "Route " + route.ToString() + " has been resequenced");
        }
        #endregion
        #endregion

        #region Overridables
        /// <summary>
        /// Loads every rm02 row of the route with no ordering, so call navigation and Stops follow
        /// the order the server returns; the flag then keeps later calls from re-querying.
        /// </summary>
        protected virtual void _getCurrentRouteCalls()
        {
            string sql;
            sql = "SELECT * " +
                "FROM rm02 WHERE rm02_numb = " + _route.ToString();

            _dsCurRouteCalls = _dbData.GetDataSet(sql);
            _bIsDataSetCalls = true;
        }
        /// <summary>
        /// Called by both constructors, so a derived class that overrides it changes how every
        /// instance is set up. A route number of 0 or less skips the rm01 lookup.
        /// </summary>
        protected virtual void _initProtectedMembers(int nRouteNumb)
        {
            _dbData = new Database(User.strServer, User.strUserId,
                User.strPassWord, User.strDataBase_COMP);

            if (nRouteNumb > 0)
            {
                _route = nRouteNumb;
                _setRouteInfo();
            }
            // Starts with no current call selected, the -1.00 value the navigation methods check.
            _call = new Decimal(100, 0, 0, true, 2);
        }
        #endregion

        #region Privates
        /// <summary>
        /// Reads the single rm01 row for _route and fills the header fields, then the units through
        /// cd14.
        /// </summary>
        private void _setRouteInfo()
        {
            string sql;
            DataRow dr;
            DataSet ds;

            if (_route > 0)
            {
                sql = "SELECT * " +
                    "FROM rm01 WHERE rm01_numb = " + _route.ToString();

                ds = _dbData.GetDataSet(sql);

                // When no row or more than one row matches, a message is shown and the header
                // fields keep their earlier values; no exception is raised.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    TxMessageDialog.Show("Route Number not found", "Error");
                }
                else if (ds.Tables[0].Rows.Count > 1)
                {
                    TxMessageDialog.Show("Duplicates were found", "Error");
                }
                else
                {
                    dr = ds.Tables[0].Rows[0];
                    // Integer division, e.g. route 3012 gives day 3, which DayOfWeek turns into
                    // Wednesday.
                    _dow = _route / 1000;
                    _type = dr["rm01_type"].ToString();
                    _description = dr["rm01_desc"].ToString();
                    _vehicleNumb = 0;
                    _driverID = 0;
                    _helperID = 0;
                    // A DBNull column gives an empty string, so the ID stays 0; a non-empty value
                    // must be a boxed int for the cast to succeed.
                    if (!dr["rm01_truk"].ToString().Equals(""))
                        _vehicleNumb = (int)dr["rm01_truk"];
                    if (!dr["rm01_driv"].ToString().Equals(""))
                        _driverID = (int)dr["rm01_driv"];
                    if (!dr["rm01_help"].ToString().Equals(""))
                        _helperID = (int)dr["rm01_help"];

                    // Runs after _type is set, since the cd14 lookup is keyed on the route type.
                    _getCD14Record();
                }
            }

            // Clears both caches so the next navigation or statistics call re-queries for this
            // route and day.
            _bIsDataSetDOWRoutes = false;
            _bIsDataSetCalls = false;
        }
        /// <summary>
        /// Every rm01 route whose number divided by 1000 equals the current day; no ORDER BY is
        /// given, so first, next, previous and last follow the server's row order.
        /// </summary>
        private void _getCurrentDOWRoutes()
        {
            string sql;
            sql = "SELECT * " +
                "FROM rm01 WHERE rm01_numb / 1000 = " + _dow.ToString();

            _dsCurDOWRoutes = _dbData.GetDataSet(sql);
            _bIsDataSetDOWRoutes = true;
        }
        
        /// <summary>
        /// Takes the first cd14 row for the route type; when none exists all three units become
        /// empty strings.
        /// </summary>
        private void _getCD14Record()
        {
            string sql;
            DataRow dr;
            DataSet ds;

            sql = "SELECT * " +
                "FROM cd14 WHERE cd14_code = '" + _sqlText(_type) + "'";

            ds = _dbData.GetDataSet(sql);

            if (ds.Tables[0].Rows.Count != 0)
            {
                dr = ds.Tables[0].Rows[0];
                _volumeUOM = dr["cd14_voluom"].ToString();
                _distanceUOM = dr["cd14_distuom"].ToString();
                _fuelUOM = dr["cd14_fueluom"].ToString();
            }
            else
            {
                _volumeUOM = "";
                _distanceUOM = "";
                _fuelUOM = "";
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as is.
        /// </summary>
        private static string _sqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion        
        #region Misc Route Info Items

        /// <summary>
        /// Maps 1 through 7 to Monday through Sunday and any other day, including 0 for an unloaded
        /// route, to an empty string.
        /// </summary>
        public string DayOfWeek()
        {
            switch (_dow)
            {
                case 1:
                    return "Monday";
                case 2:
                    return "Tuesday";
                case 3:
                    return "Wednesday";
                case 4:
                    return "Thursday";
                case 5:
                    return "Friday";
                case 6:
                    return "Saturday";
                case 7:
                    return "Sunday";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Same mapping as DayOfWeek for any day number, with no instance needed.
        /// </summary>
        public static string GetDayOfWeek(int dow)
        {
            switch (dow)
            {
                case 1:
                    return "Monday";
                case 2:
                    return "Tuesday";
                case 3:
                    return "Wednesday";
                case 4:
                    return "Thursday";
                case 5:
                    return "Friday";
                case 6:
                    return "Saturday";
                case 7:
                    return "Sunday";
                default:
                    return "";
            }
        }
        #endregion

        #region Route Navigation

        /// <summary>
        /// Returns the route number of the first cached row for the day, or 0 when the day has no
        /// routes.
        /// </summary>
        public int GetFirstRoute()
        {
            int nRouteNumber = 0;

            if (!_bIsDataSetDOWRoutes)
            {
                _getCurrentDOWRoutes();
            }

            if (_dsCurDOWRoutes.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsCurDOWRoutes.Tables[0].Rows[0];
                nRouteNumber = (int)dr["rm01_numb"];
            }
            return nRouteNumber;
        }
        /// <summary>
        /// Returns the route after the current one in the cached list; 0 when the current route is
        /// last or not in the list.
        /// </summary>
        public int GetNextRoute()
        {
            int nRouteNumb = 0;
            bool bFound = false;

            if (!_bIsDataSetDOWRoutes)
            {
                _getCurrentDOWRoutes();
            }

            foreach (DataRow dr in _dsCurDOWRoutes.Tables[0].Rows)
            {
                if (bFound)
                {
                    nRouteNumb = (int)dr["rm01_numb"];
                    break;
                }
                // Compares the first column as text with the route number, assuming that column is
                // rm01_numb.
                if (dr[0].ToString().Equals(_route.ToString()))
                {
                    bFound = true;
                }
            }
            return nRouteNumb;
        }
        /// <summary>
        /// Returns the route before the current one; 0 when the current route is first, and the
        /// last route of the list when the current one is not found.
        /// </summary>
        public int GetPreviousRoute()
        {
            int nRouteNumb = 0;

            // A route of 0 comes from the parameterless constructor, so the first route of the day
            // is returned.
            if (_route == 0)    // Flag for value never set
            {
                return nRouteNumb = GetFirstRoute();
            }

            if (!_bIsDataSetDOWRoutes)
            {
                _getCurrentDOWRoutes();
            }

            foreach (DataRow dr in _dsCurDOWRoutes.Tables[0].Rows)
            {
                if (dr[0].ToString().Equals(_route.ToString()))
                {
                    break;
                }
                nRouteNumb = (int)dr["rm01_numb"];
            }
            return nRouteNumb;
        }
        /// <summary>
        /// Returns the route number of the last cached row, or 0 when the list is empty.
        /// </summary>
        public int GetLastRoute()
        {
            int nRouteNumb = 0;
            int nRows;

            if (!_bIsDataSetDOWRoutes)
            {
                _getCurrentDOWRoutes();
            }
            nRows = _dsCurDOWRoutes.Tables[0].Rows.Count;

            if (nRows > 0)
            {
                DataRow dr = _dsCurDOWRoutes.Tables[0].Rows[nRows - 1];
                nRouteNumb = (int)dr["rm01_numb"];
            }
            return nRouteNumb;
        }
        #endregion

        #region Route Groupings
        /// <summary>
        /// Looks up rm00a for the given service code and this route's type; a null service throws
        /// before any query runs.
        /// </summary>
        public Boolean InGroup(string strService)
        {
            Boolean bReturn = false;
            string sql;

            sql = "SELECT * " +
            "FROM rm00a WHERE rm00a_serv = '";
            sql = sql + _sqlText(strService.ToString());
            sql = sql + "' AND rm00a_rout = '" + _sqlText(_type) + "'";

            DataSet ds = _dbData.GetDataSet(sql);

            // Exactly one matching row is required, so both no match and duplicates return false.
            if (ds.Tables[0].Rows.Count == 1)
            {
                bReturn = true;
            }
            return bReturn;
        }
        #endregion

        #region Call Navigation
        /// <summary>
        /// Sets the current call to the first cached row's sequence, or to -1.00 when there are no
        /// rows or that sequence is null.
        /// </summary>
        public void FirstCall()
        {
            Decimal dCall = new Decimal(100, 0, 0, true, 2);

            if (!_bIsDataSetCalls)
            {
                _getCurrentRouteCalls();
            }

            if (_dsCurRouteCalls.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsCurRouteCalls.Tables[0].Rows[0];
                if (dr["rm02_sequ"] != System.DBNull.Value)
                {
                    dCall = (decimal)dr["rm02_sequ"];
                }
            }
            _call = dCall;
        }
        /// <summary>
        /// Trace with sequences 1, 2, 3 and current 2: row 1 sets 1, row 2 sets 2 and marks found,
        /// row 3 sets 3 and breaks, giving 3. With current 3 the loop ends on 3 and the call stays
        /// put; an unmatched current call ends on the last row.
        /// </summary>
        public void NextCall()
        {
            if (new Decimal(100, 0, 0, true, 2) == _call)
            {
                this.FirstCall();   // Flag value not set earlier
                return;
            }

            if (!_bIsDataSetCalls)
            {
                _getCurrentRouteCalls();
            }

            bool bFound = false;
            Decimal dNewCall = new Decimal(100, 0, 0, true, 2);

            foreach (DataRow dr in _dsCurRouteCalls.Tables[0].Rows)
            {
                // A null sequence keeps the previous row's value, so that row can't be told apart
                // from the one before it.
                if (dr["rm02_sequ"] != System.DBNull.Value)
                {
                    dNewCall = (decimal)dr["rm02_sequ"];
                }
                if (bFound)
                {
                    break;
                }
                if (dNewCall == _call)
                {
                    bFound = true;
                }
            }
            _call = dNewCall;
        }
        /// <summary>
        /// Trace with sequences 1, 2, 3 and current 2: row 1 is not a match so 1 is remembered; row
        /// 2 matches and breaks, giving 1.
        /// </summary>
        public void PreviousCall()
        {
            if (new Decimal(100, 0, 0, true, 2) == _call)
            {
                this.FirstCall();   // Flag value not set earlier
                return;
            }

            if (!_bIsDataSetCalls)
            {
                _getCurrentRouteCalls();
            }

            Decimal dOldCall = new Decimal(0, 0, 0, false, 2);
            Decimal dNewCall = new Decimal(100, 0, 0, true, 2);

            foreach (DataRow dr in _dsCurRouteCalls.Tables[0].Rows)
            {
                if (dr["rm02_sequ"] != System.DBNull.Value)
                {
                    dOldCall = (decimal)dr["rm02_sequ"];
                }
                if (dOldCall == _call)
                {
                    break;
                }
                dNewCall = dOldCall;
            }
            // When the current call is first, nothing is remembered before the match and the
            // current call is left unchanged.
            if (dNewCall != new Decimal(100, 0, 0, true, 2))
            {
                _call = dNewCall;
            }
        }
        /// <summary>
        /// Sets the current call to the last cached row's sequence, or -1.00 when there are no rows
        /// or it is null.
        /// </summary>
        public void LastCall()
        {
            Decimal dCall = new Decimal(100, 0, 0, true, 2);
            int nRows;
            if (!_bIsDataSetCalls)
            {
                _getCurrentRouteCalls();
            }
            nRows = _dsCurRouteCalls.Tables[0].Rows.Count;

            if (nRows > 0)
            {
                DataRow dr = _dsCurRouteCalls.Tables[0].Rows[nRows - 1];
                if (dr["rm02_sequ"] != System.DBNull.Value)
                {
                    dCall = (decimal)dr["rm02_sequ"];
                }
            }
            _call = dCall;
        }
        #endregion

        #region Route Statistics
        /// <summary>
        /// Number of rm02 rows in the cache for the route, loading them first if needed.
        /// </summary>
        public int Stops()
        {
            int nStops = 0;

            if (!_bIsDataSetCalls)
            {
                _getCurrentRouteCalls();
            }
            nStops = _dsCurRouteCalls.Tables[0].Rows.Count;
            return nStops;
        }
        /// <summary>
        /// Sums rm02_qty for the route straight from the database, bypassing the cached calls.
        /// </summary>
        public Decimal Lifts()
        {
            Decimal dLifts = new Decimal(0, 0, 0, false, 2);
            string sql;

            sql = "SELECT SUM(rm02_qty) ";
            sql = sql + "FROM rm02";
            sql = sql + " WHERE rm02_numb = " + _route.ToString();

            DataSet ds = _dbData.GetDataSet(sql);
            if (ds.Tables[0].Rows.Count == 1)
            {
                string strLifts = ds.Tables[0].Rows[0][0].ToString();
                // SUM over no rows, or over nulls only, comes back null, whose text is empty, so
                // the result stays 0.00.
                if (!strLifts.Equals(""))
                    dLifts = Convert.ToDecimal(strLifts);
            }
            return dLifts;
        }
        /// <summary>
        /// Adds quantity times container size for every rm02 row joined to cm05, e.g. 2 lifts of
        /// size 4 add 8 in the cm05 unit. Rows with a null quantity or size add nothing, and an
        /// rm02 row matching several cm05 rows counts once per match.
        /// </summary>
        public Decimal Volume()
        {
            Decimal dVolume = new Decimal(0, 0, 0, false, 2);
            Decimal dQty, dSize;
            string sql;

            sql = "SELECT rm02_qty, cm05_size, cm05_uom";
            sql = sql + " FROM (select * from rm02 WHERE rm02_numb = " + _route.ToString() + ")rm02 ";
            sql = sql + " left outer JOIN cm05";
            sql = sql + " ON rm02_cust = cm05_cust";
            sql = sql + " AND rm02_site = cm05_site";
            sql = sql + " AND rm02_serv = cm05_serv";

            DataSet ds = _dbData.GetDataSet(sql);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["rm02_qty"] != System.DBNull.Value && dr["cm05_size"] != System.DBNull.Value)
                {
                    dQty = (decimal)dr["rm02_qty"];
                    dSize = (decimal)dr["cm05_size"];
                    dQty = dQty * dSize;
                    string strUOM = dr["cm05_uom"].ToString();
                    // Converts only when the row has a unit that differs from the route's volume
                    // unit from cd14; a blank unit is added unconverted.
                    if (!strUOM.Equals("") && !strUOM.Equals(_volumeUOM))
                    {
                        TxUOM ts = new TxUOM(strUOM);
                        dQty = ts.ConvertTo(dQty, _volumeUOM);
                    }
                    dVolume = dVolume + dQty;
                }
            }
            return dVolume;
        }
        #endregion
        /// <summary>
        /// Returns RouteType enum
        /// Used to determine which kind of routesheet should be displayed
        /// </summary>
        /// <returns></returns>
        public RouteType GetRouteType()
        {
            // Stays None when the route has no rm01 row, no cd14 match, or a null routesheet ID.
            RouteType routeType = RouteType.None;
            object value = this._dbData.ExecuteScalar("select CD14_ROUTESHEETID from rm01 left outer join cd14 on RM01_TYPE=CD14_CODE where RM01_NUMB=" + this._route.ToString());
            // The unboxing cast needs the scalar to come back as a boxed int; a number with no
            // named member still casts, giving an unnamed RouteType value.
            if (value != null && value!=System.DBNull.Value)
                routeType = (RouteType)value;
            return routeType;
        }
        /// <summary>
        /// Values are the stored routesheet IDs rather than a running count, so RollOff is 3,
        /// AltResidential is 5, and no member has value 4.
        /// </summary>
        public enum RouteType
        {
            None=0,
            Commercial = 1,
            Residential = 2,
            AltResidential=5,
            RollOff = 3
            
        }
    }
}
