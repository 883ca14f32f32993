/*
 * Builds the data for an inventory month-end Crystal report. The constructor only stores the
 * location, vehicle and container selections, the date range and the summary flag. CustomizeReport
 * later turns them into report parameters and two SQL queries. The detail query fills an
 * "Inventory" table with dated stock movements, and the summary query adds a "Summary" table of
 * per-location opening and closing values to the same DataSet. Each selection is a string in which
 * "All" means no filter; otherwise it is expanded into query parameters.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Windows;
using System.Data;
using System.Data.SqlClient;
using TxReport.ReportBase;

namespace TxReport.ReportInventoryMonthEnd
{
    public class Report_InventoryMonthEnd : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Each of the three selection fields holds either "All" or a list that CustomizeReport
        /// passes to _AddListParameters to build an SQL IN list.
        /// </summary>
        private string _Location;
        private string _Vehicle;
        private string _Container;
        private DateTime _dtFrom;
        private DateTime _dtTo;
        private bool _isSummary;

        /// <summary>
        /// Only stores the selection; no query runs until CustomizeReport. The typed DataSet
        /// assigned here is replaced by the DataSet that CustomizeReport builds.
        /// </summary>
        public Report_InventoryMonthEnd(string Location, string Vehicle, string Container, DateTime dtFrom, DateTime dtTo, bool isSummary)
            : base()
        {
            CrystalReport = new CrystalReport_InventoryMonthEnd();
            ReportDataSet = new DataSet_InventoryMonthEnd();

            ReportFileName = "CrystalReport_InventoryMonthEnd.rpt";

            bDefaultReport = CustReport.bdefault_ReportInventoryMonthEnd;
            ReportOrientation = TxReportOrientation.Portrait;
            TopMargin = 500;

            _Location = Location;
            _Vehicle = Vehicle;
            _Container = Container;
            _dtFrom = dtFrom;
            _dtTo = dtTo;
            _isSummary = isSummary;
        }

        /// <summary>
        /// Sets the Crystal parameters, runs both queries and stores the combined DataSet in
        /// ReportDataSet. Every path returns true.
        /// </summary>
        override public bool CustomizeReport()
        {
            SetDiscreteParameterValue("FromDate", _dtFrom);
            SetDiscreteParameterValue("ToDate", _dtTo);
            // ToShortDateString follows the current culture, so the printed range matches the
            // user's date format, while the queries use the raw dates.
            SetDiscreteParameterValue("DateRange", "From " + _dtFrom.ToShortDateString() + " to " + _dtTo.ToShortDateString());

            TxObjects.TxCompany objCompany_Local = new TxObjects.TxCompany(true);
            SetDiscreteParameterValue("Company", objCompany_Local.Name);
            // Stamps the report with the user id and the current local date and time, separated by
            // spaces.
            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("isSummary", _isSummary);

            // Each command has its own parameter collection, so a filter used in both queries has
            // to be added to each command separately.
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdSummary = new SqlCommand();
            string strFilter1 = "";
            string strFilter2 = "";
            string strFilter3 = "";
            string strFilter4 = "";

            // Only the location filter applies to both queries. It is added to cmdSummary as well
            // because strFilter1 is reused in the summary SQL. That depends on the call producing
            // the same parameter names for the same prefix and list.
            if (_Location != "All")
            {
                strFilter1 = " and CD38_CODE in (" + _AddListParameters(cmd, "@loc", _Location) + ") ";
                _AddListParameters(cmdSummary, "@loc", _Location);
            }

            // Unlike the location filter, strFilter2 and strFilter3 go into CASE conditions, not
            // the WHERE clause. Rows for unselected vehicles or containers are therefore kept but
            // relabelled. For example, a repair order whose truck is not in the list and that has
            // no container gets Asset 'Other' and AssetSort 2.
            if (_Vehicle != "All")
            {
                strFilter2 = " and TR01_NUMB in (" + _AddListParameters(cmd, "@truck", _Vehicle) + ") ";
            }

            if (_Container != "All")
            {
                strFilter3 = " and CI01_UNIT in (" + _AddListParameters(cmd, "@cont", _Container) + ") ";
            }

            // Four UNION ALL branches: normal stock movements (types A and R, the only branch with
            // the location filter), direct purchases (type D), non-inventory repair-order usage,
            // and non-inventory stock movements. Movements tied to a repair order are dated by the
            // order's RO01_EDTE rather than PT03_DATE, and are left out while that date is null.
            // Type works as follows: an A row is 'Adjustment'; an R row with quantity -3 is
            // 'Return'; an R row with quantity 5 is 'Purchase' without an OID and 'Receive' with
            // one. The three PT03 self-joins trace a PO number from a receive to its order, and
            // from a return through its receive to the order. The final ORDER BY sorts the whole
            // union: normal rows, then direct purchases, then non-inventory rows, each by
            // location, asset group, asset and date.
            strFilter4 = @" -- Normal Purchase, Receive and Adjustment
                    Select CD38_CODE+'-'+CD38_DESC as LOC,case when RO01_TRUK is not null " + strFilter2 + " then 'Vehicle:'+TR01_DESC else case when RO01_CONT is not null " + strFilter3 + @" then 'Container:'+ CI01_UNIT  else 'Other' end end as Asset,PT03.PT03_DATE as TransDate,PT01_DESC as Part,
                    case when PT03.PT03_TYPE='A' then 'Adjustment' else case when PT03.PT03_QTY<0 then 'Return' else case when PT03.PT03_OID is null then 'Purchase' else 'Receive' end end end as [Type],PT03.PT03_QTY*PT03.PT03_COST as TotalCost, cast(0 as bit) as IsDirect, cast(0 as bit) as IsNonInv, 
                    ltrim(case when RO01_NUMBER is null then '' else 'RO#:'+cast(RO01_NUMBER as varchar) end +
                            case when PT03.PT03_TYPE='R' then
                                case when PT03.PT03_OID is null then  --purchase
                                    '   PO#:' + PT03.PT03_PO
                                else                                  
                                    case when PT03.PT03_QTY>0 then    --receive  
                                       '   PO#:' + PT03_Order1.PT03_PO         
                                    else                              --return  
										case when  PT03_Receive1.PT03_OID is null then    --purchase return
											'   PO#:' +PT03_Receive1.PT03_PO 
										else                                              --receive return  
											'   PO#:' + PT03_Order2.PT03_PO   
										end   
                                    end
                                end
                            else
                                ''                                                          --there is a case 'A' have a OID which is a balance
                            end
                    )as Note,
                    case when RO01_TRUK is not null " + strFilter2 + " then 0 else case when RO01_CONT is not null " + strFilter3 + @"  then 1  else 2 end end as AssetSort,PT03.PT03_QTY,PT03.PT03_COST
                    from PT03
					left outer join PT03 PT03_Order1 on PT03.PT03_TYPE='R' and PT03.PT03_OID is not null and PT03.PT03_QTY>=0 and PT03.PT03_OID=PT03_Order1.PT03_ID   
                    left outer join PT03 PT03_Receive1 on PT03.PT03_TYPE='R' and PT03.PT03_OID is not null and PT03.PT03_QTY<0 and PT03.PT03_OID=PT03_Receive1.PT03_ID   
                    left outer join  PT03 PT03_Order2 on  PT03_Receive1.PT03_OID=PT03_Order2.PT03_ID   
                    left outer join PT01 on PT03.PT03_PARTID= PT01_NUMBER
                    left outer join RO03 on PT03.PT03_ROPARTSID=RO03_ID
                    left outer join RO01 on RO03_ROID=RO01_ID
                    left outer join TR01 on RO01_TRUK= TR01_NUMB
                    left outer join CI01 on CI01_UNIT= RO01_CONT
                    left outer join CD38 on PT03.PT03_LOC=CD38_CODE
                    where PT03.PT03_TYPE in ('A','R') and ((RO03.RO03_ROID is null and PT03.PT03_DATE>=@from and PT03.PT03_DATE<=@to ) or 
                          (RO03.RO03_ROID is not null and RO01.RO01_EDTE is not null and RO01.RO01_EDTE>=@from and RO01.RO01_EDTE<=@to )) " + strFilter1 + @" 

                    Union All

                    --Direct Purchase, it will Link by RO03_PT03ID beteen RO03 and PT03
                    --Normal Direct purchase should have no location in the PT03, some
                    Select '' as LOC,case when RO01_TRUK is not null " + strFilter2 + @" then 'Vehicle:'+TR01_DESC else case when RO01_CONT is not null " + strFilter3 + @" then 'Container:'+ CI01_UNIT  else 'Other' end end as Asset, 
		                    PT03_DATE as TransDate,PT01_DESC as Part,'Direct Purchase' as [Type],PT03_QTY*PT03_COST as TotalCost, cast(1 as bit) as IsDirect, cast(0 as bit) as IsNonInv,
		                    ltrim(case when RO01_NUMBER is null then '' else 'RO#:'+cast(RO01_NUMBER as varchar) end +case when PT03_PO is null then '' else '   PO#:' + PT03_PO end) as Note,
                            case when RO01_TRUK is not null " + strFilter2 + " then 0 else case when RO01_CONT is not null " + strFilter3 + @"  then 1  else 2 end end as AssetSort,PT03_QTY,PT03_COST
                    from PT03
                    left outer join PT01 on PT03_PARTID= PT01_NUMBER
                    left outer join RO03 on RO03_PT03ID=PT03_ID
                    left outer join RO01 on RO03_ROID=RO01_ID
                    left outer join TR01 on RO01_TRUK= TR01_NUMB
                    left outer join CI01 on CI01_UNIT= RO01_CONT
                    left outer join CD38 on PT03_LOC=CD38_CODE
                    where PT03_TYPE in ('D') and PT03_DATE>=@from and PT03_DATE<=@to 

                    Union All
                    --Non_inv should not affected by Location filter
                    --Non_inv created by the repair order
                    Select CD38_CODE+'-'+CD38_DESC as LOC,case when RO01_TRUK is not null " + strFilter2 + " then 'Vehicle:'+TR01_DESC else case when RO01_CONT is not null " + strFilter3 + @" then 'Container:'+ CI01_UNIT  else 'Other' end end as Asset, RO01_SDTE as TransDate,
		                    PT01_DESC as Part, 'Adjustment' as [Type],-1*RO03_TCOST as TotalCost, cast(0 as bit) as IsDirect, cast(1 as bit) as IsNonInv,
		                    'RO#:'+cast(RO01_NUMBER as varchar) as Note,
                            case when RO01_TRUK is not null " + strFilter2 + " then 0 else case when RO01_CONT is not null " + strFilter3 + @"  then 1  else 2 end end as AssetSort,-1*RO03_QTY as PT03_QTY,RO03_UCOST as PT03_COST
                    from RO03 
                    inner join CD38 on RO03_LOC=CD38_CODE and CD38_NONINV=1
                    left outer join PT01 on RO03_PART= PT01_NUMBER
                    left outer join RO01 on RO03_ROID=RO01_ID
                    left outer join TR01 on RO01_TRUK= TR01_NUMB
                    left outer join CI01 on CI01_UNIT= RO01_CONT
                    where RO01_EDTE>=@from and RO01_EDTE<=@to

                    Union All
                    --Non_Inv created by order/receive and purchase
                    Select CD38_CODE+'-'+CD38_DESC as LOC,'Other' as Asset, PT03_DATE as TransDate,PT01_DESC as Part,case when PT03_TYPE='A' then 'Adjustment' else case when PT03_OID is null then 'Purchase' else 'Receive' end end as [Type] ,
		                    PT03_QTY*PT03_COST as TotalCost, cast(0 as bit) as IsDirect, cast(1 as bit) as IsNonInv,'' as Note,2 as AssetSort,PT03_QTY,PT03_COST
                    from PT03
                    inner join CD38 on PT03_LOC=CD38_CODE and CD38_NONINV=1
                    left outer join PT01 on PT03_PARTID= PT01_NUMBER
                    where PT03_TYPE in ('A','R') and PT03_DATE>=@from and PT03_DATE<=@to
                    order by IsNonINV,IsDirect, LOC,AssetSort,Asset,  TransDate";

            // Both date parameters are bound as the date part only, midnight of each day, in the
            // detail query and again in the summary query.
            cmd.CommandText = strFilter4;
            cmd.Parameters.AddWithValue("@from", _dtFrom.Date);
            cmd.Parameters.AddWithValue("@to", _dtTo.Date);
            // The detail rows go into a table named "Inventory". The summary table is added later
            // to this same DataSet.
            DataSet ds1 = _GetDataSet(cmd, "Inventory");

            // Each branch subtracts two running totals: A sums everything up to @to, and B sums
            // everything before @from. MonthEnd is A, MonthBegin is B or 0, and each Total column
            // is the activity within the range. For example, if a location has received 400 in
            // total up to @to and 150 before @from, TotalReceived is 250. The SUM queries in the
            // direct-purchase branch have no GROUP BY, so they always return exactly one row,
            // whose MonthEnd is null when no D rows exist up to @to. UNION ALL takes its column
            // names from the first branch, so the non-inventory branch's TotalUsed column still
            // appears as TotalUsed_RO. The joins on isnull(LOC,'') also pair rows whose location
            // has no CD38 match.
            string strFilter5 = @"-- Normal Purchase, Receive and Adjustment
			        Select A.LOC,cast(0 as bit) as IsDirect, cast(0 as bit) as IsNonInv,A.TotalCost as MonthEnd, isnull(B.TotalCost,0) as MonthBegin,isnull(A.Used_RO,0)-isnull(B.Used_RO,0) as TotalUsed_RO,isnull(A.Used_NotRO,0)-isnull(B.Used_NotRO,0) as TotalUsed_NotRO,isnull(A.Received,0)-isnull(B.Received,0) as TotalReceived 
			        from 
			        (
                        Select CD38_CODE+'-'+CD38_DESC as LOC,sum(PT03_QTY*PT03_COST) as TotalCost,SUM(CASE WHEN PT03_TYPE='A'  and PT03_ROPARTSID is not null THEN PT03_QTY*PT03_COST ELSE 0 END) as Used_RO,SUM(CASE WHEN PT03_TYPE='A'  and PT03_ROPARTSID is null THEN PT03_QTY*PT03_COST ELSE 0 END) as Used_NotRO,SUM(CASE WHEN PT03_TYPE='R' THEN PT03_QTY*PT03_COST ELSE 0 END) as Received 
                        from PT03
                        left outer join RO03 on PT03.PT03_ROPARTSID=RO03_ID
                        left outer join RO01 on RO03_ROID=RO01_ID
                        left outer join CD38 on PT03_LOC=CD38_CODE
                        where PT03_TYPE in ('A','R') and ((RO03_ROID is null and PT03_DATE<=@to) or (RO03_ROID is not null and RO01_EDTE is not null and RO01_EDTE<=@to))" + strFilter1 + @" 
                        group by CD38_CODE,CD38_DESC
			        )A
			        left outer join 
			        (
                        Select CD38_CODE+'-'+CD38_DESC as LOC,sum(PT03_QTY*PT03_COST) as TotalCost,SUM(CASE WHEN PT03_TYPE='A'  and PT03_ROPARTSID is not null THEN PT03_QTY*PT03_COST ELSE 0 END) as Used_RO,SUM(CASE WHEN PT03_TYPE='A'  and PT03_ROPARTSID is null THEN PT03_QTY*PT03_COST ELSE 0 END) as Used_NotRO,SUM(CASE WHEN PT03_TYPE='R' THEN PT03_QTY*PT03_COST ELSE 0 END) as Received
                        from PT03
                        left outer join RO03 on PT03.PT03_ROPARTSID=RO03_ID
                        left outer join RO01 on RO03_ROID=RO01_ID
                        left outer join CD38 on PT03_LOC=CD38_CODE
                        where PT03_TYPE in ('A','R') and ((RO03_ROID is null and PT03_DATE<@from) or (RO03_ROID is not null and RO01_EDTE is not null and RO01_EDTE<@from))" + strFilter1 + @" 
                        group by CD38_CODE,CD38_DESC
			        )B on isnull(A.LOC,'')=isnull(B.LOC,'') 


                    Union ALL

                    --Direct Purchase, it will Link by RO03_PT03ID beteen RO03 and PT03
                    --Normall Direct purchase should have no location in the PT03, some
			        Select A.LOC,cast(1 as bit) as IsDirect, cast(0 as bit) as IsNonInv,A.TotalCost as MonthEnd, isnull(B.TotalCost,0) as MonthBegin,0 as TotalUsed_RO,0 as TotalUsed_NotRO,0 as TotalReceived 
			        from 
			        (
                        Select '' as LOC,sum(PT03_QTY*PT03_COST) as TotalCost 
                        from PT03
                        left outer join CD38 on PT03_LOC=CD38_CODE
                        where PT03_TYPE in ('D') and PT03_DATE<=@to " + @"
			        )A
			        left outer join 
			        (
                        Select '' as LOC,sum(PT03_QTY*PT03_COST) as TotalCost 
                        from PT03
                        left outer join CD38 on PT03_LOC=CD38_CODE
                        where PT03_TYPE in ('D') and PT03_DATE<@from " + @"			
			        )B on isnull(A.LOC,'')=isnull(B.LOC,'') 


                    Union ALL
                    --Non_inv should not affected by Location filter
                    --Non_inv created by the repair order
			        Select A.LOC, cast(0 as bit) as IsDirect, cast(1 as bit) as IsNonInv,A.TotalCost as MonthEnd, isnull(B.TotalCost,0) as MonthBegin,0 as TotalUsed,0 as TotalUsed_NotRO,0 as TotalReceived 
			        from 
			        (
                        select LOC, sum(TotalCost) as TotalCost
                        from 
                        (
                            Select CD38_CODE+'-'+CD38_DESC as LOC,-1*RO03_TCOST as TotalCost
                            from RO03 
                            inner join CD38 on RO03_LOC=CD38_CODE and CD38_NONINV=1
                            left outer join RO01 on RO03_ROID=RO01_ID
                            where RO01_EDTE<=@to and RO03_PT03ID =-1
                            Union ALL
                            --Non_Inv created by order/receive and purchase, No repoair order link to it
                            Select CD38_CODE+'-'+CD38_DESC as LOC, PT03_QTY*PT03_COST as TotalCost
                            from PT03
                            inner join CD38 on PT03_LOC=CD38_CODE and CD38_NONINV=1
                            where PT03_TYPE in ('A','R')  and PT03_DATE<=@to " + @"
                        )C
                        group by LOC
			        )A
			        left outer join 
			        (
                        select LOC, sum(TotalCost) as TotalCost
                        from 
                        (
                            Select CD38_CODE+'-'+CD38_DESC as LOC,-1*RO03_TCOST as TotalCost
                            from RO03 
                            inner join CD38 on RO03_LOC=CD38_CODE and CD38_NONINV=1
                            left outer join RO01 on RO03_ROID=RO01_ID
                            where RO01_EDTE<@from and RO03_PT03ID =-1
                            Union ALL
                            --Non_Inv created by order/receive and purchase, No repoair order link to it
                            Select CD38_CODE+'-'+CD38_DESC as LOC, PT03_QTY*PT03_COST as TotalCost
                            from PT03
                            inner join CD38 on PT03_LOC=CD38_CODE and CD38_NONINV=1
                            where PT03_TYPE in ('A','R')  and PT03_DATE<@from " + @"
                        )C
                        group by LOC
			        )B on isnull(A.LOC,'')=isnull(B.LOC,'')  ";


            cmdSummary.CommandText = strFilter5;
            cmdSummary.Parameters.AddWithValue("@from", _dtFrom.Date);
            cmdSummary.Parameters.AddWithValue("@to", _dtTo.Date);
            // The timeout is in seconds. The summary aggregates the whole history up to @to rather
            // than just the range, so it gets a longer limit than the detail command, which keeps
            // the default.
            cmdSummary.CommandTimeout = 300;
            // The summary rows are added as a "Summary" table in ds1, next to "Inventory", so the
            // report receives one DataSet holding both tables.
            dbCompany.GetTableIntoDataSet(ref ds1, "Summary", cmdSummary);
            // This replaces the typed DataSet assigned in the constructor with the one just
            // filled.
            ReportDataSet = ds1;

            return true;
        }
    }
}
