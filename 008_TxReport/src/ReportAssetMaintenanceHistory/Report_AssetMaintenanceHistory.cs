/*
 * Lists repair orders (ro01 rows) for a set of trucks (ro01_truk against tr01) or units (ro01_cont
 * against CI01) whose start date falls in a range, with downtime and part, labor and consumable
 * costs, and loads the rows into ReportDataSet for a Crystal report. The constructor stores the
 * filter choices and turns the mechanic and "no subsystem/part/mechanic" options into SQL
 * fragments. CustomizeReport sets the report parameters, fills a part filter table through dbDATA,
 * and builds the SQL text through CommonUtility.UnionQuery. For trucks it first runs a batch
 * through dbCompany that creates odometer, hour and lifetime-cost work tables. It then runs the
 * report query, which joins those tables, and finally drops them and the part table. Asset,
 * component and mechanic values are pasted into the SQL text, so callers must pass them already
 * written as SQL value lists.
 */
using System;
using System.Data;
using System.Linq;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportAssetMaintenanceHistory
{
    /// <summary>
    /// Inherits TxReport and overrides CustomizeReport. Every field below is set by the
    /// constructor, so CustomizeReport rebuilds its SQL from the same filters each time it is
    /// called.
    /// </summary>
    public class Report_AssetMaintenanceHistory : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Asset keys pasted verbatim into ro01_truk in(...) or ro01_cont in(...), so the caller
        /// must supply a quoted, comma-separated SQL list. An empty string yields in(), which SQL
        /// Server rejects as a syntax error.
        /// </summary>
        readonly string _asset;
        /// <summary>
        /// Company list handed to CommonUtility.UnionQuery for each statement built in
        /// CustomizeReport, and joined with ", " for the Companies report parameter.
        /// </summary>
        readonly string[] _companies;
        /// <summary>
        /// SQL value list placed in isnull(ro02_code,' ') in (...). A repair order with no ro02 row
        /// reaches this test as ' ', so it passes only when the list holds a single-space value or
        /// when the no-subsystem clause of _filter2 admits it.
        /// </summary>
        readonly string _components;
        readonly bool _isVehicle;
        readonly bool _noPartChecked;
        /// <summary>
        /// Part rows read once per CustomizeReport call. Each row needs a boolean INCLUDEPART and a
        /// PT01_NUMBER, and only rows flagged true reach the tempPart filter table.
        /// </summary>
        readonly EnumerableRowCollection<DataRow> _parts;
        /// <summary>
        /// Passed to the Summary report parameter only; the SQL does not depend on it.
        /// </summary>
        readonly bool _summary;
        /// <summary>
        /// Shown through the AssetTypeDesc parameter only; no query reads it.
        /// </summary>
        readonly string _typeDesc;
        string _assetType;
        DateTime _end;
        DateTime _start;
        /// <summary>
        /// Mechanic list in SQL form. An empty string means no mechanic restriction; any other
        /// value is pasted into RO04_MECH in (...).
        /// </summary>
        string _mechanic;
        /// <summary>
        /// When true, repair orders with no RO04 row are admitted through _filter2, whatever the
        /// mechanic, part and component tests say.
        /// </summary>
        readonly bool _noMechanicChecked;
        /// <summary>
        /// Holds either a condition ending in "and " or a single space. Either form can sit between
        /// the temppart test and the component test in every where clause without breaking the AND
        /// chain.
        /// </summary>
        string _sqlmechanicfilter = "";
       
        /// <summary>
        /// Zero or more " or ..." alternatives placed after the parenthesised AND test inside each
        /// where clause. When it is empty, that test alone decides which orders are kept.
        /// </summary>
        string _filter2 = "";
        
        /// <summary>
        /// Captures the filters and prepares the mechanic and _filter2 SQL fragments. No database
        /// call is made here; every query runs later in CustomizeReport.
        /// </summary>
        public Report_AssetMaintenanceHistory(DateTime start, DateTime end, string type, string asset,
                                              string components, EnumerableRowCollection<DataRow> parts, string[] companies, 
                                              string typeDesc,
                                              bool summary, bool isVehicle, string mechanic,bool noSubsystemChecked,bool noPartChecked, bool noMechanicChecked)
        {
            // Sets the report object, typed dataset, landscape layout, .rpt file name and
            // default-report flag from CustReport for this report. CustomizeReport later replaces
            // ReportDataSet with the DataSet it loads.
            CrystalReport = new CrystalReport_AssetMaintenanceHistory();
            ReportDataSet = new DataSet_AssetMaintenanceHistory();
            ReportOrientation = TxReportOrientation.Landscape;
            ReportFileName = "CrystalReport_AssetMaintenanceHistory.rpt";
            bDefaultReport =TxReport.ReportBase.CustReport.bDefault_ReportAssetMaintenanceHistory;

            TopMargin = 500;
           
            _start = start;
            _end = end;
            _isVehicle = isVehicle;
            _assetType = type;
            _asset = asset;
            _components = components;
            _parts = parts;
            _typeDesc = typeDesc;
            _summary = summary;
            _companies = companies;
           
            _noPartChecked = noPartChecked;
            _mechanic = mechanic;
            _noMechanicChecked = noMechanicChecked;
            // A non-empty list L produces "( ro01.RO01_ID in (Select RO04_ROID from RO04 where
            // RO04_MECH in (L)) ) and ". This keeps only repair orders with at least one RO04 row
            // for one of those mechanics.
            if (_mechanic != "")
            {
                _sqlmechanicfilter = "( ro01.RO01_ID in (Select RO04_ROID from RO04 where RO04_MECH in (" + mechanic + ")) ) and ";
            }
            else
            {
                // A blank keeps the where text "Part is not null and   isnull(ro02_code,' ') in
                // (...)" well formed when no mechanic is chosen.
                _sqlmechanicfilter = " ";
            }
            // Each checked box adds an OR branch that admits repair orders lacking any RO02, RO03
            // or RO04 row. For example, with the subsystem and mechanic boxes checked, the clause
            // ends "((Part is not null and ... in (components)) or RO01_ID not in (RO02 ids) or
            // RO01_ID not in (RO04 ids))". Such orders then appear even when no part is selected.
            _filter2 = "";
            if (noSubsystemChecked) { _filter2 += " or ro01.RO01_ID not in (Select RO02_ROID from RO02 ) "; }
            if (noPartChecked) { _filter2 += " or ro01.RO01_ID not in (Select RO03_ROID from RO03 ) "; }
            if (_noMechanicChecked) { _filter2 += " or ro01.RO01_ID not in (Select RO04_ROID from RO04 ) "; }
        }

        /// <summary>
        /// Loads the report data in a fixed order: report parameters, the tempPart filter table,
        /// the SQL text, then for trucks the work-table batch, the report query, and cleanup of
        /// tempPart and the work tables. Each step relies on the one before it.
        /// </summary>
        public override bool CustomizeReport()
        {
            // The range text uses the current culture's abbreviated month names, while the SQL
            // below uses the culture-neutral yyyyMMdd form of the same dates.
            SetDiscreteParameterValue("DateRange", "Date Range: " +_start.ToString("MMM dd,yyyy") + " to " + _end.ToString("MMM dd,yyyy"));
            // User id and company name are read from User when this runs, not taken from the
            // constructor's filters.
            SetDiscreteParameterValue("User", User.strUserId);
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("AssetTypeDesc", _typeDesc);
            // Summary and IsVehicle reach the Crystal report only as parameters; of these flags,
            // only _isVehicle also changes the SQL built below.
            SetDiscreteParameterValue("Summary", _summary);
            SetDiscreteParameterValue("IsVehicle", _isVehicle);
            // All selected companies are shown as one comma-separated string; an empty array gives
            // an empty parameter.
            SetDiscreteParameterValue("Companies", string.Join(", ", _companies));

            // prequery first holds the @start/@end declarations that precede the other statements,
            // and is later reused for the work-table drop script. query is the report select.
            // QueryPeriodCost collects the truck work-table batch and stays empty for units.
            string prequery = "";
            string query = "";
            string QueryPeriodCost = "";
            
            string orderBy = "";

            // Recreates the part filter table on the dbDATA connection. The existence check and
            // drop name MELTEREN_DATA.dbo.tempPart, while CREATE TABLE and the inserts use the
            // bare name, and the report query joins MELTEREN_DATA.dbo.temppart through dbCompany.
            // So dbDATA's current database must be MELTEREN_DATA for these to meet. Dropping first
            // clears a table left by an earlier run, since CREATE TABLE fails on an existing name.
            dbDATA.ExcuteSqlNonQuery(
                        @"if exists (select * from MELTEREN_DATA.dbo.sysobjects where id = object_id(N'[dbo].[tempPart]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) 
                                            drop table MELTEREN_DATA.dbo.tempPart 
                                    
                                       CREATE TABLE TEMPPart (Part NVARCHAR(20))");


            // Inserts one row per included part. If no part is included, the table stays empty,
            // every temppart join yields null, and only the _filter2 alternatives can admit a
            // repair order.
            foreach (DataRow dataRow in _parts)
            {
                // The (bool) cast throws InvalidCastException on a DBNull INCLUDEPART, so every
                // row must carry a true or false value.
                if ((bool)dataRow["INCLUDEPART"])
                {
                    // Single quotes are doubled, so a number such as A'1 is stored as A'1 instead
                    // of ending the SQL literal early.
                    dbDATA.ExcuteSqlNonQuery("Insert into TEMPPart(Part) values('" +
                                             dataRow["PT01_NUMBER"].ToString().Replace("'", "''") + "')");
                }
            }
            // Truck path. Besides the report select, it builds a batch that creates six work
            // tables in @TRUXDB. @TRUXDB and @COMPANYCODE are never declared in any batch, so the
            // text depends on CommonUtility.UnionQuery replacing them before execution.
            if (_isVehicle)
            {
                // Dates go in as yyyyMMdd, which SQL Server reads the same under any language
                // setting. @limitDate is one year before @start, so readings older than that are
                // never used as a period or lifetime end value.
                prequery += @"declare @start smalldatetime
                    declare @end smalldatetime
                    declare @limitDate smalldatetime
                    set @start = '" + _start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"' 
                    set @end = '" + _end.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"' 
                    set @limitDate = '" + _start.AddYears(-1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"' ";


                #region endValues


                // endValues holds one row per truck with its latest reading on or before @end,
                // looking back to @limitDate. z finds the latest date among ME01, RM05 and closed,
                // non-void RO01 rows. rank keeps each source's highest odometer, then hours, per
                // truck and day, and rank2 keeps the highest across sources. Example: ME01 has
                // 1200 and 1250 and RO01 has 1240; rank leaves 1250 and 1240, and rank2 keeps
                // 1250. When no ranked row matches, the left join leaves r's columns null.
                QueryPeriodCost += @" select 
			        r.* into @TRUXDB.dbo.endValues
		        from 
		        (
			        select 
				        MAX(y.enddate) as maxDate,
				        y.truk

			        from 
			        (
					        SELECT 
						        ME01_DATE AS endDATE, 
						        ME01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.ME01 
					        where 
						        me01_date between @limitDate and @end and ME01_TRUK is not null
					        UNION all
					        SELECT 
						        RM05_DATE AS endDATE, 
						        RM05_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RM05 
					        where 
						        rm05_date between @limitDate and @end and RM05_TRUK is not null
					        UNION all
					        SELECT 
						        RO01_SDTE AS endDATE, 
						        RO01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RO01 
					        WHERE 
						        RO01_VDATE IS NULL and 
						        RO01_EDTE IS NOT NULL and 
						        ro01_sdte between @limitDate and @end and RO01_TRUK is not null
				        )y
				        group by 
					        y.TRUK
		        )z
		        left outer join 
		        (
				        select 
					        * 
				        from 
				        (
					        select 
						        *,
						        ROW_NUMBER() over (partition by truk, enddate order by truk,enddate, endodom desc,endHOUR desc) as rank2 
					        from
					        (
						        SELECT 
							        ME01_ENDODOM AS ENDODOM, 
							        ME01_ENDHOUR AS ENDHOUR, 
							        ME01_DATE AS endDATE, 
							        ME01_TRUK AS TRUK, 
							        1 AS ORIGIN, 
							        me01_id AS ID, 
							        row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.ME01 
						        where 
							        me01_date > @limitDate and ME01_TRUK is not null
						        UNION all
						        SELECT 
							        RM05_ODM2 AS ENDODOM, 
							        RM05_ENDHOUR AS ENDHOUR, 
							        RM05_DATE AS endDATE, 
							        RM05_TRUK AS TRUK, 
							        2 AS ORIGIN, 
							        -1 AS ID,
							        row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RM05 
						        where 
							        rm05_date > @limitDate and RM05_TRUK is not null
						        UNION all
						        SELECT 
							        RO01_ODOM AS ENDODOM, 
							        RO01_HOUR AS ENDHOUR, 
							        RO01_SDTE AS endDATE, 
							        RO01_TRUK AS TRUK, 
							        0 AS ORIGIN, 
							        ro01_id AS ID, 
							        row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RO01 
						        WHERE 
							        RO01_VDATE IS NULL and 
							        RO01_EDTE IS NOT NULL and 
							        ro01_sdte > @limitDate and RO01_TRUK is not null
					        )x
					        where 
						        [rank]=1
				        )y 
				        where 
					        rank2=1
		        )r on r.endDATE = z.maxDate and r.TRUK = z.TRUK";

                #endregion
                #region startValues

                // startValues holds one row per truck for its first reading day on or after
                // @start, with no upper bound. rank takes each source's lowest reading of that
                // day, and rank2 then keeps the highest of those. Example: ME01 has 1000 and 1020
                // and RM05 has 1010; rank leaves 1000 and 1010, and rank2 keeps 1010.
                QueryPeriodCost += @"
			        select 
				        r.* into @TRUXDB.dbo.startValues
			        from 
			        (
				        select 
					        MIN(y.startdate) as minDate, 
					        y.truk 
				        from 
				        (
					        SELECT 
						        ME01_DATE AS startDATE, 
						        ME01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.ME01 
					        where 
						        me01_date >= @start and ME01_TRUK is not null
					        UNION all
					        SELECT 
						        RM05_DATE AS startDATE, 
						        RM05_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RM05 
					        where 
						        rm05_date >= @start and RM05_TRUK is not null
					        UNION all
					        SELECT 
						        RO01_SDTE AS startDATE, 
						        RO01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RO01 
					        WHERE 
						        RO01_VDATE IS NULL and 
						        RO01_EDTE IS NOT NULL and 
						        ro01_sdte >= @start and RO01_TRUK is not null
				        )y
				        group by 
					        y.TRUK
			        )z
			        left outer join 
			        (
				        select 
					        * 
				        from 
				        (
					        select 
						        *, 
						        ROW_NUMBER() over (partition by truk, startdate order by truk,startdate, startodom desc,startHOUR desc) as rank2 
					        from
					        (
						        SELECT 
							        ME01_ENDODOM AS startODOM, 
							        ME01_ENDHOUR AS startHOUR, 
							        ME01_DATE AS startDATE, 
							        ME01_TRUK AS TRUK, 
							        1 AS ORIGIN, 
							        me01_id AS ID, 
							        row_number() over (partition by me01_truk,me01_date order by me01_endodom asc,me01_endhour asc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.ME01 
						        where 
							        me01_date >= @start  and ME01_TRUK is not null
						        UNION all
						        SELECT 
							        RM05_ODM2 AS startODOM, 
							        RM05_ENDHOUR AS startHOUR, 
							        RM05_DATE AS startDATE, 
							        RM05_TRUK AS TRUK, 
							        2 AS ORIGIN, 
							        -1 AS ID,
							        row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 asc,rm05_endhour asc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RM05 
						        where 
							        rm05_date >= @start  and RM05_TRUK is not null
						        UNION all
						        SELECT 
							        RO01_ODOM AS startODOM, 
							        RO01_HOUR AS startHOUR, 
							        RO01_SDTE AS startDATE, 
							        RO01_TRUK AS TRUK, 
							        0 AS ORIGIN, 
							        ro01_id AS ID, 
							        row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom asc,ro01_hour asc) as [rank]  
						        FROM
							        @TRUXDB.dbo.RO01 
						        WHERE 
							        RO01_VDATE IS NULL and 
							        RO01_EDTE IS NOT NULL and 
							        ro01_sdte >= @start  and RO01_TRUK is not null
					        )x
					        where 
						        [rank]=1
				        )y where rank2=1
			        )r on r.startDATE = z.minDate and r.TRUK = z.TRUK";
                #endregion
                #region lifetimeValues

                // lifetimeendValues uses the same ranking as endValues, but dates only need to be
                // after @limitDate. So the chosen reading may fall after @end.
                QueryPeriodCost += @"
			        select 
				        r.*  into @TRUXDB.dbo.lifetimeendValues
			        from 
			        (
				        select 
					        MAX(y.enddate) as maxDate, 
					        y.truk 
				        from 
				        (
					        SELECT 
						        ME01_DATE AS endDATE, 
						        ME01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.ME01 
					        where 
						        me01_date > @limitDate and ME01_TRUK is not null
					        UNION all
					        SELECT 
						        RM05_DATE AS endDATE, 
						        RM05_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RM05 
					        where 
						        rm05_date > @limitDate and RM05_TRUK is not null
					        UNION all
					        SELECT 
						        RO01_SDTE AS endDATE, 
						        RO01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RO01 
					        WHERE 
						        RO01_VDATE IS NULL and 
						        RO01_EDTE IS NOT NULL and 
						        ro01_sdte > @limitDate and RO01_TRUK is not null
				        )y
				        group by 
					        y.TRUK
			        )z
			        left outer join 
			        (
				        select 
					        * 
				        from 
				        (
					        select 
						        *, 
						        ROW_NUMBER() over (partition by truk, enddate order by truk,enddate, endodom desc,endHOUR desc) as rank2 
					        from
					        (
						        SELECT 
							        ME01_ENDODOM AS ENDODOM, 
							        ME01_ENDHOUR AS ENDHOUR, 
							        ME01_DATE AS endDATE, 
							        ME01_TRUK AS TRUK, 
							        1 AS ORIGIN, 
							        me01_id AS ID, 
							        row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.ME01 
						        where 
							        me01_date > @limitDate and ME01_TRUK is not null 
						        UNION all
						        SELECT 
							        RM05_ODM2 AS ENDODOM, 
							        RM05_ENDHOUR AS ENDHOUR, 
							        RM05_DATE AS endDATE, 
							        RM05_TRUK AS TRUK, 
							        2 AS ORIGIN, 
							        -1 AS ID,
							        row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RM05 
						        where 
							        rm05_date > @limitDate and RM05_TRUK is not null 
						        UNION all
						        SELECT 
							        RO01_ODOM 
							        AS ENDODOM, 
							        RO01_HOUR AS ENDHOUR, 
							        RO01_SDTE AS endDATE, 
							        RO01_TRUK AS TRUK, 
							        0 AS ORIGIN, 
							        ro01_id AS ID, 
							        row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RO01 
						        WHERE 
							        RO01_VDATE IS NULL and 
							        RO01_EDTE IS NOT NULL and 
							        ro01_sdte > @limitDate and RO01_TRUK is not null
					        )x
					        where 
						        [rank]=1
				        )y 
				        where 
					        rank2=1
		        )r on r.endDATE = z.maxDate and r.TRUK = z.TRUK";
                #endregion
                #region lifetimeStartValues

                // lifetimestartValues uses the same ranking as startValues with no date filter at
                // all, giving each truck's earliest recorded reading.
                QueryPeriodCost += @"
			        select 
				        r.*   into @TRUXDB.dbo.lifetimestartValues
			        from 
			        (
				        select 
					        MIN(y.startdate) as minDate, 
					        y.truk 
				        from 
				        (
					        SELECT 
						        ME01_DATE AS startDATE, 
						        ME01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.ME01 
                            where  ME01_TRUK is not null
					        UNION all
					        SELECT 
						        RM05_DATE AS startDATE, 
						        RM05_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RM05 
                            where RM05_TRUK is not null
					        UNION all
					        SELECT 
						        RO01_SDTE AS startDATE, 
						        RO01_TRUK AS TRUK 
					        FROM 
						        @TRUXDB.dbo.RO01 
					        WHERE 
						        RO01_VDATE IS NULL and 
						        RO01_EDTE IS NOT NULL and RO01_TRUK is not null
				        )y
				        group by 
					        y.TRUK
			        )z
			        left outer join 
			        (
				        select 
					        * 
				        from 
				        (
					        select 
						        *, 
						        ROW_NUMBER() over (partition by truk, startdate order by truk,startdate, startodom desc,startHOUR desc) as rank2 
					        from
					        (
						        SELECT 
							        ME01_ENDODOM AS startODOM, 
							        ME01_ENDHOUR AS startHOUR, 
							        ME01_DATE AS startDATE, 
							        ME01_TRUK AS TRUK, 
							        1 AS ORIGIN, 
							        me01_id AS ID, 
							        row_number() over (partition by me01_truk,me01_date order by me01_endodom asc,me01_endhour asc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.ME01 
                                where  ME01_TRUK is not null
						        UNION all
						        SELECT 
							        RM05_ODM2 AS startODOM, 
							        RM05_ENDHOUR AS startHOUR, 
							        RM05_DATE AS startDATE, 
							        RM05_TRUK AS TRUK, 
							        2 AS ORIGIN, 
							        -1 AS ID,
							        row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 asc,rm05_endhour asc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RM05 
                                where  RM05_TRUK is not null
						        UNION all
						        SELECT 
							        RO01_ODOM AS startODOM, 
							        RO01_HOUR AS startHOUR, 
							        RO01_SDTE AS startDATE, 
							        RO01_TRUK AS TRUK, 
							        0 AS ORIGIN, 
							        ro01_id AS ID, 
							        row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom asc,ro01_hour asc) as [rank]  
						        FROM 
							        @TRUXDB.dbo.RO01 
						        WHERE 
							        RO01_VDATE IS NULL and 
							        RO01_EDTE IS NOT NULL and RO01_TRUK is not null
					        )x
					        where 
						        [rank]=1
				        )y 
				        where 
					        rank2=1
			        )r on r.startDATE = z.minDate and r.TRUK = z.TRUK";
                #endregion




                // tempME01 holds, per truck, period and lifetime distance and hours as end minus
                // start. A missing end falls back to the start, which gives 0. When end is below
                // start, the meter is treated as having rolled over at tr01_odomro or tr01_hourro:
                // start 99,500, end 300 and rollover 100,000 give (100,000 - 99,500) + 300 = 800.
                // With no rollover value, the result is 0. Trucks whose tr01_reacode is a CD15
                // code with CD15_REPAIR=0 and CD15_TUCK=1 are left out.
                QueryPeriodCost +=
                    @"
					select  
			            DISTINCT tr01_numb,
			            case 
				            when 
					            isnull(endValues.ENDodom, isnull(startValues.startODOM,0)) >= isnull(startValues.startOdom,0) 
				            then 
					            isnull(endValues.ENDodom, isnull(startValues.startODOM,0)) - isnull(startValues.startOdom,0) 
				            else 
					            case 
						            when 
							            tr01.tr01_odomro is null 
						            then 
							            0 
						            else 
							            (tr01_odomro - isnull(startValues.startodom,0)) + isnull(endValues.ENDodom, isnull(startValues.startODOM,0)) 
					            end 
			            end as perioddistance,
			            case 
				            when 
					            isnull(endValues.ENDhour, isnull(startValues.starthour,0)) >= isnull(startValues.starthour,0) 
				            then 
					            isnull(endValues.ENDhour, isnull(startValues.starthour,0)) - isnull(startValues.starthour,0) 
				            else 
					            case 
						            when 
							            tr01.tr01_hourro is null 
						            then 
							            0 
						            else 
							            (tr01_hourro - isnull(startValues.starthour,0)) + isnull(endValues.ENDhour, isnull(startValues.starthour,0)) 
					            end 
			            end as periodhours,
			            case 
				            when 
					            isnull(lifetimeendValues.ENDodom, isnull(lifetimestartValues.startODOM,0)) >= isnull(lifetimestartValues.startOdom,0) 
				            then 
					            isnull(lifetimeendValues.ENDodom, isnull(lifetimestartValues.startODOM,0)) - isnull(lifetimestartValues.startOdom,0) 
				            else 
					            case 
						            when 
							            tr01.tr01_odomro is null 
						            then 
							            0 
						            else 
							            (tr01_odomro - isnull(lifetimestartValues.startodom,0)) + isnull(lifetimeendValues.ENDodom, isnull(lifetimestartValues.startODOM,0)) 
					            end 
			            end as lifetimedistance,
			            case 
				            when 
					            isnull(lifetimeendValues.ENDhour, isnull(lifetimestartValues.starthour,0)) >= isnull(lifetimestartValues.starthour,0) 
				            then 
					            isnull(lifetimeendValues.ENDhour, isnull(lifetimestartValues.starthour,0)) - isnull(lifetimestartValues.starthour,0) 
				            else 
					            case 
						            when 
							            tr01.tr01_hourro is null 
						            then 
							            0 
						            else 
							            (tr01_hourro - isnull(lifetimestartValues.starthour,0)) + isnull(lifetimeendValues.ENDhour, isnull(lifetimestartValues.starthour,0)) 
					            end 
			            end as lifetimehours into @TRUXDB.dbo.tempME01 
		            from 
			            @TRUXDB.dbo.tr01
		            -- PERIOD END VALUES
		            left outer join  @TRUXDB.dbo.endValues on @TRUXDB.dbo.endValues.TRUK=TR01_NUMB
		            -- PERIOD Start VALUES
		            left outer join @TRUXDB.dbo.startValues on @TRUXDB.dbo.startValues.TRUK=TR01_NUMB
		            -- LIFETIME END VALUES
		            left outer join @TRUXDB.dbo.lifetimeendValues on @TRUXDB.dbo.lifetimeendValues.TRUK=TR01_NUMB
		            -- LIFETIME START VALUES
		            left outer join @TRUXDB.dbo.lifetimestartValues on @TRUXDB.dbo.lifetimestartValues.TRUK=TR01_NUMB
		            WHERE 
			            (tr01_reacode is null or tr01_reacode not in (select isnull(CD15_Code,'') from CD15 where CD15_REPAIR=0 and CD15_TUCK=1))";




                // tempLifetimeCost holds the all-time cost per truck over non-void repair orders,
                // from per-order part, labor and RO05 costs. A flat RO01_CONAMT is added once per
                // order when CONUSE=1, CONTYPE=2 and the order's cost is positive. Percentage
                // consumables (type 1) are folded into each part and labor line. Example:
                // CD37_PROD 1, fn_GetCost rate 40 and 90 minutes give 1 x 40 x 1.5 = 60; a 10%
                // consumable makes 66, before RO04_WARRCRED is subtracted. The two indexes serve
                // the report query's joins on truck number.
                QueryPeriodCost +=
                    @"
		            select 
			            y.RO01_TRUK, 
			            sum(y.LCost) as LCost into @TRUXDB.dbo.tempLifetimeCost
		            from 
		            (
			            select 
				            truk.ro01_truk,
				            sum(cost) + 
				            case 
					            when 
						            ro01_conuse=1 and ro01_contype=2 and sum(cost) > 0.00 
					            then 
						            ro01_conamt 
					            else 
						            0.00 
				            end as LCost, truk.ro01_number
			            from 
			            (
				            select 
					            ro01_truk, 
					            ro01.RO01_NUMBER,
					            isnull
					            (
						            sum
						            (	 
							            cast 
							            (
								            isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) + 
								            case 
									            when 
										            ro01_conuse = 1 
									            then 
										            case 
											            when 
												            ro01_contype = 1 
											            then 
												            (ro03_tcost * (ro01_conamt / 100.00)) 
											            else 
												            0.00
										            end 
									            else 
										            0.00 
								            end as decimal(18,2)
							            ) 
						            ),0.00
					            ) as cost
				            from 
					            @TRUXDB.dbo.ro01
				            left outer join 
				            (
					            select 
						            ro03_tcost,
						            ro03_roid,
						            ro03_warrcred,
						            ro03_corecred 
					            from 
						            @TRUXDB.dbo.ro03
				            )ro03 on ro03_roid = ro01_id
				            WHERE 
					            RO01_VDATE IS NULL
				            group by 
					            ro01_truk,
					            RO01_NUMBER
				            union  
				            select 
					            ro01_truk, 
					            ro01_number,
					            sum
					            (
						            cast( (CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00))  as decimal(18,2)) + 
						            case 
							            when 
								            ro01_conuse = 1 
							            then 
								            case 
									            when 
										            ro01_contype = 1 
									            then 
										            (cast(CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * ((cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00) * (ro01_conamt / 100.00) ) as decimal(18,2)))
									            else
										            0.00 
								            end 
							            else 
								            0.00 
						            end - isnull(ro04_warrcred, 0.00)
					            ) as cost
				            from 
					            @TRUXDB.dbo.RO04
				            inner join @TRUXDB.dbo.RO01 on RO01_ID=RO04_ROID
				            inner join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
				            inner join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
				            WHERE 
					            RO01_VDATE IS NULL
				            group by 
					            ro01_truk,RO01_NUMBER
				            union
				            select 
					            ro01_truk, 
					            RO01_number,
					            isnull((select sum(ISNULL(r5.ro05_cost,0.00)- ISNULL(r5.RO05_WARRCRED,0)) from @TRUXDB.dbo.ro05 r5 inner join @TRUXDB.dbo.ro01 r1 on r5.ro05_roid = r1.ro01_id where r1.RO01_VDATE IS NULL and r5.ro05_cost is not null and r1.ro01_number = ro01.ro01_number),0.00) as LCost
				            from 
					            @TRUXDB.dbo.ro01
				            left outer join @TRUXDB.dbo.ro04 on ro04_roid = ro01_id
				            left outer join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
				            left outer join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
				            left outer join @TRUXDB.dbo.ro05 on ro05_roid = ro01_id 
				            WHERE 
					            RO01_VDATE IS NULL and 
					            ro05_cost is not null
				            group by 
					            ro01_truk,
					            ro01_number
			            )truk 
			            left outer join @TRUXDB.dbo.ro01 on ro01.ro01_number=truk.RO01_NUMBER
			            group by 
				            truk.ro01_truk,
				            ro01.RO01_CONUSE,
				            ro01.RO01_CONTYPE,
				            ro01.RO01_CONAMT,
				            truk.RO01_NUMBER
		            )y
		            group by 
			            RO01_TRUK

					create index ix1 on @TRUXDB.dbo.tempMe01(tr01_numb)
					create index ix2 on @TRUXDB.dbo.tempLifetimeCost(RO01_TRUK)";

                // Builds the truck report rows. The first select gives one row per repair order
                // and subsystem (ro02), with part and labor totals matched on that subsystem code.
                // The second gives one row per RO05 charge, shows the repair site in cd44_desc,
                // and uses its net cost as both component and labor total. UNION and DISTINCT
                // collapse duplicates from the r3 join, which serves only the temppart test.
                // downtime counts inclusive days to ro01_edte or, while open, to today: dates two
                // days apart give 2 + 1 = 3, and negatives become 0.
                query = @"SELECT *, @COMPANYCODE as SY03_CODE
                        FROM
                        (
	                        select 
		                        distinct ro01_number, 
		                        isnull(cd40_desc,'N/A') as cd40_desc, 
		                        ro01_sdte,ro01_edte, 
		                        tr01_type as Asset_type,
		                        case 
			                        when 
				                        datediff
				                        (
					                        dd,
					                        ro01_sdte,
					                        case 
						                        when 
							                        ro01_edte is null 
						                        then 
							                        getdate() 
						                        else 
							                        ro01_edte 
					                        end
				                        ) + 1 < 0 
			                        then 
				                        0 
			                        else
				                        datediff
				                        (
					                        dd,
					                        ro01_sdte,
					                        case 
						                        when 
							                        ro01_edte is null 
						                        then 
							                        getdate() 
						                        else 
							                        ro01_edte 
					                        end
				                        ) + 1 
		                        end as downtime,
		                        cast(ro01.ro01_truk as varchar) as Asset,
		                        cd13_desc as Asset_type_desc, 
		                        tr01_desc as Asset_desc,
		                        isnull(cd44_desc,'') as cd44_desc,
		                        isnull(partTotal,0.00) + 
		                        isnull(laborTotal,0.00) +  
		                        case 
			                        when 
				                        isnull(partTotal,0.00) + isnull(laborTotal,0.00) > 0.00 
			                        then 
				                        case 
					                        when 
						                        ro01_conuse = 1 
					                        then 
						                        case 
							                        when 
								                        ro01_contype = 1 
							                        then 
								                        (ISNULL(partTotal,0.00) + ISNULL(laborTotal,0.00)) * (ro01_conamt / 100.00) 
							                        else
								                        case 
									                        when 
										                        (
											                        select 
											                        top 1 percent RO02_CODE 
											                        from 
											                        @TRUXDB.dbo.ro02 
											                        where 
											                        RO02_ROID = RO01_ID 
											                        order by 
											                        RO02_CODE 
											                        desc
										                        ) = RO02_CODE 
									                        then
										                        RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
									                        else
										                        cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
								                        end
						                        end 
					                        else 
						                        0.00 
				                        end 
			                        else 
				                        0.00 
		                        end as componentCost,          
		                        case 
			                        when 
				                        isnull(parttotal,0.00) + isnull(laborTotal,0.00) > 0.00 
			                        then
				                        case 
					                        when 
						                        ro01_conuse = 1 
					                        then 
						                        case 
							                        when 
								                        ro01_contype = 1 
							                        then 
								                        (ISNULL(partTotal,0.00) + ISNULL(laborTotal,0.00)) * (ro01_conamt / 100.00) 
							                        else
								                        case 
									                        when 
										                        (
											                        select 
											                        top 1 percent RO02_CODE 
											                        from 
											                        @TRUXDB.dbo.ro02 
											                        where 
											                        RO02_ROID = RO01_ID 
											                        order by
											                        RO02_CODE 
											                        desc
										                        ) = RO02_CODE 
									                        then
										                        RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
									                        else
										                        cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
								                        end
						                        end 
					                        else 
						                        0.00 
				                        end
			                        else 
				                        0.00 
		                        end as consumableTotal,
		                        isnull(partTotal,0.00) as partTotal, 
		                        isnull(laborTotal,0.00) as laborTotal,
		                        tempme01.*, 
		                        templifetimeCost.LCost, 
		                        tr01_ouom as Asset_ouom
	                        from 
		                        @TRUXDB.dbo.ro01
	                        left outer join 
	                        (
		                        select 
			                        tr01_numb,
			                        tr01_type,
			                        cast(tr01_numb as varchar) + ' - ' + tr01_desc as tr01_desc,
			                        tr01_ouom 
		                        from 
			                        @TRUXDB.dbo.tr01
	                        )tr01 on tr01_numb=ro01.ro01_truk
	                        left outer join @TRUXDB.dbo.cd13 on cd13_code=tr01_TYPE
	                        left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	                        left outer join 
	                        (
		                        select 
			                        COUNT(*) as recordCount, 
			                        RO02_ROID 
		                        from 
			                        @TRUXDB.dbo.RO02 
		                        group by 
			                        ro02_roid
	                        )cntRO02 on cntRO02.RO02_ROID=RO01_ID
	                        left outer join @TRUXDB.dbo.ro02 on ro02.ro02_roid=ro01_id  
	                        left outer join @TRUXDB.dbo.cd44 on cd44_code=ro02_code
	                        left outer join @TRUXDB.dbo.ro03 r3 on r3.ro03_roid=ro01_id 
	                        left outer join 
	                        (
		                        select 
			                        sum(isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00)) as partTotal, 
			                        ro03_roid,
			                        ro03_repid 
		                        from 
			                        @TRUXDB.dbo.ro03 
		                        group by 
			                        ro03_roid,
			                        ro03_repid
	                        )ro03 on ro03.ro03_roid=ro01_id and ro03.ro03_repid=ro02_code
	                        left outer join 
	                        (
		                        select 
			                        sum(CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)- isnull(ro04_warrcred,0.00))+0.00 as laborTotal, 
			                        ro04_roid,
			                        RO04_RCODE
		                        from 
			                        @TRUXDB.dbo.RO04
		                        inner join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
		                        inner join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
		                        group by 
			                        RO04_ROID,
			                        RO04_RCODE
	                        )ro04 on RO04_ROID=RO01_ID and ro04_rcode=ro02_code
	                        left outer join 
	                        (
		                        select 
			                        ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as ro05_cost, 
			                        ro05_roid 
		                        from 
			                        @TRUXDB.dbo.ro05
	                        )ro05 on ro05_roid = ro01_id
	                        left outer join @TRUXDB.dbo.tempme01 on tempme01.tr01_numb = tr01.tr01_numb
	                        left outer join @TRUXDB.dbo.templifetimeCost on templifetimeCost.ro01_truk = tr01.tr01_numb
                            left outer join MELTEREN_DATA.dbo.temppart on isnull(r3.ro03_part,' ')=MELTEREN_DATA.dbo.temppart.Part
	                        where 		                        
		                        ro01_sdte >= @start and ro01_sdte <= @end AND RO01_VDATE IS NULL and ro01.ro01_truk in(" + _asset + ") and (( MELTEREN_DATA.dbo.temppart.Part is not null and " + _sqlmechanicfilter + " isnull(ro02_code,' ') in (" + _components + ") ) " + _filter2 + ")  " + @"
	                        union
	                        select 
		                        ro01_number, 
		                        isnull(cd40_desc,'N/A') as cd40_desc, 
		                        ro01_sdte, 
		                        ro01_edte, 
		                        tr01_type as AssetType,
		                        case 
			                        when 
				                        datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1 < 0 
			                        then 
				                        0 
			                        else
				                        datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1 
		                        end as downtime,
		                        ro01.ro01_truk as Asset,
		                        cd13_desc as Asset_type_desc, 
		                        tr01_desc as Asset_desc,
		                        cd41_desc as cd44_desc,
		                        isnull(ro05_cost,0.00) - isnull(ro05_warrcred,0.00) as componentCost, 
		                        0.00 as consumableTotal, 
		                        0.00 as partTotal, 
		                        isnull(ro05_cost,0.00) - isnull(ro05_warrcred,0.00) as laborTotal, 
		                        tempme01.*, 
		                        templifetimeCost.LCost, 
		                        tr01_ouom
	                        from 
		                        @TRUXDB.dbo.ro05
	                        inner join @TRUXDB.dbo.ro01 on ro05_roid=ro01_id
	                        left outer join @TRUXDB.dbo.cd41 on ro01_repsite = cd41_code
	                        left outer join 
	                        (
		                        select 
			                        tr01_numb,
			                        tr01_type,
			                        cast(tr01_numb as varchar) + ' - ' + tr01_desc as tr01_desc,
			                        tr01_ouom 
		                        from 
			                        @TRUXDB.dbo.tr01
	                        )tr01 on tr01_numb=ro01.ro01_truk
	                        left outer join @TRUXDB.dbo.cd13 on cd13_code=tr01_TYPE
	                        left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	                        left outer join @TRUXDB.dbo.ro02 on ro02_roid=ro01_id 
	                        left outer join @TRUXDB.dbo.cd44 on cd44_code=ro02_code
	                        left outer join @TRUXDB.dbo.ro03 r3 on r3.ro03_roid=ro01_id 
	                        left outer join @TRUXDB.dbo.tempme01 on tempme01.tr01_numb = tr01.tr01_numb
	                        left outer join @TRUXDB.dbo.templifetimeCost on templifetimeCost.ro01_truk = tr01.tr01_numb
                            left outer join MELTEREN_DATA.dbo.temppart on isnull(r3.ro03_part,' ')=MELTEREN_DATA.dbo.temppart.Part
	                        where ro01_sdte >= @start and ro01_sdte <= @end AND  RO01_VDATE IS NULL and ro01.ro01_truk in(" + _asset + ") and (( MELTEREN_DATA.dbo.temppart.Part is not null and " + _sqlmechanicfilter + " isnull(ro02_code,' ') in (" + _components + ") ) " + _filter2 + ")  " + @"
                        ) ab";






                // The sort keys are names from the first select, because a UNION takes its column
                // names from its first branch, so the second branch's AssetType alias has no
                // effect. The ordering is passed to UnionQuery separately from the query text.
                orderBy = @" order by 
                        Asset_type, 
                        Asset,
                        ro01_sdte ";
            }
            else
            {
                // The unit path declares only @start and @end, since none of its SQL uses
                // @limitDate or the work tables.
                prequery = @"declare @start smalldatetime
                    declare @end smalldatetime
                    set @start = '" +
                           _start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"' 
                    set @end = '" + _end.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) +
                           @"' ";


                // Builds the unit report rows, keyed by ro01_cont and CI01. Distance and hours are
                // fixed at 0.00 and Asset_ouom is blank, so both paths yield the same columns, and
                // lifetime cost is computed inline per unit. For a flat consumable (CONUSE=1, type
                // other than 1), RO01_CONAMT is split across the order's subsystems, and the
                // highest RO02_CODE takes the remainder. Example: 100.00 over three gives 33.33,
                // 33.33 and 100.00 - 33.33 x 2 = 33.34, which adds back to 100.00.
                query =
                    @" SELECT 
	                    *,
	                    @COMPANYCODE as SY03_CODE 
                    FROM
                    (
	                    select 
		                    ro01_number, 
		                    cd40_desc, 
		                    ro01_sdte,
		                    ro01_edte, 
		                    ci01_type as Asset_type,
		                    case 
			                    when 
				                    datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1 < 0 
			                    then 
				                    0 
			                    else
				                    datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1
		                    end as downtime,
		                    ro01.ro01_cont as Asset,
		                    cd16_desc as Asset_type_desc, 
		                    CI01_desc as Asset_desc,
		                    isnull(cd44_desc,'') as cd44_desc,
		                    isnull(partTotal,0.00) + isnull(laborTotal,0.00) +  
		                    case 
			                    when 
				                    ro01_conuse = 1 and isnull(parttotal,0.00) + isnull(laborTotal,0.00) > 0.00 
			                    then 
				                    case 
					                    when 
						                    ro01_contype = 1 
					                    then 
						                    (ISNULL(partTotal,0.00) + ISNULL(laborTotal,0.00)) * (ro01_conamt / 100.00) 
					                    else
						                    case 
							                    when 
								                    (select top 1 percent RO02_CODE from @TRUXDB.dbo.ro02 where RO02_ROID = RO01_ID order by RO02_CODE desc) = RO02_CODE 
							                    then
								                    RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
							                    else
								                    cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
						                    end
				                    end 
			                    else 
				                    0.00 
		                    end as componentCost, 
		                    case 
			                    when 
				                    ro01_conuse = 1 and isnull(parttotal,0.00) + isnull(laborTotal,0.00) > 0.00 
			                    then 
				                    case 
					                    when 
						                    ro01_contype = 1 
					                    then 
						                    (ISNULL(partTotal,0.00) + ISNULL(laborTotal,0.00)) * (ro01_conamt / 100.00) 
					                    else
						                    case 
							                    when 
								                    (select top 1 percent RO02_CODE from @TRUXDB.dbo.ro02 where RO02_ROID = RO01_ID order by RO02_CODE desc) = RO02_CODE 
							                    then
								                    RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
							                    else
								                    cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
						                    end
				                    end 
			                    else 
				                    0.00 
		                    end as consumableTotal,
		                    isnull(partTotal,0.00) as partTotal, 
		                    isnull(laborTotal,0.00) as laborTotal,
		                    0.00 as Periodhours,
		                    0.00 as lifetimeHours,
		                    0.00 as Perioddistance,
		                    0.00 as lifetimedistance, 
		                    lifetimeCost.LCost, 
		                    '' as Asset_ouom
	                    from
		                    @TRUXDB.dbo.ro01
	                    left outer join 
	                    (
		                    select 
			                    ci01_unit,
			                    ci01_type,
			                    ci01_unit + ' - ' + ci01_type as CI01_desc 
		                    from 
			                    @TRUXDB.dbo.CI01
	                    )CI01 on CI01_UNIT=ro01.ro01_cont
	                    left outer join @TRUXDB.dbo.cd16 on cd16_code=CI01_TYPE
	                    left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	                    left outer join 
	                    (
		                    select 
			                    COUNT(*) as recordCount, 
			                    RO02_ROID 
		                    from 
			                    @TRUXDB.dbo.RO02 
		                    group by 
			                    ro02_roid
	                    )cntRO02 on cntRO02.RO02_ROID=RO01_ID
	                    left outer join @TRUXDB.dbo.ro02 on ro02.ro02_roid=ro01_id 
	                    left outer join @TRUXDB.dbo.cd44 on cd44_code=ro02_code
	                    left outer join @TRUXDB.dbo.ro03 r3 on r3.ro03_roid=ro01_id 
	                    left outer join 
	                    (
		                    select 
			                    sum(isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00)) as partTotal, 
			                    ro03_roid,
			                    ro03_repid 
		                    from 
			                    @TRUXDB.dbo.ro03 
		                    group by 
			                    ro03_roid,
			                    ro03_repid
	                    )ro03 on ro03.ro03_roid=ro01_id and ro03.ro03_repid=ro02_code
	                    left outer join 
	                    (	
		                    select 
			                    sum(CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)- isnull(ro04_warrcred,0.00))+0.00 as laborTotal, 
			                    ro04_roid,
			                    RO04_RCODE
		                    from 
			                    @TRUXDB.dbo.RO04
		                    inner join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
		                    inner join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
		                    group by 
			                    RO04_ROID,
			                    RO04_RCODE
	                    )ro04 on RO04_ROID=RO01_ID and ro04_rcode=ro02_code
	                    left outer join 
	                    (
		                    select 
			                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as ro05_cost, 
			                    ro05_roid 
		                    from 
			                    @TRUXDB.dbo.ro05
	                    )ro05 on ro05_roid = ro01_id
	                    left outer join 
	                    (
		                    select 
			                    y.ro01_cont, 
			                    sum(y.lcost) as lcost
		                    from 
		                    (
			                    select 
				                    cont.ro01_cont, 
				                    ro01.ro01_number, 
				                    sum(cost) + case when ro01_conuse=1 and ro01_contype=2 and sum(cost) > 0.00 then ro01_conamt else 0.00 end as Lcost
			                    from 
			                    (
				                    select 
					                    ro01_cont,
					                    ro01_number,
					                    isnull
					                    (
						                    sum(cast (isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) + 
						                    case 
							                    when 
								                    ro01_conuse = 1 
							                    then 
								                    case 
									                    when 
										                    ro01_contype = 1 
									                    then 
										                    (ro03_tcost * (ro01_conamt / 100.00)) 
									                    else 
										                    0.00 
								                    end 
							                    else 
								                    0.00 
						                    end as decimal(18,2))),0.00
					                    ) as cost
				                    from 
					                    @TRUXDB.dbo.ro01
				                    left outer join 
				                    (
					                    select 
						                    ro03_tcost,
						                    ro03_roid,
						                    ro03_warrcred,
						                    ro03_corecred 
					                    from 
						                    @TRUXDB.dbo.ro03
				                    )ro03 on ro03_roid = ro01_id
				                    WHERE 
					                    RO01_VDATE IS NULL
				                    group by 
					                    ro01_cont,
					                    RO01_NUMBER
				                    union
				                    select 
					                    ro01_CONT, 
					                    ro01_number, 
					                    sum((CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) + 
					                    case 
						                    when 
							                    ro01_conuse = 1 
						                    then 
							                    case 
								                    when 
									                    ro01_contype = 1 
								                    then 
									                    (CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * ((cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00) * (ro01_conamt / 100.00) ))
								                    else
									                    0.00 
							                    end 
						                    else 
							                    0.00 
					                    end - isnull(ro04_warrcred,0.00)) as cost 
				                    from 
					                    @TRUXDB.dbo.RO04
				                    inner join @TRUXDB.dbo.RO01 on RO01_ID=RO04_ROID
				                    inner join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
				                    inner join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
				                    WHERE 
					                    RO01_VDATE IS NULL
				                    group by 
					                    ro01_CONT,
					                    RO01_NUMBER
			                    )CONT 
			                    left outer join @TRUXDB.dbo.ro01 on ro01.ro01_number=cont.RO01_NUMBER
			                    group by 
				                    cont.ro01_CONT,
				                    ro01.ro01_number,
				                    ro01.RO01_CONUSE,
				                    ro01.RO01_CONTYPE,
				                    ro01.RO01_CONAMT
		                    )y
		                    group by 
			                    y.RO01_CONT
	                    )lifetimeCost on lifetimeCost.ro01_cont = ci01_unit
                        left outer join MELTEREN_DATA.dbo.temppart on isnull(r3.ro03_part,' ')=MELTEREN_DATA.dbo.temppart.Part
	                    where ro01_sdte >= @start and ro01_sdte <= @end AND RO01_VDATE IS NULL and ro01.ro01_cont in (" + _asset + ") and (( MELTEREN_DATA.dbo.temppart.Part is not null and " + _sqlmechanicfilter + " isnull(ro02_code,' ') in (" + _components + "))  " + _filter2 + ") " +
                    @"
	                    union

	                    select 
		                    ro01_number, 
		                    cd40_desc, 
		                    ro01_sdte,
		                    ro01_edte, 
		                    ci01_type as Asset_type,
		                    case 
			                    when 
				                    datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1 < 0 
			                    then 
				                    0 
			                    else
				                    datediff(dd,ro01_sdte,case when ro01_edte is null then getdate() else ro01_edte end) + 1 
		                    end as downtime,
		                    ro01.ro01_cont as Asset,
		                    cd16_desc as Asset_type_desc, 
		                    CI01_desc as Asset_desc,
		                    cd41_desc as cd44_desc,
		                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as componentCost, 
		                    0.00 as consumableTotal, 
		                    0.00 as partTotal, 
		                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as laborTotal,
		                    0.00 as Periodhours,
		                    0.00 as lifetimeHours,
		                    0.00 as Perioddistance,
		                    0.00 as lifetimedistance, 
		                    lifetimeCost.LCost, '' as Asset_ouom
	                    from 
		                    @TRUXDB.dbo.ro05
	                    inner join @TRUXDB.dbo.ro01 on ro05_roid=ro01_id
	                    left outer join @TRUXDB.dbo.cd41 on ro01_repsite = cd41_code
	                    left outer join 
	                    (
		                    select 
			                    ci01_unit,
			                    ci01_type,
			                    ci01_unit + ' - ' + ci01_type as CI01_desc 
		                    from 
			                    @TRUXDB.dbo.CI01
	                    )CI01 on CI01_UNIT=ro01.ro01_cont
	                    left outer join @TRUXDB.dbo.cd16 on cd16_code=CI01_TYPE
	                    left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	                    left outer join @TRUXDB.dbo.ro02 on ro02_roid=ro01_id 
	                    left outer join @TRUXDB.dbo.cd44 on cd44_code=ro02_code
	                    left outer join @TRUXDB.dbo.ro03 r3 on r3.ro03_roid=ro01_id 
	                    left outer join 
	                    (
		                    select 
			                    y.ro01_cont, 
			                    sum(y.lcost) as lcost
		                    from 
		                    (
			                    select 
				                    cont.ro01_cont, 
				                    ro01.ro01_number, 
				                    sum(cost) + case when ro01_conuse=1 and ro01_contype=2 and sum(cost) > 0.00 then ro01_conamt else 0.00 end as Lcost
			                    from 
			                    (
				                    select 
					                    ro01_cont,
					                    ro01_number,
					                    isnull(sum(	cast (isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) + 
					                    case 
						                    when 
							                    ro01_conuse = 1 
						                    then 
							                    case
								                    when 
									                    ro01_contype = 1 
								                    then 
									                    (ro03_tcost * (ro01_conamt / 100.00)) 
								                    else 
									                    0.00 
							                    end 
						                    else 
							                    0.00 
					                    end as decimal(18,2)) ),0.00) as cost
				                    from 
					                    @TRUXDB.dbo.ro01
				                    left outer join 
				                    (
					                    select 
						                    ro03_tcost,
						                    ro03_roid,
						                    ro03_warrcred,
						                    ro03_corecred 
					                    from 
						                    @TRUXDB.dbo.ro03
				                    )ro03 on ro03_roid = ro01_id
				                    WHERE 
					                    RO01_VDATE IS NULL
				                    group by 
					                    ro01_cont,
					                    RO01_NUMBER
				                    union
				                    select 
					                    ro01_CONT, 
					                    ro01_number, 
					                    sum((CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) + 
					                    case 
						                    when 
							                    ro01_conuse = 1 
						                    then 
							                    case 
								                    when 
									                    ro01_contype = 1 
								                    then 
									                    (
										                    CD37.CD37_PROD * isnull(@TRUXDB.dbo.fn_GetCost('EC01', ro04_mech, ro06_stim),0) * ((cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00) * (ro01_conamt / 100.00) )
									                    )
								                    else
									                    0.00 
							                    end
						                    else 
							                    0.00 
					                    end - isnull(ro04_warrcred,0.00)) as cost 
				                    from 
					                    @TRUXDB.dbo.RO04
				                    inner join @TRUXDB.dbo.RO01 on RO01_ID=RO04_ROID
				                    inner join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
				                    inner join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
				                    WHERE 
					                    RO01_VDATE IS NULL
				                    group by 
					                    ro01_CONT,
					                    RO01_NUMBER
				                    union
				                    select 
					                    ro01_cont,
					                    RO01_number,
					                    isnull((select sum(ISNULL(r5.ro05_cost,0.00)- ISNULL(r5.RO05_WARRCRED,0)) from @TRUXDB.dbo.ro05 r5 inner join @TRUXDB.dbo.ro01 r1 on r5.ro05_roid = r1.ro01_id where r1.RO01_VDATE IS NULL and r5.ro05_cost is not null and r1.ro01_number = ro01.ro01_number),0.00) as LCost
				                    from 
					                    @TRUXDB.dbo.ro01
				                    left outer join @TRUXDB.dbo.ro04 on ro04_roid = ro01_id
				                    left outer join @TRUXDB.dbo.RO06 on RO06_LABORID=RO04_ID
				                    left outer join @TRUXDB.dbo.CD37 on CD37_CODE = RO06_LCODE
				                    left outer join @TRUXDB.dbo.ro05 on ro05_roid = ro01_id 
				                    WHERE 
					                    RO01_VDATE IS NULL and 
					                    ro05_cost is not null
				                    group by 
					                    ro01_cont,
					                    ro01_number
			                    )CONT 
			                    left outer join @TRUXDB.dbo.ro01 on ro01.ro01_number=cont.RO01_NUMBER
			                    group by 
				                    cont.ro01_CONT,
				                    ro01.ro01_number,
				                    ro01.RO01_CONUSE,
				                    ro01.RO01_CONTYPE,
				                    ro01.RO01_CONAMT
		                    )y
		                    group by 
			                    y.RO01_CONT
	                    )lifetimeCost on lifetimeCost.ro01_cont = ci01_unit
                        left outer join MELTEREN_DATA.dbo.temppart on isnull(r3.ro03_part,' ')=MELTEREN_DATA.dbo.temppart.Part
	                    where ro01_sdte >= @start and ro01_sdte <= @end AND  RO01_VDATE IS NULL  and ro01.ro01_cont in(" + _asset + ") and  (( MELTEREN_DATA.dbo.temppart.Part is not null and " + _sqlmechanicfilter + "  isnull(ro02_code,' ') in (" + _components + ") ) " + _filter2 + ") " +
                    @"
                    )a ";
                



                // Same ordering as the truck path: asset type, then asset, then repair start date.
                orderBy = @" order by 
	                    Asset_type, 
	                    Asset,
                        ro01_sdte

                    ";
            }
            
            // prequery still holds the date declarations here, so this call and the next must run
            // before prequery is overwritten below. The order-by text goes in as its own argument,
            // not appended to query.
            query = CommonUtility.UnionQuery(prequery, query, orderBy, _companies, true);
            // Replace turns "UNION ALL" in the built batch into a space, because SELECT INTO and
            // CREATE INDEX statements cannot be joined that way and must run one after another.
            // String.Replace is case-sensitive, so the lowercase "UNION all" inside the reading
            // queries is left alone. For units, QueryPeriodCost is empty and the result is never
            // executed.
            QueryPeriodCost = CommonUtility.UnionQuery(prequery, QueryPeriodCost, "",_companies, true).Replace("UNION ALL"," ");
            // prequery now becomes the drop script for the six work tables, each dropped only if
            // sysobjects lists it as a user table. It carries no date declarations because it only
            // drops tables.
            prequery = CommonUtility.UnionQuery("",@"if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[endValues]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)   
                                                        drop table @TRUXDB.dbo.endValues  
                                                    if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[startValues]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)  
                                                        drop table @TRUXDB.dbo.startValues 
                                                    if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[lifetimeendValues]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)  
                                                        drop table @TRUXDB.dbo.lifetimeendValues 
                                                    if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[lifetimestartValues]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)  
                                                        drop table @TRUXDB.dbo.lifetimestartValues   
                                                    if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[tempME01]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)  
                                                        drop table @TRUXDB.dbo.tempME01   
                                                    if exists (select * from @TRUXDB.dbo.sysobjects where id = object_id(N'[dbo].[tempLifetimeCost]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)  
                                                        drop table @TRUXDB.dbo.tempLifetimeCost  ", "",_companies, true).Replace("UNION ALL", " ");
            
            // The drop script runs before the build because SELECT INTO fails when its target
            // table already exists, for example after an earlier run that stopped before its
            // cleanup.
            if (_isVehicle)
            {
                dbCompany.ExcuteSqlNonQuery(prequery);
                // This batch must finish before the report query runs, because that query joins
                // tempme01 and templifetimeCost.
                dbCompany.ExcuteSqlNonQuery(QueryPeriodCost);
            }
            // Loads the report rows into a DataSet table named RO01 through the company
            // connection. Its temppart filter reads the rows inserted above, so tempPart may be
            // dropped only after this call.
            DataSet result = dbCompany.GetDataSet(query, "RO01");

            // Replaces the empty typed dataset assigned in the constructor with the loaded rows.
            ReportDataSet = result;
            // Removes the part filter table now that the report rows are loaded; the next call
            // recreates it at its start.
            dbDATA.ExcuteSqlNonQuery(
                        @"if exists (select * from MELTEREN_DATA.dbo.sysobjects where id = object_id(N'[dbo].[tempPart]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) 
                                        drop table MELTEREN_DATA.dbo.tempPart ");
            // A second run of the drop script removes the work tables now that the report query
            // has read them.
            if (_isVehicle)
            {
                dbCompany.ExcuteSqlNonQuery(prequery);
            }
            // Returns true whenever execution reaches this line; nothing here checks whether any
            // row came back.
            return true;
        }
    }
}
