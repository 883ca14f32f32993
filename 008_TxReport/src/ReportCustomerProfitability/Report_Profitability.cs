/*
 * Builds a customer profitability report by gathering filter settings in the constructor and doing
 * all data work in CustomizeReport. CustomizeReport sets the report's display parameters, then
 * builds one large SQL batch. That batch joins service-call rows and rate rows with cost,
 * disposal, time and fuel subqueries, then sums the results per stop. buildWhere adds the filters
 * for customer, service type and salesperson, using GetListofCustomers and QuoteList as helpers. A
 * second small query adds an activity-code lookup table, and the filled DataSet replaces the
 * report's default one.
 */
using System;
using System.Linq;
using System.Data;
using System.Globalization;

using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportCustomerProfitability
{
    /// <summary>
    /// Stores every filter in private fields, because the base report calls CustomizeReport later
    /// with no arguments.
    /// </summary>
    public class Report_Profitability : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Only the date part reaches SQL, since both dates are formatted as yyyyMMdd and any time
        /// of day is dropped.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        /// <summary>
        /// The From/To pair is applied as an inclusive audit_cust range, and only when _bCustRange
        /// is set.
        /// </summary>
        private int _nCustomerFrom;
        private int _nCustomerTo;
        /// <summary>
        /// A value of 0 means no salesperson filter and also allows the cm05_type ordering; any
        /// other value filters rows on cm04_srep or cm03_srep.
        /// </summary>
        private int _nSalesNum;

        /// <summary>
        /// Passed straight through as the ReportType parameter; it does not change the SQL.
        /// </summary>
        private int _nReportType;

        private string _sWeightUnits;
        /// <summary>
        /// Shown as a parameter, and also searched for the text "(Sorted)" when deciding whether to
        /// add an ORDER BY.
        /// </summary>
        private string _sSalesDesc;
        /// <summary>
        /// A parenthesized, comma-separated list of service types; an empty string means no
        /// cm05_type filter.
        /// </summary>
        private string _sArray;
        /// <summary>
        /// Takes effect only together with _nSalesNum == 0 and the "(Sorted)" marker in
        /// _sSalesDesc.
        /// </summary>
        private bool _bSortByServiceType;
        /// <summary>
        /// Only chooses the ServiceDescription text; the SQL filter depends on _sArray alone.
        /// </summary>
        private bool _bAllServices;

        /// <summary>
        /// Only passed on as the "MaxProfit/Lift" report parameter.
        /// </summary>
        private decimal _maxProfitLiftToReport;

        /// <summary>
        /// Read row by row by GetListofCustomers when _bCustRange is false; its CUST and SITE
        /// columns are used.
        /// </summary>
        DataView _dvCustomers;
        /// <summary>
        /// True selects the numeric From/To range; false builds an explicit OR list from
        /// _dvCustomers.
        /// </summary>
        bool _bCustRange;
        /// <summary>
        /// Only stores state; no database access happens until CustomizeReport runs.
        /// </summary>
        public Report_Profitability(DateTime startDate, DateTime endDate, 
            int nCustomerFrom, int nCustomerTo, string sWeightUnits, int nSalesNum, string sSalesDesc, 
            string sArray, bool bSortByServiceType, decimal maxProfitLiftToReport,int nReportType, bool bAllServices
            ,bool bCustRange, DataView dvCustomers)
        {

            // The report object, the typed dataset and the .rpt file name must match, because the
            // parameter names set later have to exist in that report.
            this.CrystalReport = new CrystalReport_Profitability();
            this.ReportDataSet = new Dataset_Profitability();
            this.ReportFileName = "CrystalReport_Profitability.rpt";
            this.bDefaultReport = CustReport.bDefault_ReportCustomerProfitability;

            //orientation report
            this.TopMargin = 500;
            // Landscape layout with a 500 top margin, to fit the wide set of columns.
            this.ReportOrientation = TxReportOrientation.Landscape;

            this._startDate = startDate;
            this._endDate = endDate;

            this._nCustomerFrom = nCustomerFrom;
            this._nCustomerTo = nCustomerTo;
            this._nSalesNum = nSalesNum;

            this._nReportType=nReportType;

            this._sWeightUnits = sWeightUnits;
            this._sSalesDesc = sSalesDesc;
            this._sArray=sArray;
            this._bSortByServiceType=bSortByServiceType;
            this._maxProfitLiftToReport = maxProfitLiftToReport;
            this._bAllServices=bAllServices;
            this._dvCustomers = dvCustomers;
            this._bCustRange = bCustRange;
        }

        /// <summary>
        /// Sets the parameters first and then runs the queries. It fills table "audit" from the
        /// main batch and table "cm12" from the lookup batch, both in one DataSet, and returns true
        /// whenever no exception is thrown.
        /// </summary>
        public override bool CustomizeReport()
        {
            // The company name is trimmed before it is shown in the report header parameter.
            TxCompany cmp = new TxCompany(true);

            string sCompanyName = cmp.Name.Trim();
            string sLoginUser = MelveZo.User.strUserId;

            int nReportType=_nReportType;

            TxUOM uom=new TxUOM(_sWeightUnits);
            // The TxUOM is cast to TxCode to read its Description, which is shown as the weight
            // unit label rather than the raw code.
            string sWeightUomDesc=((TxCode)uom).Description;

            decimal maxProfitLiftToReport=_maxProfitLiftToReport;

            //set parameter values
            this.SetDiscreteParameterValue("CompanyName", sCompanyName);
            this.SetDiscreteParameterValue("LoginUser", sLoginUser);
            this.SetDiscreteParameterValue("ReportType",nReportType);
            this.SetDiscreteParameterValue("startDate", this._startDate);
            this.SetDiscreteParameterValue("endDate", this._endDate);
            this.SetDiscreteParameterValue("WeightUomDesc", sWeightUomDesc);
            this.SetDiscreteParameterValue("MaxProfit/Lift", maxProfitLiftToReport);
            this.SetDiscreteParameterValue("SalesDescription",_sSalesDesc);
            // The ternary yields the same bool as the field itself.
            this.SetDiscreteParameterValue("SortByServType", _bSortByServiceType?true:false );

            string sDescTypes="";
            
            // When all services are selected, the list in _sArray is not shown even if it is
            // non-empty.
            if(_bAllServices)
            {
                sDescTypes="All Services Selected";
            }
            else
            {
                // Strips parentheses and single quotes for display, e.g. "('A','B')" becomes
                // "Selected Services :A,B".
                sDescTypes="Selected Services :"+_sArray.Replace("(","").Replace(")","").Replace("'","");
            }
            
            this.SetDiscreteParameterValue("ServiceDescription", sDescTypes);
            // The invariant culture keeps the yyyyMMdd digits the same on any client locale, so
            // SQL Server reads the string as an unambiguous date.
            string sqlQuery="declare @startDate datetime set @startDate='"+this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+"'\n\t\t\t\tdeclare @endDate datetime set @endDate='"+this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+"'\n";

            // Single quotes are doubled and a null unit becomes an empty string; because @duom is
            // varchar(2), SQL Server keeps only the first two characters.
            sqlQuery+="declare @duom varchar(2) set @duom ='"+(_sWeightUnits ?? "").Replace("'","''")+"'\n";
			
            // The inner "audit" set unions sm01 rows in range with cm19 rate rows; the rate rows
            // have a null date, route and sequence and come from dm05b periods overlapping the
            // range with no zero-quantity sm01 row. audit_lm02_damt adds a share of non-billable
            // cost unless cm05_size is 0 or a '*' weight row exists: totalDCostNB 100, size 4,
            // factor 1, totalsize 20, audit_qty 2, cm12_fact 1 gives 100*4/20*2 = 40.
            // AUDIT_LM02_DQTY splits TOTALNBDISPOSAL the same way.
            sqlQuery+=@"select cm03_srep, sum(audit_lm02_damt) as audit_lm02_damt, audit_lm02_duom, audit_disptick, audit_lm02_dste, audit_tickctr, sum(audit_lm02_dqty) as audit_lm02_dqty,
lm02nbcount,  haulcost, cd04_desc, cd07_desc, trukcost, drivcost, helpcost, rm05_tim1, rm05_tim2, rm05_odm1,
rm05_odm2, sm01FactoryQnty, cd05_desc, cm12_desc, audit_actualdispqty, audit_actualdispdamt, audit_actualdispduom,
isnull(audit_lm02_bamt,0.00) as audit_lm02_bamt, audit_weeklylifts, cm05_cust, cm05_site, cm05_serv, cm05_type, cm05_qty, audit_date,
audit_rout, audit_sequ, audit_cust, audit_site, audit_serv, audit_qty, audit_actv, audit_wonu, audit_rm03tdis, audit_rm03tfin,
audit_sm01amnt, audit_callid, lm02count, audit_AdjLiftRate, cm04_name, cm04_add2, CM04_CITY, CM04_STAT, averagetime,  
 routelifts, audit_TotalLifts, FuelCost, isnull(productive,0.00) AS productive, isnull(total,0.00) as total, isnull(productivecalltime,0.00) as productivecalltime, cm05_size  from 
(
select distinct 
	cm03.cm03_srep,
	case when CM05_SIZE = 0.00 or isnull(NBWEIGHT,0)>0 then
	CAST(isnull(totalDCost,0.00) AS DECIMAL(18,4)) 
	else
	(CAST(isnull(totalDCost,0.00) AS DECIMAL(18,4)) + ((isnull(totalDCostNB,0.00)) *
	(cm05_size * ISNULL(lm06.LM06_FACT,1))/case when isnull(totalsize, 0) = 0 then cm05_size else totalsize end * (case when audit_qty is null or audit_qty = 0 then 1 else audit_qty * cm12_fact end))) 
	end as audit_lm02_damt,
	@duom as audit_lm02_duom,
    CASE WHEN LM02NBCOUNT IS NULL THEN case when lm02count is null then ''  else audit_disptick end ELSE AUDIT_DISPTICK END AS AUDIT_DISPTICK,
    CASE WHEN LM02NBCOUNT IS NULL THEN case when lm02count is null then ''  else lm02Cost.lm02_dste end ELSE NBCost.LM02_DSTE END AS audit_LM02_DSTE, 
    CASE WHEN LM02NBCOUNT IS NULL THEN case when lm02count is null then 0   else ISNULL(ticketcount,0) end ELSE CASE WHEN isnull(NBWEIGHT,0)=0 THEN ISNULL(TICKETCOUNT,0.00) + LM02NBCOUNT ELSE ISNULL(TICKETCOUNT,0.00) END END AS audit_TickCtr,
	totaldisposal, totalnbdisposal, totalsize,
    case when CM05_SIZE = 0.00 or isnull(NBWEIGHT,0)>0 then
	CAST(isnull(totaldisposal,0) AS DECIMAL(18,4))
	else
    (CAST(isnull(totaldisposal,0) AS DECIMAL(18,4)) + (isnull(TOTALNBDISPOSAL,0)) * 
    ((cm05_size * ISNULL(lm06.LM06_FACT,1))/case when isnull(totalsize, 0) = 0 then cm05_size else totalsize end * (case when audit_qty is null or audit_qty = 0 then 1 else audit_qty * cm12_fact end))) 
    end as AUDIT_LM02_DQTY,
    LM02NBCount,
     (( isnull(dbo.fn_GetCost('EC01',rm05_driv,rm05.rm05_date),0)  + isnull(dbo.fn_GetCost('EC01',rm05_help,rm05.rm05_date),0) + isnull(dbo.fn_GetCost('TC01',rm05_truk,rm05.rm05_date),0)) ) as haulcost,    
     isnull(cd04_desc, '') as cd04_desc, case when not(site_cd07.CD07_CODE is null) then site_cd07.CD07_DESC else cust_cd07.CD07_DESC end as cd07_desc,
     isnull(dbo.fn_GetCost('TC01',rm05_truk,rm05.rm05_date),0)  as trukcost, isnull(dbo.fn_GetCost('EC01',rm05_driv,rm05.rm05_date),0)  as drivcost, isnull(dbo.fn_GetCost('EC01',rm05_help,rm05.rm05_date),0)  as helpcost, rm05_tim1, rm05_tim2, 
               isnull(rm05_odm1, 0) as rm05_odm1, isnull(rm05_odm2, 0) as rm05_odm2, (audit_qty*cm12_fact) as sm01FactoryQnty, cd05_desc,
               cm12_desc, 
               0.00 as audit_ActualDispQty, 
               0.00 as audit_ActualDispDamt, 
               '' as audit_ActualDispDuom,
               audit_LM02_BAMT,   
               isnull(rm02A.qtysum, 0.00) as audit_WeeklyLifts,
               isnull(rm02A.qtysum, 0.00)*52 as audit_TotalLifts, cm04_name, cm05.*, audit.*, lm02.LM02Count,                   

( 
   isnull(audit_pchg,0.00)
 + isnull(audit_sm01amnt,0.00)
 + isnull(case when mt02.MT02_AMNT is null then 0.00 else mt02.MT02_AMNT END,0.00)
 + isnull(case when serviceLifts = 0 then 0 else (mt02p.mt02_amnt * ((audit_qty * cm12_fact) / serviceLifts)) end,0.00))
 as audit_AdjLiftRate,
              case when cm04_anum is null then isnull(cm04_add2, '') + ', ' + isnull(cm04_city, '') + ' ' + isnull(cm04_stat, '')
                else (cast(cast(CM04_ANUM as nvarchar(10)) + ' ' + isnull(CM04_SPFX, '') + ' ' + 
             isnull(CM04_ROAD, '') + ' ' + isnull(CM04_NESW, '') + ' ' + isnull(cast(CM04_UNIT as nvarchar(10)),'') as
              nvarchar(40))) + ', ' + isnull(cm04_city, '') + ' ' + isnull(cm04_stat, '') 
              end as cm04_add2, cm04_city, cm04_stat, productive, total,

((isnull(callrangerm05.rangecalltime,0)/(case when rangeqty is null or rangeqty = 0 then 1 else rangeqty end) * audit_qty) 
    + isnull(callrm05.calltime,0.00)) 

as productivecalltime,
             
case when total is null or total = 0 then
	case when isnull(rangeqty,0)=0 then	
		isnull(callrm05.calltime,0.00) 	
	else
		(isnull(callrangerm05.rangecalltime,0)/(case when rangeqty is null or rangeqty = 0 then 1 else rangeqty end) * audit_qty)  
	end
 else
	case when isnull(rangeqty,0)=0 then
		isnull(callrm05.calltime,0.00) 	
	else
		case when isnull(routeLifts,0.00)=0.00 then
			0.00
		else
			(isnull(callrangerm05.rangecalltime,0)/(case when rangeqty is null or rangeqty = 0 then 1 else rangeqty end) * audit_qty) + ((total-productive)/isnull(routeLifts,1) * audit_qty) 
		end
	end
end
as averagetime, routeLifts,
case when rm05.rm05_seq1 = rm05.rm05_seq2 then FuelCost/(case when rm05Qty is null or rm05Qty = 0 then 1 else rm05Qty end)  else isnull(FuelCost,0.00)/(case when rangeqty is null or rangeqty = 0 then 1 else rangeqty end) end as FuelCost
from (
       select sm01_date as audit_date, sm01_rout as audit_rout,sm01_sequ as audit_sequ, sm01_cust as audit_cust,
              sm01_site as audit_site,sm01_serv as audit_serv,sm01_qty  as audit_qty, sm01_actv as audit_actv,
              sm01_wonu as audit_wonu,null as audit_rm03tdis,null as audit_rm03tfin,sm01_amnt as audit_sm01amnt,
		sm01_idte as audit_sm01idte,sm01_callid as audit_callid, null as dm05b_amnt, sm01_pchg as audit_pchg
       from sm01
       where SM01_DATE between @startDate and @endDate
      
     union all
       
      select null as audit_date, null as audit_rout,null as audit_sequ, cm19_cust as audit_cust,
              cm19_site as audit_site,cm19_serv as audit_serv,0.00  as audit_qty, '' as audit_actv,
              null as audit_wonu,null as audit_rm03tdis,null as audit_rm03tfin,0.00 as audit_sm01amnt,
		null as audit_sm01idte,null as audit_callid, 
		round(CASE WHEN DM05B_QTY < 0 THEN -CM19_RATE ELSE CM19_RATE END * [dbo].[fn_CalculatePeriodGL](@startDate, @endDate, CM19_UNIT, @endDate ),2) as dm05b_amnt,
              null as audit_pchg
       from (select dm05b_arateid, sum(dm05b_qty) as dm05b_qty, sum(dm05b_amnt) as dm05b_amnt from dm05b 	where(@startDate >= DM05B_BILLF and @startDate <= DM05B_BILLT) or       
            (@endDate >= DM05B_BILLF and @endDate <= DM05B_BILLT)  or       
            (@startDate < DM05B_BILLF and @endDate > DM05B_BILLT) group by dm05b_arateid) dm05b 
       left outer join cm19 on DM05B_ARATEID = CM19_ID 
       left outer join ( select  sm01_cust as audit_cust, sm01_site as audit_site,sm01_serv as audit_serv,isnull(sm01_qty,0) as audit_qty			  
						 from sm01						
						 where SM01_DATE  between @startDate and @endDate and SM01_QTY=0 
						 group by sm01_cust, sm01_site, sm01_serv, sm01_qty) sm01 
	on CM19_CUST = sm01.audit_cust and CM19_SITE = sm01.audit_site and CM19_SERV = sm01.audit_serv
	where sm01.audit_cust is null and CM19_UNIT not in ('S', 'V')       
      
) as audit

left outer join (select count(*) as callCount, sum(sm01_qty * cm12_fact) as routeLifts, sm01_date, sm01_rout from sm01
left outer join cm12 on cm12_code = sm01_actv group by sm01_date,sm01_rout)call_count on audit.audit_date = call_count.sm01_date and audit.audit_rout=call_count.sm01_rout
left outer join (select count(*) as serviceCount, sum(sm01_qty * cm12_fact) as serviceLifts, sm01_cust,sm01_site,sm01_serv from sm01 
left outer join cm12 on cm12_code = sm01_actv where sm01_date >= @startDate and sm01_date <= @enddate group by sm01_cust,sm01_site,sm01_serv)service_count on 
audit.audit_cust=service_count.sm01_cust and audit.audit_site=service_count.sm01_site and audit_serv=service_count.sm01_serv
left outer join cm03 on cm03_cust=audit_cust
left outer join cd07 as cust_cd07 on cm03_srep=cust_cd07.cd07_code
left outer join cm04 on cm04_cust=audit_cust and cm04_site=audit_site
left outer join cd07 as site_cd07 on cm04_srep=site_cd07.cd07_code
left outer join cm05 on cm05_cust=audit_cust and cm05_site=audit_site and cm05_serv=audit_serv
left outer join rm02 on rm02_numb=audit_rout and rm02_sequ=audit_sequ

left outer join (select sum(rm02_qty) as qtysum, rm02_cust, rm02_site, rm02_serv from rm02 group by rm02_cust, rm02_site, rm02_serv) as rm02A on rm02A.rm02_cust=audit_cust and 
rm02A.rm02_site=audit_site and rm02A.rm02_serv=audit_serv
left outer join cm12 on cm12_code=audit_actv
left outer join cd05 on cd05_code=cm05_type
left outer join cd04 on cm05_uom=cd04_code
left outer join rm01 on rm01_numb=audit_rout
left outer join cd14 on cd14_code = rm01_type       
LEFT OUTER JOIN lm06 ON LM06_UOM1 = CM05_UOM AND LM06_UOM2 = CD14_VOLUOM         
           
left outer join (select count(*) as completedCalls, sum(sm01_qty) as completedLifts, rm05_help, rm05_driv, rm05_truk, rm05_seq1, rm05_seq2, rm05_rout, rm05_date, rm05_tim1, 
				 rm05_tim2, rm05_odm1, rm05_odm2, round((cast(datediff(mi,rm05_tim1, rm05_tim2) as decimal)) / 60.00 / cast(count(sm01_sequ) as decimal), 2) as averagetime, 
						isnull(rm05_fuel,0.00) * dbo.fn_GetFuelRate(rm05_date, rm05_truk, RM05_FUOM) as fuelCOST
                 from (select * from rm05 where rm05_date >= @startdate and rm05_date <= @enddate)rm05 
                 left outer join sm01 on rm05_date = sm01_date and rm05_rout = sm01_rout
                 
                 group by rm05_help, rm05_driv, rm05_truk, rm05_date, rm05_rout, rm05_seq1, rm05_seq2,
                 rm05_tim1, rm05_tim2, rm05_odm1, rm05_odm2,rm05_fuom,rm05_fuel)rm05 
				 on 
                 rm05_date = audit_date and rm05_rout = audit_rout and audit_sequ >= rm05_seq1 and audit_sequ <= rm05_seq2
                 
left outer join (select rm05_date, rm05_rout, rm05_seq1 as sequ, round((cast(datediff(mi,rm05_tim1, rm05_tim2) as decimal)) / 60.00/ cast(1 as decimal), 2) - round((SUM(isnulL(datediff(mi,rm07_stime,rm07_etime),0.00)))/60.00/ cast(1 as decimal), 2)  as calltime
from rm05 
LEFT OUTER JOIN (	SELECT RM07_RDTE,RM07_ROUT, rm07_stime,rm07_etime 
						from RM07
						left outer join cd22 on CD22_CODE=RM07_REASON
						where CD22_NONPROD=1
						group by RM07_RDTE,RM07_ROUT,RM07_STIME,RM07_ETIME)RM07 ON RM07_RDTE = RM05_DATE AND RM07_ROUT=RM05_ROUT and RM07_STIME >= RM05_TIM1 and RM07_ETIME <= RM05_TIM2
where rm05_date >= @startdate and rm05_date <= @enddate and RM05_SEQ1 = RM05_SEQ2
group by rm05_help, rm05_driv, rm05_truk, rm05_date, rm05_rout, rm05_seq1, rm05_seq2, rm05_tim1, rm05_tim2, rm05_odm1, rm05_odm2)callrm05 
				 on 
                 callrm05.rm05_date = audit_date and callrm05.rm05_rout = audit_rout and audit_sequ = callrm05.sequ 
  /*               
 left outer join(select rm05_date, rm05_rout, rm05_seq1, rm05_seq2, sum(rm05_fuel*fc01_rate) as FuelCOST 
								from (
								select isnull(fc01_rate,0) / isnull(dbo.fn_ConvertUOM(1.00, fc01_uom, x.rm05_fuom),1.00) as fc01_rate,x.fc01_uom, x.rm05_date,x.rm05_rout,x.rm05_seq1,x.rm05_seq2, x.rm05_fuel
                from(
					select fc01.*, rm05_fuel,rm05_fuom,rm05_date,rm05_rout,rm05_seq1, rm05_seq2, rowNum = row_number() over (partition by rm05_date,rm05_rout, rm05_seq1,rm05_seq2 order by fc01_date desc)
					from rm05  
					left outer join tr01 on RM05_TRUK = TR01_NUMB
					left outer join fc01 on fc01_date <= rm05_date and tr01.tr01_ftype = fc01_type
					)x
					where x.rowNum = 1
								
								)A 
								
							where rm05_date >= @startdate and rm05_date <= @enddate
                    group by rm05_date, rm05_rout, rm05_seq1, rm05_seq2
					)rm05Fuel on rm05Fuel.rm05_date = audit_date and rm05Fuel.rm05_rout = audit_rout and audit_sequ >= rm05Fuel.rm05_seq1 and audit_sequ <= rm05Fuel.rm05_seq2 
*/
left outer join (   select sum(sm01_qty) as rangeqty,rm05_date, rm05_rout, rm05_seq1, rm05_seq2,rangecalltime - ISNULL(elapsedDowntime,0.00) as rangecalltime
                    from
                    (
                          select rm05_date,rm05_rout,rm05_seq1,rm05_seq2,round((cast(datediff(mi,rm05_tim1, rm05_tim2) as decimal)) / 60.00 / cast(1 as decimal), 2) as rangecalltime,
	                       round( sum(DATEDIFF(mi,rm07_stime,rm07_etime)) / 60.00 / cast(1 as decimal), 2) as elapsedDowntime
                        from rm05
                        LEFT OUTER JOIN (	SELECT RM07_RDTE,RM07_ROUT, rm07_stime,rm07_etime 
						from RM07
						left outer join cd22 on CD22_CODE=RM07_REASON
						where CD22_NONPROD=1
						group by RM07_RDTE,RM07_ROUT,RM07_STIME,RM07_ETIME)RM07 ON RM07_RDTE = RM05_DATE AND RM07_ROUT=RM05_ROUT and RM07_STIME >= RM05_TIM1 and RM07_ETIME <= RM05_TIM2
                        where rm05_date >= @startdate and rm05_date <= @enddate and RM05_SEQ1 != RM05_SEQ2
                        group by rm05_help, rm05_driv, rm05_truk, rm05_date, rm05_rout, rm05_seq1, rm05_seq2, rm05_tim1, rm05_tim2, rm05_odm1, rm05_odm2
                    )x
                    left outer join sm01 on rm05_date = sm01_date and rm05_rout = sm01_rout
                    where sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2
                    group by rm05_date, rm05_rout, rm05_seq1, rm05_seq2,rangecalltime,elapsedDowntime)callrangerm05 
				 on 
                 callrangerm05.rm05_date = audit_date and callrangerm05.rm05_rout = audit_rout and audit_sequ >= callrangerm05.rm05_seq1 and audit_sequ <= callrangerm05.rm05_seq2
               
left outer join (select sum(sm01_qty) as rm05Qty, rm05_seq1, rm05_seq2, rm05_rout, rm05_date from rm05 
				inner join sm01 on rm05_date = sm01_date and rm05_rout = sm01_rout and sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2
                 where rm05_date >= @startdate and rm05_date <= @enddate 
                 group by rm05_date, rm05_rout, rm05_seq1, rm05_seq2)rm05q 
				 on rm05q.rm05_date = audit_date and rm05q.rm05_rout = audit_rout and rm05q.rm05_seq1 <= audit_sequ and rm05q.rm05_seq2 >= audit_sequ

left outer join tr01 on tr01_numb=rm05_truk

-- Billable Disposal
left outer join (select count(*) as LM02Count, lm02_cust, lm02_site, lm02_serv, lm02_rout, lm02_rdate, lm02_seq1 as seq1, lm02_seq2 as seq2, sum(lm02_bamt) as audit_lm02_bamt from lm02 
				 where lm02_rdate >= @startDate and lm02_rdate <= @endDate and LM02_SEQ1 = LM02_SEQ2
				 group by lm02_rout, lm02_rdate, lm02_cust, lm02_site, lm02_serv, lm02_SEQ1, lm02_SEQ2) lm02 
				 on lm02_rdate = audit_date and lm02_rout=audit_rout and lm02_cust=audit_cust and lm02_site=audit_site and lm02_serv=audit_serv and seq1 = audit_sequ

--Customer Weights (returns 1 as nbweight)
left outer join(SELECT 
1 AS NBWEIGHT, lm02_cust, lm02_site, lm02_serv, lm02_rout, lm02_rdate, lm02_seq1 as seq1, lm02_seq2 as seq2 from lm02 
				 where lm02_rdate >= @startDate and lm02_rdate <=  @endDate and LM02_SEQ1 = LM02_SEQ2 and LEFT(LTRIM(LM02_NUMB),1)='*'
				 group by LM02_NUMB, lm02_rout, lm02_rdate, lm02_cust, lm02_site, lm02_serv, lm02_SEQ1, lm02_SEQ2)nbweight
on nbweight.lm02_rdate = audit_date and nbweight.lm02_rout=audit_rout and nbweight.lm02_cust=audit_cust and nbweight.lm02_site=audit_site and nbweight.lm02_serv=audit_serv and nbweight.seq1 = audit_sequ


-- Non Billable Disposal
left outer join ( 
				select count(*) as LM02NBCount, lm02_rdate, lm02_rout, sm01_sequ
				from sm01
				inner join lm02  on lm02_rdate = sm01_date and lm02_rout = sm01_rout and SM01_SEQU between lm02_seq1 and lm02_seq2
				where lm02_rdate >= @startDate and lm02_rdate <= @endDate and lm02_seq1!=LM02_SEQ2
				group by lm02_rout,lm02_rdate, SM01_SEQU
				)NBLm02 on nblm02.lm02_rdate=audit_date and nblm02.lm02_rout=audit_rout and audit_sequ=NBLm02.SM01_SEQU		
				
--Miscellaneous linked to Route
left outer join (SELECT MT02_DATE, MT02_ROUT, MT02_SEQU, SUM(ISNULL(MT02_AMNT,0.00)) AS MT02_AMNT FROM MT02 
				 WHERE mt02_date >= @startDate and mt02_date <= @endDate and mt02_rout is not null
				 GROUP BY MT02_DATE, MT02_ROUT, MT02_SEQU) MT02 
				 ON MT02_DATE=audit_date and MT02_ROUT=audit_rout and MT02_SEQU=audit_sequ

--Miscellaneous not linked to Route
LEFT OUTER JOIN (select mt02_CUST, MT02_SITE, MT02_SERV, SUM(isnull(mt02_amnt,0.00)) as mt02_amnt
				from mt02
				where mt02_date >= @startDate and mt02_date <= @enddate and mt02_rout is null and mt02_refr not like '~~%'
				GROUP BY MT02_CUST, MT02_SITE, MT02_SERV) MT02p 
				ON MT02P.MT02_CUST = AUDIT_CUST and mt02p.mt02_site=audit_site and mt02p.mt02_serv=audit_serv
				
-- Total Productive Time from Rm05
left outer join (select isnull(sum(datediff(n, rm05_tim1,rm05_tim2)),0)/60.00 as productive,rm05_date,rm05_rout from rm05 
					group by rm05_date,rm05_rout)rm05p 
					on rm05p.rm05_date=audit_date and rm05p.rm05_rout=audit_rout

-- Total Clock Times from Rm17
left outer join (select isnull(sum(datediff(n, rm17_clockin,rm17_clockout)),0)/60.00 as total, rm17_date,rm17_rout, rm17_driver from rm17 
				 group by rm17_date,rm17_rout, rm17_driver)rm17t 
				 on rm17t.rm17_rout=audit_rout and rm17t.rm17_date = audit_date  and rm17t.RM17_DRIVER=RM05_DRIV

-- Total Lift Qty
left outer join (select isnull(sum(isnull( cm05_size * sm01_qty,0.00)),0.00) as totalLiftQty, sm01_rout,sm01_date
					from sm01 
					left outer join cm05 on cm05_cust=sm01_cust and cm05_site=sm01_site and cm05_serv=sm01_serv
					group by sm01_rout,sm01_date
				)wgt 
				on wgt.sm01_rout=audit_rout and wgt.sm01_date=audit_date
              
--Disposal Cost
left outer join (select max(lm02_dste) as lm02_dste, sum(lm02_damt) as totalDCost, sum(wt) AS TICKETCOUNT, 
					 SUM(DBO.FN_CONVERTUOM_FACTREQ(LM02_DQTY,LM02_DUOM,@DUOM)) AS TOTALDISPOSAL, 
					 lm02_rout,lm02_rdate,lm02_seq1,lm02_seq2 
                 from (select *, case when cd04_type = 1 then 1 else 0 end as wt from lm02 
left outer join cd04 on cd04_code = lm02_duom
where lm02_rdate >= @startDate and lm02_rdate <= @endDate and LM02_SEQ1=LM02_SEQ2   )lm02                
                 group by lm02_rout,lm02_rdate,lm02_seq1,lm02_seq2
				 )lm02Cost 
				on lm02Cost.lm02_rdate = audit_date and lm02Cost.lm02_rout=audit_rout and lm02Cost.lm02_seq1 = audit_sequ and lm02Cost.lm02_seq2 = audit_sequ

--Non Billable				
 left outer join(
   select
      max(lm02_dste) as lm02_dste, 
      sum(lm02_damt) as totalDCostNB,
      SUM(DBO.FN_CONVERTUOM_FACTREQ(LM02_DQTY,LM02_DUOM,@DUOM)) AS TOTALNBDISPOSAL, 
      lm02.lm02_rout,lm02.lm02_rdate,lm02.LM02_SEQ1 , lm02.lm02_seq2, size.totalsize
      from lm02
      left outer join cd04 on cd04_code = lm02_duom 
      inner join (SELECT SUM(TOTALSIZE) AS TOTALSIZE, 
            lm02_rout, 
	       lm02_rdate, 
	       LM02_SEQ1, 
	       lm02_seq2
	       FROM(
                SELECT SM01_QTY * cm05_size * ISNULL(lm06.LM06_FACT,1) * CM12_FACT as totalsize,
	               lm02_rout, 
	               lm02_rdate, 
	               LM02_SEQ1, 
	               lm02_seq2,
	               SM01_SEQU 
                FROM SM01

            INNER JOIN (select lm02_rout,lm02_rdate,lm02_seq1 , Lm02_seq2
			from lm02
			where lm02_rdate >= @startDate and lm02_rdate <= @endDate and LM02_SEQ1!=LM02_SEQ2
			group by lm02_rout,lm02_rdate, LM02_SEQ1, LM02_SEQ2
			)NBTICK
ON SM01_ROUT = LM02_ROUT AND SM01_DATE = LM02_RDATE and SM01_SEQU >=LM02_SEQ1 AND SM01_SEQU <= lm02_seq2 

left outer join cm05 on cm05_cust =SM01_CUST and cm05_site = SM01_SITE and cm05_serv= SM01_SERV

LEFT OUTER JOIN rm01 ON RM01_NUMB = LM02_ROUT
LEFT OUTER JOIN cd14 on CD14_CODE = RM01_TYPE
LEFT OUTER JOIN lm06 ON LM06_UOM1 = CM05_UOM AND LM06_UOM2 = CD14_VOLUOM
LEFT OUTER JOIN cm12 ON CM12_CODE = SM01_ACTV

group by lm02_rout, lm02_rdate, LM02_SEQ1, lm02_seq2, SM01_SEQU, SM01_QTY, CM05_SIZE, LM06_FACT, CM12_FACT
)NBTICKETS group by lm02_rout, lm02_rdate, LM02_SEQ1, lm02_seq2)size on size.lm02_rout=lm02.lm02_rout and size.lm02_rdate=lm02.LM02_RDATE and size.lm02_seq1 = lm02.LM02_SEQ1 and size.lm02_seq2=lm02.lm02_seq2 and cd04_type = 1
 
      where lm02.lm02_rdate >= @startDate and lm02.lm02_rdate <= @endDate and lm02.LM02_SEQ1!=lm02.LM02_SEQ2 
      group by lm02.lm02_rout,lm02.lm02_rdate,lm02.lm02_seq1,lm02.lm02_seq2,size.totalsize
 
 )NBCost
 on NBCost.lm02_rdate = audit_date and NBCost.lm02_rout=audit_rout and NBCost.lm02_seq1 <= audit_sequ and NBCost.lm02_seq2 >= audit_sequ   

--Audit Disposal Tickets    
outer apply (select TOP 1 LM02_DSTE + ' - ' + LM02_NUMB AS AUDIT_DISPTICK, lm02_rout,lm02_rdate,lm02_seq1,lm02_seq2 
					from lm02
					where lm02_rdate >= @startDate and lm02_rdate <= @endDate                   
					and lm02_rdate = audit_date and lm02_rout=audit_rout and lm02_seq1 <= audit_sequ and lm02_seq2 >= audit_sequ
					ORDER BY LM02_SEQ2 DESC, LM02_rDATE DESC
				 )LM02disptick

left outer join cd03 on cd03_code = cm05_ecod ";
            // Rate rows from the cm19 branch have a null audit_date and pass here; sm01 rows must
            // fall inside the date range.
            sqlQuery += " where (audit_date is null or (audit_date >= @startDate and audit_date <= @endDate)) ";
            // buildWhere returns either an empty string or clauses that each begin with " and", so
            // it can be appended directly after the WHERE above.
            sqlQuery += this.buildWhere();
            // Drops rows whose lift quantity, ticket count, disposal quantity, adjusted rate,
            // billable amount and disposal cost are all zero or null. The outer GROUP BY then sums
            // audit_lm02_damt and audit_lm02_dqty over rows that are equal in every other column,
            // which merges rows duplicated by the DISTINCT inner select.
            sqlQuery += @" )Audit
where not (isnull(sm01FactoryQnty,0.0) = 0.0 
    and isnull(audit_TickCtr, 0) = 0 
    and isnull(AUDIT_LM02_DQTY, 0.0) = 0.0 
    and isnull(audit_AdjLiftRate, 0.0) = 0.0 
    and isnull(audit_lm02_bamt, 0.0) = 0.0 
    and isnull(audit_lm02_damt, 0.0) = 0.0 )
group by cm03_srep, audit_lm02_duom, audit_disptick, audit_lm02_dste, audit_tickctr, 
lm02nbcount, haulcost, cd04_desc, cd07_desc, trukcost, drivcost, helpcost, rm05_tim1, rm05_tim2, rm05_odm1,
rm05_odm2, sm01FactoryQnty, cd05_desc, cm12_desc, audit_actualdispqty, audit_actualdispdamt, audit_actualdispduom,
audit_lm02_bamt, audit_weeklylifts, cm05_cust, cm05_site, cm05_serv, cm05_type, cm05_size, cm05_qty, audit_date,
audit_rout, audit_sequ, audit_cust, audit_site, audit_serv, audit_qty, audit_actv, audit_wonu, audit_rm03tdis, audit_rm03tfin,
audit_sm01amnt, audit_callid, lm02count, audit_AdjLiftRate, cm04_name, cm04_add2, CM04_CITY, CM04_STAT, averagetime,  
routelifts, audit_TotalLifts, FuelCost, productive, total, productivecalltime, cm05_size";
            // The ordering applies only when sorting by service type is on, no salesperson is
            // chosen, and "(Sorted)" appears after the first character of the sales description.
            if(this._bSortByServiceType && this._nSalesNum==0 && this._sSalesDesc.IndexOf("(Sorted)")>0)
            {
                sqlQuery+=" order by cm05_type ";
            }


            // The table name "audit" has to match the name the typed report expects, because the
            // table is looked up by that name on the next line.
            DataSet ds = dbCompany.GetDataSet(sqlQuery, "audit");
            DataTable dt = ds.Tables["audit"];

            // Declares the date variables again, because this second query runs as its own batch
            // and cannot see the variables from the first one.
            sqlQuery="declare @startDate datetime set @startDate='"+this._startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+"' declare @endDate datetime set @endDate='"+this._endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)+"' ";

            // Lists each activity code used in the range; the left join keeps codes that have no
            // cm12 row, with a null description.
            sqlQuery+=" select cm12_code, cm12_desc from (select distinct sm01_actv from sm01 where sm01_date >= @startDate and sm01_date <= @endDate )sm01 left join cm12 on cm12_code = sm01_actv";
            // Adds the lookup into the same DataSet, so one object holds both tables.
            dbCompany.GetTableIntoDataSet(ref ds, "cm12", sqlQuery);


            // Replaces the empty dataset created in the constructor, so the report binds to the
            // query results.
            this.ReportDataSet = ds;
            return true;
        }
        /// <summary>
        /// Builds the filter in a fixed order: customer first, then service types, then
        /// salesperson. The result starts with " and" or " AND", or is empty when no filter
        /// applies.
        /// </summary>
        private string buildWhere()
        {
           string sListOfCust="";
           if(_bCustRange && sListOfCust.Length==0)
           {

               // For example, From 100 and To 200 give " and audit_cust>=100 and audit_cust<=200",
               // with both ends inclusive.
               sListOfCust+=" and audit_cust>="+this._nCustomerFrom+" and audit_cust<="+this._nCustomerTo;
           }
           else //The list of customers need to be determined
           { 		
               // Returns an empty string when no usable customer rows exist, which leaves
               // customers unfiltered.
               sListOfCust+=this.GetListofCustomers();
           }

           if(this._sArray.Length>0)
           {
               // QuoteList rebuilds the list so that every item is a quoted SQL string literal,
               // whether or not the caller quoted it.
               sListOfCust+=" and cm05_type in "+QuoteList(this._sArray);

           }	
    
           // The site's own salesperson takes priority; cm03_srep is checked only when the site
           // has none. The null tests are needed because cm04 is outer-joined.
           if(this._nSalesNum!=0)
           {
           //Check for Null also due to the outer join of audit
                sListOfCust+=" and ( (cm04.cm04_srep is not null and cm04_srep = "+this._nSalesNum+") or ( cm04.cm04_srep is null and cm03.cm03_srep="+this._nSalesNum+") )";
                
           }
           
            return sListOfCust;
        }
        /// <summary>
        /// Strips one outer pair of parentheses and splits on commas that are outside single
        /// quotes. Inside quotes, a doubled quote means one literal quote. Each item is trimmed and
        /// then re-quoted. For example, "('A', 'B''C',D)" becomes "('A','B''C','D')".
        /// </summary>
        private static string QuoteList(string sList)
        {
            string sInner = sList.Trim();
            // Both the opening and the closing parenthesis must be present; if only one is, it
            // stays part of the text.
            if (sInner.StartsWith("(") && sInner.EndsWith(")"))
                sInner = sInner.Substring(1, sInner.Length - 2);
            var items = new System.Collections.Generic.List<string>();
            var sb = new System.Text.StringBuilder();
            bool bQuoted = false;
            for (int i = 0; i < sInner.Length; i++)
            {
                char c = sInner[i];
                // A quote either toggles the quoted state or, when doubled inside a quoted item,
                // adds one literal quote and skips the second.
                if (c == '\'')
                {
                    // The i + 1 bound check keeps a quote at the very end from reading past the
                    // string.
                    if (bQuoted && i + 1 < sInner.Length && sInner[i + 1] == '\'') { sb.Append('\''); i++; }
                    else bQuoted = !bQuoted;
                }
                else if (c == ',' && !bQuoted) { items.Add(sb.ToString().Trim()); sb.Clear(); }
                else sb.Append(c);
            }
            // The last item is added even when empty, so an empty list or a trailing comma
            // produces an '' item.
            items.Add(sb.ToString().Trim());
            // Quotes are doubled again for output, which turns the literal B'C back into 'B''C'.
            return "(" + string.Join(",", items.Select(s => "'" + s.Replace("'", "''") + "'")) + ")";
        }
        /// <summary>
        /// Builds an OR of customer conditions from _dvCustomers, or optionally customer-and-site
        /// conditions. Rows whose CUST is empty or "0" are skipped.
        /// </summary>
        private string GetListofCustomers()
        {
            string filterCust = "";
            string sCust = "", sSite = "";
            string sBuildWhere = "";

            for (int x = 0; x < this._dvCustomers.Count; x++)
            {
                sCust = this._dvCustomers[x]["CUST"].ToString();
                if (sCust.Length > 0 && !sCust.Equals("0"))
                {
                    // Parses with the current culture and prints with the invariant culture, so
                    // "1,234" under en-US becomes "1234" in the SQL text.
                    sCust = decimal.Parse(sCust, NumberStyles.Number, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                    sSite = this._dvCustomers[x]["SITE"].ToString();
                    // SITE is normalized the same way, but only when it is non-empty and not "0".
                    if (sSite.Length > 0 && !sSite.Equals("0"))
                        sSite = decimal.Parse(sSite, NumberStyles.Number, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                    // Adds the site condition only when the user's software-type setting matches
                    // the compared value and a site is given; otherwise only the customer is
                    // matched.
                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT && sSite.Length > 0 && !sSite.Equals("0"))
                        filterCust += " (CM03_CUST = " + sCust + " and CM04_SITE = " + sSite + ") OR";
                    else
                        filterCust += " (CM03_CUST = " + sCust + ") OR";
                }
            }
            // Removes the final "OR": " (CM03_CUST = 5) OR (CM03_CUST = 7) OR" becomes " AND (
            // (CM03_CUST = 5) OR (CM03_CUST = 7) )".
            if (filterCust.Length > 1)
            {
                sBuildWhere = " AND (" + filterCust.Substring(0, filterCust.Length - 2) + ")";
            }
            else
                sBuildWhere = filterCust;

            // When the filter is non-empty, rows with no cm03 match are excluded, because
            // CM03_CUST is null for them.
            return sBuildWhere;
        }
    }
}
