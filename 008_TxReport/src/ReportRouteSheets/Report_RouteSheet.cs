/*
 * Builds the data set behind a route sheet report for one route on one schedule date, choosing
 * among four report layouts from a file name. The constructor picks the layout and sets the
 * address-parsing and road-grouping flags. CustomizeReport then reads a route header row and the
 * route's scheduled stops from RM03, optionally joined with RM03C change records. For statuses
 * other than Completed, Reprint and Scheduled it also merges in standing RM02 stops that have no
 * RM03 row yet. It then appends blank rows, flags changed and new stops against the passed
 * TxRouteSheet, whose counters it increments and reports, totals lifts, yards, stops and work
 * orders into report parameters, and drops rows as the print mode requires. Last, it splits street
 * numbers, and for the alternate layout sorts rows and numbers road runs, before handing the
 * finished set to the report.
 */
using System;
using System.Data;
using MelveZo;

namespace TxReport.ReportRouteSheets
{
    /// <summary>
    /// The constructor must run first so that the layout flags are set before CustomizeReport reads
    /// them. CustomizeReport replaces ReportDataSet with the set it builds.
    /// </summary>
    public class Report_RouteSheet : ReportBase.TxReport
    {
        private int _RouteNum;
        private DateTime _ScheduleDate;
        private string _RouteStatus;
        /// <summary>
        /// Provides the ChangeCalls and NewCalls lists, which are matched to rows by RM02ID. It
        /// also holds the counters that CustomizeReport increments (nNewStart, nNoService) and
        /// passes to the report as parameters, so the caller sees those increments afterwards.
        /// </summary>
        private TxObjects.TxRouteSheet _aSheet;
        /// <summary>
        /// Print mode. 0 includes the RM03C change rows and keeps every row. 1 leaves out the RM03C
        /// rows and deletes changed rows that have a whole-number sequence. 2 includes the RM03C
        /// rows and deletes whole-number-sequence rows that no rule marked as used. Any other value
        /// adds no change rows and deletes nothing.
        /// </summary>
        private int _iPrintChangeOnly;
        /// <summary>
        /// Set for the Alt and Residential layouts. When true, addresses with an empty road are
        /// split into a leading number part and the road text.
        /// </summary>
        private bool _bParseAddress = false;
        /// <summary>
        /// Set only for the Alt layout. When true, rows are re-sorted by sequence and given a
        /// GROUP_ID for each run of consecutive rows on the same road.
        /// </summary>
        private bool _bUseGroupID = false;
        /// <summary>
        /// Number of blank rows appended after the real stops. It is read from CD14_BLANKRECNUM of
        /// the route's type.
        /// </summary>
        private int _nBlank;

        /// <summary>
        /// When greater than zero, the RM02 query joins RPLAND rows for this plan and takes their
        /// sequence in place of the RM02 sequence where one exists.
        /// </summary>
        private int _iRoutePlanID;

        /// <summary>
        /// strFileName must not be null, because IndexOf is called on it. The substring tests are
        /// case-sensitive.
        /// </summary>
        public Report_RouteSheet(int RouteNum, DateTime ScheduleDate, string RouteStatus, TxObjects.TxRouteSheet aSheet, int iPrintChangeOnly, int iRoutePlanID, string strFileName) : base()
        {
            // This is only a placeholder; CustomizeReport assigns the data set it builds at the
            // end.
            ReportDataSet = new Dataset_RouteSheets();
            bDefaultReport = ReportBase.CustReport.bDefault_ReportRouteSheets;

            TopMargin = 500;
            _RouteNum = RouteNum;
            _ScheduleDate = ScheduleDate;
            _RouteStatus = RouteStatus;
            _aSheet = aSheet;
            _iPrintChangeOnly = iPrintChangeOnly;

            _iRoutePlanID = iRoutePlanID;

            // select report based on file name
            if (strFileName.IndexOf("Rolloff") >= 0)
            {
                // "Rolloff" is tested first, so a name containing it gets this layout whatever
                // else the name contains.
                CrystalReport = new CrystalReport_RolloffRouteSheet();
                ReportFileName = "CrystalReport_RolloffRouteSheet.rpt";
            }
            else if (strFileName.IndexOf("Alt") >= 0)
            {
                // Because "Alt" is tested before "Residential", a name such as "AltResidential..."
                // gets the alternate layout with both address parsing and road grouping on.
                CrystalReport = new CrystalReport_AltResidentialRouteSheet();
                _bParseAddress = true;
                _bUseGroupID = true;
                ReportFileName = "CrystalReport_AltResidentialRouteSheet.rpt";
            }
            else if (strFileName.IndexOf("Residential") >= 0)
            {
                // Residential parses addresses but does not group rows by road.
                CrystalReport = new CrystalReport_ResidentialRouteSheet();
                _bParseAddress = true;
                ReportFileName = "CrystalReport_ResidentialRouteSheet.rpt";
            }
            else
            {
                // Any name that matches none of the tests, including an empty one, falls back to
                // the commercial layout.
                CrystalReport = new CrystalReport_CommercialRouteSheet();
                ReportFileName = "CrystalReport_CommercialRouteSheet.rpt";
            }
        }



        /// <summary>
        /// The result is always true; failures surface as exceptions from the queries or casts. The
        /// order of steps matters: the header query supplies the blank-row count and the unit code
        /// used later, and the NEWSTART, cm04_numandunit and GROUP_ID columns are added only after
        /// all rows have been merged.
        /// </summary>
        public override bool CustomizeReport()
        {
            string strSQL;

            // Header query for the route. Driver, helper and truck come from the TR03 row for the
            // date when it exists, otherwise from the route defaults. A name that is empty on both
            // parts collapses from ", " to "". maintmsg is filled when the truck has an open VS01
            // row marked for the route sheet whose reminder window holds the date. Example: a due
            // day of 10 with RDAYS 3 starts the window on day 7, so a sheet for day 8 shows the
            // message, formatted with SQL Server style 101. GROUP BY folds the VS01 rows down to
            // one row for the route.
            strSQL = @"  
					declare @date1 smalldatetime
					set @date1 = '" + _ScheduleDate.ToShortDateString() + @"'
					
					SELECT CD14_DESC, CD14_BLANKRECNUM, CD14_VOLUOM, RM01_DESC, driv_name as drivername, help_name as helpername, tr01_numb as rm01_truk, 
						tr01_desc, @date1 AS RM01_DATE, RM01_NUMB,
						case when MIN(vs01_vindate) is null then '' else case when min(DATEADD(DAY,-VS01_RDAYS,VS01_VINDATE)) <= @date1 and min(vs01_vindate) >= @date1 
							then '*** Please bring vehicle in for maintenance on ' + convert(varchar,MIN(vs01_vindate),101) + '***' else '' end end as maintmsg,
						lm01_name,rm01_fac,lm04_desc,rm01_matl
					FROM RM01 
					INNER JOIN CD14 on RM01_TYPE=CD14_CODE 
					left outer join tr03 on tr03_numb=rm01_numb and tr03_date=@date1
					left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=case when tr03_truk is null then rm01_driv else tr03_driv end  
					left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=case when tr03_truk is null then rm01_help else tr03_help end  
					left outer join tr01 on tr01_numb= case when tr03_truk is null then rm01_truk else tr03_truk end 
					left outer join (SELECT * FROM VS01 WHERE VS01_COMPLETE=0 and VS01_RSHEET=1)VS01 on VS01_TRUK=TR01_NUMB
					left outer join lm01 on lm01_dste=rm01_fac
					left outer join lm04 on lm04_code=rm01_matl
					WHERE RM01_NUMB=" + _RouteNum.ToString() + @"
					group by CD14_DESC,CD14_BLANKRECNUM,CD14_VOLUOM,RM01_DESC,driv_name,help_name,TR01_NUMB,TR01_DESC,RM01_NUMB,rm01_fac,rm01_matl,LM01_NAME,LM04_DESC";


            // The view has one row per matching route. Every later use reads only row 0.
            System.Data.DataView dvRoute = dbCompany.GetDataView(strSQL, "RM01");
            // Needs at least one row: RM01 must have the route number, and the inner join means it
            // must also have a CD14 type. CD14_BLANKRECNUM must be a non-null int for the cast to
            // succeed.
            _nBlank = (int)dvRoute[0]["CD14_BLANKRECNUM"];


            // Build up sql statements


            string strSQL1 = "";

            // First stop query: the RM03 rows for this route and date, joined to route, customer,
            // site, service, contact and current container details (ci02_udate is null).
            // DAYSOFWEEK is built from counts of active RM02 entries by route-number band: below
            // 2000 counts as Mon, 2000–2999 as Tue, up to 7000–7999 as Sun. Example: a service
            // that is also on routes 1005 and 3010 gets "Mon Wed ". compactRatio is cd05_cpctratio
            // only when cm05_comp is 1, otherwise 1. change_desc starts as a single space.
            strSQL1 = "select c.*,d.RM02B_CUST, d.RM02B_LOGID, CASE WHEN d.RM02B_CUST IS NOT NULL THEN 1 ELSE 0 END AS NewToRout from (SELECT * FROM ( select rm03.*, rm01.*, cm04.*, cm05.*,  cm03_name, cm03_agre, cm03_adte, cm03_xdte, cm03_custtype, cm03_billto, cm03_susrea, CSRP.CD07_DESC as Cust_SRep, SSRP.CD07_DESC as Site_SRep, cd14_desc, tr01_desc, driv_name as drivername, help_name as helpername,  cm12_desc, rm06_desc, cd03_desc, rm08_name, cd01_desc, ci02_unit, ci01.*, cd05_desc, ' ' as change_desc, rm18_date,  WEEKCODE_DESC AS WEEKDESC,  case when Monday is null then '' else 'Mon ' end +  case when Tuesday is null then '' else 'Tue ' end +  case when Wednesday is null then '' else 'Wed ' end +  case when Thursday is null then '' else 'Thu ' end +  case when Friday is null then '' else 'Fri ' end +  case when Saturday is null then '' else 'Sat ' end +  case when Sunday is null then '' else 'Sun' end  as DAYSOFWEEK,  CASE isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') WHEN ', ' THEN '' else isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') END as contactname, CC01_PHON, CC01_MOBILE,  case when isnull(cm05_comp, 0) = 1 then cd05_cpctratio else 1 end as compactRatio, 0 as OLDROUTE,  lm01.*,lm04.*, isnull(cd50_desc,'') as cd50_desc  from rm03 left outer join (SELECT  RM01_NUMB, RM01_DESC, RM01_TYPE, CASE WHEN TR03_TRUK IS NULL THEN RM01_TRUK ELSE TR03_TRUK END RM01_TRUK,  CASE WHEN TR03_TRUK IS NULL THEN RM01_DRIV ELSE TR03_DRIV END AS RM01_DRIV, CASE WHEN TR03_TRUK IS NULL THEN RM01_HELP ELSE TR03_HELP END AS RM01_HELP,  RM01_NOTE, RM01_ACTIVE, RM01_SLID, RM01_CALLTIME FROM RM01  LEFT OUTER JOIN TR03 ON RM01_NUMB = TR03_NUMB AND TR03_DATE = '" + _ScheduleDate.ToShortDateString() + "' )RM01" +
                       @" on rm01_numb=rm03_rout left outer join cd14 on rm01_type=cd14_code left outer join tr01 on tr01_numb=rm01_truk left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=rm01_driv left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm01_help left outer join cm03 on cm03_cust=rm03_cust left outer join CD07 CSRP on CSRP.CD07_CODE = CM03_SREP left outer join cm04 on cm04_cust=rm03_cust and cm04_site=rm03_site left outer join CD07 SSRP on SSRP.CD07_CODE = CM04_SREP left outer join cm05 on cm05_cust=rm03_cust and cm05_site=rm03_site and cm05_serv=rm03_serv left outer join MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE  left outer join cc01 on cc01_num = cm04_cont left outer join cm12 on cm12_code=rm03_actv left outer join cd05 on cd05_code=cm05_type left outer join rm06 on rm06_code=cm04_map left outer join cd03 on cd03_code=cm05_ecod left outer join cd50 on cd50_code = cm05_ctg  left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow left outer join cd01 on cd01_code=cm04_bucd left outer join ci02 on ci02_cust=rm03_cust and ci02_site=rm03_site and ci02_serv=rm03_serv and ci02_udate is null left outer join ci01 on ci02_unit = ci01_unit left outer join rm18 on rm03_callid=rm18_link " +


                       @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 2000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=rm03.rm03_cust and Mon.RM02_SITE=rm03.rm03_site and Mon.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 3000 AND rm01_numb >= 2000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=rm03.rm03_cust and Tue.RM02_SITE=rm03.rm03_site and Tue.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 4000 AND rm01_numb >= 3000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=rm03.rm03_cust and Wed.RM02_SITE=rm03.rm03_site and Wed.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 5000 AND rm01_numb >= 4000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=rm03.rm03_cust and Thu.RM02_SITE=rm03.rm03_site and Thu.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 6000 AND rm01_numb >= 5000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=rm03.rm03_cust and Fri.RM02_SITE=rm03.rm03_site and Fri.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 7000 AND rm01_numb >= 6000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=rm03.rm03_cust and Sat.RM02_SITE=rm03.rm03_site and Sat.RM02_SERV=rm03.rm03_serv " +
                       " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 8000 AND rm01_numb >= 7000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=rm03.rm03_cust and Sun.RM02_SITE=rm03.rm03_site and Sun.RM02_SERV=rm03.rm03_serv " +
                       "  LEFT OUTER JOIN LM01 ON LM01_DSTE=CM05_FAC " +
                       " LEFT OUTER JOIN LM04 ON LM04_CODE=CM05_MATL" +
                       " ) A where A.rm03_rout=" + _RouteNum + " and A.rm03_date='" + _ScheduleDate.ToShortDateString() + "'";

            // Closes the stop set as c, which is then left-joined to RM02B. NewToRout is 1
            // wherever an RM02B row matches.
            strSQL1 += ") c ";
            // The shape of the RM02B subquery depends on the route status. A completed or
            // reprinted sheet pairs with already-logged RM02B rows, and any other status pairs
            // with pending ones.
            strSQL1 += " left outer join ( SELECT * FROM RM02B";

            // For a completed or reprinted sheet, RM02B rows must have a log id that also appears
            // on an RM03 row for the date.
            if (_RouteStatus == "Completed" || _RouteStatus == "Reprint")
                strSQL1 += @" LEFT OUTER JOIN RM03 ON RM02B_LOGID = RM03_LOGID AND RM03_DATE = '" + _ScheduleDate + @"'";

            strSQL1 += " WHERE ";
            if (_RouteStatus == "Completed" || _RouteStatus == "Reprint")
            {
                strSQL1 += " RM02B_LOGID IS NOT NULL AND (RM03_LOGID IS NOT NULL) ";
            }
            else
            {
                // For other statuses, only unlogged RM02B rows dated up to the last second of the
                // schedule day match. Appending 11:59:59 PM makes the <= test cover the whole day.
                strSQL1 += "RM02B_DATE <= '" + _ScheduleDate.ToShortDateString() + @" 11:59:59 PM' AND RM02B_LOGID IS NULL ";
            }

            // The join uses five keys. If several RM02B rows match one stop, that stop appears
            // once per match. The later preSequ test keeps such repeats from being counted twice.
            strSQL1 += @") d on c.RM03_CUST = d.RM02B_CUST and c.RM03_SITE = d.RM02B_SITE and c.RM03_SERV = d.RM02B_SERV and c.RM03_ROUT = d.RM02B_NUMB and c.RM03_CALLID = d.RM02B_CALLID";

            // union only when allowed
            if (_iPrintChangeOnly == 0 || _iPrintChangeOnly == 2)
            {
                // UNION ALL matches columns by position. The RM03C branch therefore lists its
                // columns in the same order and number as c.* plus the three RM02B columns of the
                // first branch.
                strSQL1 += " UNION ALL ";
            }

            if (_iPrintChangeOnly == 0 || _iPrintChangeOnly == 2)
            {
                // RM03C change rows for the route and date, aliased to RM03 column names. Adding
                // 0.001 to the sequence places each change directly after the stop it belongs to
                // and leaves it a fractional sequence, which the later loop uses to tell change
                // rows from stops. Example: a stop at 12 gets a change row at 12.001. rm03c_exc
                // values 0 to 6 map to a text in change_desc; any other value gives null.
                strSQL1 += @" select c.*,  null as RM02B_CUST, null as RM02B_LOGID, 0 AS NewToRout
	from (

	 SELECT RM03C_DATE as rm03_date, RM03C_ROUT AS RM03_ROUT, RM03C_SEQU + 0.001 AS RM03_SEQU, RM03C_CUST AS RM03_CUST, RM03C_SITE AS RM03_SITE, RM03C_SERV AS RM03_SERV, 
	 RM03C_QTY AS RM03_QTY, RM03C_ACTV AS RM03_ACTV, RM03C_REFN AS RM03_REFN, NULL AS RM03_TIME, 0 AS RM03_WONU, '' AS RM03_DATA, NULL AS RM03C_TDIS, NULL AS RM03C_UDIS, 
	 NULL AS RM03C_TFIN, NULL AS RM03C_UFIN, NULL AS RM03C_TTKN, NULL AS RM03_UTKN, NULL AS RM03_LOGID, NULL AS RM03_ORIG_DATE, NULL AS RM03_CHG, RM03C_CALLID AS RM03_CALLID, NULL AS RM03_ASSIGNEDCONT,
	 NULL AS RM03_UNASSIGNEDCONT, NULL AS RM03_TIM2, NULL AS RM03_CALLNUMBER, NULL AS RM03_STORID, NULL AS RM03_STPREV, NULL AS RM03_STNEXT, NULL AS RM03_PCHG,
	 NULL AS RM03_ORIG_SEQU, NULL AS RM03_PROG, rm01.*, cm04.*, cm05.*,  cm03_name, cm03_agre, cm03_adte, cm03_xdte, cm03_custtype, cm03_billto, cm03_susrea,
	 CSRP.CD07_DESC as Cust_SRep, SSRP.CD07_DESC as Site_SRep, cd14_desc, tr01_desc, driv_name as drivername, help_name as helpername,  
	 cm12_desc, rm06_desc, cd03_desc, rm08_name, cd01_desc, ci02_unit, ci01.*, cd05_desc, 
	 case when rm03c_exc = 0 then 'Not Started' else 
	 case when rm03c_exc = 1 then 'Customer Closed' else
	 case when rm03c_exc = 2 then 'Customer Suspended' else
	 case when rm03c_exc = 3 then 'Site Closed' else
	 case when rm03c_exc = 4 then 'Site Suspended' else
	 case when rm03c_exc = 5 then 'Stop Service' else
	 case when rm03c_exc = 6 then 'Not This Week' end end end end end end end
	 as change_desc,	
	 rm18_date,  WEEKCODE_DESC AS WEEKDESC, 
	 case when Monday is null then '' else 'Mon ' end +  case when Tuesday is null then '' else 'Tue ' end +  case when Wednesday is null then '' else 'Wed ' end +  case when Thursday is null then '' else 'Thu ' end +
	 case when Friday is null then '' else 'Fri ' end +  case when Saturday is null then '' else 'Sat ' end +  case when Sunday is null then '' else 'Sun' end  as DAYSOFWEEK,  
	 CASE isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') WHEN ', ' THEN '' else isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') END as contactname, CC01_PHON, CC01_MOBILE, 
	 case when isnull(cm05_comp, 0) = 1 then cd05_cpctratio else 1 end as compactRatio, 0 as OLDROUTE,  lm01.*,lm04.*, isnull(cd50_desc,'') as cd50_desc 
	 FROM RM03C
	left outer join (SELECT  RM01_NUMB, RM01_DESC, RM01_TYPE, CASE WHEN TR03_TRUK IS NULL THEN RM01_TRUK ELSE TR03_TRUK END RM01_TRUK,  CASE WHEN TR03_TRUK IS NULL THEN RM01_DRIV ELSE TR03_DRIV END AS RM01_DRIV, CASE WHEN TR03_TRUK IS NULL THEN RM01_HELP ELSE TR03_HELP END AS RM01_HELP,  RM01_NOTE, RM01_ACTIVE, RM01_SLID, RM01_CALLTIME FROM RM01  LEFT OUTER JOIN TR03 ON RM01_NUMB = TR03_NUMB AND 
	 TR03_DATE = '" + _ScheduleDate.ToShortDateString() + @"' )RM01 on rm01_numb=rm03C_rout left outer join cd14 on rm01_type=cd14_code left outer join tr01 on tr01_numb=rm01_truk 
	 left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=rm01_driv 
	 left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm01_help 
	 left outer join cm03 on cm03_cust=rm03C_cust 
	 left outer join CD07 CSRP on CSRP.CD07_CODE = CM03_SREP left outer join cm04 on cm04_cust=rm03c_cust and cm04_site=rm03c_site 
	 left outer join CD07 SSRP on SSRP.CD07_CODE = CM04_SREP left outer join cm05 on cm05_cust=rm03c_cust and cm05_site=rm03c_site and cm05_serv=rm03c_serv 
	 left outer join MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE  left outer join cc01 on cc01_num = cm04_cont
	  left outer join cm12 on cm12_code=rm03c_actv 
	 left outer join cd05 on cd05_code=cm05_type left outer join rm06 on rm06_code=cm04_map left outer join cd03 on cd03_code=cm05_ecod 
	 left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow left outer join cd01 on cd01_code=cm04_bucd 
	 left outer join ci02 on ci02_cust=rm03c_cust and ci02_site=rm03c_site and ci02_serv=rm03c_serv and ci02_udate is null 
	 left outer join ci01 on ci02_unit = ci01_unit 
	 left outer join rm18 on rm03c_callid=rm18_link  LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 
	 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 2000 and rm01_active = 1 
	 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=rm03c.rm03c_cust and Mon.RM02_SITE=rm03c.rm03c_site and Mon.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 3000 AND rm01_numb >= 2000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)   Tue 
	 on Tue.RM02_CUST=rm03c.rm03c_cust and Tue.RM02_SITE=rm03c.rm03c_site and Tue.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 4000 AND rm01_numb >= 3000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=rm03c.rm03c_cust and Wed.RM02_SITE=rm03c.rm03c_site and Wed.RM02_SERV=rm03c.rm03c_serv 
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 5000 AND rm01_numb >= 4000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=rm03c.rm03c_cust and Thu.RM02_SITE=rm03c.rm03c_site and Thu.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 6000 AND rm01_numb >= 5000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=rm03c.rm03c_cust and Fri.RM02_SITE=rm03c.rm03c_site and Fri.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 7000 AND rm01_numb >= 6000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=rm03c.rm03c_cust and Sat.RM02_SITE=rm03c.rm03c_site and Sat.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 8000 AND rm01_numb >= 7000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=rm03c.rm03c_cust and Sun.RM02_SITE=rm03c.rm03c_site and Sun.RM02_SERV=rm03c.rm03c_serv  
	 LEFT OUTER JOIN LM01 ON LM01_DSTE=CM05_FAC  
	 LEFT OUTER JOIN LM04 ON LM04_CODE=CM05_MATL
     LEFT OUTER JOIN CD50 ON CD50_CODE = CM05_CTG 
	 where rm03C_rout=" + _RouteNum + " and rm03C_date='" + _ScheduleDate.ToShortDateString() + "')C";
            }

            // This ORDER BY applies to the whole combined result, not just the last branch.
            strSQL1 += " ORDER BY c.rm03_sequ ";
            
            // The first table of this set becomes the report's main stop table and is modified in
            // place below.
            System.Data.DataSet aSheetData = dbCompany.GetDataSet(strSQL1, "RouteSheet");


            // These three parameters are fixed for the sheet; the totals are set after the row
            // loop.
            SetDiscreteParameterValue("RouteStatus", _RouteStatus);
            TxObjects.TxCompany txCompany = new TxObjects.TxCompany(true);
            SetDiscreteParameterValue("Company", txCompany.Name.Trim());
            SetDiscreteParameterValue("User", User.strUserId);


            // Build up sql statements

            string strSQL2 = "";

            // Second stop query: standing RM02 stops, aliased to RM03 column names so they can be
            // imported into the first table. Here NewToRout also requires the matched RM02B row to
            // be unlogged.
            strSQL2 += "select c.*,d.RM02B_CUST, d.RM02B_LOGID, CASE WHEN d.RM02B_CUST IS NOT NULL AND d.RM02B_LOGID IS NULL THEN 1 ELSE 0 END AS NewToRout from (SELECT * FROM ( select rm01.*, cm04.*, cm05.*,  ";

            // The date goes in as a text literal, so this column is a string in this result.
            strSQL2 += "'" + _ScheduleDate.ToShortDateString() + "' as rm03_date, ";
            strSQL2 += " rm02.rm02_numb as rm03_rout, ";
            // With a plan, the RPLAND sequence wins where a plan row exists for this RM02 id,
            // otherwise the RM02 sequence is kept.
            strSQL2 += (_iRoutePlanID > 0 ? "isnull(rpland_sequ, rm02_sequ)" : "rm02_sequ") + " as rm03_sequ, ";
            strSQL2 += " rm02.rm02_cust as rm03_cust, ";
            strSQL2 += " rm02.rm02_site as rm03_site, ";
            strSQL2 += " rm02.rm02_serv as rm03_serv, ";
            strSQL2 += " rm02.rm02_qty  as rm03_qty, ";
            strSQL2 += " rm02.rm02_actv as rm03_actv, ";
            // The RM02 id becomes the call id. It is matched against RM02B_CALLID here and against
            // ChangeCalls and NewCalls RM02ID later.
            strSQL2 += " rm02.rm02_id as rm03_callid, ";

            strSQL2 += " cm03_name, cm03_agre, cm03_adte, cm03_xdte, cm03_custtype, cm03_susrea, cd14_desc, tr01_desc, driv_name as drivername, help_name as helpername, ";
            strSQL2 += " cm12_desc, rm06_desc, cd03_desc, rm08_name, cd01_desc, CSRP.CD07_DESC as Cust_SRep, SSRP.CD07_DESC as Site_SRep, ci02_unit, ci01.*, cd05_desc, ' ' as change_desc, rm18_date, ";

            strSQL2 += " WEEKCODE_DESC AS WEEKDESC,  case when Monday is null then '' else 'Mon ' end +  case when Tuesday is null then '' else 'Tue ' end +  case when Wednesday is null then '' else 'Wed ' end +  case when Thursday is null then '' else 'Thu ' end +  case when Friday is null then '' else 'Fri ' end +  case when Saturday is null then '' else 'Sat ' end +  case when Sunday is null then '' else 'Sun' end  as DAYSOFWEEK,  ";


            strSQL2 += "CASE isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') WHEN ', ' then '' else isnull(cc01_lname, '') +  ', ' + isnull(cc01_fname,'') END as contactname, CC01_PHON, CC01_MOBILE, ";
            strSQL2 += " case when isnull(cm05_comp, 0) = 1 then cd05_cpctratio else 1 end as compactRatio, 0 AS OLDROUTE, ";
            strSQL2 += " lm01.*,lm04.*, isnull(cd50_desc,'') as cd50_desc ";
            strSQL2 += " from rm02";
            // The RPLAND join is present only when a plan id was given, matching the isnull choice
            // above.
            if (_iRoutePlanID > 0)
                strSQL2 += " left outer join rpland on rpland_rm02id = rm02_id and rpland_link = " + _iRoutePlanID.ToString();
            strSQL2 += " left outer join rm01 on rm01_numb=rm02_numb left outer join cd14 on rm01_type=cd14_code left outer join tr01 on tr01_numb=rm01_truk left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers on driv_numb=rm01_driv left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm01_help left outer join cm03 on cm03_cust=rm02_cust left outer join CD07 CSRP on CSRP.CD07_CODE = CM03_SREP left outer join cm04 on cm04_cust=rm02_cust and cm04_site=rm02_site left outer join CD07 SSRP on SSRP.CD07_CODE = CM04_SREP left outer join cm05 on cm05_cust=rm02_cust and cm05_site=rm02_site and cm05_serv=rm02_serv left outer join MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE  left outer join cc01 on cc01_num = cm04_cont left outer join cm12 on cm12_code=rm02_actv left outer join cd05 on cd05_code=cm05_type left outer join rm06 on rm06_code=cm04_map left outer join cd03 on cd03_code=cm05_ecod left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow left outer join cd01 on cd01_code=cm04_bucd left outer join ci02 on ci02_cust=rm02_cust and ci02_site=rm02_site and ci02_serv=rm02_serv and ci02_udate is null left outer join ci01 on ci02_unit = ci01_unit left outer join rm18 on rm02_id=rm18_link ";
            strSQL2 += " left outer join cd50 on cd50_code = cm05_ctg ";
            // The same weekday band counts as in the first query, keyed on this query's RM02 row.
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 2000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=rm02.rm02_cust and Mon.RM02_SITE=rm02.rm02_site and Mon.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 3000 AND rm01_numb >= 2000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=rm02.rm02_cust and Tue.RM02_SITE=rm02.rm02_site and Tue.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 4000 AND rm01_numb >= 3000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=rm02.rm02_cust and Wed.RM02_SITE=rm02.rm02_site and Wed.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 5000 AND rm01_numb >= 4000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=rm02.rm02_cust and Thu.RM02_SITE=rm02.rm02_site and Thu.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 6000 AND rm01_numb >= 5000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=rm02.rm02_cust and Fri.RM02_SITE=rm02.rm02_site and Fri.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 7000 AND rm01_numb >= 6000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=rm02.rm02_cust and Sat.RM02_SITE=rm02.rm02_site and Sat.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 inner join rm01 on rm02_numb = rm01_numb and rm01_numb < 8000 AND rm01_numb >= 7000 and rm01_active = 1 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=rm02.rm02_cust and Sun.RM02_SITE=rm02.rm02_site and Sun.RM02_SERV=rm02.rm02_serv ";
            strSQL2 += " LEFT OUTER JOIN LM01 ON LM01_DSTE=CM05_FAC ";
            strSQL2 += " LEFT OUTER JOIN LM04 ON LM04_CODE=CM05_MATL ";

            // filter out completed records
            strSQL2 += " ) R where R.rm03_rout=" + _RouteNum + " AND R.rm03_sequ not in (SELECT rm03_sequ from RM03 where rm03_rout=" + _RouteNum + " and rm03_date='" + _ScheduleDate.ToShortDateString() + "')";

            // The WHERE just above drops RM02 stops whose sequence already has an RM03 row for the
            // date, so the same stop does not come from both queries. This RM02B filter always
            // limits rows to the schedule day, and the status picks logged or unlogged rows.
            strSQL2 += ") c left outer join ( SELECT * FROM RM02B WHERE RM02B_DATE <= '" + _ScheduleDate.ToShortDateString() + " 11:59:59 PM' ";

            if (_RouteStatus == "Completed" || _RouteStatus == "Reprint")
            {
                strSQL2 += "AND RM02B_LOGID IS NOT NULL ";
            }
            else
            {
                strSQL2 += "AND RM02B_LOGID IS NULL ";
            }

            strSQL2 += @") d on c.RM03_CUST = d.RM02B_CUST and c.RM03_SITE = d.RM02B_SITE and c.RM03_SERV = d.RM02B_SERV and c.RM03_ROUT = d.RM02B_NUMB and c.RM03_CALLID = d.RM02B_CALLID";
            strSQL2 += " ORDER BY c.rm03_sequ ";

            // Only the first table of the result is used.
            DataTable theTable = dbCompany.GetDataSet(strSQL2, "rm02").Tables[0];

            // missingTable is the same table object as aSheetData.Tables[0], so imported rows end
            // up in the data set given to the report.
            DataTable missingTable = aSheetData.Tables[0];
            // RM02 stops are merged only for statuses other than Completed, Reprint and Scheduled.
            // ImportRow appends rows after the first query's rows, so the table is not in one
            // sequence order across both sources. Values are copied into columns with matching
            // names.
            if (_RouteStatus != "Completed" && _RouteStatus != "Reprint" && _RouteStatus != "Scheduled")
            {
                foreach (DataRow dr1 in theTable.Rows)
                {
                    missingTable.ImportRow(dr1);
                }
            }





            // blank
            {
                // Blank rows get sequences 1000000, 1000001, … (for example 3 blanks give
                // 1000000–1000002), which places them after the real stops when sorted. They carry
                // the route number, so the loops below process them. Their empty quantity adds no
                // lifts, and in print mode 2 they are deleted because nothing marks them as used.
                for (int i = 0; i < _nBlank; i++)
                {
                    // AddNew goes through the default view, and EndEdit commits the new row to the
                    // table.
                    DataRowView dr1 = missingTable.DefaultView.AddNew();

                    dr1["rm03_date"] = _ScheduleDate;
                    dr1["rm03_rout"] = _RouteNum;
                    dr1["rm01_desc"] = dvRoute[0]["RM01_DESC"];
                    dr1["drivername"] = dvRoute[0]["drivername"];
                    dr1["helpername"] = dvRoute[0]["helpername"];
                    // A route row with no truck leaves the truck column null.
                    dr1["rm01_truk"] = dvRoute[0]["rm01_truk"];
                    dr1["tr01_desc"] = dvRoute[0]["tr01_desc"];
                    dr1["cd14_desc"] = dvRoute[0]["cd14_desc"];
                    dr1["rm03_sequ"] = 1000000 + i;
                    dr1["rm01_numb"] = _RouteNum;
                    dr1.EndEdit();
                }
                // Marking every row Unchanged matters for the loop below. Delete on an Unchanged
                // row only flags it, so the foreach over Rows can go on. On a newly added row,
                // Delete would remove it at once and break the enumeration.
                missingTable.AcceptChanges();
            }

            // Lift UOM Description lookup

            string strUOM = "Yards:";
            // The route type's unit code. Stop units are converted to it, and it picks the label
            // for the yards total.
            string strUOMCode = dvRoute[0]["cd14_voluom"].ToString();
            {
                if (dvRoute.Count > 0)
                {
                    // Looks up the description of the route's unit, quoting the code for the SQL
                    // literal.
                    DataView dv1 = dbCompany.GetDataSet("SELECT * FROM CD04 WHERE CD04_CODE='" + _SqlQuote(dvRoute[0]["cd14_voluom"].ToString()) + "' ", "RouteSheet").Tables[0].DefaultView;
                    if (dv1.Count > 0)
                    {
                        // Example: a description " cubic yards " becomes "CUBIC YARDS:". With no
                        // CD04 row, the label stays "Yards:".
                        strUOM = dv1[0]["cd04_desc"].ToString().Trim().ToUpper() + ":";
                    }
                }
                SetDiscreteParameterValue("UOM", strUOM);

                // Added after the merge so that rows from both queries and the blank rows all get
                // the column.
                missingTable.Columns.Add("NEWSTART", typeof(System.Boolean));



                // Running totals over all rows for the report parameters.
                double liftCount = 0.0;
                double yardLift = 0.0;
                int nWONU = 0;
                int nStops = 0;
                // Customer and site of the previous counted row, used to count stops. Zero on both
                // means no row has been counted yet.
                int iCust = 0, iSite = 0;
                // Sequence of the previous processed row. It lets repeated rows for one stop,
                // produced by the RM02B join, count only once.
                decimal preSequ = 0;

                foreach (DataRow dr1 in missingTable.Rows)
                {
                    bool bUsedThisRecord = false;
                    bool bChanged = false;

                    // A row with no sequence gets -1.
                    decimal curSequ = (decimal)-1;

                    if (dr1["RM03_SEQU"].ToString().Length > 0)
                        curSequ = decimal.Parse(dr1["RM03_SEQU"].ToString());

                    {
                        // Rows without a route number are skipped entirely: they are not flagged,
                        // counted or deleted.
                        if (dr1["rm01_numb"] != System.DBNull.Value)
                        {
                            int iCallID = -1;
                            // A null call id becomes -1, which matches only a call whose RM02ID is
                            // -1.
                            if (dr1["rm03_callid"] != System.DBNull.Value)
                            {
                                iCallID = (int)dr1["rm03_callid"];
                            }

                            // check if it's a change call
                            for (int i = 0; i < _aSheet.ChangeCalls.Count; i++)
                            {
                                // The first change call with this RM02ID decides. An empty
                                // StatusDesc leaves the row unchanged and ends the search.
                                // Otherwise the status text replaces change_desc and the row
                                // counts as changed and used.
                                if (iCallID == ((TxObjects.TxRouteSheetCall)_aSheet.ChangeCalls[i]).RM02ID)
                                {
                                    String strResult = ((TxObjects.TxRouteSheetCall)_aSheet.ChangeCalls[i]).StatusDesc;
                                    if (strResult == "")
                                        break;
                                    dr1["change_desc"] = strResult;
                                    bUsedThisRecord = true;
                                    bChanged = true;
                                    break;
                                }
                            }


                            // Every processed row gets a value, so the cast of NEWSTART below
                            // never meets a null.
                            dr1["NEWSTART"] = false;
                            for (int i = 0; i < _aSheet.NewCalls.Count; i++)
                            {
                                // A row whose call is in NewCalls is flagged as a new start and as
                                // used.
                                if (iCallID == ((TxObjects.TxRouteSheetCall)_aSheet.NewCalls[i]).RM02ID)
                                {
                                    dr1["NEWSTART"] = true;
                                    bUsedThisRecord = true;
                                    break;
                                }
                            }

                            // A stop marked NewToRout that is not changed and does not repeat the
                            // previous row's sequence gets OLDROUTE set to 1. nNewStart goes up
                            // only when the row is not already flagged from NewCalls.
                            if (dr1["NewToRout"] != System.DBNull.Value && !bChanged && preSequ != curSequ &&
                                Convert.ToInt32(dr1["NewToRout"]) == 1)
                            {
                                // check if it came from another route .. 
                                dr1["OLDROUTE"] = 1;
                                if (!(bool)dr1["NEWSTART"])
                                    _aSheet.nNewStart++;
                                bUsedThisRecord = true;
                            }

                            // The SQL gives OLDROUTE 0 to every query row, while blank rows have
                            // null and skip this test.
                            if (dr1["OLDROUTE"] != System.DBNull.Value)
                            {
                                // && binds tighter than ||, so the row counts as used when
                                // (OLDROUTE is non-zero and its text equals the route text), or
                                // when the date text equals CM05_EDTE's text, or when the sequence
                                // has a fraction. Example: a change row at 12.001 gives 12.001 −
                                // 12 ≠ 0, so it is used.
                                if (int.Parse(dr1["OLDROUTE"].ToString()) != 0 &&
                                    dr1["OLDROUTE"].ToString() == dr1["rm03_rout"].ToString() ||
                                    dr1["RM03_DATE"].ToString() == dr1["CM05_EDTE"].ToString() || curSequ - Math.Round(curSequ) != 0)
                                {
                                    bUsedThisRecord = true;
                                }
                            }


                            //new Work Order
                            if (!bChanged)
                            {
                                // An empty or blank quantity counts as 0.
                                double qty = double.Parse(dr1["rm03_qty"].ToString().Trim().Equals("") ? "0" : dr1["rm03_qty"].ToString());

                                // Only rows with a positive quantity add to lifts, yards, work
                                // orders and stops.
                                if (qty > 0)
                                {
                                    // Lifts, yards and work orders are added once for consecutive
                                    // rows with the same sequence. Stops are checked on every
                                    // positive-quantity row.
                                    if (preSequ != curSequ)
                                    {
                                        liftCount += qty;

                                        // get factor
                                        double size = double.Parse(dr1["cm05_size"].ToString().Trim().Equals("") ? "0" : dr1["cm05_size"].ToString());
                                        // An empty compactRatio counts as 1, and an empty size
                                        // (just above) as 0.
                                        double compactRatio = double.Parse(dr1["compactRatio"].ToString().Trim().Equals("") ? "1" : dr1["compactRatio"].ToString());

                                        string uom = dr1["cm05_uom"].ToString();
                                        decimal fact = (decimal)1.00;
                                        // When the service's unit differs from the route's unit,
                                        // the LM06 row converting from the first to the second
                                        // gives the factor. With no LM06 row, or when the units
                                        // are equal, the factor is 1.
                                        if (uom != strUOMCode)
                                        {
                                            System.Data.DataTable dt1 = TxGlobalDataView.GetDataView("LM06", "lm06_uom1 = '" + _SqlQuote(dr1["cm05_uom"].ToString()) + "' and lm06_uom2 ='" + _SqlQuote(strUOMCode) + "'", "").Table;
                                            if (dt1.Rows.Count > 0)
                                            {
                                                fact = (decimal)dt1.DefaultView[0]["lm06_fact"];
                                            }
                                            else
                                            {
                                                fact = (decimal)1.00;
                                            }
                                        }
                                        else
                                        {
                                            fact = (decimal)1.00;
                                        }
                                        // Example: qty 2, size 4, compactRatio 3 and factor 1 add
                                        // 1 × (2 × (4 × 3)) = 24 to the yards total.
                                        yardLift += (double)fact * (qty * (size * compactRatio));

                                        // Counts a work order only when rm03_wonu holds a positive
                                        // number.
                                        if (dr1["rm03_wonu"] != null && dr1["rm03_wonu"] != System.DBNull.Value
                                            && dr1["rm03_wonu"].ToString().Trim().Length > 0 &&
                                            Convert.ToInt32(dr1["rm03_wonu"]) > 0)
                                        {
                                            nWONU++;
                                        }
                                    }

                                    // A new stop starts on the first counted row, or when the
                                    // customer or the site changes from the previous counted row.
                                    // Example: (5,1), (5,1), (5,2), (7,2) give 3 stops. Customer
                                    // and site must be numeric text for Convert.ToInt32.
                                    if (iCust == 0 && iSite == 0 || (iCust != Convert.ToInt32(dr1["rm03_cust"].ToString()) ||
                                        iCust == Convert.ToInt32(dr1["rm03_cust"].ToString()) && iSite != Convert.ToInt32(dr1["rm03_site"].ToString())))
                                    {
                                        nStops++;
                                    }

                                    iCust = Convert.ToInt32(dr1["rm03_cust"].ToString());
                                    iSite = Convert.ToInt32(dr1["rm03_site"].ToString());
                                }
                            }
                            else
                            {
                                // A changed row counts as no service when the schedule date falls
                                // before the service start date. Both columns must hold DateTime
                                // values for the casts.
                                if ((DateTime)dr1["RM03_DATE"] < (DateTime)dr1["CM05_SDTE"])
                                {
                                    _aSheet.nNoService++;
                                }
                            }

                            // Updated for every processed row, including changed ones and ones
                            // with zero quantity.
                            preSequ = curSequ;

                            if (_iPrintChangeOnly == 1)
                            {
                                // Mode 1 removes scheduled rows with a whole-number sequence that
                                // matched a change call. Their quantities were already left out of
                                // the totals, since totals skip changed rows.
                                if (bChanged && Math.Ceiling(curSequ) - curSequ == 0)
                                {
                                    dr1.Delete();
                                }
                            }
                            else if (_iPrintChangeOnly == 2)
                            {
                                // Mode 2 keeps every fractional change row and every row marked as
                                // used, and removes the rest. Removed rows still add to the
                                // totals, because counting happens earlier in the same pass.
                                if (!bUsedThisRecord && Math.Ceiling(curSequ) - curSequ == 0)
                                {
                                    dr1.Delete();
                                }
                            }
                        }
                    }
                }

                // done in delete
                missingTable.AcceptChanges();

                // The AcceptChanges just above removes the rows flagged by Delete, so only the
                // kept rows reach the report. These parameters pass on the counters held on the
                // shared sheet object.
                SetDiscreteParameterValue("CustomerCancelled", _aSheet.nCustClosed.ToString());
                SetDiscreteParameterValue("SiteCancelled", _aSheet.nSiteClosed.ToString());
                SetDiscreteParameterValue("StopService", _aSheet.nStopService.ToString());
                SetDiscreteParameterValue("NotThisWeek", _aSheet.nNotThisWeek.ToString());
                SetDiscreteParameterValue("NoService", _aSheet.nNoService.ToString());
                SetDiscreteParameterValue("NewStarts", _aSheet.nNewStart.ToString());
                SetDiscreteParameterValue("CallIns", _aSheet.nCallIn.ToString());
                // The stop, lift, yard and work order totals come from this pass. Yards are
                // formatted to two decimals.
                SetDiscreteParameterValue("Stops", nStops.ToString());
                SetDiscreteParameterValue("Lifts", liftCount.ToString());
                SetDiscreteParameterValue("Yards", yardLift.ToString("0.00"));
                SetDiscreteParameterValue("WorkOrders", nWONU.ToString());





                // added for residential/alt residential route sheet
                missingTable.Columns.Add("cm04_numandunit", typeof(System.String));

                // The cm04_numandunit column added above exists in every layout but is filled only
                // here.
                if (_bParseAddress)
                {

                    foreach (DataRow dr1 in missingTable.Rows)
                    {
                        if (dr1["rm01_numb"] != System.DBNull.Value)
                        {
                            // Only rows with an empty road are rebuilt from add2.
                            if (dr1["cm04_road"].ToString().Trim().Length == 0)
                            {
                                string strAdd = dr1["cm04_add2"].ToString().Trim();
                                if (strAdd.Length > 0)
                                {
                                    string strNumAndUnit = "";
                                    int iNum = 0;
                                    // A value made of a digit-led token such as "12B", a space and
                                    // road text splits into number part "12B", number 12 and the
                                    // rest as the road. If it does not start with a digit, or has
                                    // no space, the whole value stays as the road, and the number
                                    // is 0 with an empty number part.
                                    if (char.IsDigit(strAdd[0]) && _ParseString(ref strAdd, " ", ref strNumAndUnit))
                                        iNum = _parseNumAndUnit(strNumAndUnit);

                                    // These writes go into the cm04_anum and cm04_road columns
                                    // brought in by cm04.*.
                                    dr1["cm04_anum"] = iNum;
                                    dr1["cm04_road"] = strAdd.Trim();
                                    dr1["cm04_numandunit"] = strNumAndUnit.Trim();
                                }
                                else
                                    dr1["cm04_road"] = "";
                            }
                            else
                                dr1["cm04_numandunit"] = dr1["cm04_anum"].ToString();
                        }
                    }
                }

                // GROUP_ID exists in every layout but is filled only for the alternate layout.
                missingTable.Columns.Add("GROUP_ID", typeof(System.Int32));


                // ada sort
                if (_bUseGroupID)
                {
                    // Select with a sort returns the rows ordered by ascending sequence. The blank
                    // rows at 1000000 and above come last.
                    System.Data.DataRow[] drA = missingTable.Select(null, "RM03_SEQU");

                    // Clone copies only the schema. Importing the sorted rows builds a new table
                    // in sequence order.
                    DataTable tbl = missingTable.Clone();
                    foreach (System.Data.DataRow dr1 in drA)
                        tbl.ImportRow(dr1);

                    // The sorted table replaces the unsorted one as the first table of the report
                    // set.
                    aSheetData.Tables.RemoveAt(0);
                    aSheetData.Tables.Add(tbl);

                    // From here on, missingTable refers to the sorted table.
                    missingTable = aSheetData.Tables[0];



                    {
                        int iRowGroup = 0;
                        string strLastRoad = "";
                        // Consecutive rows on the same trimmed road share a group number. Rows
                        // with an empty road get no GROUP_ID and do not break a run. Example:
                        // roads A, empty, A give 1, null, 1, while A, B, A give 1, 2, 3. The
                        // comparison is case-sensitive.
                        for (int iRow = 0; iRow < missingTable.Rows.Count; iRow++)
                        {
                            if (missingTable.Rows[iRow]["cm04_road"].ToString().Trim().Length != 0 &&
                                missingTable.Rows[iRow]["cm04_road"].ToString().Trim() != strLastRoad)
                                iRowGroup++;

                            if (missingTable.Rows[iRow]["cm04_road"].ToString().Trim().Length != 0)
                            {
                                missingTable.Rows[iRow]["GROUP_ID"] = iRowGroup;
                                strLastRoad = missingTable.Rows[iRow]["cm04_road"].ToString().Trim();
                            }
                        }
                    }
                }
            }



            // Copy gives the report its own header table, so renaming it to RM01 leaves the view's
            // table untouched.
            DataTable dtRouteHeader = dvRoute.Table.Copy();
            dtRouteHeader.TableName = "RM01";
            aSheetData.Tables.Add(dtRouteHeader);

            // The built set becomes the report's data, with the stop table first and the RM01
            // header after it.
            ReportDataSet = aSheetData;
            return true;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. A null value gives "".
        /// </summary>
        private static string _SqlQuote(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns the number formed by the leading digits, or 0 if there are none. Example: "12B"
        /// gives 12, while "B12" and "" give 0. A run of digits beyond the int range makes
        /// int.Parse throw OverflowException.
        /// </summary>
        private int _parseNumAndUnit(string strNumAndUnit)
        {
            int iNumLen = 0;
            int iRetVal = 0;
            for (int i = 0; i < strNumAndUnit.Length; i++)
            {
                if (!Char.IsDigit(strNumAndUnit[i]))
                    break;
                iNumLen++;
            }
            if (iNumLen != 0)
                iRetVal = int.Parse(strNumAndUnit.Substring(0, iNumLen));

            return iRetVal;
        }

        /// <summary>
        /// Splits strIn at the first occurrence of strParseAt. The part before goes to
        /// strParsedOut, and strIn keeps what follows after skipping one character, which matches a
        /// one-character separator. Example: "12B Elm" gives "12B" and "Elm". With no separator it
        /// returns false and changes neither string.
        /// </summary>
        private bool _ParseString(ref string strIn, string strParseAt, ref string strParsedOut)
        {
            int iRetVal = strIn.IndexOf(strParseAt);
            if (iRetVal < 0)
                return false;

            strParsedOut = strIn.Substring(0, iRetVal);
            strIn = strIn.Substring(iRetVal + 1);

            return true;
        }



        /// <summary>
        /// Builds a weekday list for one customer, site and service from the first character of
        /// each RM02 route number it appears on. Example: routes 1005, 3010 and 1020 give "Mon Wed
        /// ". Each day is added once, in the order first seen. Unlike the SQL bands, only the
        /// leading digit counts, and numbers starting with other characters add nothing.
        /// </summary>
        private string _GetSchedule(string strCust, string strSite, string strServ)
        {
            // Every returned RM02_NUMB must give non-empty text, because its first character is
            // read.
            DataView dvRoutes = dbCompany.GetDataView("SELECT RM02_NUMB FROM rm02 WHERE rm02_cust='" + _SqlQuote(strCust) + "' and rm02_site='" + _SqlQuote(strSite) + "' and rm02_serv='" + _SqlQuote(strServ) + "'", "RESULTS");
            if (dvRoutes.Count > 0)
            {
                string strDAYSOFWEEK = "";
                foreach (DataRow d in dvRoutes.Table.Rows)
                {
                    // The IndexOf checks keep a day from being added twice when the service sits
                    // on several routes with the same leading digit.
                    if (d["rm02_numb"].ToString()[0] == '1')
                    {
                        if (strDAYSOFWEEK.IndexOf("Mon") < 0)
                            strDAYSOFWEEK += "Mon ";
                    }
                    else if (d["rm02_numb"].ToString()[0] == '2')
                    {
                        if (strDAYSOFWEEK.IndexOf("Tue") < 0)
                            strDAYSOFWEEK += "Tue ";

                    }
                    else if (d["rm02_numb"].ToString()[0] == '3')
                    {
                        if (strDAYSOFWEEK.IndexOf("Wed") < 0)
                            strDAYSOFWEEK += "Wed ";
                    }
                    else if (d["rm02_numb"].ToString()[0] == '4')
                    {
                        if (strDAYSOFWEEK.IndexOf("Thu") < 0)
                            strDAYSOFWEEK += "Thu ";
                    }
                    else if (d["rm02_numb"].ToString()[0] == '5')
                    {
                        if (strDAYSOFWEEK.IndexOf("Fri") < 0)
                            strDAYSOFWEEK += "Fri ";
                    }
                    else if (d["rm02_numb"].ToString()[0] == '6')
                    {
                        if (strDAYSOFWEEK.IndexOf("Sat") < 0)
                            strDAYSOFWEEK += "Sat ";
                    }
                    else if (d["rm02_numb"].ToString()[0] == '7')
                    {
                        if (strDAYSOFWEEK.IndexOf("Sun") < 0)
                            strDAYSOFWEEK += "Sun ";
                    }
                }
                return strDAYSOFWEEK;
            }
            // No RM02 rows for the service give an empty string.
            return "";
        }
    }
}
