/*
 * Builds a repair cost report per asset over a date range, for one or more companies, on top of
 * the TxReport base class and a Crystal report. The constructor validates the asset and mechanic
 * value lists and turns the mechanic list into two SQL filter fragments. CustomizeReport, called
 * afterwards, splices those fragments and the dates into two SQL texts, passes each with the
 * company list to CommonUtility.UnionQuery and runs them through dbCompany. The first result, a
 * per-asset cost summary loaded under the name TBL, becomes ReportDataSet. The second holds one
 * row per part, RO05 line or labor entry and is added to that same dataset as Parts_Labor. The
 * isVehicle flag picks between the RO01_TRUK/tr01 and RO01_CONT/ci01 forms of both queries, and
 * the remaining values only feed report parameters.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportVehicleCost
{
    /// <summary>
    /// Holds every report choice in fields set in the constructor; CustomizeReport reads them to
    /// build the queries and parameters, so one instance serves one set of choices.
    /// </summary>
    public class Report_VehicleCost : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Validated list of SQL literals, pasted as is into the final Asset in (...) filter of
        /// both queries.
        /// </summary>
        private readonly string _asset;
        /// <summary>
        /// _code1 to _code8 go unchanged to the report parameters Code1 to Code8; no SQL in this
        /// class reads them.
        /// </summary>
        private readonly string _code1;
        private readonly string _code2;
        private readonly string _code3;
        private readonly string _code4;
        private readonly string _code5;
        private readonly string _code6;
        private readonly string _code7;
        private readonly string _code8;
        /// <summary>
        /// _column1 to _column8 go unchanged to ColumnName1 to ColumnName8 and, like the codes,
        /// play no part in the queries.
        /// </summary>
        private readonly string _column1;
        private readonly string _column2;
        private readonly string _column3;
        private readonly string _column4;
        private readonly string _column5;
        private readonly string _column6;
        private readonly string _column7;
        private readonly string _column8;
        /// <summary>
        /// Handed to CommonUtility.UnionQuery for each query and also joined into the Companies
        /// parameter.
        /// </summary>
        private readonly string[] _companies;
        /// <summary>
        /// True selects the RO01_TRUK/tr01 form of both queries, false the RO01_CONT/ci01 form; the
        /// value is also sent as the IsVehicle parameter.
        /// </summary>
        private readonly bool _isvehicle;
        /// <summary>
        /// dtStartDate and dtEndDate are the inclusive bounds for RO01_SDTE and, in the vehicle
        /// summary, rm05_date; only their yyyyMMdd date part reaches the SQL.
        /// </summary>
        private DateTime dtEndDate;
        private DateTime dtStartDate;
        /// <summary>
        /// Validated mechanic list; only the constructor reads it, to build the two fragments
        /// below.
        /// </summary>
        private string _mechanic;
        /// <summary>
        /// Appended to the WHERE clause of every RO01 subquery, so it decides which repair orders
        /// enter any branch of either query.
        /// </summary>
        private string _sqlmechanicfilter;
        /// <summary>
        /// Appended right after the ON clause that joins RO04 to RO01, so it becomes part of that
        /// join condition; in the left outer joins it narrows the matching RO04 rows instead of
        /// dropping the RO01 row.
        /// </summary>
        private string _sqlmechanicfilter2;

        /// <summary>
        /// Values are stored as given, except asset and mechanic, which pass through
        /// CheckedValueList first, so an ill-formed list makes construction fail with
        /// ArgumentException. Both lists are later pasted into SQL text unchanged.
        /// </summary>
        public Report_VehicleCost(string asset, DateTime dtDate1, DateTime dtDate2, string column1, string column2,
                                  string column3, string column4, string column5, string column6, string column7,
                                  string column8, string code1, string code2, string code3, string code4, string code5,
                                  string code6, string code7, string code8, bool isVehicle, string[] companies, string mechanic) 
        {
            // Sets up the base-class report: the Crystal report class, a typed dataset that
            // CustomizeReport later replaces with the query result, the .rpt file name, landscape
            // layout and a top margin of 500.
            CrystalReport = new CrystalReport_VehicleCost();
            ReportDataSet = new DataSet_VehicleCost();
            ReportFileName = "CrystalReport_VehicleCost.rpt";
            // Whether the default layout is used is read from
            // CustReport.bdefault_ReportVehicleCost when the report is constructed.
            bDefaultReport = CustReport.bdefault_ReportVehicleCost;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Landscape;

            dtStartDate = dtDate1;
            dtEndDate = dtDate2;
            _column1 = column1;
            _column2 = column2;
            _column3 = column3;
            _column4 = column4;
            _column5 = column5;
            _column6 = column6;
            _column7 = column7;
            _column8 = column8;
            _code1 = code1;
            _code2 = code2;
            _code3 = code3;
            _code4 = code4;
            _code5 = code5;
            _code6 = code6;
            _code7 = code7;
            _code8 = code8;
            _companies = companies;
            // The list is validated but not reformatted: CheckedValueList returns the very string
            // it was given.
            _asset = CheckedValueList(asset);
            _isvehicle = isVehicle;
            // The mechanic list is checked the same way; an element 0 at its start has a special
            // meaning below.
            _mechanic = CheckedValueList(mechanic);
            // A non-empty list builds two fragments. Example: "5,7" gives a filter that keeps
            // repair orders having an RO04 row for mechanic 5 or 7, and a second fragment
            // RO04_MECH in (5,7) that limits which RO04 rows join.
            if (_mechanic != "")
            {
                // Uses the raw mechanic argument; CheckedValueList returned that same string, so
                // it matches _mechanic.
                _sqlmechanicfilter = " RO01_ID in (Select RO04_ROID from @TRUXDB.dbo.RO04 where RO04_MECH in (" + mechanic + ")) ";
                _sqlmechanicfilter2 = " RO04_MECH in (" + _mechanic + ") ";
            }

            // A list that starts with the element 0 also asks for work with no mechanic. Only the
            // exact text "0" or a leading "0," triggers this, so "5,0" or " 0" do not.
            if (_mechanic.StartsWith("0,") || _mechanic == "0")
            {
                // Adds repair orders that have no RO04 row at all. Example: "0,5" yields RO01_ID
                // in (... RO04_MECH in (0,5)) or RO01_ID not in (Select RO04_ROID ...).
                _sqlmechanicfilter += " or RO01_ID not in (Select RO04_ROID from @TRUXDB.dbo.RO04 ) ";
                // The RO04 join fragment likewise admits rows whose RO04_MECH is null.
                _sqlmechanicfilter2 += " or RO04_MECH is null ";
            }

            // The leading and lets the fragment follow the existing conditions. The parentheses
            // keep the or from the step above inside its own group; without them, the text would
            // follow RO01_VDATE IS NULL and the or branch would bypass the date and RO01_VDATE
            // conditions.
            _sqlmechanicfilter = " and (" + _sqlmechanicfilter + ") ";
            _sqlmechanicfilter2 = " and (" + _sqlmechanicfilter2 + ") ";

            // Runs after the wrapping on purpose. For an empty list, both fields are still null at
            // that point, and the wrap yields " and () ". Both are therefore replaced with a
            // single space that leaves the SQL unchanged.
            if (_mechanic == "")
            {
                _sqlmechanicfilter = " ";
                _sqlmechanicfilter2 = " ";
            }
        }

        /// <summary>
        /// Checks that the text is a comma-separated list of SQL literals and returns it unchanged;
        /// any other shape throws ArgumentException. Each element is a single-quoted string,
        /// optionally prefixed with N, or a number: an optional sign, then digits and dots with at
        /// least one digit. Whitespace may surround elements. Example: "'A1', N'B''C', -12.5"
        /// passes, "1;2" fails at the semicolon, and "1," fails because the empty last element has
        /// no digits.
        /// </summary>
        private static string CheckedValueList(string list)
        {
            // Null, empty and whitespace-only input is returned as is, without any check.
            if (string.IsNullOrWhiteSpace(list)) return list;
            // i is a single cursor over the string; each pass of the outer loop consumes one
            // element and the comma after it.
            var i = 0;
            while (true)
            {
                while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
                // N counts as a prefix only when a quote follows straight away; otherwise the
                // element falls through to the number branch, where the letter gives zero digits
                // and throws.
                if (i + 1 < list.Length && (list[i] == 'N' || list[i] == 'n') && list[i + 1] == '\'') i++;
                if (i < list.Length && list[i] == '\'')
                {
                    // Skips the opening quote; the inner loop then walks to the closing one.
                    i++;
                    while (true)
                    {
                        // Reaching the end inside a string means the quote was never closed.
                        if (i >= list.Length) throw new ArgumentException("The list of values is not valid.");
                        if (list[i] == '\'')
                        {
                            // Two quotes in a row are an escaped quote inside the string, as in
                            // SQL, so both are skipped and the string continues.
                            if (i + 1 < list.Length && list[i + 1] == '\'') { i += 2; continue; }
                            // A single quote closes the string; break leaves the inner loop with i
                            // just past it.
                            i++;
                            break;
                        }
                        i++;
                    }
                }
                else
                {
                    // Number branch: at most one leading sign, then a run of digits and dots.
                    if (i < list.Length && (list[i] == '-' || list[i] == '+')) i++;
                    var digits = 0;
                    while (i < list.Length && ((list[i] >= '0' && list[i] <= '9') || list[i] == '.'))
                    {
                        // Only digits are counted, so a lone dot or a bare sign gives zero digits
                        // and is rejected below.
                        if (list[i] != '.') digits++;
                        i++;
                    }
                    if (digits == 0) throw new ArgumentException("The list of values is not valid.");
                }
                while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
                // The only successful exit: the cursor reached the end right after an element and
                // its trailing whitespace.
                if (i == list.Length) return list;
                // Anything other than a comma after an element, such as a second token, is
                // rejected.
                if (list[i] != ',') throw new ArgumentException("The list of values is not valid.");
                // Steps past the comma; the next pass then requires another element, which is why
                // a trailing comma or ",," throws.
                i++;
            }
        }

        /// <summary>
        /// Builds and runs the summary query, then the detail query, both shaped by _isvehicle, and
        /// then fills the Crystal parameters. The summary must run first, because the detail table
        /// is added to the dataset object the summary call returns. Errors from the database calls
        /// are not caught here.
        /// </summary>
        public override bool CustomizeReport()
        {
            // Reused for both queries: each query is a header that declares the dates and opens
            // select * from (, a per-company body, and a footer that closes the bracket, filters
            // and sorts.
            var strDateConstraint = "";
            var strSelectQuery = "";
            var strOrderConstraint = "";

            // Vehicle summary: the asset is RO01_TRUK, described from tr01 rows with TR01_MI=1. HH
            // comes from rm05, where MINU sums absolute minute gaps per RM05_TRUK, so 150 minutes
            // gives HH = 2.5. Assets with no rm05 rows get 0, and since the join is per row, every
            // aa row of an asset carries the same HH.
            if (_isvehicle)
            {
                // The dates are formatted as yyyyMMdd, which SQL Server converts to SMALLDATETIME
                // whatever its date settings. The leading "select * from (" is closed by
                // strOrderConstraint once the per-company queries are combined.
                strDateConstraint = @"DECLARE @DATE1 SMALLDATETIME
                                DECLARE @DATE2 SMALLDATETIME
                                SET @DATE1 = '" + dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                                SET @DATE2 = '" + dtEndDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                                select * from 
                                ( ";

                // The asset filter is applied once, outside the combined per-company result, so
                // every company's rows meet the same list; rows are ordered by Asset only.
                strOrderConstraint = @" )bb where Asset in (" + _asset + @")
                                order by Asset";

                // aa is a union all of four row kinds sharing six columns in one order, so a new
                // column must go into every branch. RO03 parts lines carry TOTAL, RO04 labor lines
                // carry hours in qty and cost in lcost, and RO05 lines carry lcost. The last
                // branch adds a TOTAL per repair order from ro01_conuse, ro01_contype and
                // ro01_conamt: with conuse 1 and contype 1, conamt 10 and a combined parts and
                // labor cost cst of 500 give 500 * 10 / 100.00 = 50. Another contype takes conamt
                // as is, and only results above zero are kept.
                strSelectQuery = @"select 
	                    aa.*, 
	                    ISNULL(MINU,0) / 60.00 AS HH,
                        @COMPANYCODE as code  
                    from 
                    (
                        select  
	                        cast(RO01_TRUK as varchar(20)) as Asset, 
	                        cast(TR01_NUMB as varchar(20)) + ' - ' + TR01_DESC as Asset_desc, 
	                        isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,
	                        cd51_code,
	                        0.00 as qty,
	                        0.00 as lcost
                        from 
	                    (
		                    SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) RO01
                        inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
                        inner join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART
                        inner join @TRUXDB.dbo.tr01 on TR01_NUMB=RO01_TRUK AND TR01_MI=1 
                        left outer join @TRUXDB.dbo.CD51 on CD51_CODE=PT01_CCAT
                        left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO03_VEND

                        union all 

                        SELECT 
		                    cast(RO01_TRUK as varchar) as Asset,
		                    cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as Asset_desc, 
		                    0.00 as TOTAL,
		                    '' as cd51_code,
		                    cost as qty, 
                            (cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)) - isnull(ro04_warrcred,0.00) as lcost
                        FROM 
		                    @TRUXDB.dbo.RO04 
                        INNER JOIN (SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" )RO01 ON RO01_ID=RO04_ROID " + _sqlmechanicfilter2 + @" 
                        inner join @TRUXDB.dbo.tr01 on tr01_numb=ro01_truk and tr01_mi=1
                        LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH 
                        LEFT OUTER JOIN 
	                    (	
		                    SELECT 
			                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, min(RO06_STIM) as RO06_STIM,
			                    ro06_laborid
		                    from 
			                    @TRUXDB.dbo.ro06 
			                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
		                    group by 
			                    ro06_laborid
	                    )ro06 on ro06_laborid=ro04_id 

                        union all

                        select 
		                    CAST(ro01_truk as varchar) as Asset,
		                    cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as Asset_desc,
		                    0.00 as total, 
		                    '' as cd51_code,
                            0.00 as qty, 
                            ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as lcost
                        from 
	                    (
		                    SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) ro01
                        inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and (RO05_COST is not null or RO05_WARRCRED is not null)
                        inner join @TRUXDB.dbo.tr01 on tr01_numb=ro01_truk

                        union all
    
	                    select 
		                    cast(RO01_TRUK as varchar(20)) as Asset, 
		                    cast(TR01_NUMB as varchar(20)) + ' - ' + TR01_DESC as Asset_desc,  
		                    case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as TOTAL, 
		                    '' as cd51_code, 0.00 as qty, 
		                    0.00 as lcost
	                    from 
	                    (
		                    select 
			                    sum(cost) as cst, 
			                    R2D2.ro01_id,
			                    ro01_conuse,
			                    ro01_contype,
			                    ro01_conamt
		                    from 
		                    (
			                    select 
				                    SUM(isnull(RO03_TCOST,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - sum(ISNULL(ro03_corecred,0.00)) as cost,
				                    RO01_ID,
				                    ro01_conuse, 
				                    ro01_contype, 
				                    ro01_conamt
			                    from 
			                    (
				                    SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
			                    ) RO01
			                    left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
			                    group by 
				                    RO01_ID,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt
			                    union all
                                select 
				                    sum((rate * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)) - isnull(ro04_warrcred,0.00)) as cost, 
				                    ro01_id,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt						
			                    from 
			                    (
				                    SELECT * FROM @TRUXDB.dbo.RO01 WHERE RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
			                    ) RO01
			                    left outer join @TRUXDB.dbo.RO04 on RO04_ROID=RO01_ID " + _sqlmechanicfilter2 + @" 
			                    LEFT OUTER JOIN 
			                    (	
				                    SELECT 
					                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as rate, min(RO06_STIM) as RO06_STIM,
					                    ro06_laborid
				                    from 
					                    @TRUXDB.dbo.ro06 
				                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
				                    group by 
					                    ro06_laborid
			                    )ro06 on ro06_laborid=ro04_id 
			                    group by 
				                    RO01_ID,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt
		                    )r2d2
		                    group by 
			                    R2D2.RO01_ID,
			                    ro01_conuse,
			                    ro01_contype,
			                    ro01_conamt
		                    having SUM(cost) > 0.00
	                    )x
	                    inner join @TRUXDB.dbo.RO01 z on z.RO01_ID=x.RO01_ID
	                    inner join @TRUXDB.dbo.tr01 on TR01_NUMB=z.RO01_TRUK
	                    where 
		                    case when x.ro01_conuse = 1 then 
			                    case when x.ro01_contype = 1 then 
				                    cst * (x.ro01_conamt / 100.00) 
			                    else 
				                    x.ro01_conamt 
			                    end 
		                    else 
			                    0.00 
		                    end > 0.00

                    )aa
                    LEFT OUTER JOIN 
                    (
	                    SELECT 
		                    RM05_TRUK, 
		                    sum(abs(datediff(mi,rm05_tim1, rm05_tim2))) as MINU 
	                    FROM 
		                    @TRUXDB.dbo.rm05 
	                    where 
		                    rm05_date >= @date1 and 
		                    rm05_date <= @date2  
	                    group by 
		                    RM05_TRUK 
                    )TT ON RM05_TRUK = aa.Asset";

                // @TRUXDB and @COMPANYCODE are not declared as SQL variables in this text, so they
                // must be replaced before it can run. The body is handed with the header, footer
                // and _companies to CommonUtility.UnionQuery, whose result replaces
                // strSelectQuery.
                strSelectQuery = CommonUtility.UnionQuery(strDateConstraint, strSelectQuery, strOrderConstraint, _companies, true);
            }
            else
            {
                // Non-vehicle summary header, with the same text as the vehicle one.
                strDateConstraint = @"DECLARE @DATE1 SMALLDATETIME
                              DECLARE @DATE2 SMALLDATETIME
                              SET @DATE1 = '" + dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                              SET @DATE2 = '" + dtEndDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                              select * from 
                              ( ";

                // Same asset filter and ordering as the vehicle summary.
                strOrderConstraint = @" )bb where Asset in (" + _asset + @")
                                order by Asset";

                // Non-vehicle summary: the asset is RO01_CONT, matched to ci01 rows with
                // CI01_MI=1, and HH is fixed at 0.00 since no rm05 data is joined. Labor cost
                // follows one rule in both branches: hours are summed per labor id as minutes /
                // 60.00 * cd37_prod, then multiplied by fn_GetCost for the mechanic and the
                // earliest start time, minus the warranty credit. For example, 90 minutes at
                // cd37_prod 1 is 1.5 hours, which at a rate of 40 with no credit gives lcost 60.
                strSelectQuery = @" select 
	                    aa.*, 
	                    0.00 AS HH,
                        @COMPANYCODE as code   
                    from 
                    (
                        select  
	                        RO01_CONT as Asset, 
	                        ci01_unit + ' - ' + CAST(ci01_size as varchar(20)) + ' ' + ci01_uom + ' ' + cd16_desc as Asset_desc, 
	                        isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,
	                        cd51_code, 
	                        0.00 as qty, 
	                        0.00 as lcost
                        from 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    )RO01
                        inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
                        inner join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART 
                        inner join @TRUXDB.dbo.ci01 on CI01_UNIT=RO01_CONT and CI01_MI=1
                        left outer join @TRUXDB.dbo.cd16 on CD16_CODE=CI01_TYPE
                        left outer join @TRUXDB.dbo.CD51 on CD51_CODE=PT01_CCAT
                        left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO03_VEND
    
	                    union all 
    
	                    SELECT  
		                    RO01_CONT as Asset, 
		                    ci01_unit + ' - ' + CAST(ci01_size as varchar(20)) + ' ' + ci01_uom + ' ' + cd16_desc as Asset_desc,  
		                    0.00 as TOTAL, 
		                    '' as cd51_code, 
		                    cost as qty, 
		                    cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)- isnull(ro04_warrcred,0.00) as lcost
                        FROM 
		                    @TRUXDB.dbo.RO04 
                        INNER JOIN 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL  " + _sqlmechanicfilter + @" 
	                    )RO01 ON RO01_ID=RO04_ROID " + _sqlmechanicfilter2 + @" 
                        inner join @TRUXDB.dbo.ci01 on CI01_UNIT=RO01_CONT and CI01_MI=1
                        left outer join @TRUXDB.dbo.cd16 on CD16_CODE=CI01_TYPE
                        LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH 
                        LEFT OUTER JOIN 
	                    (	
		                    SELECT 
			                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, min(RO06_STIM) as RO06_STIM,
			                    ro06_laborid
		                    from 
			                    @TRUXDB.dbo.ro06 
		                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
                            group by 
			                    ro06_laborid
	                    )ro06 on ro06_laborid=ro04_id 
    
	                    union all
    
	                    select 
		                    RO01_CONT as Asset, 
		                    ci01_unit + ' - ' + CAST(ci01_size as varchar(20)) + ' ' + ci01_uom + ' ' + cd16_desc as Asset_desc, 
		                    0.00 as total, 
		                    '' as cd51_code,
		                    0.00 as qty, 
		                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as lcost
                        from 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) ro01
                        inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and (RO05_COST is not null or RO05_WARRCRED is not null)
                        inner join @TRUXDB.dbo.ci01 on CI01_UNIT=RO01_CONT and CI01_MI=1
                        inner join @TRUXDB.dbo.cd16 on CD16_CODE=CI01_TYPE
    
	                    union all
	
	                    select 
		                    cast(RO01_CONT as varchar(20)) as Asset, 
		                    ci01_unit + ' - ' + CAST(ci01_size as varchar(20)) + ' ' + ci01_uom + ' ' + cd16_desc as Asset_desc,  
		                    case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as TOTAL, 
		                    '' as cd51_code, 0.00 as qty, 0.00 as lcost
	                    from 
	                    (
		                    select 
			                    sum(cost) as cst, 
			                    R2D2.ro01_id,
			                    ro01_conuse,
			                    ro01_contype,
			                    ro01_conamt
		                    from 
		                    (
			                    select 
				                    SUM(isnull(RO03_TCOST,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - sum(ISNULL(ro03_corecred,0.00)) as cost,RO01_ID,
				                    ro01_conuse, 
				                    ro01_contype, 
				                    ro01_conamt
			                    from 
			                    (
				                    SELECT 
					                    * 
				                    FROM 
					                    @TRUXDB.dbo.RO01 
				                    WHERE 
					                    RO01_SDTE >= @DATE1 AND 
					                    RO01_SDTE <= @DATE2 AND 
					                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
			                    ) RO01
			                    left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
			                    group by 
				                    RO01_ID,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt
			
			                    union all
			
			                    select 
				                    sum((rate * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)) - isnull(ro04_warrcred,0.00)) as cost, 
				                    ro01_id,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt
			                    from 
			                    (
				                    SELECT 
					                    * 
				                    FROM 
					                    @TRUXDB.dbo.RO01 
				                    WHERE 
					                    RO01_SDTE >= @DATE1 AND 
					                    RO01_SDTE <= @DATE2 AND 
					                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
			                    ) RO01
			                    left outer join @TRUXDB.dbo.RO04 on RO04_ROID=RO01_ID " + _sqlmechanicfilter2 + @" 
			                    LEFT OUTER JOIN 
			                    (	
				                    SELECT 
					                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as rate, min(RO06_STIM) as RO06_STIM,
					                    ro06_laborid
				                    from 
					                    @TRUXDB.dbo.ro06 
				                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
				                    group by 
					                    ro06_laborid
			                    )ro06 on ro06_laborid=ro04_id 
			                    group by 
				                    RO01_ID,
				                    ro01_conuse,
				                    ro01_contype,
				                    ro01_conamt
		                    )r2d2
		                    group by 
			                    R2D2.RO01_ID,
			                    ro01_conuse,
			                    ro01_contype,
			                    ro01_conamt
		                    having 
			                    SUM(cost) > 0.00
	                    )x
	                    inner join @TRUXDB.dbo.RO01 z on z.RO01_ID=x.RO01_ID
	                    inner join @TRUXDB.dbo.ci01 on ci01_unit=z.RO01_cont
	                    inner join @TRUXDB.dbo.cd16 on CD16_CODE=CI01_TYPE
	                    where 
		                    case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end > 0.00
                    )aa";
                // Combined per company exactly as in the vehicle branch.
                strSelectQuery = CommonUtility.UnionQuery(strDateConstraint, strSelectQuery, strOrderConstraint, _companies, true);
            }



              // Runs the summary and replaces the dataset created in the constructor with the
              // returned one, loaded under the name TBL; the detail query below adds its table to
              // this same object, so this call has to come first.
              ReportDataSet = dbCompany.GetDataSet(strSelectQuery, "TBL");

            // Detail query: one row per part line, RO05 line or labor entry, again in a vehicle
            // and a non-vehicle form.
            if (_isvehicle)
            {
                // The header text is the same as for the summary query.
                strDateConstraint = @"DECLARE @DATE1 SMALLDATETIME
                              DECLARE @DATE2 SMALLDATETIME
                              SET @DATE1 = '" + dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                              SET @DATE2 = '" + dtEndDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                              select * from 
                              ( ";
                // Detail rows are sorted by asset and then RO01_NUMBER, so the lines of one repair
                // order stay together within an asset.
                strOrderConstraint = @" )bb where Asset in (" + _asset + @")
                                order by Asset,RO01_NUMBER";

                // The three branches share one column list, with empty strings and zeros filling
                // the columns a branch lacks. IsPart marks the kind: '1' for RO03 parts with unit
                // cost and subsystem from CD44, '2' for RO05 lines with cost after warranty
                // credit, and '0' for labor with mechanic, hours in ro04_qty, rate and ro04_lcost.
                // Labor rows leave Asset_desc and TOTAL empty, and MechName is blank, rather than
                // a bare comma, when both name parts are empty.
                strSelectQuery = @" select 
	                    *,
                        @COMPANYCODE as code   
                    from 
                    (
	                    select  
		                    cast(RO01_TRUK as varchar) as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as Asset_desc, 
		                    pt01_number,
		                    pt01_desc, '' as RO05_DESC,
		                    '' as RO05_INVC,
		                    RO03_QTY AS QTY, 
		                    RO03_UCOST AS COST, 
		                    isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,
		                    VE01_NAME,
		                    0 as RM04_NUMB,
                            '' as labornote,
		                    '' as MechName,
		                    0.00 as ro04_qty,
		                    0.00 as  rate,
		                    0.00 as ro04_lcost,
		                    '1' as IsPart,
                            '' as LaborType,
                            CD44_DESC as Subsystem 
	                    from 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) RO01
	                    inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
	                    inner join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART 
                        left outer join @TRUXDB.dbo.CD44 on CD44_CODE=RO03_REPID
	                    inner join @TRUXDB.dbo.tr01 on TR01_NUMB=RO01_TRUK AND TR01_MI=1 
	                    left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO03_VEND

	                    union all

	                    select  
		                    cast(RO01_TRUK as varchar) as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as Asset_desc,
		                    '' as pt01_number,
		                    '' as pt01_desc, 
		                    RO05_DESC,RO05_INVC,
		                    0.00 AS QTY, 
		                    0.00 AS COST, 
		                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as TOTAL, 
		                    VE01_NAME,
		                    0 as RM04_NUMB,
                            '' as labornote,
		                    '' as MechName, 
		                    0.00 as ro04_qty,
		                    0.00 as  rate,
		                    0.00 as ro04_lcost,
		                    '2' as IsPart,
                            '' as LaborType,
                            '' as Subsystem 
	                    from 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) RO01
	                    inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and RO05_COST is not null
	                    inner join @TRUXDB.dbo.tr01 on TR01_NUMB=RO01_TRUK AND TR01_MI=1 
	                    left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO05_RSITE

	                    union all 
	
	                    SELECT 
		                    cast(RO01_TRUK as varchar) as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    '' as Asset_desc, 
		                    '' as pt01_number,
		                    '' as pt01_desc, 
		                    '' as RO05_DESC,
		                    '' as RO05_INVC,
		                    0.00 AS QTY, 
		                    0.00 AS COST, 
		                    0.00 as TOTAL,
		                    '' as VE01_NAME,
		                    RM04_NUMB,
                            dbo.fn_GetMechNote(RO06_LABORID,'L') labornote,
		                    CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as MechName, 
		                    cost as ro04_qty,isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00) as rate,
		                    cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)- isnull(ro04_warrcred,0.00) as ro04_lcost,
		                    '0' as IsPart,
                            CD37_DESC as LaborType,
                            '' as Subsystem 
	                    FROM 
		                    @TRUXDB.dbo.RO04 
	                    INNER JOIN 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND RO01_SDTE <= @DATE2 AND RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    )RO01 ON RO01_ID=RO04_ROID " + _sqlmechanicfilter2 + @" 
	                    LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
	                    LEFT OUTER JOIN 
	                    (	
		                    SELECT 
			                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, min(RO06_STIM) as RO06_STIM,
			                    ro06_laborid,CD37_DESC
		                    from 
			                    @TRUXDB.dbo.ro06 
			                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
		                    group by 
			                    ro06_laborid,CD37_DESC
	                    )ro06 on ro06_laborid=ro04_id 
                    )aa";
                // Combined per company as for the summary.
                strSelectQuery = CommonUtility.UnionQuery(strDateConstraint, strSelectQuery, strOrderConstraint, _companies, true);
            }
            else
            {
                // Non-vehicle detail header, with the same text as the others.
                strDateConstraint = @"DECLARE @DATE1 SMALLDATETIME
                              DECLARE @DATE2 SMALLDATETIME
                              SET @DATE1 = '" + dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                              SET @DATE2 = '" + dtEndDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                              select * from 
                              ( ";
                // Filter and ordering match the vehicle detail.
                strOrderConstraint = @" )bb where Asset in (" + _asset + @")
                                order by Asset,RO01_NUMBER";

                // Non-vehicle detail keyed on RO01_CONT. Asset_desc here is CI01_UNIT with the
                // CI01_TYPE code, not the cd16 description the summary shows; otherwise the rows
                // match the vehicle detail column for column.
                strSelectQuery = @" select 
	                    *,
                        @COMPANYCODE as code   
                    from 
                    (
	                    select  
		                    RO01_CONT as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    cast(CI01_UNIT as varchar) + ' - ' + CI01_TYPE as Asset_desc, 
		                    pt01_number,
		                    pt01_desc, 
		                    '' as RO05_DESC,
		                    '' as RO05_INVC,
		                    RO03_QTY AS QTY, 
		                    RO03_UCOST AS COST, 
		                    isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,VE01_NAME,
		                    0 as RM04_NUMB,
                            '' as labornote,
		                    '' as MechName, 
		                    0.00 as ro04_qty,
		                    0.00 as  rate,
		                    0.00 as ro04_lcost,
		                    '1' as IsPart,
                            '' as LaborType,
                            CD44_DESC as Subsystem 
                        from 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) RO01
                        inner join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
                        inner join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART  
                        left outer join @TRUXDB.dbo.CD44 on CD44_CODE=RO03_REPID
                        inner join @TRUXDB.dbo.CI01 on CI01_UNIT=RO01_CONT AND CI01_MI=1 
                        left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO03_VEND
    
	                    union all

                        select  
		                    RO01_CONT  as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    cast(CI01_UNIT as varchar) + ' - ' + CI01_TYPE as Asset_desc, 
		                    '' as pt01_number,
		                    '' as pt01_desc,  
		                    RO05_DESC,
		                    RO05_INVC,
		                    0.00 AS QTY, 
		                    0.00 AS COST, 
		                    ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as TOTAL,
		                    VE01_NAME,
		                    0 as RM04_NUMB,
                            '' as labornote,
		                    '' as MechName, 
		                    0.00 as ro04_qty,
		                    0.00 as  rate,
		                    0.00 as ro04_lcost,
		                    '2' as IsPart ,
                            '' as LaborType,
                            '' as Subsystem 
                        from 
	                    (
		                    SELECT 
			                    * 
		                    FROM
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    ) RO01
                        inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and RO05_COST is not null
                        inner join @TRUXDB.dbo.CI01 on CI01_UNIT=RO01_CONT AND CI01_MI=1 
                        left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO05_RSITE

                        union all 
    
	                    SELECT 
		                    RO01_CONT as Asset,
		                    RO01_NUMBER,
		                    RO01_DESC,
		                    RO01_SDTE,
		                    RO01_EDTE, 
		                    '' as Asset_desc, 
		                    '' as pt01_number,
		                    '' as pt01_desc, 
		                    '' as RO05_DESC,
		                    '' as RO05_INVC,
		                    0.00 AS QTY, 
		                    0.00 AS COST, 
		                    0.00 as TOTAL,
		                    '' as VE01_NAME,
		                    RM04_NUMB,
                            dbo.fn_GetMechNote(RO06_LABORID,'L') labornote,
		                    CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as MechName, 
		                    cost as ro04_qty,
		                    isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00) as rate,cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,RO06_STIM),0.00)- isnull(ro04_warrcred,0.00) as ro04_lcost,'0' as IsPart,
                            CD37_DESC as LaborType,
                            ''  as Subsystem 
                        FROM 
		                    @TRUXDB.dbo.RO04 
                        INNER JOIN 
	                    (
		                    SELECT 
			                    * 
		                    FROM 
			                    @TRUXDB.dbo.RO01 
		                    WHERE 
			                    RO01_SDTE >= @DATE1 AND 
			                    RO01_SDTE <= @DATE2 AND 
			                    RO01_VDATE IS NULL " + _sqlmechanicfilter + @" 
	                    )RO01 ON RO01_ID=RO04_ROID " + _sqlmechanicfilter2 + @" 
                        LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
                        LEFT OUTER JOIN 
	                    (	
		                    SELECT 
			                    sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, min(RO06_STIM) as RO06_STIM,
			                    ro06_laborid,CD37_DESC
		                    from 
			                    @TRUXDB.dbo.ro06 
		                    left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
                            group by 
			                    ro06_laborid,CD37_DESC
	                    )ro06 on ro06_laborid=ro04_id 
                    )aa";
                // Combined per company before loading.
                strSelectQuery = CommonUtility.UnionQuery(strDateConstraint, strSelectQuery, strOrderConstraint, _companies, true);
            }

            // Loads the detail rows as table Parts_Labor into the dataset filled by the summary
            // call.
            dbCompany.GetTableIntoDataSet(ReportDataSet, "Parts_Labor", strSelectQuery);

            // Stamp for the User parameter: user id, today's date and the current time, in the
            // current culture's short formats.
            string strUser = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            // Shows the logged-in company name, while Companies below lists every company queried.
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("User", strUser);
            
      

            // Both dates use the MMM dd,yyyy pattern in the current culture: a month abbreviation,
            // a two-digit day, a comma with no space after it and a four-digit year.
            SetDiscreteParameterValue("DateRange", "Date Range: " + dtStartDate.ToString("MMM dd,yyyy") +
                                                   " to " + dtEndDate.ToString("MMM dd,yyyy"));

            // The eight column names and eight codes are passed through unchanged in matching
            // numbered parameters.
            SetDiscreteParameterValue("ColumnName1", _column1);
            // Company names are joined with a comma and a space, so { "A", "B" } becomes "A, B".
            SetDiscreteParameterValue("Companies", string.Join(", ",_companies));
            SetDiscreteParameterValue("ColumnName2", _column2);
            SetDiscreteParameterValue("ColumnName3", _column3);
            SetDiscreteParameterValue("ColumnName4", _column4);
            SetDiscreteParameterValue("ColumnName5", _column5);
            SetDiscreteParameterValue("ColumnName6", _column6);
            SetDiscreteParameterValue("ColumnName7", _column7);
            SetDiscreteParameterValue("ColumnName8", _column8);
            SetDiscreteParameterValue("Code1", _code1);
            SetDiscreteParameterValue("Code2", _code2);
            SetDiscreteParameterValue("Code3", _code3);
            SetDiscreteParameterValue("Code4", _code4);
            SetDiscreteParameterValue("Code5", _code5);
            SetDiscreteParameterValue("Code6", _code6);
            SetDiscreteParameterValue("Code7", _code7);
            SetDiscreteParameterValue("Code8", _code8);
            // Passes the branch flag itself as a boolean parameter.
            SetDiscreteParameterValue("IsVehicle", _isvehicle);

            // No path in this method returns false.
            return true;
        }
    }
}
