/*
 * Builds the data set behind the work order report. Each constructor chooses the rows to print (a
 * work order number, a row id, a list of log ids, a route and call, a route, or a whole day) and
 * stores them as SQL FROM fragments written against the placeholder MyTableName, along with flags
 * saying which of RM03, RM03u and SM01 to include. CustomizeReport swaps the placeholder for each
 * real table through redirectWhere, chains one select per included source with UNION ALL into a
 * single batch, and loads the result as table WO_RM03. It then fills signature and map image
 * columns row by row and adds duplicate rows for extra printed copies. Properties must be set
 * before CustomizeReport runs, because it reads them while building the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TxReport.ReportWorkOrder
{
    /// <summary>
    /// dbCompany, ReportCalledBy, SetDiscreteParameterValue and the report slots filled in
    /// _Initialize come from the base class. CustomizeReport is the override that fills
    /// ReportDataSet, and it returns false when the query yields no rows.
    /// </summary>
    public class Report_WorkOrder : TxReport.ReportBase.TxReport
    {
  
        #region Members
        /// <summary>
        /// When false during a route print, CustomizeReport keeps only rows whose sequence is a
        /// whole number. It is set through IncludeAllCallIns and has no effect unless
        /// _bPrintForRoute is true.
        /// </summary>
        private bool _bIncludeAllCallIns;
        /// <summary>
        /// For route prints, CustomizeReport copies this into _bIncludeRM03u, so RM03u rows appear
        /// in a route print only when this is true.
        /// </summary>
        private bool _bIncludeUnassignedCalls;
        /// <summary>
        /// Set only by the two route constructors. It makes CustomizeReport add the
        /// WONU-or-commentary filter, apply the whole-sequence rule, and take RM03u inclusion from
        /// IncludeUnassignedCalls.
        /// </summary>
        private bool _bPrintForRoute;
        /// <summary>
        /// Whether the RM03u select is added to the batch. It defaults to false, is set by the
        /// constructors that print by number, id, log id or whole day, and is overwritten in route
        /// prints.
        /// </summary>
        private bool _bIncludeRM03u;
        /// <summary>
        /// Turns on the per-row fill of the MAP column. The image comes from _woMap when one was
        /// given, otherwise from the _dvMaps lookup.
        /// </summary>
        private bool bPrintMaps;
        /// <summary>
        /// One map image that is copied into the MAP column of every row when it is set.
        /// </summary>
        private System.Drawing.Bitmap _woMap;
        private bool _bUseDate;
        private bool _bNoRestrictions;
        #endregion

        #region Properties
        /// <summary>
        /// Read only inside CustomizeReport, so it must be set before that method runs.
        /// </summary>
        public bool IncludeAllCallIns
        {
            get { return _bIncludeAllCallIns; }
            set { _bIncludeAllCallIns = value; }
        }
        /// <summary>
        /// Read only inside CustomizeReport, and only in route prints, where it decides whether
        /// RM03u rows are added at all.
        /// </summary>
        public bool IncludeUnassignedCalls
        {
            get { return _bIncludeUnassignedCalls; }
            set { _bIncludeUnassignedCalls = value; }
        }
        /// <summary>
        /// Extra WHERE text for the RM03 and SM01 selects, written with MyTableName and redirected
        /// to rm03.rm03 or sm01.sm01. Empty means no filter. CustomizeReport appends to it,
        /// starting with WHERE when it is empty and with AND otherwise.
        /// </summary>
        string _where = "";
        /// <summary>
        /// WHERE text appended to the RM03u select exactly as written. It therefore names rm03u
        /// columns directly instead of using the placeholder.
        /// </summary>
        string _whereRM03u = "";
        /// <summary>
        /// The placeholder used in every fragment built here. redirectWhere replaces every
        /// occurrence, including column prefixes such as MyTableName_WONU, with a real table name,
        /// so this text must not appear in any fragment for another purpose.
        /// </summary>
        string tableName = "MyTableName";
        /// <summary>
        /// RM03 and SM01 are included by default; only the row-id constructors turn them off.
        /// </summary>
        bool _bIncludeRM03 = true;
        bool _bIncludeSM01 = true;
        DateTime _dtDate = DateTime.Today;
        ImageList il = new ImageList();
        /// <summary>
        /// Per-call map images. A new empty DataView has no Table, and the map step checks for that
        /// before it filters.
        /// </summary>
        DataView _dvMaps = new DataView();
        /// <summary>
        /// FROM fragment that selects the rows to print for RM03 and SM01, including inside their
        /// tax and surcharge subqueries. It is either an aliased subquery or a join to #LOGID.
        /// </summary>
        string _derivedTable = "";
        /// <summary>
        /// Comma-separated ids with a trailing comma, such as "5,7,9,". When it is non-empty,
        /// CustomizeReport creates and fills #LOGID before anything else in the batch.
        /// </summary>
        string _logIds = "";
        /// <summary>
        /// Plays the same role as _derivedTable, but for the RM03u select and its tax and surcharge
        /// subqueries.
        /// </summary>
        string _derivedRM03uTable = "";

        #endregion

        #region Constructors
        
        // print a specific work order
        public Report_WorkOrder(string WorkOrderNumber)
        {
            // _Initialize comes first in every constructor, so the report objects are in place
            // before the date lookup runs through dbCompany.
            _Initialize();

            // Looks up the date of this work order number in all three tables. UNION drops
            // identical dates, and the scalar result is converted to text and parsed into _dtDate,
            // which later becomes @date.
            _dtDate = DateTime.Parse(
                dbCompany.ExecuteScalar(@"
			select rm03_date from rm03 where rm03_wonu=" + QuoteSql(WorkOrderNumber) + @"
			union 
			select rm03u_date as   rm03_date from rm03u where rm03u_wonu=" + QuoteSql(WorkOrderNumber) + @" 
            UNION
            SELECT SM01_DATE AS RM03_DATE FROM SM01 WHERE SM01_WONU=" + QuoteSql(WorkOrderNumber)).ToString());

            // With number 123 this gives (SELECT * FROM MyTableName WHERE
            // MyTableName_WONU='123')MyTableName. redirectWhere later turns it into the same
            // subquery over RM03, RM03u or SM01, aliased with that table name, so the outer joins
            // can keep using prefixes such as RM03.RM03_CUST.
            _derivedTable = " (SELECT * FROM "+ tableName + " WHERE " + tableName + "_WONU=" + QuoteSql(WorkOrderNumber) + ")MyTableName ";
            // The number may belong to an RM03u row, so that source is included alongside the
            // default RM03 and SM01.
            _bIncludeRM03u = true;
            // One fragment serves RM03u as well, because its columns follow the same name pattern.
            _derivedRM03uTable = _derivedTable;
            // The derived table already picks the rows, so no extra date condition is added.
            _bUseDate = false;
        }
        /// <summary>
        /// Same selection as the number-only constructor, plus one map image printed on every row.
        /// </summary>
        public Report_WorkOrder(string WorkOrderNumber, System.Drawing.Bitmap woMap)
        {
            _Initialize();

            _dtDate = DateTime.Parse(
                dbCompany.ExecuteScalar(@"
			select rm03_date from rm03 where rm03_wonu=" + QuoteSql(WorkOrderNumber) + @"
			union 
			select rm03u_date as   rm03_date from rm03u where rm03u_wonu=" + QuoteSql(WorkOrderNumber) + @" 
            UNION
            SELECT SM01_DATE AS RM03_DATE FROM SM01 WHERE SM01_WONU=" + QuoteSql(WorkOrderNumber)).ToString());
            _derivedTable = " (SELECT * FROM " + tableName + " WHERE " + tableName + "_WONU=" + QuoteSql(WorkOrderNumber) + ")MyTableName ";
            _derivedRM03uTable = _derivedTable;
            _bIncludeRM03u = true;
            _woMap = woMap;
            // With _woMap set, CustomizeReport saves this one bitmap into the MAP column of each
            // row.
            bPrintMaps = true;
            _bUseDate = false;
        }

        // print work order for the specific date and route
        public Report_WorkOrder(DateTime dtDate, string RouteNumber, string CallNumber, System.Drawing.Bitmap woMap)
        {
            _Initialize();

            // The caller's date becomes @date. The fragments below compare against that variable
            // rather than embedding the date.
            _dtDate = dtDate;

            // Selects one call, where date, route and sequence must all match. @date resolves
            // because CustomizeReport declares it at the top of the same batch.
            _derivedTable = "(SELECT * FROM "+ tableName + " WHERE " + tableName + "_date= @date and " + tableName + "_rout=" + QuoteSql(RouteNumber) + " and " + tableName + "_sequ=" + QuoteSql(CallNumber) + ")" + tableName + " ";
            // RM03u rows are chosen by date alone. They enter the query only if _bIncludeRM03u is
            // set, and this constructor leaves it at its default of false.
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_DATE=@DATE)"+tableName+" ";
            _woMap = woMap;
            bPrintMaps = true;
            // _bUseDate is true, but _where stays empty for this selection, so no extra date
            // clause is appended.
            _bUseDate = true;
        }

            // print the routes for the specific date
        public Report_WorkOrder(DateTime dtDate, string RouteNumber, DataTable dtMaps)
        {
            _Initialize();

            _dtDate = dtDate;
            // No date test here: the RM03 and SM01 rows are limited by route, and the date limit
            // comes from the clause CustomizeReport appends once the route filter has made _where
            // non-empty. Rows also need a quantity of at least zero and a WONU that is not null
            // and not 0.
            _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_rout=" + QuoteSql(RouteNumber) + " " +
                   "AND "+tableName+"_QTY >= 0.00 " + // Hidden call-ins have a negative qty.
                   "AND ("+tableName+"_WONU != 0 "+
                   "AND ( "+tableName+"_WONU is not null "+ // because when a call-in is reassigned to a route, 
                   "OR len(convert(varchar,"+tableName+"_DATA)) > 0)) )"+tableName+" "; // only print if commentary
            // RM03u rows get the same quantity and WONU tests but are limited by @date instead of
            // by route.
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_DATE="+
                    "@DATE AND "+tableName+"_QTY >= 0.00 "+ // Exclude hidden call-ins because they have negative qty.
                    "AND ("+tableName+"_WONU != 0 "+
                    "AND ( "+tableName+"_WONU IS NOT NULL "+ // because when a call-in is reassigned to a route, 
                    "OR LEN(CONVERT(VARCHAR,"+tableName+"_DATA)) > 0)) )"+tableName+" "; // only print if commentary
            // CustomizeReport filters this view by cust, site and serv for each printed row and
            // reads MAP from the match, so the caller's table needs all four columns.
            _dvMaps = dtMaps.DefaultView;
            bPrintMaps = true;
            _bPrintForRoute = true; // suppress unpaid call-ins.
            _bNoRestrictions = true;
            // Trace: _bPrintForRoute makes _where non-empty in CustomizeReport, so with _bUseDate
            // the selects gain rm03.rm03_date=@date and sm01.sm01_date=@date. These are the only
            // date limits on this route-only selection.
            _bUseDate = true;
        }

            // print a specific call on the route for the specific date
        public Report_WorkOrder(DateTime dtDate, string RouteNumber, string CallNumber)
        {
            _Initialize();

            _dtDate = dtDate;
            // Same single-call selection as the map constructor above, without the map.
            _derivedTable = "(SELECT * FROM "+ tableName + " WHERE " + tableName + "_date= @date and " + tableName + "_rout=" + QuoteSql(RouteNumber) + " and " + tableName + "_sequ=" + QuoteSql(CallNumber) + ")"+ tableName + " ";
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_date= @date)"+tableName+" ";
            _bUseDate = true;
        }
        // print the routes for the specific date
        public Report_WorkOrder(DateTime dtDate, string RouteNumber)
        {
            _Initialize();

            _dtDate = dtDate;
            // Route rows for the day with negative quantities dropped. CustomizeReport adds the
            // WONU-or-commentary filter and, unless IncludeAllCallIns is set, the whole-sequence
            // filter.
            _derivedTable = "(SELECT * FROM "+ tableName+" WHERE " + tableName + "_date= @date and " + tableName + "_rout=" + QuoteSql(RouteNumber) + 
                    " AND " + tableName + "_QTY >= 0.00 " + // hidden call-ins have a negative qty
                      ")" + tableName + " ";
            _derivedRM03uTable = "(SELECT * FROM " + tableName + " WHERE " + tableName + "_date= @date)" + tableName + " ";
            // Makes RM03u inclusion follow IncludeUnassignedCalls, since CustomizeReport
            // overwrites _bIncludeRM03u in route prints.
            _bPrintForRoute = true;
            _bUseDate = true;
            
        }

        public Report_WorkOrder(DateTime dtDate) // print the entire schedule for today
        {
            _Initialize();

            // The whole day also includes RM03u rows, filtered by _whereRM03u.
            _bIncludeRM03u = true;
            _dtDate = dtDate;
            // Keeps a row when its service has cm05_w_o = 1, it has a WONU, or it carries
            // commentary. cm05_w_o resolves against the CM05 join of the outer select, and
            // MyTableName_WONU becomes rm03.rm03_WONU or sm01.sm01_WONU through redirectWhere.
            _where	 = " where (cm05_w_o=1 OR "+tableName+"_WONU is not null OR len(convert(varchar,"+tableName+"_DATA)) > 0) "; // only print if commentary
            // The same test written directly against rm03u columns, because _whereRM03u is
            // appended without redirection.
            _whereRM03u = " where (cm05_w_o=1 OR rm03u.RM03u_WONU is not null OR len(convert(varchar,RM03u_DATA)) > 0) "; // only print if commentary
            // Negative quantities are excluded for RM03 and SM01. The RM03u fragment on the next
            // line checks only the date.
            _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_date = @date and "+tableName+"_QTY >= 0.00)"+tableName+" ";
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_DATE=@DATE)"+tableName+" ";
            // Since _where is already non-empty, _bUseDate appends a second date test that repeats
            // the one in the derived table.
            _bUseDate = true;
        }

        /// <summary>
        /// Prints one RM03u row by its id.
        /// </summary>
        public Report_WorkOrder(int nRM03u_ID)
        {
            _Initialize();

            _bIncludeRM03u = true;
            // Only the RM03u select is built, so no UNION ALL separator is added and #DISPTK is
            // never created.
            _bIncludeRM03 = false;
            _bIncludeSM01 = false;
            // The date read from that row becomes @date for the rate, tax, surcharge and materials
            // lookups.
            _dtDate = DateTime.Parse(dbCompany.ExecuteScalar(@"select rm03u_date from rm03u where rm03u_id=" + nRM03u_ID).ToString());
            _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_ID = " + nRM03u_ID + ")"+tableName+" ";
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_ID=" + nRM03u_ID + ")"+tableName+" ";
            _bUseDate = false;
        }

        /// <summary>
        /// Same as the id-only constructor, plus a map image printed on the row.
        /// </summary>
        public Report_WorkOrder(int nRM03u_ID, System.Drawing.Bitmap woMap)
        {
            _Initialize();

            _bIncludeRM03u = true;
            _bIncludeRM03 = false;
            _bIncludeSM01 = false;
            _dtDate = DateTime.Parse(dbCompany.ExecuteScalar(@"select rm03u_date from rm03u where rm03u_id=" + nRM03u_ID).ToString());
            _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_ID = " + nRM03u_ID + ")"+tableName+" ";
            _derivedRM03uTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_ID = " + nRM03u_ID + ")"+tableName+" ";
            _woMap = woMap;
            bPrintMaps = true;
            _bUseDate = false;
        }
        ////////////////////////////////////// Dispatch IDs
        // print a specific set of work orders
        public Report_WorkOrder(List<int> logids, System.Drawing.Bitmap woMap)
        {
            _Initialize();

            // Only the first log id sets the date, and that single @date then drives the rate, tax
            // and surcharge lookups for every id in the list. An empty list makes logids[0] throw
            // ArgumentOutOfRangeException.
            _dtDate = DateTime.Parse(dbCompany.ExecuteScalar(
                                                                @" SELECT RM03_DATE FROM RM03 WHERE RM03_LOGID="+logids[0]+@"
                                                                UNION
                                                                SELECT RM03u_DATE AS RM03_DATE FROM RM03u WHERE RM03u_LOGID="+logids[0]+@"
                                                                UNION
                                                                SELECT SM01_DATE AS RM03_DATE FROM SM01 WHERE SM01_LOGID=" + logids[0]).ToString());

            // Builds the comma list. For ids 5, 7 and 9 the loop gives "5,7,9", with a comma
            // placed only before the second and later ids.
            string whereLogId = "";
            foreach (int id in logids)
            {
                if (whereLogId != "") { whereLogId += ","; }
                whereLogId += id;
            }
            // if only one log id use this...
            if (logids.Count ==1)
            {
                // With a single id a direct filter is enough, and no #LOGID join is needed.
                _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_LOGID = " + logids[0] + ")"+tableName+" ";
                _derivedRM03uTable = "(SELECT * FROM " + tableName + " WHERE " + tableName + "_LOGID = " + logids[0] + ")" + tableName + " ";
            }
            else
            {
                // otherwise join to the temporary list of log ids
                _derivedTable = tableName + " INNER JOIN #LOGID ON " + tableName + "_LOGID = LOGID ";
                // Both fragments join the same #LOGID. CustomizeReport creates it ahead of the
                // selects whenever _logIds is non-empty.
                _derivedRM03uTable = tableName + " INNER JOIN #LOGID ON " + tableName + "_LOGID = LOGID ";
            }
            // The trailing comma gives the last id a terminator for the SQL splitting loop, as in
            // "5,7,9,". It is set even for a single id, so #LOGID is created then too, just not
            // joined.
            _logIds = whereLogId + ",";
            _bIncludeRM03u = true;
            _woMap = woMap;
            bPrintMaps = true;
            _bUseDate = false;
        }

        /// <summary>
        /// Same selection as the map variant but without a map, with all three sources switched on.
        /// </summary>
        public Report_WorkOrder(List<int> logids)
        {
            _Initialize();

            _dtDate = DateTime.Parse(dbCompany.ExecuteScalar(
                                                                @" SELECT RM03_DATE FROM RM03 WHERE RM03_LOGID=" + logids[0] + @"
                                                                UNION
                                                                SELECT RM03u_DATE AS RM03_DATE FROM RM03u WHERE RM03u_LOGID=" + logids[0] + @"
                                                                UNION
                                                                SELECT SM01_DATE AS RM03_DATE FROM SM01 WHERE SM01_LOGID=" + logids[0]).ToString());

            string whereLogId = "";
            foreach (int id in logids)
            {
                if (whereLogId != "") { whereLogId += ","; }
                whereLogId += id;
            }
            // if only one log id use this...
            if (logids.Count == 1)
            {
                _derivedTable = "(SELECT * FROM "+tableName+" WHERE "+tableName+"_LOGID = " + logids[0] + ")"+tableName+" ";
                _derivedRM03uTable = "(SELECT * FROM " + tableName + " WHERE " + tableName + "_LOGID = " + logids[0] + ")" + tableName + " ";
            }
            else
            {
                // otherwise join to the temporary list of log ids
                _derivedTable = tableName + " INNER JOIN #LOGID ON " + tableName + "_LOGID = LOGID ";
                _derivedRM03uTable = tableName + " INNER JOIN #LOGID ON " + tableName + "_LOGID = LOGID ";
            }
            _logIds = whereLogId + ",";
            _bIncludeRM03u = true;
            _bIncludeSM01 = true;
            _bIncludeRM03 = true;

            _bNoRestrictions = true;
            _bUseDate = false;
        }

        /// <summary>
        /// Log-id print with per-call map images taken from the caller's table.
        /// </summary>
        public Report_WorkOrder(List<int> logids, DataTable dtMaps)
        {
            _Initialize();

            _dtDate = DateTime.Parse(dbCompany.ExecuteScalar(
                                                                @" SELECT RM03_DATE FROM RM03 WHERE RM03_LOGID=" + logids[0] + @"
                                                                UNION
                                                                SELECT RM03u_DATE AS RM03_DATE FROM RM03u WHERE RM03u_LOGID=" + logids[0] + @"
                                                                UNION
                                                                SELECT SM01_DATE AS RM03_DATE FROM SM01 WHERE SM01_LOGID=" + logids[0]).ToString());

            string whereLogId = "";
            foreach (int id in logids)
            {
                if (whereLogId != "") { whereLogId += ","; }
                whereLogId += id;
            }

                // Unlike the other list constructors, this one always uses the #LOGID join, even
                // for a single id, so the temp table built from _logIds always takes part.
                _derivedTable = tableName+" INNER JOIN #LOGID ON "+tableName+"_LOGID = LOGID ";

            _derivedRM03uTable = tableName+" INNER JOIN #LOGID ON "+tableName+"_LOGID = LOGID ";
            _logIds = whereLogId + ",";
            _bIncludeRM03u = true;
            // The map table's DefaultView is kept; CustomizeReport filters it per row by cust,
            // site and serv.
            _dvMaps = dtMaps.DefaultView;
            bPrintMaps = true;
            _bIncludeRM03u = true;
            _bIncludeSM01 = true;
            _bIncludeRM03 = true;

            _bNoRestrictions = true;
            _bUseDate = false;
        }
        #endregion

        #region Methods

            /// <summary>
            /// Sets the base-class report object, typed data set, report file name, default-report
            /// flag and orientation. ReportDataSet set here is replaced by the query result when
            /// CustomizeReport finds rows.
            /// </summary>
            private void _Initialize()
        {
            CrystalReport = new CrystalReport_WorkOrder();
            ReportDataSet = new Dataset_WorkOrder();
            ReportFileName = "CrystalReport_WorkOrder.rpt";
            bDefaultReport = ReportBase.CustReport.bDefault_ReportWorkOrder;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.DefaultPaperOrientation;
        }
        
        /// <summary>
        /// Builds one SQL batch from the constructor's fragments and flags, runs it, fills the
        /// image columns and adds the copy rows, then stores the result in ReportDataSet. It
        /// returns false, without replacing ReportDataSet, when no row comes back. Because _where,
        /// _whereRM03u and _bIncludeRM03u are changed here, each call of this method extends the
        /// stored clauses further.
        /// </summary>
        public override bool CustomizeReport()
        {
            // List of parsed-address columns, empty unless ShowParsedAddress is on. The same value
            // goes into every branch, so the branches keep equal column lists.
            string compType = "";
            // Collects the batch text: the @date declaration, the #DISPTK build and the selects
            // joined with UNION ALL.
            string where    = "";
            // Passed to the report as a parameter, separately from the company columns that the
            // selects embed below.
            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);

            // The company's address values are written into each select as quoted literal columns,
            // so every result row carries them. Address, city, state and zip have their single
            // quotes doubled first.
            TxObjects.TxCompany c = new TxObjects.TxCompany(true);

            // main query
            if (_bPrintForRoute)
            {
                // don't print for unassigned call ins or hidden call ins or non-scheduled items.
                _where += (_where == "") ? " WHERE " : " AND ";
                // redirectWhere("MyTableName", tableName) returns the placeholder itself, so the
                // clause stays in placeholder form until the later redirect to rm03.rm03 or
                // sm01.sm01. A row passes if it has a WONU, or if it has no WONU but non-empty
                // commentary.
                _where += " ( " + redirectWhere("MyTableName",tableName) + "_WONU is not null OR (" + tableName + "_WONU is null and len(convert(varchar,"+tableName+"_DATA)) > 0))";
                _whereRM03u += (_whereRM03u == "") ? " WHERE " : " AND ";
                // The RM03u version names its columns directly, because _whereRM03u is never
                // redirected.
                _whereRM03u += " ( rm03u.RM03U_WONU is not null OR (rm03u.RM03U_WONU is null and len(convert(varchar, RM03U_DATA)) > 0))";
                // Overrides what the constructor set: a route print includes RM03u only when
                // IncludeUnassignedCalls is true.
                _bIncludeRM03u = _bIncludeUnassignedCalls;
            }

            // Whole-sequence test: CEILING(3.00) = 3.00 keeps the row, while CEILING(3.50) = 4
            // drops it. Fractional sequences therefore print only when IncludeAllCallIns is set.
            if (!_bIncludeAllCallIns && _bPrintForRoute)
            {
                _where += (_where == "") ? " WHERE " : " AND ";
                _where += " CEILING( " + tableName + "_SEQU ) = " + tableName + "_SEQU ";  // only print unpaid call-in, i.e., hide call ins
            }
            // Both stay empty when there are no log ids, and the batch then has no #LOGID at all.
            string logIdOptimizeTableVariableCreate = "";
            string logIdOptimizeTableVariableDelete = "";
            if (_logIds != "")
            {
                // Splits _logIds into #LOGID rows. With '5,7,9,' @ind stays 1, so each pass
                // inserts the text up to the next comma ('5') and then cuts the string after that
                // comma ('7,9,'), then '9,', then '' ends the loop. The trailing comma is what
                // lets the last id be found, and a duplicate id would collide with the PRIMARY
                // KEY.
                logIdOptimizeTableVariableCreate = @" declare @sLogId varchar(max) set @sLogId = '" + _logIds + @"'
                CREATE TABLE #LOGID(LOGID int, PRIMARY KEY(LOGID))

                DECLARE @ind int
                SET @ind = 1 
                IF (@sLogId <> '')
                BEGIN
                    WHILE (len(@sLogId) > 0) 
                    BEGIN 
                        INSERT INTO #LOGID(LOGID) VALUES (substring(@sLogId, @ind, charindex(',', @sLogId, @ind + 1) - @ind)) 
                        SET @sLogId = substring(@sLogId, charindex(',', @sLogId) + 1, len(@sLogId) - charindex(',', @sLogId)) 
                    END
                END ";
                // Runs at the end of the batch, after the selects that join #LOGID.
                logIdOptimizeTableVariableDelete = " DROP TABLE #LOGID";
            }
            where = @"declare @date smalldatetime set @date = '" + _dtDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"' ";

            // #DISPTK is built only when SM01 is included. For each SM01 call it keeps the first
            // matching LM02 ticket (lowest LM02_ID, via row_number partitioned by route, sequence
            // and date, RN = 1). It then rejoins LM02 on date, LM02_DSTE and LM02_NUMB to gather
            // every line of that ticket, sums LM02_DQTY per material and unit, and adds the LM04
            // description. @date is declared just before this, in yyyyMMdd form with the invariant
            // culture.
            string delDispTk = "";

            // This holds the disposal ticket portion of the work order view.
            if (_bIncludeSM01)
            {
                where += @"
CREATE TABLE #DISPTK (SM01_DATE smalldatetime, SM01_ROUT int, SM01_SEQU decimal (18,2), LM02_DSTE nvarchar(2), LM02_NUMB varchar(12), LM02_MATL varchar(2), LM04_DESC varchar(40), LM02_DUOM varchar(2), LM02_DQTY decimal (18,2)) 

insert into #DISPTK(SM01_DATE, SM01_ROUT, SM01_SEQU, LM02_DSTE, LM02_NUMB, LM02_MATL, LM04_DESC, LM02_DUOM, LM02_DQTY )
select SM01_DATE, SM01_ROUT, SM01_SEQU, LM02_DSTE, LM02_NUMB, LM02_MATL, LM04_DESC, LM02_DUOM, LM02_DQTY
		from(	select T1.*, LM02_MATL, LM02_DUOM, sum(LM02_DQTY) as LM02_DQTY
				from (	select SM01_ROUT, SM01_SEQU, SM01_DATE, LM02_DSTE, LM02_NUMB 
						from (	select *, row_number() over (partition by SM01_ROUT, SM01_SEQU, SM01_DATE order by LM02_ID) as RN
                                from (  select  SM01_ROUT, SM01_SEQU, SM01_DATE, LM02_DSTE, LM02_NUMB, LM02_ID 
                                        from " + redirectWhere(_derivedTable,"SM01") + @"
						                left outer join lm02 on SM01_DATE = LM02_DATE and SM01_ROUT = LM02_ROUT and SM01_SEQU = LM02_SEQ1 and (LM02_SEQ2 is null or LM02_SEQ2 = LM02_SEQ1)
                                )A
                        )B where RN = 1
				)T1
				left outer join LM02 on LM02.LM02_DATE = T1.SM01_DATE and LM02.LM02_DSTE = T1.LM02_DSTE and LM02.LM02_NUMB = T1.LM02_NUMB
				group by SM01_ROUT, SM01_SEQU, SM01_DATE, T1.LM02_DSTE, T1.LM02_NUMB, LM02_MATL, LM02_DUOM
		)T2
		left outer join LM04 on LM02_MATL = LM04_CODE
";
                // Dropped after the selects that read it. The SM01 select folds #DISPTK per ticket
                // into the comma lists DISP_MATL and DISP_QTY, both ordered by LM04_DESC so
                // entries line up: materials A,B pair with quantities '2.00 X,1.00 Y', each
                // quantity cast to text and followed by its unit.
                delDispTk = " drop table #DISPTK; ";
            }

            // Main query
            if (_bIncludeRM03)
            {
                // RM03 select over the redirected _derivedTable. The activity rate is the latest
                // cm19 rate effective on or before @date for the customer, site, service and
                // activity, falling back to the CM12 rate; with cm19 rates 40 and then 45 both
                // effective by @date, 45 is used. Driver and truck come from the tr03 row for that
                // route and date when one exists, otherwise from the route's rm01 row. Start and
                // end times prefer RM05tmp over RM03A.
                if (TxObjects.TxCompanySettings.ShowParsedAddress)
                {
                    // compType puts the parsed-address columns at the same position in every
                    // branch, keeping the UNION ALL column lists aligned. Material and container
                    // lists are built with STUFF(... FOR XML PATH('')): ',A,B' becomes 'A,B' once
                    // STUFF removes the first character, and '&amp;' is turned back into '&'
                    // because FOR XML escapes ampersands. The contact name is 'Last, First', and
                    // it becomes '' when both parts are null.
                    compType = " CM04.CM04_ANUM AS WO_CM04_ANUM,CM04.CM04_UNIT AS WO_CM04_UNIT,CM04.CM04_SPFX AS WO_CM04_SPFX,CM04.CM04_ROAD AS WO_CM04_ROAD,CM04.CM04_NESW AS WO_CM04_NESW,";
                }
                where += @" select " + c.WONumber + @" AS WO_COMP_WOCOPIES, CM04.CM04_WOCOPIES as WO_CM04_WOCOPIES, 1 as WO_COPYID, RM03.RM03_DATE AS WO_RM03_DATE, RM03.RM03_ROUT AS WO_RM03_ROUT, RM03.RM03_SEQU AS WO_RM03_SEQU, isnull(RM05tmp.RM05_TIM1, RM03A.RM03A_STIM) as WO_STIM, isnull(RM05tmp.RM05_TIM2, RM03A.RM03A_ETIM) as WO_ETIM, RM03.RM03_CUST AS WO_RM03_CUST, RM03.RM03_SITE AS WO_RM03_SITE, RM03.RM03_SERV AS WO_RM03_SERV, RM03.RM03_QTY  AS WO_RM03_QTY,  RM03.RM03_ACTV AS WO_RM03_ACTV, RM03.RM03_REFN AS WO_RM03_REFN, RM03.RM03_TIME AS WO_RM03_TIME, RM03.RM03_TIM2 AS WO_RM03_TIM2, RM03.RM03_WONU AS WO_RM03_WONU, cast(rm03.rm03_data as varchar(8000)) AS WO_RM03_DATA, RM03.RM03_TDIS AS WO_RM03_TDIS, RM03.RM03_UDIS AS WO_RM03_UDIS, RM03.RM03_TFIN AS WO_RM03_TFIN, RM03.RM03_UFIN AS WO_RM03_UFIN, RM03.RM03_TTKN AS WO_RM03_TTKN, RM03.RM03_UTKN AS WO_RM03_UTKN, RM03.RM03_LOGID AS WO_LOG_ID, CM03.CM03_NAME AS WO_CM03_NAME, CM03.CM03_CUSTTYPE AS WO_CM03_CUSTTYPE, CD11.CD11_DESC AS WO_CUSTTYPEDESC, CM04.CM04_NAME AS WO_CM04_NAME, CM04.CM04_ADD2 AS WO_CM04_ADD2, CM04.CM04_ADD3 AS WO_CM04_ADD3, CM04.CM04_ADD4 AS WO_CM04_ADD4, CM04.CM04_ADD5 AS WO_CM04_ADD5, CM04.CM04_CITY AS WO_CM04_CITY, CM04.CM04_STAT AS WO_CM04_STAT, CM04.CM04_PZIP AS WO_CM04_PZIP, CM04.CM04_PHON AS WO_CM04_PHON, CM04.CM04_FAX  AS WO_CM04_FAX, CM04.CM04_FLD1, CM04.CM04_FLD2, CM04.CM04_FLD3, CM04.CM04_FLD4, CM04.CM04_FLD5, CM04.CM04_FLD6, CM04.CM04_FLD7, CM04.CM04_FLD8, CM04.CM04_FLD9, CM04.CM04_FLD10, "+
                    compType+@" CASE ISNULL( CC01.CC01_LNAME, '' ) + ', ' + ISNULL( CC01.CC01_FNAME, '') WHEN ', ' then '' else ISNULL( CC01.CC01_LNAME, '' ) + ', ' + ISNULL( CC01.CC01_FNAME, '') END AS WO_CM04_CONT, ISNULL(CC01.CC01_PHON,'') AS WO_CM04_CONTPHON, ISNULL(CC01.CC01_MOBILE,'') AS WO_CM04_CONTMOBL, CM04.CM04_NOT1 AS WO_CM04_NOT1, CM04.CM04_PRT1 AS WO_CM04_PRT1, CM04.CM04_NOT2 AS WO_CM04_NOT2, CM04.CM04_PRT2 AS WO_CM04_PRT2, CM05.CM05_TYPE AS WO_CM05_TYPE, CM05.CM05_SIZE AS WO_CM05_SIZE, CM05.CM05_UOM AS WO_CM05_UOM, CM05.CM05_COMP AS WO_CM05_COMP, CM05.CM05_NOT1 AS WO_CM05_NOT1, CM05.CM05_PRT1 AS WO_CM05_PRT1, CM05.CM05_NOT2 AS WO_CM05_NOT2, CM05.CM05_PRT2 AS WO_CM05_PRT2, CD05.CD05_DESC AS WO_CD05_DESC, CM12.CM12_DESC AS WO_CM12_DESC, CI01.*, '" + 
                    c.Address1.Replace("'", "''") + @"' AS WO_COMP_ADD1,'" + c.Address2.Replace("'", "''") + @"' AS WO_COMP_ADD2,'" + 
                    c.City.Replace("'", "''") + @"' AS WO_COMP_CITY,'" + c.State.Replace("'", "''") + @"' AS WO_COMP_STAT,'" + c.ZipCode.Replace("'", "''") + @"' AS WO_COMP_PZIP,'" + 
                    c.CountryCode + @"' AS WO_COMP_COUN,'" + c.PhoneNumber + @"' AS WO_COMP_PHONE, CM03.CM03_ADD1 AS WO_CM03_ADD1, CM03.CM03_ADD2 AS WO_CM03_ADD2, CM03.CM03_ADD3 AS WO_CM03_ADD3, CM03.CM03_ADD4 AS WO_CM03_ADD4, CM03.CM03_CITY AS WO_CM03_CITY, CM03.CM03_STAT AS WO_CM03_STAT, CM03.CM03_PZIP AS WO_CM03_PZIP, CM03.CM03_FLD1, CM03.CM03_FLD2, CM03.CM03_FLD3, CM03.CM03_FLD4, CM03.CM03_FLD5, CM03.CM03_FLD6, CM03.CM03_FLD7, CM03.CM03_FLD8, CM03.CM03_FLD9, CM03.CM03_FLD10,  CM03.CM03_PONUM AS WO_CM03_PONUM, CM04.CM04_PONUM AS WO_CM04_PONUM, CM05.CM05_PONUM AS WO_CM05_PONUM, CM03.CM03_COD AS WO_CM03_COD, CM04.CM04_COD AS WO_CM04_COD, CM05.CM05_DRIVERNOTE AS WO_CM05_DRIVERNOTE, CM05.CM05_DRIVERNOTESTART AS WO_CM05_DRIVERNOTESTART, CM05.CM05_DRIVERNOTEEXPIRES AS WO_CM05_DRIVERNOTEEXPIRES, "+
                    " isnull(cc.cm19_rate, cm12_rate) AS WO_ACTYRATE, "+ 
                    " CASE ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') WHEN ', ' then '' else ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') END AS WO_DRIVERNAME, TAXES.TAX AS WO_TAXAMOUNT, "+ 
                    " SURCHARGES.SURCHARGES AS WO_SURCHARGES, "+
                    " isnull(rm19_flag,0) as WO_PFLAG, "+ // get priority flag to display in work order
                    " CM05.CM05_FAC AS WO_CM05_FAC, CM05.CM05_MATL AS WO_CM05_MATL, "+
                    " lm04.LM04_DESC as WO_CM05_MATLDESC, lm01.LM01_NAME as WO_CM05_FACDESC, "+
                    " rm01.RM01_FAC as WO_RM01_FAC, rm01.RM01_MATL AS WO_RM01_MATL, "+
                    " routmatl.LM04_DESC as WO_RM01_MATLDESC, routfac.LM01_NAME AS WO_RM01_FACDESC, "+
                    " CM04.CM04_MAP AS WO_CM04_MAP, CM04.CM04_MCOL AS WO_CM04_MCOL,CM04.CM04_MROW AS WO_CM04_MROW, RM06.RM06_DESC AS WO_RM06_DESC, RM08.RM08_NAME AS WO_RM08_DESC, "+
                    " CM04.CM04_LEED AS WO_CM04_LEED, "+ // flag for silver leed.
                    " assignedContainers.container AS CI02_ASSIGNEDCONTAINERS, "+
                    " unassignedContainers.container AS CI02_UNASSIGNEDCONTAINERS, "+
                    " replace(materials.matl, '&amp;', '&') as WO_CM09_MATL, "+
                    " cm05.cm05_fld1,cm05.cm05_fld2,cm05.cm05_fld3,cm05.cm05_fld4,cm05.cm05_fld5,cm05.cm05_fld6,cm05.cm05_fld7,cm05.cm05_fld8,cm05.cm05_fld9,cm05.cm05_fld10, "+
                    " case when tr03_truk is not null then tr03_truk else rm01_truk end as WO_TRUK_NUMB, TR01_DESC as WO_TRUK_DESC, '' as WO_DISP_FCTY, '' as WO_DISP_MATL, '' as WO_DISP_QTY "+
                    " from " + redirectWhere(_derivedTable,"RM03") + @"
									LEFT OUTER JOIN RM03A on RM03_LOGID = RM03A_LOGID
									LEFT OUTER JOIN RM05tmp on RM03_LOGID = RM05tmp.RM05_LOGID
									LEFT OUTER JOIN
(       SELECT cm09_cust, cm09_site, cm09_serv,
		                                    STUFF((select ','+ lm04_desc from (SELECT cm09_cust, cm09_site, cm09_serv, cm09_matl, MAX( cm09_effd ) AS maxdate, cm09_uom 
from cm09 
where cm09_effd <= @date 
group by cm09_cust, cm09_site, cm09_serv, cm09_matl, cm09_uom)b 
											left outer join lm04 on b.cm09_matl = lm04_code
											WHERE a.cm09_cust = b.cm09_cust and a.cm09_site = b.cm09_site and a.cm09_serv = b.cm09_serv	
											FOR XML PATH('')),1,1,'') AS matl
	                                    FROM 
		                                    cm09 a
	                                    GROUP BY 
		                                    cm09_cust, cm09_site, cm09_serv)materials
ON RM03_CUST = CM09_CUST AND RM03_SITE = CM09_SITE AND RM03_SERV = CM09_SERV " +
                 // assigned containers   
                @" LEFT OUTER JOIN 
                    (  
	                    SELECT 
		                    CI02_CALLA, 
		                    STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLA = b.CI02_CALLA FOR XML PATH('')),1,1,'') AS container
	                    FROM 
		                    CI02 a
	                    GROUP BY 
		                    CI02_CALLA
                    ) assignedContainers ON RM03.RM03_LOGID = CI02_CALLA " + // new containers and containers removed
                 // unassigned containers
                @" LEFT OUTER JOIN 
                    ( 
	                    SELECT 
		                    CI02_CALLU, 
		                    STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLU = b.CI02_CALLU FOR XML PATH('')),1,1,'') AS container
	                    FROM 
		                    CI02 a
	                    GROUP BY 
		                    CI02_CALLU
                    ) unassignedContainers ON RM03.RM03_LOGID = CI02_CALLU
					LEFT OUTER join CM03 on RM03.RM03_CUST=CM03.CM03_CUST
					LEFT OUTER join CM04 on RM03.RM03_CUST=CM04.CM04_CUST and RM03.RM03_SITE=CM04.CM04_SITE
					left outer join CC01 on CM04_CONT=CC01.CC01_NUM
					LEFT OUTER join CM05 on RM03.RM03_CUST=CM05.CM05_CUST and RM03.RM03_SITE=CM05.CM05_SITE and RM03.RM03_SERV=CM05.CM05_SERV
                    left outer join CI02 on RM03.RM03_CUST=CI02_CUST and RM03.RM03_SITE=CI02_SITE and RM03.RM03_SERV=CI02_SERV and CI02_UDATE is null
                    left outer join CI01 on CI02_UNIT = CI01_UNIT
					LEFT OUTER join CM12 on RM03.RM03_ACTV=CM12.CM12_CODE
					left outer join CD11 on CD11.CD11_CODE=CM03.CM03_CUSTTYPE
					LEFT OUTER join CD05 on CM05.CM05_TYPE=CD05.CD05_CODE
                    left outer join rm06 on rm06_code=cm04_map
                    left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow
					left outer join rm01 on rm01_numb=rm03.rm03_rout
                    left outer join tr03 on tr03_numb=rm03_rout and tr03_date=rm03_date 
					left outer join rm04 on rm04_numb=case when tr03_driv is null then rm01_driv else tr03_driv end
                    left outer join tr01 on tr01_numb=case when tr03_truk is not null then tr03_truk else rm01_truk end 
					LEFT OUTER JOIN ( 
						SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id FROM ( 
							SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate  
							FROM cm19  
							WHERE CM19_EFFD <= @date 
							GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv) cm19date 
						LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv 
							AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc 
					ON rm03_cust = cc.cm19_cust AND rm03_site = cc.cm19_site AND rm03_serv = cc.cm19_serv AND rm03_actv = cc.cm19_actv " +
                 // priority flag
                @" left outer join RM19 on RM19_logid = rm03_logid " +
                    // tax total 
                    @" LEFT OUTER JOIN  (
	                            SELECT RM03_ROUT, RM03_SEQU, RM03_DATE, SUM(amount) as Tax FROM
	                            (
	                            SELECT  RM03_ROUT, RM03_SEQU, RM03_DATE, CM05_UOM, RM03_QTY, CASE WHEN CM20_TYPE = 'F' THEN CM20_FLAT ELSE CM20_RATE/100 END AS TAXRATE,  
	                            dbo.fn_TaxCalculation(CM20_FLAT, CM20_RATE, isnull(cc.cm19_rate, cm12_rate) * RM03_QTY, CM05_SIZE,
	                            CASE WHEN CM20_UOM = CM05_UOM THEN 1 ELSE LM06_FACT END) as amount, 
	                            CASE WHEN isnull(cc.cm19_rate, cm12_rate) <> 0 THEN isnull(cc.cm19_rate, cm12_rate) ELSE RM03_QTY END as QUANTITY, CM21D_TXID
	                            from  " + redirectWhere(_derivedTable,"RM03")+ @"LEFT OUTER join CM12 on RM03.RM03_ACTV=CM12.CM12_CODE
	                            LEFT OUTER JOIN CM05 ON CM05_CUST = RM03_CUST AND CM05_SITE = RM03_SITE AND CM05_SERV = RM03_SERV
	                            LEFT OUTER JOIN CM04 ON CM04_CUST = RM03_CUST AND CM04_SITE = RM03_SITE
	                            LEFT OUTER JOIN CM03 ON CM03_CUST = RM03_CUST	
	                            RIGHT OUTER JOIN CM21D ON ISNULL(CM04_TXJU, CM03_TXJU) = CM21D_JURI 		  
	                            INNER JOIN  CM21A ON CM21D_TXID = CM21A_TXID AND RM03_ACTV = CM21A_ACTV 
	                            LEFT OUTER JOIN ( 	SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id
					                             FROM ( 	
					                            SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate 
					                            FROM cm19  			
					                            WHERE CM19_EFFD <= @date 			
					                            GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv
					                            ) cm19date 		
						                            LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv 			
						                            AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd
					                             ) cc 	
	                            ON rm03_cust = cc.cm19_cust AND rm03_site = cc.cm19_site AND rm03_serv = cc.cm19_serv AND rm03_actv = cc.cm19_actv 	
	                            LEFT OUTER JOIN CM20 ON CM21D_TXID = CM20_CODE
	                            LEFT OUTER JOIN LM06 ON CM20_UOM = LM06_UOM1 AND CM05_UOM = LM06_UOM2 
	                            where rm03.rm03_date= @date --and rm03.rm03_rout= TAXES.rm03_rout and rm03.rm03_sequ=TAXES.rm03_sequ
	                            )TAXTOTAL GROUP BY  RM03_ROUT, RM03_SEQU, RM03_DATE) TAXES 
	                            ON rm03.rm03_date= @date and rm03.rm03_rout= TAXES.rm03_rout and rm03.rm03_sequ=TAXES.rm03_sequ "+
	                            //Find the surcharges that are not exceptions that apply to this customer.
                    // surcharges total 
                    @" LEFT OUTER JOIN
                    (
                    SELECT RM03_ROUT, RM03_SEQU, RM03_DATE, SUM(chg) as Surcharges 
                    FROM	                            
                    (
	                    --Find the surcharges apply to this customer.
	                    SELECT DISTINCT
	                    CASE WHEN SP04_RATETYPE = 'F' THEN CASE WHEN SP01_MULTIPLY = 1 THEN RM03_QTY * CM05_SIZE * ISNULL(LM06_FACT,1)* SP04_RATE ELSE RM03_QTY * SP04_RATE END   
                        ELSE round(isnull(cm19_rate, cm12_rate) * RM03_QTY * SP04_RATE/100,2) END AS CHG, 
	                    RM03.RM03_DATE, RM03.RM03_ROUT,  RM03.RM03_SEQU
	                    FROM " + redirectWhere(_derivedTable,"RM03") + @"INNER JOIN 
                            (
	                            SELECT CM03_CUST, CM04_SITE, CM05_SERV, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO, ISNULL(Sp.SP04_RATE, RATE.SP04_RATE) AS SP04_RATE,  ISNULL(Sp.SP04_RATETYPE, RATE.SP04_RATETYPE) AS SP04_RATETYPE, CM05_UOM, CM05_SIZE FROM 
	                            (
	                            -- applied surcharges
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM 
		                            ( 
			                            SELECT CM03_CUST, CM04_SITE, S1.SP01_ID AS SCHID, SP03_CUST, S1.SP01_MULTIPLY, S1.SP01_UOM, S1.SP01_CODE, S1.SP01_ZERO
			                            FROM (SELECT DISTINCT RM03_CUST AS CM03_CUST, RM03_SITE AS CM04_SITE FROM " + redirectWhere(_derivedTable,"RM03") + @") RM03 
			                            CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1) S1 
			                            LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C  
			                            ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0)  
			                            )UU WHERE SP03_CUST IS NULL  
		                            UNION ALL 
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM
		                                ( 
			                            SELECT SP03_CUST AS CM03_CUST, SP03_SITE AS CM04_SITE, SP03_LINK AS SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM SP03 
			                            INNER JOIN SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 AND SP01_ACTIVE = 1
					                    INNER JOIN (SELECT DISTINCT RM03_CUST, RM03_SITE FROM RM03 WHERE RM03_DATE = @date) RM03 ON SP03_CUST = RM03_CUST AND SP03_SITE = RM03_SITE
		                            )UU 
	                            )SC 
	                            -- default rates 
	                            LEFT OUTER JOIN (SELECT SP04_ID, SP04_LINK, SP04_RATE, SP04_EFFD, SP04_RATETYPE FROM SP04 
                                INNER JOIN (SELECT SP04_LINK AS LNK, MAX(SP04_EFFD) AS EFFD FROM SP04 WHERE SP04_EFFD <= @date AND SP04_CUST IS NULL AND SP04_SITE IS NULL 
                                GROUP BY SP04_LINK)EFFD ON SP04_LINK = LNK AND SP04_EFFD = EFFD)RATE ON RATE.SP04_LINK = SCHID  
	                            -- surcharge custom rates
	                            LEFT OUTER JOIN SP04 Sp ON Sp.SP04_LINK = RATE.SP04_LINK AND Sp.SP04_CUST = CM03_CUST AND CM04_SITE = Sp.SP04_SITE AND Sp.SP04_RATE IS NOT NULL 
	                            --Then check that the service criteria matches
	                            INNER JOIN (SELECT SP1.SP02_LINK, CM05_UOM, CM05_SIZE, CM05_CUST, CM05_SITE, CM05_SERV, RM03_ACTV FROM 
					                    (SELECT DISTINCT RM03_CUST, RM03_SITE, RM03_SERV, RM03_ACTV FROM " + redirectWhere(_derivedTable,"RM03") + @") RM03 
                                        LEFT OUTER JOIN CM05 ON CM05_CUST = RM03_CUST AND CM05_SITE = RM03_SITE AND CM05_SERV = RM03_SERV
		                            INNER JOIN SP02 SP1 ON SP1.SP02_CODE = CM05_TYPE AND SP1.SP02_TYPE = 'S'     
		                            --Activity Code
		                            INNER JOIN SP02 SP2 ON SP1.SP02_LINK = SP2.SP02_LINK AND SP2.SP02_CODE = RM03_ACTV AND SP2.SP02_TYPE = 'A'
		                            )ServiceCheck on ServiceCheck.CM05_CUST = SC.CM03_CUST AND ServiceCheck.CM05_SITE = ISNULL(SC.CM04_SITE,0) AND SC.SCHID = ServiceCheck.SP02_LINK
                            WHERE RATE.SP04_RATE IS NOT NULL
                            )CustSC on CustSC.cm03_cust = rm03_cust	and CustSC.CM04_SITE = rm03_site and CustSC.CM05_SERV = RM03_SERV				
	                    LEFT OUTER JOIN LM06 ON CM05_UOM = LM06_UOM1 AND SP01_UOM = LM06_UOM2 
	                    LEFT OUTER join CM12 on RM03.RM03_ACTV=CM12.CM12_CODE	
	                    LEFT OUTER JOIN (
	 		                    SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id 
			                    FROM (SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate FROM cm19 WHERE CM19_EFFD <= @date 			
			                    GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv) cm19date 		
			                    LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv
	 		                    AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc
	 		                    ON RM03.rm03_cust = cc.cm19_cust AND RM03.rm03_site = cc.cm19_site AND RM03.rm03_serv = cc.cm19_serv AND RM03.rm03_actv = cc.cm19_actv
                        WHERE SP01_ZERO = 1 OR SP01_ZERO = 0 AND isnull(cm19_rate, cm12_rate) <> 0
                    ) SCTOTAL GROUP BY  RM03_ROUT, RM03_SEQU, RM03_DATE) SURCHARGES ON rm03.rm03_date= @date and rm03.rm03_rout= SURCHARGES.rm03_rout and rm03.rm03_sequ=SURCHARGES.rm03_sequ 
                    LEFT OUTER JOIN lm04 ON lm04.LM04_CODE = CM05.CM05_MATL
                    LEFT OUTER JOIN lm01 ON lm01.LM01_DSTE = CM05.CM05_FAC
                    left outer join lm04 routmatl on routmatl.LM04_CODE = rm01.RM01_MATL
                    left outer join lm01 routfac on routfac.LM01_DSTE = rm01.RM01_FAC "
                    + redirectWhere(_where,"rm03.rm03");

                // Taxes in the select above are summed per route, sequence and date.
                // fn_TaxCalculation is applied to rate times quantity for each tax id of the
                // call's jurisdiction (the site's, else the customer's) whose CM21A row matches
                // the activity, with a unit factor of 1 when units agree. The date clause appended
                // here starts with 'and', so it is added only when _where has already opened a
                // WHERE.
                if (_where.Length > 0 && _bUseDate)
                {
                    where += " and rm03.rm03_date=@date ";
                }
            }

            // add these attributes to non-scheduled (call-in) work orders and combine into the same tabe called WO_RM03
            if (_bIncludeRM03u)
            {
                if (_bIncludeRM03)
                {
                    where += " union all "; // not just union because the first statement doesn't have to call the temporary table.
                }
                // copy all the code
                if (TxObjects.TxCompanySettings.ShowParsedAddress)
                {
                    // In RM03u rows the route and sequence are zero through self-subtraction,
                    // driver and truck come from the rm01 row numbered 0, and the tax and
                    // surcharge totals are keyed by WONU and date instead of route and sequence.
                    // Their WHERE text is _whereRM03u as written, and no date clause is appended
                    // afterwards.
                    compType = " CM04.CM04_ANUM AS WO_CM04_ANUM,CM04.CM04_UNIT AS WO_CM04_UNIT,CM04.CM04_SPFX AS WO_CM04_SPFX,CM04.CM04_ROAD AS WO_CM04_ROAD,CM04.CM04_NESW AS WO_CM04_NESW,";
                }
                where += @" select " + c.WONumber + @" AS WO_COMP_WOCOPIES, CM04.CM04_WOCOPIES as WO_CM04_WOCOPIES, 1 as WO_COPYID, RM03u.RM03u_DATE AS WO_RM03_DATE, RM03u.RM03u_CUST - RM03u.RM03u_CUST AS WO_RM03_ROUT, RM03u.RM03u_QTY - RM03u.RM03u_QTY AS WO_RM03_SEQU, null as WO_STIM, null as WO_ETIM, RM03u.RM03u_CUST AS WO_RM03_CUST, RM03u.RM03u_SITE AS WO_RM03_SITE, RM03u.RM03u_SERV AS WO_RM03_SERV, RM03u.RM03u_QTY  AS WO_RM03_QTY,  RM03u.RM03u_ACTV AS WO_RM03_ACTV, RM03u.RM03u_REFN AS WO_RM03_REFN, RM03u.RM03u_TIME AS WO_RM03_TIME, RM03u.RM03u_TIM2 AS WO_RM03_TIM2, RM03u.RM03u_WONU AS WO_RM03_WONU, cast(rm03u.rm03u_data as varchar(8000)) AS WO_RM03_DATA, RM03u.RM03u_DATE - RM03u.RM03u_DATE AS WO_RM03_TDIS, '1' AS WO_RM03_UDIS, RM03u.RM03u_DATE - RM03u.RM03u_DATE AS WO_RM03_TFIN, 'l' AS WO_RM03_UFIN, RM03u.RM03u_TTKN AS WO_RM03_TTKN, RM03u.RM03u_UTKN AS WO_RM03_UTKN, RM03u.RM03u_LOGID AS WO_LOG_ID, CM03.CM03_NAME AS WO_CM03_NAME, CM03.CM03_CUSTTYPE AS WO_CM03_CUSTTYPE, CD11.CD11_DESC AS WO_CUSTTYPEDESC, CM04.CM04_NAME AS WO_CM04_NAME, CM04.CM04_ADD2 AS WO_CM04_ADD2, CM04.CM04_ADD3 AS WO_CM04_ADD3, CM04.CM04_ADD4 AS WO_CM04_ADD4, CM04.CM04_ADD5 AS WO_CM04_ADD5, CM04.CM04_CITY AS WO_CM04_CITY, CM04.CM04_STAT AS WO_CM04_STAT, CM04.CM04_PZIP AS WO_CM04_PZIP, CM04.CM04_PHON AS WO_CM04_PHON, CM04.CM04_FAX  AS WO_CM04_FAX, CM04.CM04_FLD1, CM04.CM04_FLD2, CM04.CM04_FLD3, CM04.CM04_FLD4, CM04.CM04_FLD5, CM04.CM04_FLD6, CM04.CM04_FLD7, CM04.CM04_FLD8, CM04.CM04_FLD9, CM04.CM04_FLD10, "+
                    compType+@" CASE CC01.CC01_LNAME + ', ' + CC01.CC01_FNAME WHEN ', ' then '' else CC01.CC01_LNAME + ', ' + CC01.CC01_FNAME END AS WO_CM04_CONT, ISNULL(CC01.CC01_PHON,'') AS WO_CM04_CONTPHON, ISNULL(CC01.CC01_MOBILE,'') AS WO_CM04_CONTMOBL, CM04.CM04_NOT1 AS WO_CM04_NOT1, CM04.CM04_PRT1 AS WO_CM04_PRT1, CM04.CM04_NOT2 AS WO_CM04_NOT2, CM04.CM04_PRT2 AS WO_CM04_PRT2, CM05.CM05_TYPE AS WO_CM05_TYPE, CM05.CM05_SIZE AS WO_CM05_SIZE, CM05.CM05_UOM AS WO_CM05_UOM, CM05.CM05_COMP AS WO_CM05_COMP, CM05.CM05_NOT1 AS WO_CM05_NOT1, CM05.CM05_PRT1 AS WO_CM05_PRT1, CM05.CM05_NOT2 AS WO_CM05_NOT2, CM05.CM05_PRT2 AS WO_CM05_PRT2, CD05.CD05_DESC AS WO_CD05_DESC, CM12.CM12_DESC AS WO_CM12_DESC, CI01.*," + 
                    @"'" + c.Address1.Replace("'", "''") + @"' AS WO_COMP_ADD1,'"
                    + c.Address2.Replace("'", "''") + @"' AS WO_COMP_ADD2,'" + c.City.Replace("'", "''") + @"' AS WO_COMP_CITY,'"
                    + c.State.Replace("'", "''") + @"' AS WO_COMP_STAT,'" + c.ZipCode.Replace("'", "''") + @"' AS WO_COMP_PZIP,'"
                    + c.CountryCode + @"' AS WO_COMP_COUN,'" + c.PhoneNumber + @"' AS WO_COMP_PHONE, CM03.CM03_ADD1 AS WO_CM03_ADD1, CM03.CM03_ADD2 AS WO_CM03_ADD2, CM03.CM03_ADD3 AS WO_CM03_ADD3, CM03.CM03_ADD4 AS WO_CM03_ADD4, CM03.CM03_CITY AS WO_CM03_CITY, CM03.CM03_STAT AS WO_CM03_STAT, CM03.CM03_PZIP AS WO_CM03_PZIP, CM03.CM03_FLD1, CM03.CM03_FLD2, CM03.CM03_FLD3, CM03.CM03_FLD4, CM03.CM03_FLD5, CM03.CM03_FLD6, CM03.CM03_FLD7, CM03.CM03_FLD8, CM03.CM03_FLD9, CM03.CM03_FLD10,  CM03.CM03_PONUM AS WO_CM03_PONUM, CM04.CM04_PONUM AS WO_CM04_PONUM, CM05.CM05_PONUM AS WO_CM05_PONUM, CM03.CM03_COD AS WO_CM03_COD, CM04.CM04_COD AS WO_CM04_COD, CM05.CM05_DRIVERNOTE AS WO_CM05_DRIVERNOTE, CM05.CM05_DRIVERNOTESTART AS WO_CM05_DRIVERNOTESTART, CM05.CM05_DRIVERNOTEEXPIRES AS WO_CM05_DRIVERNOTEEXPIRES, "+
                    " isnull(cc.cm19_rate, cm12_rate) AS WO_ACTYRATE, "+
                    " CASE ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') WHEN ', ' then '' else ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') END AS WO_DRIVERNAME, TAXES.TAX AS WO_TAXAMOUNT, "+
                    " SURCHARGES.SURCHARGES AS WO_SURCHARGES, "+
                    " isnull(rm19_flag,0) as WO_PFLAG, "+
                    " CM05.CM05_FAC AS WO_CM05_FAC, CM05.CM05_MATL AS WO_CM05_MATL, "+
                    " lm04.LM04_DESC as WO_CM05_MATLDESC, lm01.LM01_NAME as WO_CM05_FACDESC, "+
                    " rm01.RM01_FAC as WO_RM01_FAC, rm01.RM01_MATL AS WO_RM01_MATL, "+
                    " routmatl.LM04_DESC as WO_RM01_MATLDESC, routfac.LM01_NAME AS WO_RM01_FACDESC, "+
                    " CM04.CM04_MAP AS WO_CM04_MAP, CM04.CM04_MCOL AS WO_CM04_MCOL,CM04.CM04_MROW AS WO_CM04_MROW, RM06.RM06_DESC AS WO_RM06_DESC, RM08.RM08_NAME AS WO_RM08_DESC, "+
                    " CM04.CM04_LEED AS WO_CM04_LEED, "+
                    " assignedContainers.container AS CI02_ASSIGNEDCONTAINERS, "+
                    " unassignedContainers.container AS CI02_UNASSIGNEDCONTAINERS, "+
                    " replace(materials.matl, '&amp;', '&') as WO_CM09_MATL, "+
                    " cm05.cm05_fld1,cm05.cm05_fld2,cm05.cm05_fld3,cm05.cm05_fld4,cm05.cm05_fld5,cm05.cm05_fld6,cm05.cm05_fld7,cm05.cm05_fld8,cm05.cm05_fld9,cm05.cm05_fld10, "+
                    " rm01_truk as WO_TRUK_NUMB, TR01_DESC as WO_TRUK_DESC, '' as WO_DISP_FCTY, '' as WO_DISP_MATL, '' as WO_DISP_QTY "+
                    " from "+redirectWhere(_derivedRM03uTable,"RM03u") + @" LEFT OUTER JOIN
(       SELECT cm09_cust, cm09_site, cm09_serv,
		                                    STUFF((select ','+ lm04_desc from (SELECT cm09_cust, cm09_site, cm09_serv, cm09_matl, MAX( cm09_effd ) AS maxdate, cm09_uom 
from cm09 
where cm09_effd <= @date 
group by cm09_cust, cm09_site, cm09_serv, cm09_matl, cm09_uom)b 
											left outer join lm04 on b.cm09_matl = lm04_code
											WHERE a.cm09_cust = b.cm09_cust and a.cm09_site = b.cm09_site and a.cm09_serv = b.cm09_serv	
											FOR XML PATH('')),1,1,'') AS matl
	                                    FROM 
		                                    cm09 a
	                                    GROUP BY 
		                                    cm09_cust, cm09_site, cm09_serv)materials
ON RM03u_CUST = CM09_CUST AND RM03u_SITE = CM09_SITE AND RM03u_SERV = CM09_SERV " +
                 // assigned containers   
                @" LEFT OUTER JOIN 
                    (  
	                    SELECT 
		                    CI02_CALLA, 
		                    STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLA = b.CI02_CALLA FOR XML PATH('')),1,1,'') AS container
	                    FROM 
		                    CI02 a
	                    GROUP BY 
		                    CI02_CALLA
                    ) assignedContainers ON RM03u.RM03u_LOGID = CI02_CALLA " + // new containers and containers removed
                 // unassigned containers
                @" LEFT OUTER JOIN 
                    ( 
	                    SELECT 
		                    CI02_CALLU, 
		                    STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLU = b.CI02_CALLU FOR XML PATH('')),1,1,'') AS container
	                    FROM 
		                    CI02 a
	                    GROUP BY 
		                    CI02_CALLU
                    ) unassignedContainers ON RM03u.RM03u_LOGID = CI02_CALLU
					LEFT OUTER join CM03 on RM03u.RM03u_CUST=CM03.CM03_CUST
					LEFT OUTER join CM04 on RM03u.RM03u_CUST=CM04.CM04_CUST and RM03u.RM03u_SITE=CM04.CM04_SITE
					left outer join CC01 on CM04_CONT=CC01.CC01_NUM
					LEFT OUTER join CM05 on RM03u.RM03u_CUST=CM05.CM05_CUST and RM03u.RM03u_SITE=CM05.CM05_SITE and RM03u.RM03u_SERV=CM05.CM05_SERV
                    left outer join CI02 on RM03u.RM03u_CUST=CI02_CUST and RM03u.RM03u_SITE=CI02_SITE and RM03u.RM03u_SERV=CI02_SERV and CI02_UDATE is null
                    left outer join CI01 on CI02_UNIT = CI01_UNIT
					LEFT OUTER join CM12 on RM03u.RM03u_ACTV=CM12.CM12_CODE
					left outer join CD11 on CD11.CD11_CODE=CM03.CM03_CUSTTYPE
					LEFT OUTER join CD05 on CM05.CM05_TYPE=CD05.CD05_CODE
                    left outer join rm06 on rm06_code=cm04_map
                    left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow
					left outer join rm01 on rm01_numb=0
					left outer join rm04 on rm04_numb=rm01_driv
                    left outer join tr01 on tr01_numb=rm01_truk
					LEFT OUTER JOIN ( 
						SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id FROM ( 
							SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate  
							FROM cm19  
							WHERE CM19_EFFD <= @date 
							GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv) cm19date 
						LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv 
							AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc 
					ON rm03u_cust = cc.cm19_cust AND rm03u_site = cc.cm19_site AND rm03u_serv = cc.cm19_serv AND rm03u_actv = cc.cm19_actv 
					left outer join rm19 on rm19_logid=rm03u_logid" +
                    // tax total 
                    @" LEFT OUTER JOIN  (
	                            SELECT RM03u_WONU, SUM(amount) as Tax FROM
	                            (
	                            SELECT RM03u_WONU, CM05_UOM, RM03u_QTY, CASE WHEN CM20_TYPE = 'F' THEN CM20_FLAT ELSE CM20_RATE/100 END AS TAXRATE,  
	                            dbo.fn_TaxCalculation(CM20_FLAT, CM20_RATE, isnull(cc.cm19_rate, cm12_rate) * RM03u_QTY, CM05_SIZE,
	                            CASE WHEN CM20_UOM = CM05_UOM THEN 1 ELSE LM06_FACT END) as amount, 
	                            CASE WHEN isnull(cc.cm19_rate, cm12_rate) <> 0 THEN isnull(cc.cm19_rate, cm12_rate) ELSE RM03u_QTY END as QUANTITY, CM21D_TXID
	                            from  "+ redirectWhere(_derivedRM03uTable,"RM03u") + @"LEFT OUTER join CM12 on RM03u.RM03u_ACTV=CM12.CM12_CODE
	                            LEFT OUTER JOIN CM05 ON CM05_CUST = RM03u_CUST AND CM05_SITE = RM03u_SITE AND CM05_SERV = RM03u_SERV
	                            LEFT OUTER JOIN CM04 ON CM04_CUST = RM03u_CUST AND CM04_SITE = RM03u_SITE
	                            LEFT OUTER JOIN CM03 ON CM03_CUST = RM03u_CUST	
	                            RIGHT OUTER JOIN CM21D ON ISNULL(CM04_TXJU, CM03_TXJU) = CM21D_JURI 		  
	                            INNER JOIN  CM21A ON CM21D_TXID = CM21A_TXID AND RM03u_ACTV = CM21A_ACTV 
	                            LEFT OUTER JOIN ( 	SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id
					                             FROM ( 	
					                            SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate 
					                            FROM cm19  			
					                            WHERE CM19_EFFD <= @date 			
					                            GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv
					                            ) cm19date 		
						                            LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv 			
						                            AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd
					                             ) cc 	
	                            ON RM03u_cust = cc.cm19_cust AND RM03u_site = cc.cm19_site AND RM03u_serv = cc.cm19_serv AND RM03u_actv = cc.cm19_actv 	
	                            LEFT OUTER JOIN CM20 ON CM21D_TXID = CM20_CODE
	                            LEFT OUTER JOIN LM06 ON CM20_UOM = LM06_UOM1 AND CM05_UOM = LM06_UOM2 
	                            --where RM03u.RM03u_WONU = TAXES.RM03u_WONU 
	                            )TAXTOTAL GROUP BY RM03u_WONU ) TAXES 
	                            ON RM03u.RM03u_date= @date and RM03u.RM03u_WONU = TAXES.RM03u_WONU "+
	                            //Find the surcharges that are not exceptions that apply to this customer.
                    // surcharges total 
                    @" LEFT OUTER JOIN
                    (
                    SELECT RM03u_WONU, RM03u_DATE, SUM(chg) as Surcharges FROM	                            
                    (
	                    --Fuel Surcharge Calculation
	                    --Find the surcharges that are not exceptions that apply to this customer.
	                    SELECT DISTINCT
	                    CASE WHEN SP04_RATETYPE = 'F' THEN CASE WHEN SP01_MULTIPLY = 1 THEN RM03u_QTY * CM05_SIZE * ISNULL(LM06_FACT,1)* SP04_RATE ELSE RM03u_QTY * SP04_RATE END   
                        ELSE round(isnull(cm19_rate, cm12_rate) * RM03u_QTY * SP04_RATE/100,2) END AS CHG, 
	                    RM03u.RM03u_DATE, RM03u.RM03u_WONU
	                    FROM " +redirectWhere(_derivedRM03uTable,"RM03u") + @"INNER JOIN 
                            (
	                            SELECT CM03_CUST, CM04_SITE, CM05_SERV, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO, ISNULL(Sp.SP04_RATE, RATE.SP04_RATE) AS SP04_RATE, ISNULL(Sp.SP04_RATETYPE, RATE.SP04_RATETYPE) AS SP04_RATETYPE, CM05_UOM, CM05_SIZE FROM 
	                            (
	                            -- applied surcharges
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM 
		                            ( 
			                            SELECT CM03_CUST, CM04_SITE, S1.SP01_ID AS SCHID, SP03_CUST, S1.SP01_MULTIPLY, S1.SP01_UOM, S1.SP01_CODE, S1.SP01_ZERO
			                            FROM (SELECT DISTINCT RM03u_CUST AS CM03_CUST, RM03u_SITE AS CM04_SITE FROM " + redirectWhere(_derivedRM03uTable,"RM03U")+ @") RM03u 
			                            CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1) S1 
			                            LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C  
			                            ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0)  
			                            )UU WHERE SP03_CUST IS NULL  
		                            UNION ALL 
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM
		                                ( 
			                            SELECT SP03_CUST AS CM03_CUST, SP03_SITE AS CM04_SITE, SP03_LINK AS SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM SP03 
			                            INNER JOIN SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 AND SP01_ACTIVE = 1
					                    INNER JOIN (SELECT DISTINCT RM03u_CUST, RM03u_SITE FROM RM03u WHERE RM03u_DATE = @date) RM03u ON SP03_CUST = RM03u_CUST AND SP03_SITE = RM03u_SITE
		                            )UU 
	                            )SC 
	                        -- default rates 
	                        LEFT OUTER JOIN (SELECT SP04_ID, SP04_LINK, SP04_RATE, SP04_EFFD, SP04_RATETYPE FROM SP04 
                            INNER JOIN (SELECT SP04_LINK AS LNK, MAX(SP04_EFFD) AS EFFD FROM SP04 WHERE SP04_EFFD <= @date AND SP04_CUST IS NULL AND SP04_SITE IS NULL 
                            GROUP BY SP04_LINK)EFFD ON SP04_LINK = LNK AND SP04_EFFD = EFFD)RATE ON RATE.SP04_LINK = SCHID  
	                        -- surcharge custom rates
	                        LEFT OUTER JOIN SP04 Sp ON Sp.SP04_LINK = RATE.SP04_LINK AND Sp.SP04_CUST = CM03_CUST AND CM04_SITE = Sp.SP04_SITE AND Sp.SP04_RATE IS NOT NULL 
	                            --Then check that the service criteria matches
	                            INNER JOIN ( SELECT SP1.SP02_LINK, CM05_UOM, CM05_SIZE, CM05_CUST, CM05_SITE, CM05_SERV, RM03u_ACTV FROM 
					                    (SELECT DISTINCT RM03u_CUST, RM03u_SITE, RM03u_SERV, RM03u_ACTV FROM " + redirectWhere(_derivedRM03uTable,"RM03U")+ @") RM03u 
                                        LEFT OUTER JOIN CM05 ON CM05_CUST = RM03u_CUST AND CM05_SITE = RM03u_SITE AND CM05_SERV = RM03u_SERV 
		                            INNER JOIN SP02 SP1 ON SP1.SP02_CODE = CM05_TYPE AND SP1.SP02_TYPE = 'S'     
		                            --Activity Code
		                            INNER JOIN SP02 SP2 ON SP1.SP02_LINK = SP2.SP02_LINK AND SP2.SP02_CODE = RM03u_ACTV AND SP2.SP02_TYPE = 'A' 		
		                            )ServiceCheck on ServiceCheck.CM05_CUST = SC.CM03_CUST AND ServiceCheck.CM05_SITE = ISNULL(SC.CM04_SITE,0) AND SC.SCHID = ServiceCheck.SP02_LINK
                            WHERE RATE.SP04_RATE IS NOT NULL
                            )CustSC on CustSC.cm03_cust = rm03u_cust and CustSC.cm04_site = rm03u_site and CustSC.cm05_serv = rm03u_serv
	                    LEFT OUTER JOIN LM06 ON CM05_UOM = LM06_UOM1 AND SP01_UOM = LM06_UOM2 
	                    LEFT OUTER join CM12 on RM03u.RM03u_ACTV=CM12.CM12_CODE	
	                    LEFT OUTER JOIN (
	 		                    SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id 
			                    FROM (SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate FROM cm19 WHERE CM19_EFFD <= @date 			
			                    GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv) cm19date 		
			                    LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv
	 		                    AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc
	 		                    ON RM03u.rm03u_cust = cc.cm19_cust AND RM03u.rm03u_site = cc.cm19_site AND RM03u.rm03u_serv = cc.cm19_serv AND RM03u.rm03u_actv = cc.cm19_actv 
                        WHERE SP01_ZERO = 1 OR SP01_ZERO = 0 AND isnull(cm19_rate, cm12_rate) <> 0
                    ) SCTOTAL GROUP BY  RM03u_WONU, RM03u_DATE) SURCHARGES ON rm03U.rm03U_date= @date and rm03U.rm03U_WONU= SURCHARGES.rm03U_WONU  
                    LEFT OUTER JOIN lm04 ON lm04.LM04_CODE = CM05.CM05_MATL
                    LEFT OUTER JOIN lm01 ON lm01.LM01_DSTE = CM05.CM05_FAC
                    left outer join lm04 routmatl on routmatl.LM04_CODE = rm01.RM01_MATL
                    left outer join lm01 routfac on routfac.LM01_DSTE = rm01.RM01_FAC "
                    + _whereRM03u;
            }

            // Every branch, this SM01 one included, sums surcharges per call. A default active
            // surcharge applies to each customer and site unless an SP03 row exists for them; a
            // non-default one applies only where SP03 links it. The rate is the latest default
            // SP04 rate effective by @date, replaced by a customer-and-site SP04 rate when there
            // is one, and the service type and activity must match SP02 rows. Flat type 'F'
            // charges qty × rate, or qty × size × unit factor × rate when SP01_MULTIPLY = 1 (2 × 4
            // × 1 × 1.5 = 12); any other type charges round(activity rate × qty × rate / 100, 2),
            // so 50 × 2 × 10 / 100 = 10.00.
            if (_bIncludeSM01)
            {
                // UNION ALL is placed only after an earlier select. In every surcharge filter AND
                // binds before OR, so a call whose activity rate is 0 gets only surcharges with
                // SP01_ZERO = 1, while calls with a nonzero rate can get both kinds.
                if (_bIncludeRM03 || _bIncludeRM03u)
                {
                    where += " UNION ALL"; // not just union because the first statement doesn't have to call the temporary table.
                }
                // copy all the code
                if (TxObjects.TxCompanySettings.ShowParsedAddress)
                {
                    // SM01 rows differ from the others. The activity rate is amount divided by
                    // quantity (90 / 3 = 30, and 0.00 when quantity is null or 0), and tax is
                    // computed on SM01_AMNT. Start and end times come from the RM05 range
                    // containing the sequence, but only when that range covers a single sequence,
                    // and driver and truck come from that RM05 row. The disposal columns come from
                    // #DISPTK. The inner join to SY03 on the logged-in company code drops every
                    // SM01 row when no SY03 row matches.
                    compType = " CM04.CM04_ANUM AS WO_CM04_ANUM,CM04.CM04_UNIT AS WO_CM04_UNIT,CM04.CM04_SPFX AS WO_CM04_SPFX,CM04.CM04_ROAD AS WO_CM04_ROAD,CM04.CM04_NESW AS WO_CM04_NESW,";
                }
                where += @" select " + c.WONumber + @" AS WO_COMP_WOCOPIES, CM04.CM04_WOCOPIES as WO_CM04_WOCOPIES, 1 as WO_COPYID, SM01.SM01_DATE AS WO_RM03_DATE, SM01.SM01_ROUT AS WO_RM03_ROUT, SM01.SM01_SEQU AS WO_RM03_SEQU, case when RM05_DATE is not null and RM05_SEQ1 = RM05_SEQ2 then RM05_TIM1 else null end as WO_STIM, case when RM05_DATE is not null and RM05_SEQ1 = RM05_SEQ2 then RM05_TIM2 else null end as WO_ETIM, SM01.SM01_CUST AS WO_RM03_CUST, SM01.SM01_SITE AS WO_RM03_SITE, SM01.SM01_SERV AS WO_RM03_SERV, SM01.SM01_QTY  AS WO_RM03_QTY,  SM01.SM01_ACTV AS WO_RM03_ACTV, SM01.SM01_REFN AS WO_RM03_REFN, SM01.SM01_TIME AS WO_RM03_TIME, SM01.SM01_TIM2 AS WO_RM03_TIM2, SM01.SM01_WONU AS WO_RM03_WONU, cast(sm01.sm01_data as varchar(8000)) AS WO_RM03_DATA, SM01.SM01_DATE AS WO_RM03_TDIS, SM01.SM01_ACTV AS WO_RM03_UDIS, SM01.SM01_DATE AS WO_RM03_TFIN, SM01.SM01_ACTV AS WO_RM03_UFIN, SM01.SM01_DATE AS WO_RM03_TTKN, SM01.SM01_ACTV AS WO_RM03_UTKN, SM01.SM01_LOGID AS WO_LOG_ID, CM03.CM03_NAME AS WO_CM03_NAME, CM03.CM03_CUSTTYPE AS WO_CM03_CUSTTYPE, CD11.CD11_DESC AS WO_CUSTTYPEDESC, CM04.CM04_NAME AS WO_CM04_NAME, CM04.CM04_ADD2 AS WO_CM04_ADD2, CM04.CM04_ADD3 AS WO_CM04_ADD3, CM04.CM04_ADD4 AS WO_CM04_ADD4, CM04.CM04_ADD5 AS WO_CM04_ADD5, CM04.CM04_CITY AS WO_CM04_CITY, CM04.CM04_STAT AS WO_CM04_STAT, CM04.CM04_PZIP AS WO_CM04_PZIP, CM04.CM04_PHON AS WO_CM04_PHON, CM04.CM04_FAX  AS WO_CM04_FAX, CM04.CM04_FLD1, CM04.CM04_FLD2, CM04.CM04_FLD3, CM04.CM04_FLD4, CM04.CM04_FLD5, CM04.CM04_FLD6, CM04.CM04_FLD7, CM04.CM04_FLD8, CM04.CM04_FLD9, CM04.CM04_FLD10, "+
                    compType+@" CASE CC01.CC01_LNAME + ', ' + CC01.CC01_FNAME WHEN ', ' then '' else CC01.CC01_LNAME + ', ' + CC01.CC01_FNAME END AS WO_CM04_CONT, ISNULL(CC01.CC01_PHON,'') AS WO_CM04_CONTPHON, ISNULL(CC01.CC01_MOBILE,'') AS WO_CM04_CONTMOBL, CM04.CM04_NOT1 AS WO_CM04_NOT1, CM04.CM04_PRT1 AS WO_CM04_PRT1, CM04.CM04_NOT2 AS WO_CM04_NOT2, CM04.CM04_PRT2 AS WO_CM04_PRT2, CM05.CM05_TYPE AS WO_CM05_TYPE, CM05.CM05_SIZE AS WO_CM05_SIZE, CM05.CM05_UOM AS WO_CM05_UOM, CM05.CM05_COMP AS WO_CM05_COMP, CM05.CM05_NOT1 AS WO_CM05_NOT1, CM05.CM05_PRT1 AS WO_CM05_PRT1, CM05.CM05_NOT2 AS WO_CM05_NOT2, CM05.CM05_PRT2 AS WO_CM05_PRT2, CD05.CD05_DESC AS WO_CD05_DESC, CM12.CM12_DESC AS WO_CM12_DESC, CI01.*,"+
                    "'" + c.Address1.Replace("'", "''") + @"' AS WO_COMP_ADD1,'"
                    + c.Address2.Replace("'", "''") + @"' AS WO_COMP_ADD2,'" + c.City.Replace("'", "''") + @"' AS WO_COMP_CITY,'"
                    + c.State.Replace("'", "''") + @"' AS WO_COMP_STAT,'" + c.ZipCode.Replace("'", "''") + @"' AS WO_COMP_PZIP,'"
                    + c.CountryCode + @"' AS WO_COMP_COUN,'" + c.PhoneNumber + @"' AS WO_COMP_PHONE, CM03.CM03_ADD1 AS WO_CM03_ADD1, CM03.CM03_ADD2 AS WO_CM03_ADD2, CM03.CM03_ADD3 AS WO_CM03_ADD3, CM03.CM03_ADD4 AS WO_CM03_ADD4, CM03.CM03_CITY AS WO_CM03_CITY, CM03.CM03_STAT AS WO_CM03_STAT, CM03.CM03_PZIP AS WO_CM03_PZIP, CM03.CM03_FLD1, CM03.CM03_FLD2, CM03.CM03_FLD3, CM03.CM03_FLD4, CM03.CM03_FLD5, CM03.CM03_FLD6, CM03.CM03_FLD7, CM03.CM03_FLD8, CM03.CM03_FLD9, CM03.CM03_FLD10,  CM03.CM03_PONUM AS WO_CM03_PONUM, CM04.CM04_PONUM AS WO_CM04_PONUM, CM05.CM05_PONUM AS WO_CM05_PONUM, CM03.CM03_COD AS WO_CM03_COD, CM04.CM04_COD AS WO_CM04_COD, CM05.CM05_DRIVERNOTE AS WO_CM05_DRIVERNOTE, CM05.CM05_DRIVERNOTESTART AS WO_CM05_DRIVERNOTESTART, CM05.CM05_DRIVERNOTEEXPIRES AS WO_CM05_DRIVERNOTEEXPIRES, "+
                    " case when isnull(sm01_qty,0.00) = 0.00 then 0.00 else (sm01_amnt/sm01_qty) end AS WO_ACTYRATE, "+
                    " CASE ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') WHEN ', ' then '' else ISNULL(rm04.RM04_LNAM, '') + ', ' + ISNULL(rm04.RM04_FNAM, ' ') END AS WO_DRIVERNAME, TAXES.TAX AS WO_TAXAMOUNT, "+
                    " SURCHARGES.SURCHARGES AS WO_SURCHARGES, "+
                    " isnull(rm19_flag,0) as WO_PFLAG, "+
                    " CM05.CM05_FAC AS WO_CM05_FAC, CM05.CM05_MATL AS WO_CM05_MATL, "+
                    " lm04.LM04_DESC as WO_CM05_MATLDESC, lm01.LM01_NAME as WO_CM05_FACDESC, "+
                    " rm01.RM01_FAC as WO_RM01_FAC, rm01.RM01_MATL AS WO_RM01_MATL, "+
                    " routmatl.LM04_DESC as WO_RM01_MATLDESC, routfac.LM01_NAME AS WO_RM01_FACDESC, "+
                    " CM04.CM04_MAP AS WO_CM04_MAP, CM04.CM04_MCOL AS WO_CM04_MCOL,CM04.CM04_MROW AS WO_CM04_MROW, RM06.RM06_DESC AS WO_RM06_DESC, RM08.RM08_NAME AS WO_RM08_DESC, "+
                    " CM04.CM04_LEED AS WO_CM04_LEED, "+
                    " assignedContainers.container AS CI02_ASSIGNEDCONTAINERS, "+
                    " unassignedContainers.container AS CI02_UNASSIGNEDCONTAINERS, "+
                    " replace(materials.matl, '&amp;', '&') as WO_CM09_MATL, "+
                    " cm05.cm05_fld1,cm05.cm05_fld2,cm05.cm05_fld3,cm05.cm05_fld4,cm05.cm05_fld5,cm05.cm05_fld6,cm05.cm05_fld7,cm05.cm05_fld8,cm05.cm05_fld9,cm05.cm05_fld10, "+
                    " rm05_truk as WO_TRUK_NUMB, TR01_DESC as WO_TRUK_DESC, DTF.LM01_NAME as WO_DISP_FCTY, DT.DISP_MATL as WO_DISP_MATL, DT.DISP_QTY as WO_DISP_QTY "+
                    " from " + redirectWhere(_derivedTable,"SM01") + @" LEFT OUTER JOIN
                    (SELECT cm09_cust, cm09_site, cm09_serv, STUFF((select ','+ lm04_desc from (SELECT cm09_cust, cm09_site, cm09_serv, cm09_matl, MAX( cm09_effd ) AS maxdate, cm09_uom 
                    from cm09 where cm09_effd <= @date group by cm09_cust, cm09_site, cm09_serv, cm09_matl, cm09_uom)b 
											left outer join lm04 on b.cm09_matl = lm04_code
											WHERE a.cm09_cust = b.cm09_cust and a.cm09_site = b.cm09_site and a.cm09_serv = b.cm09_serv	
											FOR XML PATH('')),1,1,'') AS matl
	                                    FROM 
		                                    cm09 a
	                                    GROUP BY 
		                                    cm09_cust, cm09_site, cm09_serv)materials
ON SM01_CUST = CM09_CUST AND SM01_SITE = CM09_SITE AND SM01_SERV = CM09_SERV " +
                 // assigned containers   
                @" LEFT OUTER JOIN 
                        (  
	                        SELECT 
		                        CI02_CALLA, 
		                        STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLA = b.CI02_CALLA FOR XML PATH('')),1,1,'') AS container
	                        FROM 
		                        CI02 a
	                        GROUP BY 
		                        CI02_CALLA
                        ) assignedContainers ON SM01.SM01_LOGID = CI02_CALLA " + // new containers and containers removed
                 // unassigned containers
                @" LEFT OUTER JOIN 
                        ( 
	                        SELECT 
		                        CI02_CALLU, 
		                        STUFF((select ','+ CI02_UNIT from CI02 b WHERE a.CI02_CALLU = b.CI02_CALLU FOR XML PATH('')),1,1,'') AS container
	                        FROM 
		                        CI02 a
	                        GROUP BY 
		                        CI02_CALLU
                        ) unassignedContainers ON SM01.SM01_LOGID = CI02_CALLU
					LEFT OUTER join CM03 on SM01.SM01_CUST=CM03.CM03_CUST
					LEFT OUTER join CM04 on SM01.SM01_CUST=CM04.CM04_CUST and SM01.SM01_SITE=CM04.CM04_SITE
					left outer join CC01 on CM04_CONT=CC01.CC01_NUM
					LEFT OUTER join CM05 on SM01.SM01_CUST=CM05.CM05_CUST and SM01.SM01_SITE=CM05.CM05_SITE and SM01.SM01_SERV=CM05.CM05_SERV
                    left outer join CI02 on SM01.SM01_CUST=CI02_CUST and SM01.SM01_SITE=CI02_SITE and SM01.SM01_SERV=CI02_SERV and CI02_UDATE is null
                    left outer join CI01 on CI02_UNIT = CI01_UNIT
					LEFT OUTER join CM12 on SM01.SM01_ACTV=CM12.CM12_CODE
					left outer join CD11 on CD11.CD11_CODE=CM03.CM03_CUSTTYPE
                    left outer join rm06 on rm06_code=cm04_map
                    left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow
					LEFT OUTER join CD05 on CM05.CM05_TYPE=CD05.CD05_CODE
                    left outer join rm01 on rm01_numb=sm01.sm01_rout
					left outer join rm05 on rm05_Date=SM01_Date and RM05_ROUT=SM01_ROUT and SM01_SEQU>= RM05_SEQ1 and SM01_SEQU<= RM05_SEQ2 
					left outer join rm04 on rm04_numb=rm05_driv
                    left outer join tr01 on tr01_numb=rm05_truk
					inner join MELTEREN_DATA.dbo.SY03 SY03 on SY03.SY03_CODE = " + QuoteSql(MelveZo.User.strLoggedInCompanyCode) + @" 
                    left outer join rm19 on rm19_logid=sm01_logid
                    left outer join (select D2.SM01_DATE, D2.SM01_ROUT, D2.SM01_SEQU, LM02_DSTE, LM02_NUMB,					
	                        STUFF(	(	SELECT ',' + LM04_DESC 
			                                from #DISPTK M
											where M.LM02_DSTE = D2.LM02_DSTE and M.LM02_NUMB = D2.LM02_NUMB
			                                order by LM04_DESC
			                                FOR XML PATH ('')
		                        )
		                        , 1, 1, ''
	                        ) AS DISP_MATL, 
	                        STUFF(	(	SELECT ',' + (cast(LM02_DQTY as varchar) + ' ' + LM02_DUOM )
			                                from #DISPTK Q
											where Q.LM02_DSTE = D2.LM02_DSTE and Q.LM02_NUMB = D2.LM02_NUMB
			                                order by LM04_DESC
			                                FOR XML PATH ('')
		                        )
		                        , 1, 1, ''
	                        ) AS DISP_QTY
                        from  #DISPTK D2
                        group by D2.SM01_DATE, D2.SM01_ROUT, D2.SM01_SEQU, LM02_DSTE, LM02_NUMB
                        )DT on SM01.SM01_DATE = DT.SM01_DATE and SM01.SM01_ROUT = DT.SM01_ROUT and SM01.SM01_SEQU = DT.SM01_SEQU 
                        left outer join LM01 DTF on DT.LM02_DSTE = DTF.LM01_DSTE
                       LEFT OUTER JOIN  (
	                            SELECT SM01_ROUT, SM01_SEQU, SM01_DATE, SUM(amount) as Tax FROM
	                            (
	                            SELECT  SM01_ROUT, SM01_SEQU, SM01_DATE, CM05_UOM, SM01_QTY, CASE WHEN CM20_TYPE = 'F' THEN CM20_FLAT ELSE CM20_RATE/100 END AS TAXRATE,  
	                            dbo.fn_TaxCalculation(CM20_FLAT, CM20_RATE, SM01_AMNT, CM05_SIZE,
	                            CASE WHEN CM20_UOM = CM05_UOM THEN 1 ELSE LM06_FACT END) as amount, 
	                            CASE WHEN isnull(cc.cm19_rate, cm12_rate) <> 0 THEN isnull(cc.cm19_rate, cm12_rate) ELSE SM01_QTY END as QUANTITY, CM21D_TXID
	                            from "+ redirectWhere(_derivedTable,"SM01") + @"LEFT OUTER JOIN CM12 on SM01.SM01_ACTV=CM12.CM12_CODE
	                            LEFT OUTER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV
	                            LEFT OUTER JOIN CM04 ON CM04_CUST = SM01_CUST AND CM04_SITE = SM01_SITE
	                            LEFT OUTER JOIN CM03 ON CM03_CUST = SM01_CUST	
	                            RIGHT OUTER JOIN CM21D ON ISNULL(CM04_TXJU, CM03_TXJU) = CM21D_JURI 		  
	                            INNER JOIN  CM21A ON CM21D_TXID = CM21A_TXID AND SM01_ACTV = CM21A_ACTV 
	                            LEFT OUTER JOIN ( 	SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id
					                              FROM ( 	
					                            SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate 
					                            FROM cm19  			
					                            WHERE CM19_EFFD <= @date 			
					                            GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv
					                            ) cm19date 		
						                            LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv 			
						                            AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd
					                             ) cc 	
	                            ON SM01_cust = cc.cm19_cust AND SM01_site = cc.cm19_site AND SM01_serv = cc.cm19_serv AND SM01_actv = cc.cm19_actv 	
	                            LEFT OUTER JOIN CM20 ON CM21D_TXID = CM20_CODE
	                            LEFT OUTER JOIN LM06 ON CM20_UOM = LM06_UOM1 AND CM05_UOM = LM06_UOM2 "+redirectWhere(_where,"sm01.sm01") + @" )TAXTOTAL GROUP BY  SM01_ROUT, SM01_SEQU, SM01_DATE) TAXES 
	                            ON SM01.SM01_date= @date and SM01.SM01_rout= TAXES.SM01_rout and SM01.SM01_sequ=TAXES.SM01_sequ "+
						//Find the surcharges that are not exceptions that apply to this customer.
                    // surcharges total 
                    @" LEFT OUTER JOIN
                    (
                    SELECT SM01_ROUT, SM01_SEQU, SM01_DATE, SUM(chg) as Surcharges FROM	                            
                    (
	                    --Fuel Surcharge Calculation
	                    --Find the surcharges that are not exceptions that apply to this customer.
                    SELECT DISTINCT
                    CASE WHEN SP04_RATETYPE = 'F' THEN CASE WHEN SP01_MULTIPLY = 1 THEN SM01_QTY * CM05_SIZE * ISNULL(LM06_FACT,1)* SP04_RATE ELSE SM01_QTY * SP04_RATE END   
                    ELSE round(isnull(cm19_rate, cm12_rate) * SM01_QTY * SP04_RATE/100,2) END AS CHG, 
                    SM01.SM01_DATE, SM01.SM01_ROUT, SM01.SM01_SEQU
                    FROM "+redirectWhere(_derivedTable,"SM01") + @"INNER JOIN 
                        (
	                        SELECT CM03_CUST, CM04_SITE, CM05_SERV, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO, ISNULL(Sp.SP04_RATE, RATE.SP04_RATE) AS SP04_RATE, ISNULL(Sp.SP04_RATETYPE, RATE.SP04_RATETYPE) AS SP04_RATETYPE, CM05_UOM, CM05_SIZE FROM 
	                        (
	                        -- applied surcharges
		                        SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM 
		                        ( 
			                        SELECT CM03_CUST, CM04_SITE, S1.SP01_ID AS SCHID, SP03_CUST, S1.SP01_MULTIPLY, S1.SP01_UOM, S1.SP01_CODE, S1.SP01_ZERO
			                        FROM (SELECT DISTINCT SM01_CUST AS CM03_CUST, SM01_SITE AS CM04_SITE FROM "+redirectWhere(_derivedTable,"SM01") + @") SM01 
			                        CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1) S1 
			                        LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C  
			                        ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0)  
			                        )UU WHERE SP03_CUST IS NULL  
		                        UNION ALL 
		                        SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM
		                            ( 
			                        SELECT SP03_CUST AS CM03_CUST, SP03_SITE AS CM04_SITE, SP03_LINK AS SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM SP03 
			                        INNER JOIN SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 AND SP01_ACTIVE = 1
					                INNER JOIN (SELECT DISTINCT SM01_CUST, SM01_SITE FROM SM01 WHERE SM01_DATE = @date) SM01 ON SP03_CUST = SM01_CUST AND SP03_SITE = SM01_SITE
		                        )UU 
	                        )SC 
	                        -- default rates 
	                        LEFT OUTER JOIN (SELECT SP04_ID, SP04_LINK, SP04_RATE, SP04_EFFD, SP04_RATETYPE FROM SP04 
                            INNER JOIN (SELECT SP04_LINK AS LNK, MAX(SP04_EFFD) AS EFFD FROM SP04 WHERE SP04_EFFD <= @date AND SP04_CUST IS NULL AND SP04_SITE IS NULL 
                            GROUP BY SP04_LINK)EFFD ON SP04_LINK = LNK AND SP04_EFFD = EFFD)RATE ON RATE.SP04_LINK = SCHID  
	                        -- surcharge custom rates
	                        LEFT OUTER JOIN SP04 Sp ON Sp.SP04_LINK = RATE.SP04_LINK AND Sp.SP04_CUST = CM03_CUST AND CM04_SITE = Sp.SP04_SITE AND Sp.SP04_RATE IS NOT NULL 
	                        --Then check that the service criteria matches
	                        INNER JOIN (SELECT SP1.SP02_LINK, CM05_UOM, CM05_SIZE, CM05_CUST, CM05_SITE, CM05_SERV, SM01_ACTV FROM 
					                    (SELECT DISTINCT SM01_CUST, SM01_SITE, SM01_SERV, SM01_ACTV FROM "+ redirectWhere(_derivedTable,"SM01") + @") SM01 
                                        LEFT OUTER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV
		                        INNER JOIN SP02 SP1 ON SP1.SP02_CODE = CM05_TYPE AND SP1.SP02_TYPE = 'S'     
		                        --Activity Code
		                        INNER JOIN SP02 SP2 ON SP1.SP02_LINK = SP2.SP02_LINK AND SP2.SP02_CODE = SM01_ACTV AND SP2.SP02_TYPE = 'A'
		                        )ServiceCheck on ServiceCheck.CM05_CUST = SC.CM03_CUST AND ServiceCheck.CM05_SITE = ISNULL(SC.CM04_SITE,0) AND SC.SCHID = ServiceCheck.SP02_LINK
                        WHERE RATE.SP04_RATE IS NOT NULL
                        )CustSC on CustSC.cm03_cust = SM01_cust	and CustSC.cm04_site = SM01_SITE and CustSC.cm05_serv = SM01_serv				
                    LEFT OUTER JOIN LM06 ON CM05_UOM = LM06_UOM1 AND SP01_UOM = LM06_UOM2 
                    LEFT OUTER join CM12 on SM01.SM01_ACTV=CM12.CM12_CODE	
                    LEFT OUTER JOIN (
	 	                    SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id 
		                    FROM (SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate FROM cm19 WHERE CM19_EFFD <= @date 			
		                    GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv) cm19date 		
		                    LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv
	 	                    AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc
	 	                    ON SM01.SM01_cust = cc.cm19_cust AND SM01.SM01_site = cc.cm19_site AND SM01.SM01_serv = cc.cm19_serv AND SM01.SM01_actv = cc.cm19_actv "+ (_where == "" ? " WHERE " : redirectWhere(_where,"sm01.sm01") + " AND ") + @" (SP01_ZERO = 1 OR SP01_ZERO = 0 AND isnull(cm19_rate, cm12_rate) <> 0)
                    ) SCTOTAL GROUP BY  SM01_ROUT, SM01_SEQU, SM01_DATE) SURCHARGES
                    ON SM01.SM01_date= @date and SM01.SM01_rout= SURCHARGES.SM01_rout and SM01.SM01_sequ=SURCHARGES.SM01_sequ 
                    LEFT OUTER JOIN lm04 ON lm04.LM04_CODE = CM05.CM05_MATL
                    LEFT OUTER JOIN lm01 ON lm01.LM01_DSTE = CM05.CM05_FAC
                    left outer join lm04 routmatl on routmatl.LM04_CODE = rm01.RM01_MATL
                    left outer join lm01 routfac on routfac.LM01_DSTE = rm01.RM01_FAC "
				+ redirectWhere(_where,"sm01.sm01");
                // The SM01 tax and surcharge subqueries also apply the redirected _where. The
                // surcharge filter uses ' WHERE ' when _where is empty and _where + ' AND '
                // otherwise, so the zero-rate test always attaches to a clause. As for RM03, the
                // date test is appended only after _where has opened a WHERE.
                if (_where.Length > 0 && _bUseDate)
                {
                    where += " and sm01.sm01_date=@date ";
                }
            }

            // The batch runs in this order: #LOGID creation, @date and #DISPTK, the unioned
            // selects, then the drops. The result loads as WO_RM03. Temporary tables belong to the
            // session that runs the batch, so their creation, use and removal are kept in this
            // single call.
            DataSet tmpds = dbCompany.GetDataSet(logIdOptimizeTableVariableCreate + where + logIdOptimizeTableVariableDelete + delDispTk,"WO_RM03");

            // With no rows the method returns false before any image or copy work is done.
            if (tmpds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            // create columns in the table
            tmpds.Tables["WO_RM03"].Columns.Add("PRIORITYFLAGIMAGE", typeof(Byte[]));
            // These columns are not part of the query; they are filled in memory below, so none of
            // the SQL branches needs to supply them.
            tmpds.Tables["WO_RM03"].Columns.Add("SIGNATURE", typeof(Byte[]));
            tmpds.Tables["WO_RM03"].Columns.Add("SIGNAME", typeof(string));
            tmpds.Tables["WO_RM03"].Columns.Add("SIGNTIME", typeof(DateTime));
            // MAP holds image bytes: either the shared map saved as BMP, or the MAP value taken
            // from the map table.
            tmpds.Tables["WO_RM03"].Columns.Add("MAP", typeof(Byte[]));

              //set up the query OF IM02
                where = "SELECT * FROM IM02 WHERE IM02_EN_LOGID= ";
            // Per-row pass. It reads a signature attachment for the row's log id when the user
            // flags allow, then fills the map. Only the first IM02 row found for a log id is used.
            foreach (DataRowView dr in tmpds.Tables["WO_RM03"].DefaultView)
            {
                // Only for users with bFleetMind or bAndroid set; for other users SIGNATURE,
                // SIGNAME and SIGNTIME stay null.
                if (MelveZo.User.bFleetMind || MelveZo.User.bAndroid)
                {
                    // IM02_EN_LOGID is matched against the row's WO_LOG_ID after
                    // Cryptography.Encode, quoted as a SQL literal and appended to the query
                    // prefix held in where.
                    DataView dvs = dbCompany.GetDataView(where + QuoteSql(TxObjects.Cryptography.Cryptography.Encode(dr["WO_LOG_ID"].ToString())), "IM02");
                   
                    if (dvs != null)
                    {
                        if (dvs.Count > 0)
                        {
                            // When attachments are not kept in the database, IM02_NAME holds the
                            // image location: text containing '/' is fetched as a web address, and
                            // anything else is read as a file path.
                            if (!TxObjects.TxCompanySettings.SaveAttachInDB)
                            {
                                //FOR FLEETMIND AND TRUXCLOUD THE NAME COLUMN HOLDS A PATH TO THE ATTACHMENT.
                                if (dvs[0]["IM02_NAME"].ToString().Contains("/"))
                                {
                                    // The downloaded image is decoded and saved again as BMP, so
                                    // SIGNATURE holds BMP bytes whatever format was served.
                                    System.Net.WebRequest myWebRequest = System.Net.WebRequest.Create(dvs[0]["IM02_NAME"].ToString());
                                    // The using blocks close the response and its stream after the
                                    // bitmap has been turned into bytes.
                                    using (System.Net.WebResponse myWebResponse = myWebRequest.GetResponse())
                                    using (Stream streamResponse = myWebResponse.GetResponseStream())
                                    {
                                    System.Drawing.Bitmap bitmapPOD = new System.Drawing.Bitmap(streamResponse);
                                    MemoryStream ms = new MemoryStream();
                                    bitmapPOD.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                                    dr["SIGNATURE"] = ms.ToArray();
                                    }
                                }
                                else
                                {
                                    // File bytes are stored unchanged, without the BMP conversion
                                    // applied to downloaded images.
                                    dr["SIGNATURE"] = File.ReadAllBytes(dvs[0]["IM02_NAME"].ToString());
                                }

                            }
                            else
                                dr["SIGNATURE"] = (Byte[])dvs[0]["IM02_FILE"];

                            // Name and time are copied only when present, so a DBNull in IM02
                            // leaves the added column null.
                            if (dvs[0]["IM02_NOTE"] != System.DBNull.Value)
                            {

                                dr["SIGNAME"] = dvs[0]["IM02_NOTE"].ToString();
                            }

                            if (dvs[0]["IM02_SIGNTIME"] != System.DBNull.Value)
                            {

                                dr["SIGNTIME"] = Convert.ToDateTime(dvs[0]["IM02_SIGNTIME"]);
                            }
                        }
                    }
                }

                // A single _woMap is used for every row; without one, the map table is searched
                // row by row.
                if (bPrintMaps)
                {
                    if (_woMap != null)
                    {
                        MemoryStream ms = new MemoryStream();
                        // The same bitmap is encoded again for each row, giving identical bytes in
                        // every row.
                        _woMap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        dr["MAP"] = ms.ToArray();
                    }
                    else if (_dvMaps.Table != null && _dvMaps.Table.Rows.Count > 0)
                    {
                        // The values are inserted unquoted, giving for example cust = 12 and site
                        // = 3 and serv = 1, so the filter compares them as numbers.
                        _dvMaps.RowFilter = "cust = " + dr["WO_RM03_CUST"] + " and site = " + dr["WO_RM03_SITE"] + " and serv = " + dr["WO_RM03_SERV"];
                        // ToTable only counts the matches. The image is read from the filtered
                        // view's first row, which is that same match.
                        DataTable tblMap = _dvMaps.ToTable();
                        if (tblMap.Rows.Count>0)
                            dr["MAP"] = _dvMaps[0]["MAP"];
                    }
                }
            }

            // expand the number of rows so that number of copies prints the correct number of work orders.
            DataTable dtWORM03 = tmpds.Tables["WO_RM03"].Clone();
            // Walks backwards from the original last row. Rows appended by ImportRow land past
            // that index, so they are never visited and copied again.
            for (int i = tmpds.Tables["WO_RM03"].Rows.Count - 1; i >= 0; i--)
            {
                DataRow drWORM03 = tmpds.Tables["WO_RM03"].Rows[i];
                // Copy count: the site's CM04_WOCOPIES if it is above 1, else the company's
                // WONumber value if it is above 1, else 0. A count of 0 or 1 adds no rows.
                int nWONumCopies = 0;
                if (drWORM03["WO_CM04_WOCOPIES"] != System.DBNull.Value && Convert.ToInt32(drWORM03["WO_CM04_WOCOPIES"]) > 1)
                {
                    nWONumCopies = Convert.ToInt32(drWORM03["WO_CM04_WOCOPIES"]);
                }
                else if (drWORM03["WO_COMP_WOCOPIES"] != System.DBNull.Value && Convert.ToInt32(drWORM03["WO_COMP_WOCOPIES"]) > 1)
                {
                    nWONumCopies = Convert.ToInt32(drWORM03["WO_COMP_WOCOPIES"]);
                }
				
				// when called for sending mail, don't add the copied rows
					if( ReportCalledBy != ReportBase.TxReport.CallType.Webservice)
					{
					// Adds nWONumCopies - 1 rows: with 3 copies, j runs 0 and 1, the added rows
					// get WO_COPYID 2 and 3, and the original keeps 1. Web service calls skip this
					// and keep one row per work order.
					for (int j = 0; j < nWONumCopies - 1; j++)
					{
						// The row goes into the clone first, so its WO_COPYID can be changed
						// without touching the original. The edited copy is then imported into the
						// real table.
						dtWORM03.ImportRow(drWORM03);
						DataRow drCopy = dtWORM03.Rows[dtWORM03.Rows.Count - 1];
						drCopy["WO_COPYID"] = j + 2;
						tmpds.Tables["WO_RM03"].ImportRow(drCopy);
					}
				}
            }
            // Replaces the data set from _Initialize with the query result, now holding the added
            // columns and copy rows.
            ReportDataSet = tmpds;

            return true;
        }
        /// <summary>
        /// Replaces every MyTableName in the text with targetTable. With target 'rm03.rm03',
        /// 'MyTableName_WONU is not null' becomes 'rm03.rm03_WONU is not null'; with 'SM01',
        /// '(SELECT * FROM MyTableName ...)MyTableName' becomes a subquery over SM01 aliased SM01.
        /// string.Replace is case-sensitive, so only this exact spelling is swapped.
        /// </summary>
        private string redirectWhere(string where, string targetTable)
        {
            return where.Replace("MyTableName", targetTable);
        }
        /// <summary>
        /// Wraps text as a SQL string literal and doubles embedded single quotes, so A'B becomes
        /// 'A''B'. A null value is treated as empty text.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
        #endregion
    }
}
