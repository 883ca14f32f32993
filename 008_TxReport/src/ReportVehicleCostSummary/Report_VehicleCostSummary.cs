/*
 * Builds and runs the query behind a landscape cost report that totals RO03, RO04 and RO05 amounts
 * per vehicle and CD51_CODE over a date range, then fills the report's parameters. The constructor
 * only stores its arguments and layout settings; CustomizeReport does all the work. It picks one
 * of two SQL designs, by truck (RO01_TRUK joined to tr01) or by container (RO01_CONT joined to
 * ci01). It splits the SQL into an outer wrapper and an inner per-company block, and hands the
 * three pieces and the company list to CommonUtility.UnionQuery. The result replaces
 * ReportDataSet; the eight column names and codes only become report parameters and never enter
 * the SQL.
 */
using System;
using TxReport.ReportBase;
using MelveZo;
using System.Linq;

namespace TxReport.ReportVehicleCostSummary {
    /// <summary>
    /// Report plumbing such as CrystalReport, ReportDataSet, dbCompany and
    /// SetDiscreteParameterValue comes from the TxReport base; the fields below are assigned only
    /// in the constructor and read only by CustomizeReport.
    /// </summary>
    public class Report_VehicleCostSummary : TxReport.ReportBase.TxReport {

        /// <summary>
        /// Inclusive bounds for RO01_SDTE, and in truck mode also rm05_date; only ToShortDateString
        /// output reaches the SQL, so any time of day in these values is dropped.
        /// </summary>
        private DateTime dtStartDate;
        private DateTime dtEndDate;
        /// <summary>
        /// Headings passed unchanged as ColumnName1 to ColumnName8; the query returns every
        /// category whatever these hold.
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
        /// Passed unchanged as Code1 to Code8; the SQL does not filter on them and returns rows for
        /// all CD51_CODE values it finds.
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
        /// Only becomes the Summary parameter; the SQL is identical either way.
        /// </summary>
        private readonly bool _isSummary;
        /// <summary>
        /// Selects the query design (true groups by RO01_CONT and ci01, false by RO01_TRUK and
        /// tr01) and also sets the Container and VehicleTypesSelected parameters.
        /// </summary>
        private readonly bool _isContainer;
        /// <summary>
        /// In truck mode this text is pasted verbatim inside an SQL IN (...) list, so it must
        /// already be comma-separated SQL literals comparable with CD13_CODE, e.g. 'A','B'; an
        /// empty string means no type filter, and null throws at the Length checks in truck mode.
        /// </summary>
        private readonly string _strVehicleTypes;

        /// <summary>
        /// Company list given to UnionQuery and joined with ", " for the Companies parameter;
        /// string.Join throws ArgumentNullException when this is null.
        /// </summary>
        string[] _companies = null;

        /// <summary>
        /// No database access happens here; everything is deferred to CustomizeReport. The
        /// parameter VehileTypesList is kept under its own spelling.
        /// </summary>
        public Report_VehicleCostSummary(DateTime dtDate1, DateTime dtDate2, bool isSummary,
            string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8,
            string code1, string code2, string code3, string code4, string code5, string code6, string code7, string code8,
            bool isContainer, string VehileTypesList, string[] companies) {

            // The typed data set created here is replaced in CustomizeReport by the DataSet
            // returned from GetDataSet.
            CrystalReport = new CrystalReport_VehicleCostSummary();
            ReportDataSet = new DataSet_VehicleCostSummary();
            ReportFileName = "CrystalReport_VehicleCostSummary.rpt";

            bDefaultReport = CustReport.bDefault_ReportVehicleCostSummary;

            // Layout values read by the base class when the report is rendered.
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Landscape;

            _companies = companies;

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
            _isSummary = isSummary;
            _isContainer = isContainer;
            _strVehicleTypes = VehileTypesList;
        }

        /// <summary>
        /// Builds the SQL for the chosen mode, runs it on dbCompany into a table named TBL, sets
        /// every report parameter and returns true; no shown path returns false, so query or
        /// UnionQuery failures reach the caller as exceptions.
        /// </summary>
        public override bool CustomizeReport() {

            string sql = "";
            string firstpart = "";
            string secondPart = "";

            // Both branches share one shape: the inner block lists RO03 line totals plus extra
            // computed rows per RO01 record, sums them per unit and CD51_CODE, then attaches
            // per-unit RO04 and RO05 figures. Each line total is RO03_TCOST minus RO03_WARRCRED
            // minus RO03_CORECRED with nulls as 0, e.g. 100 - 20 - 5 = 75. The ORD subquery keeps
            // RO01 ids having RO03 or RO05 rows; UNION, not UNION ALL, removes repeated ids, so a
            // record with both is joined once and its lines are not counted twice.
            if (_isContainer) {

                // Outer wrapper for container mode: declares the date bounds, then re-aggregates
                // the inner rows by truck, CD51_CODE and SY03_CODE and recomputes RNK over the
                // merged rows. Codes are distinct per truck after grouping, so for one company '',
                // 'B', 'E' rank 1, 2, 3. HH is fixed at 0 because this mode has no RM05 source.
                // The text ends with an open FROM ( that the inner block fills and secondPart
                // closes.
                firstpart = @"DECLARE @DATE1 SMALLDATETIME
                    DECLARE @DATE2 SMALLDATETIME
                    SET @DATE1 = '" + dtStartDate.ToShortDateString() + @"'
                    SET @DATE2 = '" + dtEndDate.ToShortDateString() + @"'

                    SELECT 
	                    truck, 
	                    TOTAL, 
	                    CD51_CODE, 
	                    RANK() OVER (PARTITION BY truck ORDER BY CD51_CODE) AS RNK,
	                    QTY, 
	                    LCOST, 
	                    ro05_cost, 
	                    tr01_type, 
	                    cd13_desc,
	                    HH,
                        SY03_CODE
                    FROM
                    (
	                    SELECT
		                    truck, 
		                    sum(TOTAL) as TOTAL, 
		                    CD51_CODE, 
		                    sum(QTY) as QTY, 
		                    sum(LCOST) as LCOST, 
		                    sum(ro05_cost) as ro05_cost, 
		                    max(tr01_type) as tr01_type, 
		                    max(cd13_desc) as cd13_desc,
		                    0 AS HH,
                            SY03_CODE
	                    FROM
	                    ( ";
                // Inner per-company block for containers, limited to RO01 rows with a non-null
                // RO01_CONT whose ci01 unit has CI01_MI = 1. After the RO03 lines, a UNION ALL
                // branch adds one row per RO01 record whose combined RO03 and RO04 cost cst is
                // above zero: with ro01_conuse = 1 and ro01_contype = 1, TOTAL is cst *
                // ro01_conamt / 100, e.g. 200 * 15 / 100 = 30; with conuse 1 and another contype
                // it is ro01_conamt itself; otherwise 0. That row carries an empty CD51_CODE. BB
                // and RO05 are per container, so their values repeat on each category row.
                sql = @" SELECT 
			            container as truck, 
			            TOTAL, 
			            CD51_CODE, 
			            RNK, 
			            QTY, 
			            ISNULL(LCOST, 0) AS LCOST, 
			            ISNULL(ro05_cost,0) as ro05_cost, 
			            CI01_TYPE as tr01_type, 
			            CD16_DESC as cd13_desc,
			            0 AS HH,
                        @COMPANYCODE as SY03_CODE
		            FROM 
		            (	
			            SELECT 
				            container, 
				            RO01_CONT, 
				            CI01_TYPE, 
				            SUM(TOTAL) AS TOTAL, 
				            CD51_CODE, 
				            RANK() OVER (PARTITION BY container ORDER BY CD51_CODE) AS RNK 
			            FROM 
			            (	
				            select 
					            pt01_number, 
					            RO01_SDTE AS [DATE], 
					            ci01_unit as container, 
					            RO01_CONT, 
					            ci01_type,
					            RO01_NUMBER, 
					            RO03_QTY AS QTY, 
					            RO03_UCOST AS COST, 
					            isnull(RO03_WARRCRED,0.00) as WARRCRED, 
					            isnull(RO03_CORECRED,0.00) as CORECRED, 
					            isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,
					            ISNULL(CD51_CODE, '') as CD51_CODE 
				            from 
				            (
					            SELECT 
						            * 
					            FROM 
						            @TRUXDB.dbo.RO01 
					            WHERE 
						            RO01_SDTE >= @DATE1 AND 
						            RO01_SDTE <= @DATE2 AND 
						            RO01_VDATE IS NULL and 
						            RO01_CONT is not null
			            ) RO01
			            inner join 
			            (
					            SELECT 
						            RO03_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO03
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL
					            )R1 ON RO01_ID = RO03_ROID
					            UNION 
					            SELECT 
						            RO05_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO05
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL
					            ) R1 ON RO01_ID = RO05_ROID
			            )ORD on RO01_ID = ROID
			            LEFT OUTER JOIN @TRUXDB.dbo.RO03 on RO01_ID = RO03_ROID
			            LEFT OUTER JOIN @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART 
			            INNER JOIN @TRUXDB.dbo.ci01 on ro01_cont = ci01_unit and CI01_MI=1 
			            LEFT OUTER JOIN @TRUXDB.dbo.CD51 ON PT01_CCAT = CD51_CODE
		
			            union all
		
			            select 
					            '' as pt01_number, 
					            z.RO01_SDTE as [date],
					            ci01_unit as container,   
					            RO01_CONT ro01_truk,
					            CI01_TYPE,
					            ro01_number, 
					            0.00 as qty, 
					            cst as cost, 
					            0.00 as warrcred, 
					            0.00 corecred,
					            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as TOTAL, 
					            '' as cd51_code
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
							            SELECT 
								            * 
							            FROM 
								            @TRUXDB.dbo.RO01 
							            WHERE 
								            RO01_SDTE >= @DATE1 AND 
								            RO01_SDTE <= @DATE2 AND 
								            RO01_VDATE IS NULL
						            ) RO01
						            left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
						            group by 
							            RO01_ID,
							            ro01_conuse,
							            ro01_contype,
							            ro01_conamt
						            union all
						            select  
							            sum((rate * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)) - isnull(ro04_warrcred,0.00)) as cost, 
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
								            RO01_VDATE IS NULL
						            ) RO01
						            left outer join @TRUXDB.dbo.RO04 on RO04_ROID=RO01_ID
						            LEFT OUTER JOIN 
						            (	
							            SELECT 
								            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as rate, 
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
				            inner join @TRUXDB.dbo.ci01 on ci01_unit=z.RO01_cont and CI01_MI=1 
				            where 
					            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end > 0.00 or cst > 0.00
			            )AA 
			            GROUP BY 
				            container, 
				            RO01_cont, 
				            CI01_TYPE, 
				            CD51_CODE
		            )AA
		            LEFT OUTER JOIN 
		            (	
			            SELECT 
				            RO01_CONT, 
				            SUM(RO04_QTY) AS QTY, 
				            SUM(RO04_LCOST) AS LCOST 
			            FROM 
			            (	
				            SELECT 
					            cast(ro04_mech as varchar) as lastMech, 
					            hours as ro04_qty,
					            cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)- isnull(ro04_warrcred,0.00) as ro04_lcost, 
					            RO01_CONT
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
						            RO01_VDATE IS NULL and 
						            RO01_CONT is not null
				            )RO01 ON RO01_ID=RO04_ROID
				            LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
				            LEFT OUTER JOIN 
				            (	
					            SELECT 
						            sum( (DATEDIFF(minute,ro06_stim,ro06_etim))/60.00 * cd37.CD37_PROD) as hours, 
						            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, 
						            ro06_laborid
					            from 
						            @TRUXDB.dbo.ro06 
					            left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
					            group by 
						            ro06_laborid
				            )ro06 on ro06_laborid=ro04_id
			            )CC 
			            GROUP BY 
				            RO01_CONT
		            )BB ON BB.RO01_CONT = AA.RO01_CONT
		            LEFT OUTER JOIN 
		            (
			            SELECT 
				            RO01_CONT AS CONTIANER, 
				            SUM(isnull(RO05_COST,0.00) - isnull(ro05_warrcred,0.00)) AS RO05_COST 
			            FROM 
			            (
				            SELECT 
					            * 
				            FROM 
					            @TRUXDB.dbo.RO01 
				            WHERE 
					            RO01_SDTE >= @DATE1 AND 
					            RO01_SDTE <= @DATE2 AND 
					            RO01_VDATE IS NULL and 
					            RO01_CONT is not null
			            )RO01 
			            INNER JOIN @TRUXDB.dbo.RO05 ON RO05_ROID = RO01_ID 
			            GROUP BY 
				            RO01_CONT
		            )RO05 ON ro05.contianer = AA.RO01_CONT
		            inner join @TRUXDB.dbo.cd16 on CD16_CODE=CI01_TYPE ";

                // Closes the inner block as a and the grouping as b; ordering by tr01_type, truck,
                // then CD51_CODE keeps each unit's category rows together under its type.
                secondPart = @"	)a
	                    GROUP BY 
		                    TRUCK,
		                    CD51_CODE,
                            SY03_CODE
                    )b
                    ORDER BY 
	                    b.tr01_type, 
	                    b.truck, 
	                    b.CD51_CODE";
                //append company code
                sql = CommonUtility.UnionQuery(firstpart, sql, secondPart, _companies, true);
            }
            else {
                // Truck-mode wrapper; unlike container mode it groups by RO01_TRUK rather than the
                // display text, takes MAX(TRUCK), MAX(TR01_TYPE) and MAX(CD13_DESC), and sums HH
                // so the RM05 hours survive the merge.
                firstpart = @"DECLARE @DATE1 SMALLDATETIME
                        DECLARE @DATE2 SMALLDATETIME
                        SET @DATE1 = '" + dtStartDate.ToShortDateString() + @"'
                        SET @DATE2 = '" + dtEndDate.ToShortDateString() + @"'

                        SELECT
	                        TRUCK, 
	                        TOTAL, 
	                        CD51_CODE, 
	                        RANK() OVER (PARTITION BY TRUCK ORDER BY CD51_CODE) AS RNK,
	                        QTY, 
	                        LCOST, 
	                        ro05_cost, 
	                        TR01_TYPE,
	                        CD13_DESC, 
	                        HH,
                            SY03_CODE
                        FROM
                        (
	                        SELECT
		                        MAX(TRUCK) as TRUCK, 
		                        SUM(TOTAL) as TOTAL, 
		                        CD51_CODE, 
		                        SUM(QTY) as QTY, 
		                        SUM(LCOST) as LCOST, 
		                        SUM(ro05_cost) as ro05_cost, 
		                        MAX(TR01_TYPE) as TR01_TYPE,
		                        MAX(CD13_DESC) as CD13_DESC, 
		                        SUM(HH) as HH,
                                SY03_CODE
	                        FROM
	                        ( ";
                // Inner per-company block for trucks, labelled 'number - description'. The second
                // UNION ALL branch cross joins each matching RO01 record with '' and every
                // CD51_CODE, adding zero-value rows so each truck gets a row and an RNK for every
                // category even with no lines in it. BB hours are summed minutes / 60.00 *
                // cd37_prod, e.g. 90 minutes at 1 gives 1.5; LCOST scales that by
                // fn_GetCost('EC01', ...), 0 when null, less ro04_warrcred. TT sums absolute RM05
                // minute spans in the range, so HH = MINU / 60.00, e.g. 150 gives 2.5, and 0
                // without RM05 rows.
                sql = @" SELECT 
			            TRUCK, 
			            AA.RO01_TRUK,
			            TOTAL, 
			            CD51_CODE, 
			            RNK, 
			            QTY, 
			            ISNULL(LCOST, 0) AS LCOST, 
			            ISNULL(ro05_cost,0) as ro05_cost, 
			            TR01_TYPE,
			            CD13_DESC, 
			            ISNULL(MINU,0) / 60.00 AS HH,
                        @COMPANYCODE as SY03_CODE
		            FROM 
		            (	
			            SELECT 
				            TRUCK, 
				            RO01_TRUK, 
				            TR01_TYPE, 
				            SUM(TOTAL) AS TOTAL, 
				            CD51_CODE, 
				            RANK() OVER (PARTITION BY TRUCK ORDER BY CD51_CODE) AS RNK 
			            FROM 
			            (	
				            select 
					            pt01_number, 
					            RO01_SDTE AS [DATE], 
					            cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as TRUCK, 
					            RO01_TRUK, 
					            TR01_TYPE,
					            RO01_NUMBER, 
					            RO03_QTY AS QTY, 
					            RO03_UCOST AS COST, 
					            isnull(RO03_WARRCRED,0.00) as WARRCRED, 
					            isnull(RO03_CORECRED,0.00) as CORECRED, 
					            isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as TOTAL,
					            ISNULL(CD51_CODE, '') as CD51_CODE 
				            from 
				            (
					            SELECT 
						            * 
					            FROM 
						            @TRUXDB.dbo.RO01 
					            WHERE 
						            RO01_SDTE >= @DATE1 AND 
						            RO01_SDTE <= @DATE2 AND 
						            RO01_VDATE IS NULL and RO01_TRUK is not null
			            ) RO01
			            inner join 
			            (
					            SELECT 
						            RO03_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO03
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL and RO01_TRUK is not null
					            )R1 ON RO01_ID = RO03_ROID
					            UNION 
					            SELECT 
						            RO05_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO05
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL and RO01_TRUK is not null
					            ) R1 ON RO01_ID = RO05_ROID
			            )ORD on RO01_ID = ROID
			            LEFT OUTER JOIN @TRUXDB.dbo.RO03 on RO01_ID = RO03_ROID
			            LEFT OUTER JOIN @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART 
			            INNER JOIN @TRUXDB.dbo.tr01 on TR01_NUMB = RO01_TRUK and TR01_MI=1
			            LEFT OUTER JOIN @TRUXDB.dbo.CD51 ON PT01_CCAT = CD51_CODE
			            UNION ALL
			            select 
					            0, 
					            RO01_SDTE AS [DATE], 
					            cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as TRUCK, 
					            RO01_TRUK, 
					            TR01_TYPE,
					            RO01_NUMBER, 
					            0 AS QTY, 
					            0 AS COST, 
					            0 as WARRCRED, 
					            0 as CORECRED, 
					            0 as TOTAL, 
					            CD51_CODE 
			            from 
			            (
					            SELECT 
						            * 
					            FROM 
						            @TRUXDB.dbo.RO01 
					            WHERE 
						            RO01_SDTE >= @DATE1 AND 
						            RO01_SDTE <= @DATE2 AND 
						            RO01_VDATE IS NULL and 
						            RO01_TRUK is not null 
			            ) RO01
			            inner join 
			            (
					            SELECT 
						            RO03_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO03
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL and 
							            RO01_TRUK is not null
					            ) R1 ON RO01_ID = RO03_ROID
					            UNION 
					            SELECT 
						            RO05_ROID AS ROID 
					            FROM 
						            @TRUXDB.dbo.RO05
					            INNER JOIN 
					            (
						            SELECT 
							            * 
						            FROM 
							            @TRUXDB.dbo.RO01 
						            WHERE 
							            RO01_SDTE >= @DATE1 AND 
							            RO01_SDTE <= @DATE2 AND 
							            RO01_VDATE IS NULL and 
							            RO01_TRUK is not null
					            ) R1 ON RO01_ID = RO05_ROID
			            )ORD on RO01_ID = ROID  
			            INNER JOIN @TRUXDB.dbo.tr01 on TR01_NUMB = RO01_TRUK and TR01_MI=1
			            CROSS JOIN 
			            (
					            SELECT 
						            '' AS CD51_CODE 
					            UNION ALL 
					            SELECT 
						            CD51_CODE 
					            FROM 
						            @TRUXDB.dbo.CD51
			            )CD51
			            union all
			            select 
					            '' as pt01_number, 
					            z.RO01_SDTE,
					            cast(TR01_NUMB as varchar(20)) + ' - ' + TR01_DESC as truck,  
					            ro01_truk,tr01_type,ro01_number, 
					            0.00 as qty, 
					            x.cst as cost, 
					            0.00 as warrcred, 
					            0.00 corecred,
					            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as TOTAL, 
					            '' as cd51_code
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
								            RO01_VDATE IS NULL
						            ) RO01
						            left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
						            group by 
							            RO01_ID,
							            ro01_conuse,
							            ro01_contype,
							            ro01_conamt
						            union all
						            select  
							            sum((rate * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)) - isnull(ro04_warrcred,0.00)) as cost, 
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
								            RO01_VDATE IS NULL
						            ) RO01
						            left outer join @TRUXDB.dbo.RO04 on RO04_ROID=RO01_ID
						            LEFT OUTER JOIN 
						            (	
							            SELECT 
								            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as rate, 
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
				            inner join @TRUXDB.dbo.tr01 on TR01_NUMB=z.RO01_TRUK and TR01_MI=1
				            where 
					            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end > 0.00 or cst > 0.00
			            )AA 
			            GROUP BY 
				            TRUCK, 
				            RO01_TRUK, 
				            TR01_TYPE, 
				            CD51_CODE
		            )AA
		            LEFT OUTER JOIN 
		            (	
			            SELECT 
				            RO01_TRUK, 
				            SUM(RO04_QTY) AS QTY, 
				            SUM(RO04_LCOST) AS LCOST 
			            FROM 
			            (	
				            SELECT 
					            cast(ro04_mech as varchar) as lastMech, 
					            hours as ro04_qty,cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)- isnull(ro04_warrcred,0.00) as ro04_lcost, 
					            RO01_TRUK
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
						            RO01_VDATE IS NULL and 
						            RO01_TRUK is not null 
				            )RO01 ON RO01_ID=RO04_ROID
				            LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
				            LEFT OUTER JOIN 
				            (	
					            SELECT 
						            sum( (DATEDIFF(minute,ro06_stim,ro06_etim))/60.00 * cd37.CD37_PROD) as hours, 
						            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, 
						            ro06_laborid
					            from 
						            @TRUXDB.dbo.ro06 
					            left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
					            group by 
						            ro06_laborid
				            )ro06 on ro06_laborid=ro04_id
			            )CC GROUP BY RO01_TRUK
		            )BB ON BB.RO01_TRUK = AA.RO01_TRUK
		            LEFT OUTER JOIN 
		            (
			            SELECT 
				            RO01_TRUK AS TRUK, 
				            SUM(isnull(RO05_COST,0.00) - isnull(ro05_warrcred,0.00)) AS RO05_COST 
			            FROM 
			            (
				            SELECT 
					            * 
				            FROM 
					            @TRUXDB.dbo.RO01 
				            WHERE 
					            RO01_SDTE >= @DATE1 AND 
					            RO01_SDTE <= @DATE2 AND 
					            RO01_VDATE IS NULL  and 
					            RO01_TRUK is not null
			            )RO01 
			            INNER JOIN @TRUXDB.dbo.RO05 ON RO05_ROID = RO01_ID 
			            GROUP BY 
				            RO01_TRUK
		            )RO05 ON TRUK = AA.RO01_TRUK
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
		            )TT ON RM05_TRUK = AA.RO01_TRUK ";

                // The CD13 join is appended after TT as the last join of the inner block; a
                // non-empty list makes it an INNER JOIN that drops trucks whose TR01_TYPE is
                // outside the list, while an empty list keeps every truck and only looks up
                // CD13_DESC, which is NULL for types with no CD13 row.
                if (_strVehicleTypes.Length > 0) {
                    // The leading \r\n puts the join on its own line; the list text goes between
                    // the parentheses exactly as given.
                    sql += "\r\n                        INNER JOIN @TRUXDB.dbo.CD13 ON TR01_TYPE = CD13_CODE and CD13_CODE in (" + _strVehicleTypes + ") ";
                } else {
                    sql += "\r\n                        LEFT OUTER JOIN @TRUXDB.dbo.CD13 ON TR01_TYPE = CD13_CODE ";
                }

                // Groups by RO01_TRUK with CD51_CODE and SY03_CODE, so rows for one truck and
                // category merge while rows with different SY03_CODE stay apart; ordering matches
                // container mode.
                secondPart = @"	)a
	                    GROUP BY 
		                    RO01_TRUK,
		                    CD51_CODE,
                            SY03_CODE
                    )b
                    ORDER BY 
	                    b.TR01_TYPE, 
	                    b.TRUCK, 
	                    b.CD51_CODE";
                //append company code
                sql = CommonUtility.UnionQuery(firstpart, sql, secondPart, _companies, true);
            }

            // Runs the combined batch and keeps the result as ReportDataSet; the parameters below
            // are set only after the query has returned.
            ReportDataSet = dbCompany.GetDataSet(sql, "TBL");

            // Footer text built from the user id, today's short date and the current short time,
            // all formatted with the current culture.
            string userName = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            // Company shows the logged-in company's name, whereas Companies lists the whole
            // selection, e.g. A and B give "A, B".
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
            SetDiscreteParameterValue("User", userName);
            SetDiscreteParameterValue("DateRange", "Date Range: " + dtStartDate.ToString("MMM dd,yyyy") + " to " + dtEndDate.ToString("MMM dd,yyyy"));
            SetDiscreteParameterValue("ColumnName1", _column1);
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
            // Both flags go to the report as booleans; of the two, only _isContainer changed the
            // SQL above.
            SetDiscreteParameterValue("Summary", _isSummary);
            SetDiscreteParameterValue("Container", _isContainer);

            // Container mode never reads _strVehicleTypes, so its caption is empty; in truck mode
            // the caption matches whether the IN filter was applied.
            if (!_isContainer) {
                if (_strVehicleTypes.Length == 0) {
                    SetDiscreteParameterValue("VehicleTypesSelected", "All Vehicle Types");
                } else {
                    SetDiscreteParameterValue("VehicleTypesSelected", "Selected Vehicles Types");
                }
            } else {
                SetDiscreteParameterValue("VehicleTypesSelected", "");
            }

            // Reached only when the query and every parameter call succeeded; errors surface as
            // exceptions rather than false.
            return true;
        }
    }
}
