/*
 * Builds the data for a route audit report in one of two layouts, a detailed audit or a per-day
 * route summary, by composing T-SQL batches as strings and running them against the company
 * database. The constructor picks the Crystal report class and stores the date range, unit codes
 * and a route list reduced to digits and a few punctuation marks. CustomizeReport first pushes
 * report parameters, then runs either the summary batch or the detailed batch; the detailed path
 * can add five more tables to the same DataSet. The route helpers share one rule based on the
 * route text's length: empty adds no filter, up to 50 characters becomes an IN list, and longer
 * text is split into a #Routes temp table that the batches create and join. Each batch declares
 * @date1 and @date2 from the stored dates before anything else.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

using MelveZo;
using TxObjects;
using TxReport.ReportBase;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportRouteAudit
{
    /// <summary>
    /// Relies on members inherited from the TxReport base: CrystalReport, ReportFileName,
    /// ReportDataSet, dbCompany and SetDiscreteParameterValue are used throughout without being
    /// declared here.
    /// </summary>
    public class Report_RouteAudit : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Passed to the report as the bDispTickCanNotConverted parameter by the detailed path,
        /// right after the main query runs.
        /// </summary>
        private bool bDispTicketCanNotConverted = false;
        
        /// <summary>
        /// Inclusive date range of the report; both ends are written into every batch as yyyyMMdd
        /// text and compared with &gt;=, &lt;= or BETWEEN, so only the date part takes effect.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Route filter text after RouteList, expected in a parenthesised comma form such as
        /// (12,15), because RouteIn appends it after IN and BuildRoutesTable cuts off its first and
        /// last characters. Its length alone decides which filter style the helpers emit.
        /// </summary>
        private string _routeNumberArray;
        /// <summary>
        /// Weight unit code; quoted through SqlText into the batches as the target of fn_ConvertUOM
        /// and of LM06 factor lookups, and shown as the ReportingUnit parameter.
        /// </summary>
        private string _WeightUOM;
        private string _DistanceUOM;
        /// <summary>
        /// Fuel unit code; the summary converts fuel totals into it, while the analysis rm05 query
        /// converts fuel into each route type's CD14_FUELUOM instead.
        /// </summary>
        private string _FuelUOM;
        /// <summary>
        /// Volume unit code, stored upper-cased; container sizes and truck capacities are converted
        /// into it.
        /// </summary>
        private string _VolumeUOM;
        /// <summary>
        /// When set, the detailed batch keeps only rows whose sequence number has a fractional
        /// part.
        /// </summary>
        bool _bPrintCallinOnly;
        /// <summary>
        /// The constructor chooses the detailed layout for 0 and the summary layout otherwise;
        /// CustomizeReport runs the detailed query for values below 1 and the summary query
        /// otherwise.
        /// </summary>
        int _nReportType;
        /// <summary>
        /// Adds the lm02, rm05, rm05_driver, DOWNTIME and MT02 tables to the detailed DataSet, and
        /// is passed to the report as the Include Analysis parameter in either case.
        /// </summary>
        bool _bIncludeAnalysis;

        /// <summary>
        /// The whole LM06 table is read into this view when the report object is built, before any
        /// report query runs.
        /// </summary>
        DataView _dvUOM;

        /// <summary>
        /// Only stores settings and reads LM06; no report query runs until CustomizeReport is
        /// called.
        /// </summary>
        public Report_RouteAudit(DateTime startDate, DateTime endDate, string routeNumberArray, 
            string WeightUOM, string DistanceUOM, string FuelUOM, string VolumeUOM, 
            bool bPrintCallinOnly, int nReportType, bool bUseDefaultUOM, bool bIncludeAnalysis)
        {
            // ReportFileName is set together with the report class so the two always name the same
            // layout.
            if (nReportType == 0)
            {
                this.CrystalReport = new CrystalReport_RouteAudit();
                this.ReportFileName = "CrystalReport_RouteAudit.rpt";
            }
            else
            {
                this.CrystalReport = new CrystalReport_RouteSummaryRpt();
                this.ReportFileName = "CrystalReport_RouteSummaryRpt.rpt";
            }

            _nReportType = nReportType;
            // A typed placeholder; both customize paths replace ReportDataSet with the DataSet
            // their own queries return.
            this.ReportDataSet = new Dataset_RouteAudit();
            this.bDefaultReport = CustReport.bDefault_ReportReportAudit;
            this.TopMargin = 500;
            this.ReportOrientation = TxReportOrientation.Landscape;

            _startDate = startDate;
            _endDate = endDate;
            // RouteList strips the text to digits, commas, parentheses, spaces and hyphens before
            // it is pasted into SQL, so (12, 15;x) becomes (12, 15).
            _routeNumberArray = RouteList(routeNumberArray);
            _WeightUOM = WeightUOM;
            _DistanceUOM = DistanceUOM;
            _FuelUOM = FuelUOM;
            // Only the volume code is upper-cased; the other three codes are used exactly as
            // passed.
            _VolumeUOM = VolumeUOM.ToUpper();
            _bPrintCallinOnly = bPrintCallinOnly;
            _bIncludeAnalysis = bIncludeAnalysis;

            // Running a query here means building the object already needs a working dbCompany
            // connection.
            _dvUOM = dbCompany.GetDataView("SELECT * FROM LM06", "LM06");
        }

        /// <summary>
        /// Parameters are set first for both layouts; the detailed path sets two more of its own
        /// after its main query.
        /// </summary>
        public override bool CustomizeReport()
        {
            // Setting parameters before loading data keeps their values independent of any query
            // result.
            _SetParameters();
            if (_nReportType < 1)
                return CustomizeDetailedReport();
            else
                return CustomizeSummaryReport();
        }

        /// <summary>
        /// Replaces the report data with the DataSet returned for the summary batch, whose table is
        /// named rm05.
        /// </summary>
        bool CustomizeSummaryReport()
        {
            // The whole batch, temp table creation and teardown included, is sent as one command
            // string.
            DataSet ds = dbCompany.GetDataSet(GetSummarySQLString(), "rm05", 7200);
            this.ReportDataSet = ds;
            // Returns true unconditionally once the query call has returned.
            return true;
        }

        /// <summary>
        /// Returns the complete summary batch as one string; its final SELECT is grouped by route,
        /// date, route description and cd14_cinout, so each row describes one route on one date.
        /// </summary>
        public string GetSummarySQLString()
        {
            // The batch copies the date- and route-filtered RM05 rows into #RM05, keyed by route,
            // date and sequence range, then builds AA: SM01 service rows are matched to the RM05
            // segment whose SEQ1..SEQ2 range contains their sequence, and per-sequence values are
            // averaged over the joined rows, so two rows with Qty 2 and 4 give 3, before being
            // summed per route and date. Ticket, fuel, time and cost subqueries are then
            // left-joined on route and date, so a route-day with no such rows still appears, with
            // ticket and cost columns falling back to zero through ISNULL.
            string strSQL =
                @"DECLARE @date1 datetime DECLARE @date2 datetime DECLARE @volumeUOM varchar(2) DECLARE @weightUOM varchar(2) DECLARE @distanceUOM varchar(2) DECLARE @fuelUOM varchar(2)
                SET @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                SET @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'  
                SET @volumeUOM = '" + SqlText(_VolumeUOM) + @"'
                SET @weightUOM = '" + SqlText(_WeightUOM) + @"'
                SET @distanceUOM = '" + SqlText(_DistanceUOM) + @"'
                SET @fuelUOM = '" + SqlText(_FuelUOM) + @"' " + BuildRoutesTable() + @" 

   				CREATE TABLE #RM05(RM05_DATE smalldatetime, RM05_ROUT int, RM05_SEQ1 decimal(10,2), RM05_SEQ2 decimal(10,2), RM05_TRUK int, RM05_DRIV int, RM05_HELP int, 
				RM05_FUEL decimal(7,1), RM05_FUOM varchar(2), RM05_TIM1 smalldatetime, RM05_TIM2 smalldatetime, RM05_ODM1 int, RM05_ODM2 int, RM05_OUOM varchar(2), PRIMARY KEY(RM05_ROUT, RM05_DATE, RM05_SEQ1, RM05_SEQ2))

				INSERT INTO #RM05(RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_TRUK, RM05_DRIV, RM05_HELP, RM05_FUEL, RM05_FUOM, RM05_TIM1, RM05_TIM2, RM05_ODM1, RM05_ODM2, RM05_OUOM)
				SELECT RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_TRUK, RM05_DRIV, RM05_HELP, RM05_FUEL, RM05_FUOM, RM05_TIM1, RM05_TIM2, RM05_ODM1, RM05_ODM2, RM05_OUOM
				FROM RM05 WHERE rm05_date >= @date1 AND rm05_date <= @date2 " + RouteIn("RM05_ROUT", true) + 
                                    @"

                SELECT AA.*, TotalFuel, sumodm as DistanceTraveled, isnull(lm02.dqty,0.00) as lm02_dqty, isnull(lm02.damt,0.00) as lm02_damt, 
                    isnull(lm02.bamt,0.00) as lm02_bamt, isnull(lm02.NB_dqty,0.00) as lm02_dqtyNB, isnull(lm02.NB_damt,00) as lm02_damtNB, 
                    isnull(lm02.NB_bamt,0.00) as lm02_bamtNB, ProductiveTime, fuelCost, allTicketCount,
                    case when tr01_cap = 0 then 1 else (ROUTESIZE / ISNULL(ALLTICKETCOUNT,1)) / TR01_CAP END AS compactionRatio,
                    isnull(Drivercost,0) as DriverCost, isnull(HelperCost,0) as HelperCost, 
                    case when cd14_cinout=0 then isnull(TruckCost,0) else isnull(CINOUTTruckCost,0) end as TruckCost                 
                FROM (  SELECT rm05.rm05_date, rm05.rm05_rout, cd14_cinout, sum(Qty) as Lifts, sum(TotalStops) as TotalStops, sum(ROUTESIZE) as ROUTESIZE,
                            sum(AdjLiftRate) as AdjLiftRate, rm01_desc,  sum(TotalSize) as TotalSize, sum(TotalSizeCompact) as TotalSizeCompact, 
                            avg(tr01_cap) as tr01_cap, max(fc01_rate) as fc01_rate
                        from (  select rm05.rm05_date, rm05.rm05_rout, max(rm05.rm05_seq1) as rm05_seq1, sum(Qty) / count(*) as Qty, sum(Stops) / count(*) as TotalStops, 
                                    max(rm05_truk) as rm05_truk, max(rm05_seq2) as rm05_seq2, (sum(adjliftrate) + sum(isnull(mt02_amnt,0.00))) / count(*) as adjliftrate, 
                                    sum(Qty * dbo.fn_ConvertUOM(cm05_size, cm05_uom, @volumeUOM)) / count(*) as TotalSize,
                                    sum(case when cm05_comp = 0 then 1 else cd05_cpctratio end * Qty * dbo.fn_ConvertUOM(cm05_size, cm05_uom, @volumeUOM)) / count(*) as TotalSizeCompact,
                                    sum(case when cm05_comp = 0 then 1 else cd05_cpctratio end * isnull(sm01_qty * cm12_fact,0.00) * dbo.fn_ConvertUOM(cm05_size, cm05_uom, @volumeUOM)) AS ROUTESIZE
                                from #RM05 rm05 " + JoinRoutesTable("RM05_ROUT") + @" 
                                left outer join (   select sm01_date as RouteDate, sm01_rout as Route, sm01_sequ as Sequ, sm01_cust as Cust, SM01_site as Site, sm01_serv as Serv, 
                                                        sm01_qty, cm12_fact, sm01_qty * cm12_fact as Qty, MT02_AMNT, 
                                                        isnull(sm01_pchg,0.00) + isnull(sm01_amnt,0.00) as adjliftrate,
                                                        dbo.fn_CheckIfOneStop(sm01_date, sm01_rout, sm01_sequ, sm01_cust, sm01_site) as Stops
                                                    from (select * from sm01 where sm01_date between @date1 and @date2)sm01 
                                                    left outer join cm12 on cm12_code=sm01_actv   
                                                    left outer join (SELECT MT02_DATE, MT02_ROUT, MT02_SEQU, SUM(ISNULL(MT02_AMNT,0.00)) AS MT02_AMNT FROM MT02 " + JoinRoutesTable("MT02_ROUT") + @"
                                                    WHERE  mt02_date >= @date1 and mt02_date <= @date2 " + RouteIn("MT02_ROUT", true) + @"    
                                                    GROUP BY MT02_DATE, MT02_ROUT, MT02_SEQU
                                                ) MT02 ON MT02_DATE=sm01_date and MT02_ROUT=sm01_rout and MT02_SEQU=sm01_sequ  
                            ) sm01 on RouteDate=rm05.rm05_date and Route=rm05.rm05_rout and Sequ >= rm05.rm05_seq1 and Sequ <= rm05.rm05_seq2 
                        left outer join cm05 on cm05_cust=Cust and cm05_site=Site and cm05_serv=Serv 
                        left outer join cd05 on cd05_code=cm05_type
                        group by rm05.rm05_date, rm05.rm05_rout, Sequ
                    ) rm05
                inner join rm01 on rm01_numb=rm05.rm05_rout
                left outer join (select tr01_numb, tr01_ftype, dbo.fn_ConvertUOM(isnull(tr01_cap,0), tr01_capUOM, @volumeUOM) as tr01_cap from tr01)tr01 on tr01_numb=rm05.rm05_truk
                left outer join (select isnull(dbo.fn_GetFuelRate(rm05_date,rm05_truk,rm05_fuom),0.00) as fc01_rate, rm05_fuom,rm05_date,rm05_rout,rm05_seq1,rm05_seq2 from #RM05 rm05)fc01 on rm05.rm05_date=fc01.rm05_date and rm05.rm05_rout=fc01.rm05_rout and rm05.rm05_seq1=fc01.rm05_seq1 and rm05.rm05_seq2=fc01.rm05_seq2
                left outer join cd14 on cd14_code=RM01_TYPE
                group by rm05.rm05_date, rm05.rm05_rout, rm01.rm01_desc,cd14_cinout
                )AA
                
                left outer join ( select count(*) as allticketcount, LM02_RDATE, lm02_rout
					  from (select lm02_numb,lm02_dste,LM02_RDATE,LM02_ROUT
							from lm02
							where LM02_ROUT is not null
							group by LM02_NUMB,LM02_DSTE,LM02_RDATE,LM02_ROUT)lm02
					  where lm02_rdate >= @date1 and LM02_RDATE<=@date2
					  group by LM02_RDATE,LM02_ROUT)tcount on AA.RM05_DATE=tcount.LM02_RDATE and AA.RM05_ROUT=tcount.LM02_ROUT

                left outer join (select lm02_rdate, lm02_rout, sum(NB_dqty * isnull(lm06_fact,1)) as NB_dqty, sum(NB_DAMT) as NB_DAMT, sum(NB_BAMT) as NB_BAMT, 
                sum(DQTY * isnull(lm06_fact,1)) as DQTY, sum(DAMT) as DAMT, sum(BAMT) as BAMT
                from (select lm02_rdate, lm02_rout, LM02_DUOM, CASE WHEN LM02_CUST IS NULL THEN LM02_DQTY ELSE 0 END AS NB_DQTY, LM02_DQTY AS DQTY,
                CASE WHEN LM02_CUST IS NULL THEN LM02_DAMT ELSE 0 END AS NB_DAMT, LM02_DAMT AS DAMT, CASE WHEN LM02_CUST IS NULL THEN LM02_BAMT ELSE 0 END AS NB_BAMT, LM02_BAMT AS BAMT 
                from lm02 where lm02_rdate >= @date1 and lm02_rdate<=@date2 and lm02_rout is not null) lm02    
                left outer join lm06 on lm06_uom1 = lm02_duom and lm06_uom2 = @WeightUOM
                group by lm02_rdate, lm02_rout)lm02 on lm02.lm02_rdate = AA.rm05_date and lm02.lm02_rout = AA.rm05_rout
                left outer join (   select rm05_date,totalFuel,productiveTime - sum(isnull(rm07_time,0)) as productiveTime, rm05_rout,sumodm,fuelCost
from (
		SELECT rm05_date, sum(dbo.fn_ConvertUOM(isnull(rm05.rm05_fuel, 0.00), rm05.rm05_fuom, @fuelUOM)) as totalFuel,
            sum(isnull(dbo.fn_getfuelrate(rm05_date,rm05_truk,rm05_fuom),0.00) * isnull(RM05_FUEL,0.00)) as fuelCost,
			sum(abs(datediff(mi,rm05_tim1, rm05_tim2))) as ProductiveTime, rm05_rout,
			sum(dbo.fn_ConvertUOM(rm05_odm2, rm05.rm05_ouom, @distanceUOM) - dbo.fn_ConvertUOM(rm05_odm1, rm05.rm05_ouom, @distanceUOM)) as SumOdm
		from rm05 
		where rm05_date >= @date1 and rm05_date <= @date2 
		group by rm05_rout,rm05_date)x
left outer join (   select rm07_rout,rm07_rdte, SUM(case when cd22_nonprod=1 then rm07_time else 0 end) as rm07_time
					from RM07
					inner join cd22 on CD22_CODE=RM07_REASON
					group by RM07_ROUT,RM07_RDTE
				)RM07 on RM07_ROUT=RM05_ROUT and RM07_RDTE=RM05_date
group by rm05_date,totalfuel,rm05_rout,productivetime, sumodm,fuelCost
                                )rm05Fuel on AA.rm05_rout = rm05Fuel.rm05_rout and AA.rm05_date = rm05Fuel.rm05_date
                left outer join (select rm05_rout, rm05_date, 


			round(sum(datediff(mi,rm05_tim1,rm05_tim2) / 60.00 * (ISNULL(T.TC01_CST1,0) + ISNULL(T.TC01_CST2,0))),2) as TruckCost 
 
                from (select * from rm05 where rm05_date >= @date1 AND rm05_date <= @date2)rm05 
	left outer join rm01 on rm01_numb=rm05_rout
	left outer join cd14 on cd14_code=RM01_TYPE
                LEFT OUTER JOIN(SELECT TC01.* FROM (select TC01_numb as NUMB, max(tc01_effd) as effd from (select * from rm05 where rm05_date >= @date1 AND rm05_date <= @date2)rm05
                left outer join TC01 on TC01_EFFD <= RM05_DATE
                group by tc01_numb)TC  LEFT OUTER JOIN TC01 ON TC01_NUMB = NUMB AND TC01_EFFD = effd)T ON RM05_TRUK = TC01_NUMB

                left outer join (	SELECT rm17_driver, rm17_rout, rm17_date, rm17_clockin,rm17_clockout
						from (select * from rm17 where rm17_date >= @date1 AND rm17_date <= @date2) rm17
					)rm17 on rm17_date=rm05_date and rm17_rout=RM05_rout and rm05_driv=rm17_driver and (rm17_clockin <= rm05_tim1 and rm17_clockout >= rm05_tim2)

                group by RM05_ROUT, RM05_DATE, cd14_cinout)CC on  CC.RM05_ROUT = AA.RM05_ROUT AND CC.RM05_DATE = AA.RM05_DATE
          /*      
LEFT OUTER JOIN (select rm17_rout, rm17_date, isnull(sum(round(drivcost,2)),0.00) as DriverCost, isnull(sum(round(helpcost,2)),0.00) as HelperCost
                from (select distinct rm17_rout, rm17_date, drivcost, helpcost, rm17_clockin from(                
                SELECT (ISNULL(D.EC01_CST1,0) + ISNULL(D.EC01_CST2,0)) * datediff(mi,rm17_clockin,rm17_clockout) / 60.00 as drivcost,
                (ISNULL(H.EC01_CST1,0) + ISNULL(H.EC01_CST2,0)) * datediff(mi,rm17_clockin,rm17_clockout) / 60.00 as helpcost,
                rm17_date, rm17_rout, rm05.rm05_seq1, rm05.rm05_truk,rm17_clockin
                from (select * from rm17 where rm17_date >= @date1 AND rm17_date <= @date2) rm17
                left outer join rm05 on rm05.rm05_date=rm17_date and rm05.rm05_rout=rm17_rout and rm05.rm05_driv=rm17_driver and (rm17_clockin <= rm05.rm05_tim1 and rm17_clockout >= rm05.rm05_tim2)
                left outer join rm05 rm05H on rm05H.rm05_date=rm17_date and rm05H.rm05_rout=rm17_rout and rm05H.rm05_help=rm17_driver
                LEFT OUTER JOIN (SELECT EC01.* FROM (select ec01_numb as NUMB, max(ec01_effd) as effd from (select * from rm17 where rm17_date >= @date1 AND rm17_date <= @date2)rm17
                left outer join EC01 on EC01_EFFD <= RM17_CLOCKIN
                group by ec01_numb)EC  LEFT OUTER JOIN EC01 ON EC01_NUMB = NUMB AND EC01_EFFD = effd)D ON D.EC01_NUMB = rm05.RM05_DRIV
                LEFT OUTER JOIN (SELECT EC01.* FROM (select ec01_numb as NUMB, max(ec01_effd) as effd from (select * from rm17 where rm17_date >= @date1 AND rm17_date <= @date2)rm17
                left outer join EC01 on EC01_EFFD <= RM17_CLOCKIN
                group by ec01_numb)EC  LEFT OUTER JOIN EC01 ON EC01_NUMB = NUMB AND EC01_EFFD = effd)H ON H.EC01_NUMB = rm05H.RM05_HELP)DD
                )A group by rm17_rout, rm17_date)BB ON BB.RM17_ROUT = AA.RM05_ROUT AND BB.RM17_DATE = AA.RM05_DATE 
*/
--Driver
LEFT OUTER JOIN (
    SELECT rm17_rout, rm17_date, SUM(TotalCost) AS DriverCost FROM 
	(	SELECT RM05_ROUT as rm17_rout, RM05_DATE as rm17_date, 
			CASE WHEN rm17_rout IS NOT NULL THEN Sum(Datediff(mi, rm17_clockin, rm17_clockout)) ELSE SUM(TOTAL_TIME) END AS [Minutes], 
			CASE WHEN rm17_rout IS NOT NULL THEN
				Sum(Round((Datediff(mi, rm17_clockin, rm17_clockout) / 60.00 ) * drivercost, 2)) 
			ELSE
				Sum(Round((TOTAL_TIME / 60.00 ) * drivercost , 2))
			END	AS TotalCost 
		FROM (	SELECT DISTINCT RM05_ROUT, RM05_DATE, RM05_DRIV, rm17_date, rm17_rout, rm17_clockin, rm17_clockout, 
					dbo.fn_getcost('EC01', rm05_driv, rm05_date) AS driverCost, TOTAL_TIME  
				FROM (	SELECT RM05_ROUT, RM05_DATE, RM05_DRIV, DATEDIFF(mi,MIN(RM05_TIM1), MAX(RM05_TIM2)) AS TOTAL_TIME, rm17_date, rm17_rout, rm17_clockin, rm17_clockout
						FROM rm05 
						LEFT JOIN RM17 ON rm05_date = rm17_date AND rm05.rm05_driv = rm17_driver AND ( rm17_clockin <= rm05.rm05_tim1 AND rm17_clockout >= rm05.rm05_tim2 ) and rm17_rout=rm05_rout
						WHERE rm05_date >= @date1 AND rm05_date <= @date2
						GROUP BY RM05_DATE, RM05_ROUT, RM05_DRIV, rm17_date, rm17_rout, rm17_clockin, rm17_clockout
					 )rm17  				
			)Y 
		GROUP BY RM05_DRIV, RM05_ROUT, RM05_DATE, rm17_rout
	)X 
	GROUP BY rm17_rout, rm17_date
)CLKINOUT ON CLKINOUT.rm17_date = aa.rm05_date AND CLKINOUT.rm17_rout = aa.rm05_rout  

--Helper
LEFT OUTER JOIN (
    SELECT rm17_rout, rm17_date, SUM(TotalHelperCost) AS HelperCost 
	FROM (	SELECT RM05_HELP, RM05_ROUT as rm17_rout, RM05_DATE as rm17_date, 
				CASE WHEN rm17_rout IS NOT NULL THEN Sum(Datediff(mi, rm17_clockin, rm17_clockout)) ELSE SUM(TOTAL_TIME) END AS [HelperMinutes], 
				CASE WHEN rm17_rout IS NOT NULL THEN
					Sum(Round((Datediff(mi, rm17_clockin, rm17_clockout) / 60.00 ) * drivercost, 2)) 
				ELSE
					Sum(Round((TOTAL_TIME / 60.00 ) * drivercost , 2))
				END	AS TotalHelperCost 
			FROM (	SELECT DISTINCT RM05_ROUT, RM05_DATE, RM05_HELP, rm17_date, rm17_rout, rm17_clockin, rm17_clockout, 
						dbo.fn_getcost('EC01', rm05_help, rm05_date) AS driverCost, TOTAL_TIME  
					FROM (	SELECT RM05_ROUT, RM05_DATE, RM05_HELP, sum(datediff(mi, rm05_tim1,rm05_tim2)) as total_time,
									rm17_date, rm17_rout, rm17_clockin, rm17_clockout
							FROM rm05 
							LEFT JOIN RM17 ON rm05_date = rm17_date AND  rm17_rout=rm05.RM05_ROUT and  rm05.rm05_help = rm17_driver
							WHERE rm05_date >= @date1 AND rm05_date <= @date2
							GROUP BY RM05_DATE, RM05_ROUT, RM05_HELP, rm17_date, rm17_rout, rm17_clockin, rm17_clockout
						)rm17  	
				)Y 
			WHERE RM05_HELP IS NOT NULL 
			GROUP BY RM05_HELP, RM05_ROUT, RM05_DATE, rm17_rout
		)X 
	GROUP BY rm17_rout, rm17_date
)CLKINOUT_HELP ON CLKINOUT_HELP.rm17_date = aa.rm05_date AND CLKINOUT_HELP.rm17_rout = aa.rm05_rout 

 

left outer join (
					select sum(trucktime) as trucktime, rm17_date, rm17_rout,sum((trucktime / 60.00) * dbo.fn_getcost('TC01', rm05_truk, rm17_date)) as cinouttruckcost 
						                        from 
						                        (
							                        select y.*,rm17.rm17_driver from (
								                        select max(rm17.rm17_date) as rm17_date,max(rm17.rm17_rout) as rm17_rout,max(rm17.rm17_clockin) as rm17_clockin, max(rm17.rm17_clockout) as rm17_clockout,
									                        max(datediff(mi,rm17.rm17_clockin,rm17_clockout)) as truckTime
								                        from rm17
								                        where rm17.rm17_date between @date1 and @date2
								                        group by rm17.rm17_date,rm17.rm17_rout,rm17.rm17_clockin,datediff(mi,rm17.rm17_clockin,rm17_clockout)
							                        )y
							                        left outer join rm17 on rm17.RM17_DATE=y.rm17_date and rm17.rm17_rout=y.rm17_rout and rm17.RM17_CLOCKIN=y.rm17_clockin
						                        )x

						                        left outer join (	select rm05.rm05_date, rm05.rm05_rout, rm05.rm05_truk, rm05.rm05_tim1, rm05.rm05_tim2, rm05.rm05_driv from 
							                        (
								                        select rm05_date,rm05_rout,max(rm05_seq1) as rm05_seq1 
								                        from rm05 
								                        left outer join rm17 on rm17_date=rm05_date and rm17_rout=rm05_rout and rm17_clockin <= rm05_tim1 and rm17_clockout >= rm05_tim2
									                        and rm17_driver=RM05_DRIV
								                        where rm05_date between @date1 and @date2
								                        group by rm05_date,rm05_rout,rm17_clockin
							                        )lastRM05
							                        left outer join rm05 on rm05.rm05_date=lastrm05.RM05_DATE and rm05.rm05_rout=lastrm05.RM05_ROUT and rm05.rm05_seq1=lastRM05.rm05_seq1
						                        )RM05 on rm05_date=rm17_date and rm05_rout=RM17_ROUT and rm17_clockin <= rm05_tim1 and rm17_clockout >= rm05_tim2 and rm05.rm05_driv=x.RM17_DRIVER
						                        where rm05.rm05_date is not null
						                        group by rm17_date,rm17_rout
					
				)clockinouttruck on clockinouttruck.rm17_date = aa.RM05_date and clockinouttruck.rm17_rout=aa.RM05_ROUT

DROP TABLE #RM05 " + DropRoutesTable();

            // Worked figures: compactionRatio with ROUTESIZE 60, 2 tickets and a converted truck
            // capacity of 20 is (60 / 2) / 20 = 1.5, and 1 when the capacity is 0. TruckCost for a
            // 90-minute segment with TC01 costs 20 and 10 is 1.5 × 30 = 45 when cd14_cinout is 0,
            // otherwise the clock-in/out figure. DriverCost uses RM17 clock minutes when a clock
            // record spans the segment, else the RM05 time span, so 120 minutes at 25 per hour
            // gives 50. ProductiveTime of 480 minutes with 30 non-productive RM07 minutes becomes
            // 450.
            return strSQL;
        }
        
        /// <summary>
        /// Pushes shared parameters to the main report and repeats several of them with
        /// auditSummary, auditServiceType or auditActivityCode as the third argument, so each of
        /// those targets gets its own copy of the value.
        /// </summary>
        void _SetParameters()
        {
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("ReportingUnit", _WeightUOM);

            SetDiscreteParameterValue("FuelUom", _FuelUOM, "auditSummary");
            SetDiscreteParameterValue("DistanceUom", _DistanceUOM, "auditSummary");
            // VolumeUom goes to both the main report and auditSummary, while FuelUom and
            // DistanceUom go only to auditSummary.
            SetDiscreteParameterValue("VolumeUom", _VolumeUOM);
            SetDiscreteParameterValue("VolumeUom", _VolumeUOM, "auditSummary");

            // The dates are passed here as full DateTime values, while the batches receive only
            // their date part.
            SetDiscreteParameterValue("startDate", this._startDate);
            SetDiscreteParameterValue("endDate", this._endDate);

            // One TxUOM is built per code just to read its Description; the four lookups are
            // independent of each other, so their order does not matter.
            TxCode uom = new TxUOM(_FuelUOM);
            String fuelUOMDesc = uom.Description;
            uom = new TxUOM(_DistanceUOM);
            String distUOMDesc = uom.Description;
            uom = new TxUOM(_VolumeUOM);
            String volUOMDesc = uom.Description;
            uom = new TxUOM(_WeightUOM);
            String weightUOMDesc = uom.Description;

            SetDiscreteParameterValue("FuelUomDesc", fuelUOMDesc);
            SetDiscreteParameterValue("DistanceUomDesc", distUOMDesc);
            SetDiscreteParameterValue("VolumeUomDesc", volUOMDesc);
            SetDiscreteParameterValue("WeightUomDesc", weightUOMDesc);


            SetDiscreteParameterValue("FuelUomDesc", fuelUOMDesc, "auditSummary");
            SetDiscreteParameterValue("DistanceUomDesc", distUOMDesc, "auditSummary");
            SetDiscreteParameterValue("VolumeUomDesc", volUOMDesc, "auditSummary");
            SetDiscreteParameterValue("WeightUomDesc", weightUOMDesc, "auditSummary");

            // DisplayPricing follows the current user's setting and is repeated for all four
            // targets so pricing visibility agrees across them.
            SetDiscreteParameterValue("DisplayPricing", User.bDisplayPricing);
            SetDiscreteParameterValue("DisplayPricing", User.bDisplayPricing, "auditSummary");
            SetDiscreteParameterValue("DisplayPricing", User.bDisplayPricing, "auditServiceType");
            SetDiscreteParameterValue("DisplayPricing", User.bDisplayPricing, "auditActivityCode");
        }

        /// <summary>
        /// Builds and runs the detailed batch, then, when analysis is requested, five further
        /// batches whose results are added as extra tables to the same DataSet before it becomes
        /// the report data.
        /// </summary>
        bool CustomizeDetailedReport()
        {
            // yyyyMMdd with InvariantCulture yields digits only, a form SQL Server reads the same
            // way under any language setting. The date variables and the optional #Routes table
            // must come first because every later statement in the batch refers to them.
            string StrSQL = @"DECLARE @date1 datetime 
                    DECLARE @date2 datetime 
                    SET @date1 = '" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                    SET @date2 = '" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable();

            // #Union merges RM03 rows (audit_rm03 = 1, positive quantities only) with SM01 rows
            // (audit_rm03 = 0) under a key of date, route and sequence, so one key appearing twice
            // across both sources stops the insert. SM01 rows carry their amount and, for
            // activities whose cm12_staged is 0, the SM01_IDTE date. The optional call-in WHERE
            // appended right after this string filters that insert: ceiling(3.5) = 4 > 3.5 keeps
            // sequence 3.5, while 3.00 is dropped.
            StrSQL += @"
                    CREATE TABLE #NBTickets(RDATE smalldatetime, ROUT int, SEQU decimal(18,2), DISPQTY decimal(18,2), DISPAMNT decimal(18,2), NBTickets varchar(5000), 
                        PRIMARY KEY(RDATE, ROUT, SEQU))
                    CREATE TABLE #DTickets(RDATE smalldatetime, ROUT int, SEQU decimal(18,2), DQTY decimal(18,2), DAMT decimal(18,2), BAMT decimal(18,2), 
                        DUOM varchar(2), DispTickets varchar(5000), PRIMARY KEY(RDATE, ROUT, SEQU))

                    CREATE TABLE #Union(audit_date smalldatetime, audit_rout int, audit_sequ decimal(18,2), audit_cust int, audit_site int, audit_serv int, 
                        audit_qty decimal(18,2), audit_actv varchar(2), audit_wonu int, audit_rm03tdis smalldatetime, audit_rm03tfin smalldatetime, audit_callid int, 
                        audit_sm01amnt decimal(18,2), audit_sm01idte smalldatetime, audit_rm03 int, pchg decimal(18,2), 
                        audit_storig int, PRIMARY KEY(audit_date, audit_rout, audit_sequ))

                    INSERT INTO #Union
                    SELECT * 
                    FROM (  select rm03_date as audit_date,  rm03_rout as audit_rout,  rm03_sequ as audit_sequ,  rm03_cust as audit_cust, rm03_site as audit_site, 
                                rm03_serv as audit_serv, rm03_qty  as audit_qty, rm03_actv as audit_actv, rm03_wonu as audit_wonu, rm03_tdis as audit_rm03tdis, 
                                rm03_tfin as audit_rm03tfin, rm03_callid as audit_callid, null as audit_sm01amnt, null as audit_sm01idte, 1 as audit_rm03, isnull(rm03_pchg,0.00) as pchg,
                                rm03_storig as audit_storig
                            from (select * from rm03 where rm03_date >= @date1 and rm03_date <= @date2 and rm03_qty > 0 " + RouteIn("RM03_ROUT", true) + @")rm03 " + JoinRoutesTable("RM03_ROUT") +
                                  @"
                            union all 
                            select  sm01_date as audit_date,  sm01_rout as audit_rout, sm01_sequ as audit_sequ,  sm01_cust as audit_cust, sm01_site as audit_site, 
                                sm01_serv as audit_serv, sm01_qty  as audit_qty, sm01_actv as audit_actv, sm01_wonu as audit_wonu, null as audit_rm03tdis, 
                                null as audit_rm03tfin, sm01_callid as audit_callid, sm01_amnt as audit_sm01amnt, case when cm12_staged=0 then sm01_idte else null end as audit_sm01idte, 0 as audit_rm03, isnull(sm01_pchg,0.00) as pchg,
                                sm01_storig as audit_storig
                            from (  select * 
                                    from sm01 
                                    left outer join cm12 on cm12_code=sm01_actv
                                    where sm01_date >= @date1 and sm01_date <= @date2 " + RouteIn("SM01_ROUT", true) + @")sm01 " + JoinRoutesTable("SM01_ROUT") +
                                  @"
                         )AA ";

            // if it is print callin only, need to filter out non-callin records
            if (_bPrintCallinOnly) StrSQL += " where ceiling(audit_sequ) > audit_sequ ";

            // #NBTickets gathers customerless tickets whose SEQ1..SEQ2 range covers the sequence,
            // and #DTickets gathers tickets pinned to exactly that sequence; quantities are
            // multiplied by the LM06 factor into the route type's weight unit, or by 1 when no
            // factor row exists. FOR XML PATH joins the entries as ', D-N' text and SUBSTRING from
            // position 3 drops the leading separator, so tickets A-1 and A-2 become A-1, A-2,
            // capped at 1000 characters. XML escaping turns & into &amp;, which the replace of
            // amp; reverses in #DTickets.
            StrSQL += @" -- replace for loop for GetNBTickets
                    INSERT INTO #NBTickets(RDATE, ROUT, SEQU, DISPQTY, DISPAMNT, NBTickets)
                    SELECT L1.LM02_RDATE, L1.LM02_ROUT, audit_sequ, SUM(L1.LM02_DQTY * ISNULL(LM06_FACT,1)) AS DISPQTY, SUM(L1.LM02_DAMT) AS DISPAMNT,
                    NBTickets = SUBSTRING((SELECT (', ' + LM02_DSTE + '-' + LM02_NUMB) FROM (SELECT DISTINCT LM02_ROUT, LM02_RDATE, LM02_DSTE, LM02_NUMB, audit_sequ FROM lm02 
                    INNER JOIN #Union ON LM02_RDATE = audit_date AND LM02_ROUT = audit_rout AND audit_sequ >= LM02_SEQ1 AND audit_sequ <= LM02_SEQ2 AND LM02_CUST IS NULL ) L2 WHERE L1.LM02_RDATE = L2.LM02_RDATE AND L1.LM02_ROUT = L2.LM02_ROUT AND L1.audit_sequ = L2.audit_sequ ORDER BY LM02_RDATE, LM02_ROUT, audit_sequ, LM02_DSTE, LM02_NUMB FOR XML PATH('')),3,1000)
                    FROM (SELECT lm02.*, audit_sequ FROM lm02 
                    INNER JOIN #Union ON LM02_RDATE = audit_date AND LM02_ROUT = audit_rout AND audit_sequ >= LM02_SEQ1 AND audit_sequ <= LM02_SEQ2 AND LM02_CUST IS NULL 
                    )L1 
                    LEFT OUTER JOIN rm01 ON RM01_NUMB = LM02_ROUT
                    LEFT OUTER JOIN cd14 on CD14_CODE = RM01_TYPE
                    LEFT OUTER JOIN lm06 ON LM06_UOM1 = LM02_DUOM AND LM06_UOM2 = cd14_weightuom
                    GROUP BY LM02_RDATE, LM02_ROUT, audit_sequ

                    -- replace for loop for CaluDisposal
                    INSERT INTO #DTickets(RDATE, ROUT, SEQU, DQTY, DAMT, BAMT, DUOM, DispTickets)
                    SELECT L1.LM02_RDATE, L1.LM02_ROUT, audit_sequ, SUM(L1.LM02_DQTY * ISNULL(LM06_FACT,1)) AS DQTY, SUM(L1.LM02_DAMT) AS DAMT, SUM(L1.LM02_BAMT) AS BAMT, CD14_WEIGHTUOM AS DUOM,
                    DispTickets = SUBSTRING((SELECT (', ' + LM02_DSTE + '-' + LM02_NUMB + ' ' + LM04_DESC) FROM (SELECT DISTINCT LM02_ROUT, LM02_RDATE, LM02_DSTE, LM02_NUMB, audit_sequ, LM04_DESC FROM lm02 
                    INNER JOIN #Union ON LM02_RDATE = audit_date AND LM02_ROUT = audit_rout AND audit_sequ = LM02_SEQ1 AND audit_sequ = LM02_SEQ2 
                    LEFT OUTER JOIN LM04 ON LM04_CODE = LM02_MATL) L2 WHERE L1.LM02_RDATE = L2.LM02_RDATE AND L1.LM02_ROUT = L2.LM02_ROUT AND L1.audit_sequ = L2.audit_sequ ORDER BY LM02_RDATE, LM02_ROUT, audit_sequ, LM02_DSTE, LM02_NUMB FOR XML PATH('')),3,1000)
                    FROM (SELECT lm02.*, audit_sequ FROM lm02 
                    INNER JOIN #Union ON LM02_RDATE = audit_date AND LM02_ROUT = audit_rout AND audit_sequ = LM02_SEQ1 AND audit_sequ = LM02_SEQ2
                    )L1 
                    LEFT OUTER JOIN rm01 ON RM01_NUMB = LM02_ROUT
                    LEFT OUTER JOIN cd14 on CD14_CODE = RM01_TYPE
                    LEFT OUTER JOIN lm06 ON LM06_UOM1 = LM02_DUOM AND LM06_UOM2 = cd14_weightuom
                    GROUP BY LM02_RDATE, LM02_ROUT, audit_sequ, CD14_WEIGHTUOM

                    UPDATE #DTickets SET DispTickets = replace(DispTickets, 'amp;','')

                    select cd05_desc, cm12_fact as audit_ProductionFactor, cm12_desc, ISNULL(DISPQTY,0.00) as audit_ActualDispQty, ISNULL(DISPAMNT,0) as audit_ActualDispDamt, 
                    '" + SqlText(_WeightUOM) + @"' as audit_ActualDispDuom, ISNULL(DQTY,0.00) as audit_LM02_DQTY, ISNULL(DUOM,'') as audit_LM02_DUOM, ISNULL(DAMT,0.00) as audit_LM02_DAMT, ISNULL(BAMT,0.00) as audit_LM02_BAMT, 
                       case when cm12_staged = 0 and audit_storig is not null then '^ ' else '' end + isnull(ISNULL(DispTickets, NBTickets),'') as audit_DispTick,
                    NBTickets as audit_NBTickets,
                    isnull(pchg,0.00) AS AUDIT_PERIODCHARGES,
                    case when cm12_unit='S' or cm12_unit='V' then 
		                audit_sm01amnt  / 	case when audit_qty is null or audit_qty = 0 or cm12_fact is null or cm12_fact=0 then 
								                1 else audit_qty * cm12_fact end
	                else 
		                audit_sm01amnt 
	                end as audit_AdjLiftRate, 
                    isnull(rm02A.qtysum, 0.00) as audit_WeeklyLifts, isnull(rm02A.qtysum, 0.00)*52 as audit_TotalLifts, audit_actv, cm04_name, CM05_SIZE * ISNULL(LM06_FACT,1) AS CM05_SIZE, CM05_TYPE, CM05_MAXL, CM05_COMP, audit_date,audit_rout, audit.audit_sequ,
                    audit_cust,audit_site,audit_serv, audit_wonu, audit_rm03tdis,audit_rm03tfin,audit_sm01amnt,audit_sm01idte,audit_rm03, 
                    case when cm12_unit in ('S','P','V') then audit_qty * cm12_fact else audit_qty end as audit_qty, audit_qty as audit_qtywopf, 
                    audit_callid, rm01_desc, WEIGHT.cd04_DESC AS WeightUOM, 
                    VOLUME.cd04_DESC AS VolUOM, ISNULL(mt02.MT02_AMNT, 0) as MT02_AMNT, ISNULL(mt02a.MT02_AMNTa, 0) as MT02_AMNTa, cm12_routable,
                    case when cm05_comp = 0 then 1 else isnull(cd05_cpctratio,1.00) end * cm05_size * cm05_qty as CompactSize,
                    case when cm05_comp = 0 then 1 else isnull(cd05_cpctratio,1.00) end as compactRatio, allticketcount, Cost, Weight, CM12_UNIT 
                    from  #Union as audit 
                    left outer join cm04 on cm04_cust=audit_cust and cm04_site=audit_site 
                    left outer join cm05 on cm05_cust=audit_cust and cm05_site=audit_site and cm05_serv=audit_serv 
                    left outer join (select sum(rm02_qty) as qtysum, rm02_cust, rm02_site, rm02_serv from rm02 group by rm02_cust, rm02_site, rm02_serv) as rm02A on rm02A.rm02_cust=audit_cust and rm02A.rm02_site=audit_site and rm02A.rm02_serv=audit_serv 
                    left outer join cm12 on cm12_code=audit_actv 
                    left outer join cd05 on cd05_code=cm05_type 
                    left outer join rm01 on rm01_numb=audit_rout 
                    left outer join cd14 on cd14_code=rm01_type  
                    left outer join (select lm02_rout,lm02_rdate, count(*) as AllTicketCount
                    from (select lm02_dste,lm02_numb,lm02_rout,lm02_rdate from lm02 " + JoinRoutesTable("LM02_ROUT") +
                                @" where lm02_rdate between @date1 and @date2 " + RouteIn("LM02_ROUT", true) + @" group by lm02_dste,lm02_numb,lm02_rout,lm02_rdate)x
                    group by lm02_rout,lm02_rdate)allLM02 on alllm02.lm02_rout=audit_rout and alllm02.lm02_rdate = audit_date 
                    left outer join 
                    (SELECT MT02_DATE, MT02_ROUT, MT02_SEQU, SUM(ISNULL(MT02_AMNT,0.00)) AS MT02_AMNT FROM MT02 " + JoinRoutesTable("MT02_ROUT") +
                              @"WHERE mt02_date >= @date1 and mt02_date <= @date2 " + RouteIn("MT02_ROUT", true) + @"
                    GROUP BY MT02_DATE, MT02_ROUT, MT02_SEQU) MT02 ON MT02_DATE=audit_date and MT02_ROUT=audit_rout and MT02_SEQU=audit_sequ  
                    left outer join 
                    (SELECT MT02_DATE as mt02_datea, MT02_ROUT as mt02_routa, SUM(ISNULL(MT02_AMNT,0.00)) AS MT02_AMNTA FROM MT02 " + JoinRoutesTable("MT02_ROUT") +
                              @"WHERE mt02_date >= @date1 and mt02_date <= @date2 " + RouteIn("MT02_ROUT", true) + @"
                    GROUP BY MT02_DATE, MT02_ROUT) MT02A ON MT02_DATEa=audit_date and MT02_ROUTa=audit_rout 
                    LEFT OUTER JOIN #NBTickets ON #NBTickets.RDATE = audit_date AND #NBTickets.ROUT = audit_rout AND #NBTickets.SEQU = audit.audit_sequ
                    LEFT OUTER JOIN #DTickets ON #DTickets.RDATE = audit_date AND #DTickets.ROUT = audit_rout AND #DTickets.SEQU = audit.audit_sequ
                    LEFT OUTER JOIN(SELECT LM02_ROUT AS ROUTE1, LM02_RDATE AS DATE1, SUM(ISNULL(LM02_DAMT,0.00)) AS Cost, SUM(dbo.fn_ConvertUOM(LM02_DQTY, LM02_DUOM, '" + SqlText(_WeightUOM) + @"')) as Weight
                    FROM LM02 WHERE LM02_CUST IS NULL AND LM02_RDATE BETWEEN @date1 AND @date2 GROUP BY LM02_ROUT, LM02_RDATE)NBTicketTotals ON ROUTE1 = AUDIT_ROUT AND DATE1 = AUDIT_DATE
                    left outer join CD04 AS WEIGHT on WEIGHT.cd04_code = '" + SqlText(_WeightUOM) + @"' 
                    left outer join CD04 AS VOLUME on VOLUME.cd04_code=cd14_voluom 
                    LEFT OUTER JOIN lm06 ON LM06_UOM1 = CM05_UOM AND LM06_UOM2 = CD14_VOLUOM 
                    DROP TABLE #Union DROP TABLE #NBTickets DROP TABLE #DTickets " + DropRoutesTable();

            // The final SELECT becomes the audit table. audit_DispTick shows DispTickets, else
            // NBTickets, else empty text, prefixed with '^ ' for unstaged activities that have an
            // SM01_STORIG. audit_AdjLiftRate divides the SM01 amount by quantity × production
            // factor for units S and V, so 50 / (2 × 2.5) = 10, and divides by 1 when either is
            // null or 0. WeeklyLifts sums RM02 quantities and TotalLifts multiplies that by 52.
            // The temp tables are dropped inside the batch.
            DataSet audit = this.dbCompany.GetDataSet(StrSQL, "audit");
            // Parameters that belong only to the detailed layout are set here, after the main
            // query and before the analysis queries.
            SetDiscreteParameterValue("bDispTickCanNotConverted", bDispTicketCanNotConverted);

            // The flag is passed whether or not the analysis tables are loaded.
            SetDiscreteParameterValue("Include Analysis", _bIncludeAnalysis);
            if (_bIncludeAnalysis)
            {
                // Each analysis batch redeclares the dates and rebuilds #Routes, because the main
                // batch dropped #Routes and its variables ended with it.
                StrSQL = @"declare @date1 datetime declare @date2 datetime
					set @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
					set @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable();

                // Ticket detail for the analysis: delivered and billed quantities are converted to
                // the chosen weight unit, the unit column is set to that code, and LM04 supplies
                // the material description; unlike the ticket temp tables, this query does not
                // exclude tickets that have a customer.
                StrSQL += @"select LM02_NUMB, dbo.fn_ConvertUOM(LM02_DQTY, LM02_DUOM, '" + SqlText(_WeightUOM) + @"') AS LM02_DQTY,'" + SqlText(_WeightUOM) + @"' as LM02_DUOM, LM02_CUST, LM02_SITE, LM02_SERV,
					LM02_ROUT, dbo.fn_ConvertUOM(LM02_BQTY, LM02_BUOM, '" + SqlText(_WeightUOM) + @"') AS LM02_BQTY, LM02_MATL, LM02_RDATE, LM04_DESC FROM 
                    (SELECT * FROM lm02 where lm02_rdate >= @date1 and lm02_rdate <= @date2 " + RouteIn("LM02_ROUT", true) + @")lm02 " + JoinRoutesTable("LM02_ROUT") + @"
                    left outer join lm04 on lm02_matl=lm04_code " + DropRoutesTable();

                // Adds the result as table lm02 to the DataSet returned by the main query.
                dbCompany.GetTableIntoDataSet(ref audit, "lm02", StrSQL);

                // Rows come from RM05 segments ordered by SEQ1: fuel is converted to the route
                // type's fuel unit only when RM05_FUOM is set, odometers go to the chosen distance
                // unit with null read as 0, and FC01_RATE comes from fn_getfuelrate.
                // rm07_prodtime2 is placed only on the first row of each date and route through
                // row_number, so summing the column over a route-day counts those minutes once.
                // Driver and helper minutes and costs use clock-in/out time when a matching RM17
                // row exists and the segment span otherwise.
                StrSQL = @"declare @date1 datetime declare @date2 datetime
					set @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 		
					set @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable() + @" select * from (
		                    select isnull(cinouttruckcost,0) as cinouttruckcost, trukcost, [helperminutes], totalhelpercost, rm05_date, rm05_rout, rm05_seq1, rm05_driv, DOWNTIME_TIME, TOTAL_TIME, [Minutes], TotalCost, 
	                        case when rm05_fuom is not null then 
		                        dbo.fn_ConvertUOM(isnull(rm05_fuel,0), rm05_fuom, CD14_FUELUOM)
	                        else 
		                        null 
	                        end 
	                        as rm05_fuel,
                            CD14_FUELUOM as rm05_fuom, rm05_tim1, rm05_tim2, 
                            dbo.fn_ConvertUOM(isnull(rm05_odm1, 0),rm05_ouom,'" + SqlText(_DistanceUOM) + @"') as rm05_odm1, 
                            dbo.fn_ConvertUOM(isnull(rm05_odm2, 0),rm05_ouom,'" + SqlText(_DistanceUOM) + @"') as rm05_odm2,
                            isnull(dbo.fn_getfuelrate(rm05_date,rm05_truk,CD14_FUELUOM),0.00) as FC01_RATE,

                            dbo.fn_ConvertUOM(isnull(tr01_cap,0), tr01_capUOM, '" + SqlText(_VolumeUOM) + @"') as tr01_cap, cd14_distuom, DistUOM, WeightUOM, VolUOM, 
                            case when row_number() over(partition by rm05_date,rm05_rout order by rm05_date,rm05_rout) = 1 then isnull(rm07_prodtime2,0) else 0 end as rm07_prodtime2,
                            isnull(dbo.fn_getfuelrate(rm05_date,rm05_truk, CD14_FUELUOM),0.00) * isnull(isnull(lm06_FACT, 1) * RM05_FUEL,0.00) as fuelcost, cd14_cinout
                            from (SELECT * FROM rm05 WHERE RM05_DATE >= @date1 and RM05_DATE <= @date2 " + RouteIn("RM05_ROUT", true) + @")rm05 " + JoinRoutesTable("RM05_ROUT") + @"
                            left outer join tr01 on tr01_numb=rm05_truk
                            left outer join (SELECT TC01_NUMB, ISNULL(TC01_CST1,0) + ISNULL(TC01_CST2,0) AS TrukCost FROM (select TC01_numb as NUMB, max(tc01_effd) as effd from (select * from rm05 where rm05_date >= @date1 AND rm05_date <= @date2)rm05
                            left outer join TC01 on TC01_EFFD <= RM05_DATE
                            group by tc01_numb)TC  LEFT OUTER JOIN TC01 ON TC01_NUMB = NUMB AND TC01_EFFD = effd)truck on tc01_numb = rm05_truk
                            LEFT OUTER JOIN (SELECT RM01_NUMB, cd14_distuom, DIST.cd04_DESC AS DistUOM, WEIGHT.cd04_DESC AS WeightUOM, VOLUME.cd04_DESC AS VolUOM, CD14_FUELUOM, CD14_CINOUT FROM RM01 
							left outer join cd14 on cd14_code=rm01_type 
							left outer join (select * from cd04) AS DIST on DIST.cd04_code=cd14_distuom
							left outer join (select * from cd04) AS WEIGHT on WEIGHT.cd04_code=cd14_weightuom
							left outer join (select * from cd04) AS VOLUME on VOLUME.cd04_code=cd14_voluom)RM01 ON rm05_rout = rm01_numb
                            LEFT OUTER JOIN lm06 ON lm06_uom1 = RM05_FUOM AND LM06_UOM2 = CD14_FUELUOM
                            LEFT OUTER JOIN(SELECT RM05_DATE AS DOWNTIME_RDTE, RM05_ROUT AS DOWNTIME_ROUT, MAX(RM07_TIME) AS DOWNTIME_TIME, DATEDIFF(mi,MIN(RM05_TIM1), MAX(RM05_TIM2)) AS TOTAL_TIME
                            FROM (SELECT * FROM RM05 WHERE RM05_DATE >= @date1 and RM05_DATE <= @date2 )RM05 
                            LEFT OUTER JOIN (select rm07_rout, rm07_rdte, sum(case when cd22_nonprod=0 then rm07_time else 0 end) as rm07_time  from rm07 inner join cd22 on CD22_CODE=RM07_REASON group by rm07_rout,rm07_rdte)rm07 on RM05_DATE=RM07_RDTE AND RM05_ROUT=RM07_ROUT
                            GROUP BY RM05_DATE, RM05_ROUT)DWTIME ON DOWNTIME_RDTE = RM05_DATE AND DOWNTIME_ROUT = RM05_ROUT 
                           
--Driver
LEFT OUTER JOIN (
    SELECT rm17_rout, rm17_date, SUM([Minutes]) AS [Minutes], SUM(TotalCost) AS TotalCost FROM 
	(	
	SELECT 
		RM05_ROUT as rm17_rout, RM05_DATE as rm17_date, 
        CASE WHEN rm17_rout IS NOT NULL THEN Sum(Datediff(mi, rm17_clockin, rm17_clockout)) ELSE SUM(TOTAL_TIME) END AS [Minutes], 
		CASE WHEN rm17_rout IS NOT NULL THEN
			Sum(Round((Datediff(mi, rm17_clockin, rm17_clockout) / 60.00 ) * drivercost, 2)) 
		ELSE
			Sum(Round((TOTAL_TIME / 60.00 ) * drivercost , 2))
		END	AS TotalCost 
	FROM (
			SELECT DISTINCT RM05_ROUT, RM05_DATE, RM05_DRIV, rm17_date, rm17_rout, rm17_clockin, rm17_clockout, Isnull(ec01_cst1, 0) + Isnull(ec01_cst2, 0) AS driverCost, TOTAL_TIME  
			FROM (
					SELECT RM05_ROUT, RM05_DATE, RM05_DRIV, DATEDIFF(mi,MIN(RM05_TIM1), MAX(RM05_TIM2)) AS TOTAL_TIME, rm17_date, rm17_rout, rm17_clockin, rm17_clockout --CAST(1 AS BIT) AS isDriver,
					FROM rm05 
					LEFT JOIN RM17 ON rm05_date = rm17_date AND rm05.rm05_driv = rm17_driver AND ( rm17_clockin <= rm05.rm05_tim1 AND rm17_clockout >= rm05.rm05_tim2 ) and rm17_rout=rm05_rout " + JoinRoutesTable("RM05_ROUT") + @" 
					WHERE rm05_date >= @date1 AND rm05_date <= @date2 " + RouteIn("RM05_ROUT", true) + @"  
					 GROUP BY RM05_DATE, RM05_ROUT, RM05_DRIV, rm17_date, rm17_rout, rm17_clockin, rm17_clockout
					)rm17  				
			
			LEFT JOIN (	SELECT ec01.* FROM (
						SELECT ec01_numb AS NUMB, Max(ec01_effd) AS effd FROM (SELECT * FROM rm17 WHERE rm17_date >= @date1 AND rm17_date <= @date2) rm17 
						LEFT JOIN ec01 ON ec01_effd <= rm17_clockin GROUP BY ec01_numb
					)EC 
					LEFT JOIN ec01 ON ec01_numb = numb AND ec01_effd = effd
			)D ON D.ec01_numb = rm17.rm05_driv 
)Y GROUP BY RM05_DRIV, RM05_ROUT, RM05_DATE, rm17_rout)X GROUP BY rm17_rout, rm17_date)CLKINOUT ON CLKINOUT.rm17_date = rm05.rm05_date AND CLKINOUT.rm17_rout = rm05.rm05_rout  

--Helper
LEFT OUTER JOIN (
    SELECT rm17_rout, rm17_date, SUM([HelperMinutes]) AS [HelperMinutes], SUM(TotalHelperCost) AS TotalHelperCost FROM 
	(	
	SELECT 
		RM05_HELP, RM05_ROUT as rm17_rout, RM05_DATE as rm17_date, 
        CASE WHEN rm17_rout IS NOT NULL THEN Sum(Datediff(mi, rm17_clockin, rm17_clockout)) ELSE case when rm05_help is not null then SUM(TOTAL_TIME) else 0.00 end END AS [HelperMinutes], 
		CASE WHEN rm17_rout IS NOT NULL THEN
			Sum(Round((Datediff(mi, rm17_clockin, rm17_clockout) / 60.00 ) * drivercost, 2)) 
		ELSE
			Sum(Round((TOTAL_TIME / 60.00 ) * drivercost , 2))
		END	AS TotalHelperCost 
	FROM (
			SELECT DISTINCT RM05_ROUT, RM05_DATE, RM05_HELP, rm17_date, rm17_rout, rm17_clockin, rm17_clockout, Isnull(ec01_cst1, 0) + Isnull(ec01_cst2, 0) AS driverCost, TOTAL_TIME  
			FROM (
					SELECT RM05_ROUT, RM05_DATE, RM05_HELP, 
                        --DATEDIFF(mi,MIN(RM05_TIM1), MAX(RM05_TIM2)) AS TOTAL_TIME, 
                        sum(datediff(mi, rm05_tim1,rm05_tim2)) as total_time,
                        rm17_date, rm17_rout, rm17_clockin, rm17_clockout --CAST(1 AS BIT) AS isDriver,
					FROM rm05 
					LEFT JOIN RM17 ON rm05_date = rm17_date AND rm05.rm05_help = rm17_driver and rm05.rm05_rout=rm17_rout " + JoinRoutesTable("RM05_ROUT") + @" 
					WHERE rm05_date >= @date1 AND rm05_date <= @date2  " + RouteIn("RM05_ROUT", true) + @" 
					 GROUP BY RM05_DATE, RM05_ROUT, RM05_HELP, rm17_date, rm17_rout, rm17_clockin, rm17_clockout
					)rm17  				
			
			LEFT JOIN (	SELECT ec01.* FROM (
						SELECT ec01_numb AS NUMB, Max(ec01_effd) AS effd FROM (SELECT * FROM rm17 WHERE rm17_date >= @date1 AND rm17_date <= @date2) rm17 
						LEFT JOIN ec01 ON ec01_effd <= rm17_clockin GROUP BY ec01_numb
					)EC 
					LEFT JOIN ec01 ON ec01_numb = numb AND ec01_effd = effd
			)D ON D.ec01_numb = rm17.rm05_HELP
)Y WHERE RM05_HELP IS NOT NULL GROUP BY RM05_HELP, RM05_ROUT, RM05_DATE, rm17_rout)X GROUP BY rm17_rout, rm17_date)CLKINOUT_HELP ON CLKINOUT_HELP.rm17_date = rm05.rm05_date AND CLKINOUT_HELP.rm17_rout = rm05.rm05_rout 
                           
left outer join (	select rm07_rout,rm07_rdte,SUM(case when cd22.cd22_nonprod=0 then rm07_time else 0 end) as rm07_time2,
							                            SUM(case when cd22.cd22_nonprod=1 then rm07_time else 0 end) as rm07_prodtime2
						                            from RM07
						                            inner join cd22 on cd22_code=RM07_REASON
						                            group by RM07_ROUT,RM07_RDTE
				                            )rm07route on RM05_DATE=rm07route.RM07_RDTE and RM05_ROUT=rm07route.RM07_ROUT
	                        left outer join (	select sum(isnull(trucktime,0)) as trucktime, rm17_date, rm17_rout,sum((trucktime / 60.00) * dbo.fn_getcost('TC01', rm05_truk, rm17_date)) as cinouttruckcost --,x.rm17_driver 
						                        from 
						                        (
							                        select max(rm17.rm17_date) as rm17_date,max(rm17.rm17_rout) as rm17_rout,max(rm17.rm17_clockin) as rm17_clockin, max(rm17.rm17_clockout) as rm17_clockout,
								                        max(datediff(mi,rm17.rm17_clockin,rm17_clockout)) as truckTime --,rm17_driver
							                        from rm17
							                        where rm17.rm17_date between @date1 and @date2
							                        group by rm17.rm17_date,rm17.rm17_rout,rm17.rm17_clockin,datediff(mi,rm17.rm17_clockin,rm17_clockout) --,rm17_driver
						                        )x

						                        left outer join (	select rm05.rm05_date, rm05.rm05_rout, rm05.rm05_truk, rm05.rm05_tim1, rm05.rm05_tim2, rm05.rm05_driv 
                                                                    from 
							                        (
								                        select rm05_date,rm05_rout,max(rm05_seq1) as rm05_seq1 
								                        from rm05 
								                        left outer join rm17 on rm17_date=rm05_date and rm17_rout=rm05_rout and rm17_clockin <= rm05_tim1 and rm17_clockout >= rm05_tim2
									                        and rm17_driver=RM05_DRIV
								                        where rm05_date between @date1 and @date2
								                        group by rm05_date,rm05_rout,rm17_clockin
							                        )lastRM05
							                        left outer join rm05 on rm05.rm05_date=lastrm05.RM05_DATE and rm05.rm05_rout=lastrm05.RM05_ROUT and rm05.rm05_seq1=lastRM05.rm05_seq1
						                        )RM05 on rm05_date=rm17_date and rm05_rout=RM17_ROUT and rm17_clockin <= rm05_tim1 and rm17_clockout >= rm05_tim2 --and rm05.rm05_driv=x.RM17_DRIVER
						                        where rm05.rm05_date is not null
						                        group by rm17_date,rm17_rout --,trucktime,rm17_driver
					
					                        )clockinouttruck on clockinouttruck.rm17_date = RM05_date and clockinouttruck.rm17_rout=RM05_ROUT -- and rm05_driv=RM17_DRIVER
                            )x ORDER BY X.RM05_SEQ1 ASC " + DropRoutesTable();
                // Adds the result as table rm05; the ORDER BY on RM05_SEQ1 fixes the order in
                // which the analysis rows arrive.
                dbCompany.GetTableIntoDataSet(ref audit, "rm05", StrSQL);

                // Builds driver rows (isDriver 1) and helper rows (isDriver 0) for each segment,
                // each joined to the RM17 clock record whose window covers the segment. Names
                // render as last, first, and as empty text when both parts are empty. The outer
                // WHERE keeps rows that found a clock record and, among the others, those whose
                // driver or helper name is present.
                StrSQL = @"
                    declare @date1 datetime
                    declare @date2 datetime
                    
					set @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
					set @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable() + @"
                    select * from (
					select rm17_clockin, rm17_clockout, rm17_notes, cast(1 as bit) as isDriver, driv_name as drivername, help_name as helpername, tr01_desc, 
                        rm05_date, rm05_rout, rm05_seq1, rm05_seq2, rm05_truk, rm05_driv, rm05_help, rm05_tim1, rm05_tim2
                    from (SELECT * FROM rm05 WHERE RM05_DATE >= @date1 and RM05_DATE <= @date2 " + RouteIn("RM05_ROUT", true) + @")rm05 " + JoinRoutesTable("RM05_ROUT") + @"
                    left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=rm05_driv
                    left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm05_help
                    left outer join tr01 on tr01_numb=rm05_truk
                    left outer join rm17 on rm17_date=rm05_date and rm17_rout=rm05_rout and rm17_driver=rm05_driv and rm17_clockin <= rm05_tim1 and rm17_clockout >= RM05_TIM2
                    UNION ALL
					select rm17_clockin, rm17_clockout, rm17_notes, cast(0 as bit) as isDriver, driv_name as drivername, help_name as helpername, tr01_desc, 
                        rm05_date, rm05_rout, rm05_seq1, rm05_seq2, rm05_truk, rm05_driv, rm05_help, rm05_tim1, rm05_tim2
                    from (SELECT * FROM rm05 WHERE RM05_DATE >= @date1 and RM05_DATE <= @date2 " + RouteIn("RM05_ROUT", true) + @")rm05 " + JoinRoutesTable("RM05_ROUT") + @"
                    left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=rm05_driv
                    left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm05_help
                    left outer join tr01 on tr01_numb=rm05_truk
                    left outer join rm17 on rm17_date=rm05_date and rm17_rout=rm05_rout and rm17_driver=rm05_help and rm17_clockin <= rm05_tim1 and rm17_clockout >= RM05_TIM2
                    )x
                    where x.RM17_clockin is not null or
	                    (isDriver=0 and not((x.rm17_clockin < x.rm05_tim1 and x.rm17_clockout <= x.rm05_tim1) or (x.rm17_clockin >= x.rm05_tim2 and x.rm17_clockout > x.rm05_tim2)))
                    or (x.RM17_CLOCKIN is null and ((isDriver = 1 and drivername is not null) or (isDriver = 0 and helperName is not null))) " + DropRoutesTable();
                
                dbCompany.GetTableIntoDataSet(ref audit, "rm05_driver", StrSQL);

                // Per route-day and RM07 reason: TOTAL_TIME is the span from the earliest start to
                // the latest end, and PRODUCTIVE_TIME is the summed segment minutes less the day's
                // non-productive RM07 minutes, so segments of 200 and 250 minutes with 30 such
                // minutes give 420. Reasons with cd22_nonprod = 1 get (NP) appended to their
                // description. BB adds the clocked minutes of workers who drove a segment covered
                // by their clock record.
                StrSQL = @"declare @date1 datetime set @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
									declare @date2 datetime set @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable() + @"
                                
                                SELECT DOWNTIME_RDTE, DOWNTIME_ROUT, DOWNTIME_REASON, DOWNTIME_TIME, TOTAL_TIME, PRODUCTIVE_TIME, CD22_DESC, MINUTES, ISDRIVER,rm07_timeDetails
                                FROM (	SELECT RM05_DATE AS DOWNTIME_RDTE, RM05_ROUT AS DOWNTIME_ROUT, RM07.RM07_REASON AS DOWNTIME_REASON, RM07.RM07_TIME AS DOWNTIME_TIME,
			                                DATEDIFF(mi,MIN(RM05_TIM1), MAX(RM05_TIM2)) AS TOTAL_TIME, SUM(DATEDIFF(mi,RM05_TIM1, RM05_TIM2)) - isnull(max(rm07route.rm07_prodtime2),0) AS PRODUCTIVE_TIME, 
                                            CD22_DESC + case when cd22_nonprod=1 then '(NP)' else '' end as cd22_desc,rm07_timeDetails
		                                FROM (SELECT * FROM RM05 WHERE RM05_DATE >= @date1 and RM05_DATE <= @date2  " + RouteIn("RM05_ROUT", true) + @")RM05 " + JoinRoutesTable("RM05_ROUT") + @"
		                                LEFT OUTER JOIN (	select rm07_rout,rm07_rdte,rm07_reason,sum(case when cd22.CD22_NONPROD = 1 then RM07_TIME else 0 end) as rm07_time,
								                                SUM(case when cd22.cd22_nonprod=1 then rm07_time else 0 end) as rm07_prodtime, SUM(rm07_time) as rm07_timeDetails
								                                from rm07 
								                                inner join cd22 on cd22_code=RM07_REASON
								                                group by rm07_rout,rm07_rdte,rm07_reason
						                                )rm07 on RM05_DATE = RM07_RDTE AND RM05_ROUT = RM07_ROUT
		                                LEFT OUTER JOIN CD22 ON RM07_REASON = CD22_CODE
                                        left outer join (	select rm07_rout,rm07_rdte,SUM(case when cd22.cd22_nonprod=0 then rm07_time else 0 end) as rm07_time2,
								                                SUM(case when cd22.cd22_nonprod=1 then rm07_time else 0 end) as rm07_prodtime2
							                                from RM07
							                                inner join cd22 on cd22_code=RM07_REASON
							                                group by RM07_ROUT,RM07_RDTE
						                                )rm07route on RM05_DATE=rm07route.RM07_RDTE and RM05_ROUT=rm07route.RM07_ROUT
		                                GROUP BY RM05_DATE,RM05_ROUT,RM07_REASON,RM07_TIME, CD22_DESC,rm07_timeDetails,cd22_nonprod
	                                )AA
                                LEFT OUTER JOIN (	select rm17_date,rm17_rout,sum(datediff(mi,rm17_clockin,rm17_clockout)) as [Minutes], isDriver
					                                from(	select DISTINCT rm17_driver, rm17_date, rm17_rout, rm17_clockin,rm17_clockout,case when rm05.rm05_driv = rm17_driver then cast(1 as bit) else cast(0 as bit) end as isDriver
							                                from (SELECT * FROM RM17 where rm17_date >= @date1 and rm17_date <= @date2  " + RouteIn("RM17_ROUT", true) + @")rm17 " + JoinRoutesTable("RM17_ROUT") + @"  
							                                left outer join rm05 on rm05.rm05_date=rm17_date and rm05.rm05_driv=rm17_driver and (rm17_clockin <= rm05.rm05_tim1 and rm17_clockout >= rm05.rm05_tim2)
						                                )x 
					                                where isDriver=1 
					                                group by rm17_date,rm17_rout,isDriver
				                                )BB ON RM17_DATE = DOWNTIME_RDTE AND RM17_ROUT = DOWNTIME_ROUT ";

                dbCompany.GetTableIntoDataSet(ref audit, "DOWNTIME", StrSQL);

                // MT02 amounts are totalled per date, route, sequence and code, with MT00
                // supplying the code description, so one sequence can yield several rows.
                StrSQL = @"declare @date1 datetime
				set @date1='" + this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
				declare @date2 datetime
				set @date2='" + this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' " + BuildRoutesTable() + @"  
				SELECT MT02_DATE, MT02_ROUT, MT02_SEQU, SUM(MT02_AMNT) AS MT02_AMNT, MT02_CODE, MT00_DESC 
                FROM MT02 
                LEFT OUTER JOIN MT00 ON MT02_CODE = MT00_CODE " + JoinRoutesTable("MT02_ROUT") + @" 
                WHERE mt02_date >= @date1 and mt02_date <= @date2 " + RouteIn("MT02_ROUT", true) + @"
                GROUP BY MT02_DATE, MT02_ROUT, MT02_SEQU, MT02_CODE, MT00_DESC " + DropRoutesTable();

                // Adds the MT02 table, the last of the analysis loads.
                dbCompany.GetTableIntoDataSet(ref audit, "MT02", StrSQL);
            }
            
            // Assigned only after every load has finished; without analysis the DataSet carries
            // only what the main batch returned.
            this.ReportDataSet = audit;
            return true;
        }
        
        /// <summary>
        /// For route text longer than 50 characters, returns T-SQL that creates #Routes and fills
        /// it by splitting the list; otherwise returns empty text and RouteIn supplies an IN list
        /// instead. Its output must precede any JoinRoutesTable output in the same batch.
        /// </summary>
        string BuildRoutesTable()
        {
            string s = "";
            if (_routeNumberArray.Length > 50)
            {
                // The outer parentheses are cut off, a numbers table of 1 to len(@routes) is
                // filled in a loop, and each ID that follows a comma in the comma-wrapped list
                // marks the start of one value. For ,10,20, the IDs 2 and 5 yield 10 and 20; an
                // empty item between two commas has length 0 and is skipped. The values go into
                // the int primary key ROUT, so a repeated route number stops the insert.
                s = @"DECLARE @routes varchar(max) 
                    DECLARE @TEST AS TABLE([VALUE] varchar(max))
                    DECLARE @Table TABLE(ID int)
                    DECLARE @counter int

                    SET @routes = '" + _routeNumberArray.Substring(1, _routeNumberArray.Length - 2) + @"' 
                    CREATE TABLE #Routes(ROUT int PRIMARY KEY (ROUT))
                    INSERT INTO @TEST([VALUE])
                    SELECT @routes 

                    set @counter = 0
                    while @counter < len(@routes)
	                    begin
	                      set @counter = @counter + 1
	                      INSERT INTO @Table (ID)
	                      VALUES(@counter)
                    end

                    INSERT INTO #Routes(ROUT) 
                    SELECT NullIf(SubString(',' + [VALUE] + ',' , ID , CharIndex(',' , ',' + [VALUE] + ',' , ID) - ID) , '') AS WW 
                    FROM @Table, @TEST 
                    WHERE ID <= Len(',' + [VALUE] + ',') AND SubString(',' + [VALUE] + ',' , ID - 1, 1) = ',' AND CharIndex(',' , ',' + [VALUE] + ',' , ID) - ID > 0 ";
            }
            return s;
        }

        /// <summary>
        /// Returns an INNER JOIN to #Routes on the given column for long lists, else empty text;
        /// the join works only in a batch that already ran BuildRoutesTable's output.
        /// </summary>
        string JoinRoutesTable(string field)
        {
            string s = "";
            if (_routeNumberArray.Length > 50)
            {
                s = @"INNER JOIN #Routes ON " + field + @" = ROUT ";
            }
            return s;
        }

        /// <summary>
        /// Long lists only; paired with BuildRoutesTable so the temp table is removed at the end of
        /// the batch that created it.
        /// </summary>
        string DropRoutesTable()
        {
            string s = "";
            if (_routeNumberArray.Length > 50)
            {
                s = "DROP TABLE #Routes ";
            }
            return s;
        }

        /// <summary>
        /// Route text of 1 to 50 characters becomes an IN clause with the text pasted as is, so
        /// RM05_ROUT and (12,15) give and RM05_ROUT in (12,15); empty and long text return empty
        /// text. includeAND prefixes the clause with and so it can follow an existing WHERE
        /// condition.
        /// </summary>
        string RouteIn(string field, Boolean includeAND)
        {
            string s = "";
            if (_routeNumberArray.Length > 0 && _routeNumberArray.Length <= 50)
            {
                if(includeAND) s = " and ";
                s += " " + field + " in " + _routeNumberArray;
            }
            return s;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal, so O'K
        /// becomes O''K; null comes back as null.
        /// </summary>
        static string SqlText(string value)
        {
            if (value == null) return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits, commas, parentheses, spaces and hyphens, in their original order.
        /// Null is returned as null, and the route helpers read Length on the stored result, so
        /// callers pass a non-null string.
        /// </summary>
        static string RouteList(string routes)
        {
            if (routes == null) return routes;
            StringBuilder sb = new StringBuilder();
            foreach (char c in routes)
            {
                if (char.IsDigit(c) || c == ',' || c == '(' || c == ')' || c == ' ' || c == '-')
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
