/*
 * Fills the service snapshot dialog's grids with disposal tickets, activities, customer issues,
 * and activity and material rates. Each loader builds a SQL string filtered on the shared
 * _customer, _site and _service fields, binds the DataView returned by _m_dbCompany.GetDataView,
 * then sizes columns and grid height. A checkbox beside each section chooses between a short
 * default view and a wider one: the default is the newest five rows or only the current rates, and
 * the wider one is the last twelve months or the full rate history. Each CheckedChanged handler
 * simply reruns its loader. The activities query adds a DisposalTicket flag that CellFormatting
 * turns into an icon, and the add buttons send a schedule command and then reload the rates.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalreRa.MDIChildFormBase;
using TxInterface;
using TxObjects;
using MelveZo;

namespace JalreRa.Service.Snapshot
{
    public partial class dlgServiceSnapshot : TxUIBaseForm
    {
        /// <summary>
        /// Binds the disposal ticket grid and shows the average adjusted weight of the rows it
        /// loaded. The average therefore covers only the rows on screen: at most five tickets when
        /// the checkbox is clear, or every ticket from the last twelve months when it is set.
        /// </summary>
        private void LoadDisposalTickets()
        {

            // A blank company weight unit falls back to "KG". The unit is used both to pick the
            // conversion row in LM06 and as the suffix of the average weight label.
            var weightUnit = string.IsNullOrWhiteSpace(_txCompany.StandardWeightUnit) ? "KG" : _txCompany.StandardWeightUnit;

            // Ticket rows join RM03 or SM01 on date, route and first sequence only when LM02_SEQ2
            // is null or equals LM02_SEQ1, and WORKORDER prefers the RM03 work order.
            // AdjustedWeight multiplies LM02_DQTY by the LM06 factor that converts LM02_DUOM into
            // weightUnit; a missing factor counts as 1 and a null quantity as 0. Doubling single
            // quotes keeps the unit valid inside its SQL literal. Sorting by date and then ID,
            // both descending, makes TOP 5 pick the newest tickets.
            string sqlTrans =
                $@"
                SELECT { (chkDisposalTickets.Checked ? "" : " TOP 5 ") }
                    CASE WHEN rm03.RM03_WONU IS NULL
					    THEN sm01.SM01_WONU
					    ELSE rm03.RM03_WONU
					    END as WORKORDER,
                    LM01_NAME as 'Facility',	                
                    LM02_NUMB as 'Ticket Number',
	                LM02_DATE as 'Date',
	                LM04_DESC as 'Material',
	                ISNULL(CAST(LM02_DQTY AS NVARCHAR(18)) + ' ' + LM02_DUOM,'0.00') AS DISPOSAL, 
                    ISNULL(CAST(LM02_BQTY AS NVARCHAR(18)) + ' ' + LM02_BUOM,'0.00') as BILLING,
                    case when ISNULL(LM02_BAMT,0) = 0 
                        then '$0.00' 
                        else '$' + convert(varchar,convert(decimal(18,2), LM02_BAMT)) 
                    end as Amount,
	                CONVERT(varchar(10),LM02_IDTE,1) + ' ' + DM01_INVC AS IDTE, 
                    LM02_DSTE,
                    LM02_ID,
                    ISNULL(LM02_DQTY * ISNULL(LM06_FACT,1),0) as AdjustedWeight
                FROM
	                lm02
                    left join rm03 on RM03_DATE = LM02_DATE and RM03_ROUT = LM02_ROUT and RM03_SEQU = LM02_SEQ1 and (LM02_SEQ2 is null or LM02_SEQ2 = LM02_SEQ1)
                    left join sm01 on SM01_DATE = LM02_DATE and SM01_ROUT = LM02_ROUT and SM01_SEQU = LM02_SEQ1 and (LM02_SEQ2 is null or LM02_SEQ2 = LM02_SEQ1)	                
                    LEFT OUTER JOIN DM05L ON DM05L_DTID = LM02_ID AND DM05L_RTYPE = 'C' 
                    LEFT OUTER JOIN DM01 ON DM05L_LINK = DM01_ID 
                    LEFT JOIN lm01 ON lm01_dste = LM02_DSTE
	                LEFT JOIN lm04 ON lm04_code = LM02_MATL
                    LEFT JOIN LM06 ON LM06_UOM1 = LM02_DUOM and LM06_UOM2 = '{weightUnit.Replace("'", "''")}'
                WHERE
                    LM02_CUST = {_customer} AND LM02_SITE = {_site} AND LM02_SERV = {_service}
                    {(chkDisposalTickets.Checked ? " AND LM02_DATE >= '" + DateTime.Now.AddMonths(-12).ToShortDateString() + "' " : "")}
                order by 
	                LM02_DATE desc,
                    LM02_ID desc"
            ;
            // The DataSource is cast back to DataView below, so GetDataView's result is relied on
            // being a DataView.
            dgvDisposalTickets.DataSource = _m_dbCompany.GetDataView(sqlTrans, "DisposalTicketList");

            dgvDisposalTickets.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvDisposalTickets.AllowUserToResizeColumns = true;

            // The average is the sum of AdjustedWeight divided by the row count, and an empty view
            // gives 0 instead of dividing by zero. For example, ticket weights of 50 and 200 give
            // 250 / 2 = 125.
            decimal averageWeight = ((DataView)dgvDisposalTickets.DataSource).Count > 0 ? 
                                        ((DataView)dgvDisposalTickets.DataSource).Cast<DataRowView>().Sum(row => (decimal)(row["AdjustedWeight"])) / ((DataView)dgvDisposalTickets.DataSource).Count : 0;

            // The unit follows the number with no space, so 125 in KG shows as "125KG". The format
            // keeps up to three decimals and drops trailing zeros.
            lblAverageWeightValue.Text = averageWeight.ToString("0.###") + weightUnit;

            // The expanded grid grows with its rows, at row height times count plus 1, clamped
            // between 108 and 324 pixels. With 22-pixel rows, 0 rows give 1 and clamp up to 108,
            // 10 rows give 221, and 20 rows give 441 and clamp down to 324. The collapsed view
            // always uses 108.
            if (chkDisposalTickets.Checked)
                dgvDisposalTickets.Height = Math.Max(Math.Min(dgvDisposalTickets.RowTemplate.Height * ((DataView)dgvDisposalTickets.DataSource).Count + 1, 324), 108);
            else
                dgvDisposalTickets.Height = 108;
        }

        public void LoadIssues()
        {
            return;
        }
        
        /// <summary>
        /// Binds the activity grid with one list drawn from three sources: SM01 calls, RM03 calls
        /// and RM03u unassigned calls. Each row is flagged with whether a disposal ticket exists
        /// for its route and date.
        /// </summary>
        private void LoadActivities()
        {
            string sqlAll = $@"SELECT { (chkActivities.Checked ? "" : " TOP 5 ") } *, CAST(CASE WHEN LM02_ROUT IS NULL THEN 0 ELSE 1 END as bit) as DisposalTicket FROM
                (
	                SELECT DISTINCT 'Completed' AS [callstatus],*,
	                DAY = case when FIRSTDAY = 1 then 'Monday' when FIRSTDAY = 2 then 'Tuesday' when FIRSTDAY = 3 then 'Wednesday' when FIRSTDAY = 4 then 'Thursday' when FIRSTDAY = 5 then 'Friday' when FIRSTDAY = 6 then 'Saturday' when FIRSTDAY = 7 then 'Sunday' else '' end,
	                SEQUENCE = case when rm18_date is null then convert(varchar,SEQU) else 'Unsequenced' end, SEQU as CALLNUMB 
	                from (
		                SELECT sm01.SM01_ROUT AS CALL_ROUTE, sm01.SM01_DATE AS CALL_DATE, SM01_SITE AS SITE, SM01_SERV AS SERVICE, 
		                CAST(CM05_SIZE AS VARCHAR(8))+' '+ CM05_UOM AS SIZE, CD05_DESC AS TYPE, CONVERT(varchar(10),SM01_DATE,1) AS DATE, 
		                LEFT(STR(SM01_ROUT,4),1) AS FIRSTDAY, RIGHT(STR(SM01_ROUT),3)+' - '+RM01_DESC AS ROUTE, SM01_SEQU AS SEQU,
		                CM12_DESC AS ACTIVITY, SM01_QTY AS QUANTITY, SM01_WONU AS WO, CONVERT(varchar(10),SM01_TIME,1) AS DATEC,
		                CONVERT(varchar(10),SM01_IDTE,1) AS DATEI, SM01_REFN AS REFERENCE, CAST(SM01_AMNT as varchar(10)) AS AMOUNT, 
		                WEEKCODE_DESC, CONVERT(char(50) ,SM01_CDTE,0) AS RM05_TIM2,SM01_ROUT AS ROUTENUM, SM01_CALLID AS CALLID, RM18_DATE,
		                0 AS STATUS, CASE ltrim(RM04_LNAM) + ', ' + rtrim(ltrim(RM04_FNAM)) WHEN ', ' then '' else ltrim(RM04_LNAM) + ', ' + rtrim(ltrim(RM04_FNAM)) END as DRIVER,
		                SM01_LOGID as LogID, I.NumberOfIssues, I.OpenedIssues, I.IssuesWithImage, dbo.fn_GetContainersInService(SM01_LOGID) as ContainersInService,1 AS ROUTED, 
                        CONVERT(varchar(10),dm01_date,1)  + ' ' + dm01_invc as invoice
		                FROM SM01
		                LEFT OUTER JOIN RM01 ON RM01_NUMB=SM01_ROUT 
                        LEFT OUTER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV
		                LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE
		                LEFT OUTER JOIN RM05 ON SM01_SEQU>=RM05_SEQ1 AND SM01_SEQU<=RM05_SEQ2 AND RM05_DATE=SM01_DATE AND RM05_ROUT=SM01_ROUT
		                LEFT OUTER JOIN RM04 ON RM04_NUMB = RM05_DRIV
                        LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE 
		                LEFT OUTER JOIN CM12 ON CM12_CODE = SM01_ACTV 
		                LEFT OUTER JOIN RM18 on RM18_LINK = SM01_CALLID
		                left outer join dm05a on SM01_ROUT = dm05a_rout and SM01_SEQU = dm05a_sequ and SM01_DATE = dm05a_tdte and dm05a_rtype='c'
		                left outer join dm01 on dm05a_link = dm01_id
		                LEFT OUTER JOIN (SELECT SC01_SCHEDULEDCALL, count(*) as NumberOfIssues, sum(OPENED) as OpenedIssues, sum(HASIMAGE) as IssuesWithImage
			                from (SELECT SC01_SCHEDULEDCALL, case when SC01_DCLO is null then 1 else 0 end as OPENED, case when SC01P_CALL is not null then 1 else 0 end as HASIMAGE 
					                FROM SC01 
					                LEFT OUTER JOIN (select distinct SC01P_CALL from SC01P)P on SC01_CALL = SC01P_CALL
					                )II
		                group by SC01_SCHEDULEDCALL
		                )I ON SM01_LOGID = SC01_SCHEDULEDCALL 
			            WHERE SM01_CUST={_customer} AND SM01_SITE={_site} AND SM01_SERV={_service} 
	               ) temp 
				                
	                UNION ALL

	                SELECT CASE WHEN DATEF IS NULL THEN 'Scheduled' else 'Finished' END as [callstatus], *,
	                DAY = case when FIRSTDAY = 1 then 'Monday' when FIRSTDAY = 2 then 'Tuesday' 
	                when FIRSTDAY = 3 then 'Wednesday' when FIRSTDAY = 4 then 'Thursday' when FIRSTDAY = 5 then 'Friday' 
	                when FIRSTDAY = 6 then 'Saturday' when FIRSTDAY = 7 then 'Sunday' else '' end,
	                SEQUENCE = case when SEQU is null then null when rm18_date is null then convert( varchar ,SEQU ) 
	                else 'Unsequenced' end, SEQU  as CALLNUMB
	                from ( 
	                (
		                SELECT rm03.RM03_ROUT AS CALL_ROUTE, rm03.RM03_DATE AS CALL_DATE, RM03_SITE AS SITE, RM03_SERV AS SERVICE, CAST(CM05_SIZE AS VARCHAR(8))+' '+ CM05_UOM AS SIZE, 
		                CD05_DESC AS TYPE, CONVERT( varchar(10), RM03_DATE, 1 ) AS DATE, LEFT(STR(RM03_ROUT,4),1) AS FIRSTDAY, RIGHT(STR(RM03_ROUT),3)+' - '+RM01_DESC AS ROUTE,
		                RM03_SEQU AS SEQU,CM12_DESC AS ACTIVITY, RM03_QTY AS QUANTITY, RM03_WONU AS WO, CONVERT(varchar(10),RM03_TDIS,1) AS DATED,
		                --CONVERT(varchar(10),RM03_TFIN,1) AS DATEF, RM03_REFN AS REFERENCE, RM03_DATA AS DATA, WEEKCODE_DESC, '' AS RM05_TIM2, RM03_ROUT AS ROUTENUM, RM03_CALLID AS CALLID, RM18_DATE,
                        RM03_TFIN AS DATEF, RM03_REFN AS REFERENCE, null as AMOUNT, WEEKCODE_DESC, '' AS RM05_TIM2, RM03_ROUT AS ROUTENUM, RM03_CALLID AS CALLID, RM18_DATE,
		                TR03_STAT AS STATUS, CASE ltrim(RM04_LNAM) + ', ' + rtrim(ltrim(RM04_FNAM)) WHEN ', ' then '' else ltrim(RM04_LNAM) + ', ' + rtrim(ltrim(RM04_FNAM)) END as DRIVER,
                        RM03_LOGID as LogID, I.NumberOfIssues, I.OpenedIssues, I.IssuesWithImage, dbo.fn_GetContainersInService(RM03_LOGID) as ContainersInService,RM09_ROUT AS ROUTED, null as invoice
		                FROM RM03 
		                LEFT OUTER JOIN RM01 ON RM01_NUMB = RM03_ROUT 
                        LEFT OUTER JOIN RM09 ON RM09_ROUT = RM03_ROUT AND RM09_DATE = RM03_DATE 

                        LEFT OUTER JOIN TR03 ON RM03_ROUT = TR03_NUMB AND RM03_DATE = TR03_DATE
		                LEFT OUTER JOIN RM04 ON RM04_NUMB = TR03_DRIV
                        LEFT OUTER JOIN CM05 ON CM05_CUST = RM03_CUST AND CM05_SITE = RM03_SITE AND CM05_SERV = RM03_SERV		
		                LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE
		                LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE LEFT OUTER JOIN CM12 ON CM12_CODE = RM03_ACTV 
		                LEFT OUTER JOIN RM18 on RM18_LINK = RM03_CALLID 
                        LEFT OUTER JOIN (SELECT SC01_SCHEDULEDCALL, count(*) as NumberOfIssues, sum(OPENED) as OpenedIssues, sum(HASIMAGE) as IssuesWithImage
			                from (SELECT SC01_SCHEDULEDCALL, case when SC01_DCLO is null then 1 else 0 end as OPENED, case when SC01P_CALL is not null then 1 else 0 end as HASIMAGE 
					                FROM SC01 
					                LEFT OUTER JOIN (select distinct SC01P_CALL from SC01P)P on SC01_CALL = SC01P_CALL
					                )II
		                group by SC01_SCHEDULEDCALL
		                )I ON RM03_LOGID = SC01_SCHEDULEDCALL
                        WHERE RM03_CUST={_customer} AND RM03_SITE={_site} AND RM03_SERV={_service}
		                AND ( RM03_QTY < 0 OR CEILING( RM03_SEQU ) != RM03_SEQU OR RM09_ROUT IS NOT NULL )
			                
		                ) UNION ALL (
			                
		                SELECT null AS CALL_ROUTE, rm03u.RM03U_DATE AS CALL_DATE, RM03u_SITE AS SITE, RM03u_SERV AS SERVICE, CAST(CM05_SIZE AS VARCHAR(8))+' '+ CM05_UOM AS SIZE, 
		                CD05_DESC AS TYPE, CONVERT(varchar(10),RM03u_DATE,1) AS DATE, null AS FIRSTDAY, 'Unassigned' AS ROUTE,
		                null AS RM03_SEQU,CM12_DESC AS ACTIVITY, RM03u_QTY AS QUANTITY, RM03u_WONU AS WO, null AS DATED,
		                null AS DATEF, RM03u_REFN AS REFERENCE, NULL AS AMOUNT, WEEKCODE_DESC, '' AS RM05_TIM2, 0 AS ROUTENUM, RM03U_ID AS CALLID, null as RM18_DATE,
		                0 AS STATUS, '' AS DRIVER, RM03u_LOGID as LogID, I.NumberOfIssues, I.OpenedIssues, I.IssuesWithImage, dbo.fn_GetContainersInService(RM03u_LOGID) as ContainersInService,NULL AS ROUTED, null as invoice
		                FROM RM03u
		                LEFT OUTER JOIN CM05 ON CM05_CUST = RM03u_CUST AND CM05_SITE = RM03u_SITE AND CM05_SERV = RM03u_SERV 
		                LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE
		                LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE LEFT OUTER JOIN CM12 ON CM12_CODE = RM03u_ACTV 
                        LEFT OUTER JOIN (SELECT SC01_SCHEDULEDCALL, count(*) as NumberOfIssues, sum(OPENED) as OpenedIssues, sum(HASIMAGE) as IssuesWithImage
			                from (SELECT SC01_SCHEDULEDCALL, case when SC01_DCLO is null then 1 else 0 end as OPENED, case when SC01P_CALL is not null then 1 else 0 end as HASIMAGE 
					                FROM SC01 
					                LEFT OUTER JOIN (select distinct SC01P_CALL from SC01P)P on SC01_CALL = SC01P_CALL
					                )II
		                group by SC01_SCHEDULEDCALL
		                )I ON RM03u_LOGID = SC01_SCHEDULEDCALL 
                        WHERE RM03U_CUST={_customer} AND RM03U_SITE={_site} AND RM03U_SERV={_service} )
			                
	                ) temp
                ) recentActivities
				LEFT JOIN 
				(
					select LM02_ROUT, LM02_RDATE from lm02
					where lm02_cust = {_customer} and LM02_SITE = {_site} and LM02_SERV = {_service}
					group by LM02_ROUT, LM02_RDATE
				) tickets on LM02_ROUT = recentActivities.CALL_ROUTE and LM02_RDATE = recentActivities.CALL_DATE
                {(chkActivities.Checked ? " WHERE CALL_DATE >= '" + DateTime.Now.AddMonths(-12).ToShortDateString()   + "' " : "")}
                ORDER BY CALL_DATE DESC";

            // The CellFormatting handler reads DisposalTicket from this DataView by row index, so
            // the grid must stay bound to it unsorted and unfiltered by other code.
            dgvActivities.DataSource = _m_dbCompany.GetDataView(sqlAll, "Activities");
            dgvActivities.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvActivities.AllowUserToResizeColumns = true;

            // Same height rule as the disposal ticket grid: clamped between 108 and 324 pixels
            // when expanded, and 108 when collapsed.
            if (chkActivities.Checked)
                dgvActivities.Height = Math.Max(Math.Min(dgvActivities.RowTemplate.Height * ((DataView)dgvActivities.DataSource).Count + 1, 324), 108);
            else
                dgvActivities.Height = 108;
        }

        /// <summary>
        /// Binds the customer issue grid for this service. Open issues always appear whatever their
        /// age.
        /// </summary>
        private void LoadCustomerIssues()
        {
            // Rank numbers the issues newest first by SC01_DREC. The filter keeps ranks 1 to 5,
            // every row with a null SC01_DCLO, and, when the checkbox is set, every issue received
            // in the last twelve months. With the checkbox clear, an old closed issue ranked 6 or
            // lower is hidden.
            var sql =
                $@"select * FROM
                (
                    SELECT ROW_NUMBER() OVER (ORDER BY SC01_DREC desc) as Rank,
                SC01.*, CM04_NAME AS SITE, CD19_DESC AS URGENCY, CD18_DESC AS TYPE, CONVERT(varchar(10),SC01_DREC,1) AS DATER, CONVERT(varchar(10),SC01_PDTE,1) AS DATEP 
                FROM 
                    SC01 
                LEFT OUTER JOIN CM04 ON SC01_CUST = CM04_CUST AND SC01_SITE = CM04_SITE 
                LEFT OUTER JOIN CD19 ON CD19_CODE = SC01_URGN 
                LEFT OUTER JOIN CD18 ON CD18_CODE = SC01_TYPE 
                WHERE 
                    SC01_CUST = {_customer} AND SC01_SITE = {_site} AND SC01_SERV = {_service} 
                    ) issues 
                where (RANK < 6 OR SC01_DCLO is null {(chkCustomerIssues.Checked ? " OR SC01_DREC >= '" + DateTime.Today.AddMonths(-12).ToShortDateString() + "'" : "")})
                order by SC01_DREC desc";

            dgvCustomerIssues.DataSource = _m_dbCompany.GetDataView(sql, "Issues");
            dgvCustomerIssues.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvCustomerIssues.AllowUserToResizeColumns = true;
            if (chkCustomerIssues.Checked)
                dgvCustomerIssues.Height = Math.Max(Math.Min(dgvCustomerIssues.RowTemplate.Height * ((DataView)dgvCustomerIssues.DataSource).Count + 1, 324), 108);
            else
                dgvCustomerIssues.Height = 108;
        }

        /// <summary>
        /// Binds both rate grids from one checkbox, which is set for full history and clear for
        /// only the current rates. Because both grids refill together, the add buttons call this
        /// loader once.
        /// </summary>
        private void LoadActivityAndMaterialRates()
        {
            var sql = "";

            if (chkActivityRates.Checked)
            {
                // Full history lists every CM19 row for the service. Rows are kept only when their
                // CM12 activity has CM12_STAGED = 0, and they are ordered by activity and then
                // newest effective date first.
                sql =
                $@"SELECT * FROM cm19
                 left join MELTEREN_DATA.dbo.DEFAULTUNIT on DEFAULTUNIT_CODE = cm19_UNIT
                 LEFT OUTER JOIN cm12       
                 ON CM19.CM19_ACTV = CM12_CODE
                 WHERE CM19_CUST = {_customer} AND CM19_SITE = {_site} AND CM19_SERV = {_service}
                 AND CM12_STAGED = 0
                 ORDER BY CM19_ACTV, CM19_EFFD DESC ";
            }
            else
            {
                // The derived table D finds, for each activity, the latest effective date that is
                // already past. Joining on that date keeps only the current rate, so an activity
                // with two past dates and one future date shows the later past one. Two rows with
                // the same maximum date would both appear. The inner join to CM12 drops activities
                // that are staged or unknown.
                sql =
                $@" SELECT C.*, CM12_DESC, DEFAULTUNIT_DESC
                 FROM cm19 C 
                 left join MELTEREN_DATA.dbo.DEFAULTUNIT on DEFAULTUNIT_CODE = C.cm19_UNIT
                 INNER JOIN ( 
                 SELECT CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, MAX( CM19_EFFD ) AS CM19_EFFD 
                 FROM cm19 
                 WHERE ( 
                 CM19_CUST = {_customer}
                 AND CM19_SITE = {_site}
                 AND CM19_SERV = {_service}
                 AND CM19_EFFD < GETDATE() ) 
                 GROUP BY CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV 
                 ) D 
                 ON ( C.CM19_CUST = D.CM19_CUST AND C.CM19_SITE = D.CM19_SITE AND C.CM19_SERV = D.CM19_SERV 
                 AND C.CM19_ACTV = D.CM19_ACTV  AND C.CM19_EFFD = D.CM19_EFFD  ) 
                 INNER JOIN CM12
                 ON D.CM19_ACTV = CM12_CODE
                 AND CM12_STAGED = 0
                 ORDER BY C.CM19_ACTV, C.CM19_EFFD DESC ";
            }

            dgvActivityRates.DataSource = _m_dbCompany.GetDataView(sql, "ActivityRates");
            dgvActivityRates.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvActivityRates.AllowUserToResizeColumns = true;
            // Unlike the sections with a collapse option, the rate grids always use the clamped
            // 108 to 324 pixel height.
            dgvActivityRates.Height = Math.Max(Math.Min(dgvActivityRates.RowTemplate.Height * ((DataView)dgvActivityRates.DataSource).Count + 1, 324), 108);

            if (chkActivityRates.Checked)
            {
                // A null facility shows '- All Facilities -'. A price type of 'F' shows 'Fixed',
                // and any other value, including null, shows 'Variable'. A null CM09_TYPE shows '-
                // None -', 1 shows 'Maximum', and any other value shows 'Minimum'.
                sql =
                $@" SELECT *,ISNULL(LM01_NAME,'- All Facilities -') as facility, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as PriceType, CASE WHEN CM09_TYPE is null then '- None -' else CASE WHEN CM09_TYPE = 1 then 'Maximum' ELSE 'Minimum' END END as WeightCap FROM cm09 
                 LEFT OUTER JOIN LM04 ON CM09_MATL=LM04_CODE 
                 LEFT OUTER JOIN CD04 on CM09_UOM = CD04_CODE 
                LEFT JOIN LM01 ON LM01_DSTE = CM09_DSTE
                 WHERE CM09_CUST = {_customer}
                 AND CM09_SITE = {_site}
                 AND CM09_SERV = {_service}
                 ORDER BY CM09_MATL, CM09_EFFD DESC ";
            }
            else
            {
                // ROW_NUMBER partitions by material and facility, ordering by effective date and
                // then ID, both descending, over rates already effective. Keeping topResult = 1
                // gives exactly one current rate per material and facility pair, and the higher
                // CM09_ID wins a date tie. The display columns match the full history query so the
                // grid layout stays the same in both modes.
                sql =
                $@"	WITH materialRate
                            AS
                            (
                                SELECT  ROW_NUMBER() OVER (PARTITION BY CM09_MATL,CM09_DSTE ORDER BY CM09_EFFD DESC, CM09_ID desc) as topResult,*
                                FROM    cm09
                                where	  CM09_CUST = {_customer} AND CM09_SITE = {_site} AND CM09_SERV = {_service} AND CM09_EFFD < GETDATE() 
                            )
                            select  *,ISNULL(LM01_NAME,'- All Facilities -') as facility, CASE WHEN CM09_PRICETYPE = 'F' THEN 'Fixed' else 'Variable' end as PriceType, CASE WHEN CM09_TYPE is null then '- None -' else CASE WHEN CM09_TYPE = 1 then 'Maximum' ELSE 'Minimum' END END as WeightCap
                            from	   materialRate 
							LEFT OUTER JOIN LM04 ON CM09_MATL=LM04_CODE
							LEFT OUTER JOIN CD04 on CM09_UOM = CD04_CODE
                            LEFT JOIN LM01 ON LM01_DSTE = CM09_DSTE
                            where   materialRate.topResult = 1
                            ORDER BY CM09_MATL, CM09_EFFD DESC ";
            }

            dgvMaterialRates.DataSource = _m_dbCompany.GetDataView(sql, "Materials");
            dgvMaterialRates.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvMaterialRates.AllowUserToResizeColumns = true;
            dgvMaterialRates.Height = Math.Max(Math.Min(dgvMaterialRates.RowTemplate.Height * ((DataView)dgvMaterialRates.DataSource).Count + 1, 324), 108);

        }

        /// <summary>
        /// Toggling reloads both rate grids in the mode the checkbox now selects.
        /// </summary>
        private void chkActivityRates_CheckedChanged(object sender, EventArgs e)
        {
            LoadActivityAndMaterialRates();
        }

        /// <summary>
        /// Reloads tickets, switching between the newest five and the last twelve months, and
        /// recomputes the average weight label.
        /// </summary>
        private void chkDisposalTickets_CheckedChanged(object sender, EventArgs e)
        {
            LoadDisposalTickets();
        }

        /// <summary>
        /// Reloads activities, switching between the newest five and the last twelve months.
        /// </summary>
        private void chkActivities_CheckedChanged(object sender, EventArgs e)
        {
            LoadActivities();
        }

        /// <summary>
        /// Reloads issues, adding or removing those received in the last twelve months.
        /// </summary>
        private void chkCustomerIssues_CheckedChanged(object sender, EventArgs e)
        {
            LoadCustomerIssues();
        }

        /// <summary>
        /// Replaces the disposal column's cell value with _checkIcon when the row's DisposalTicket
        /// flag from LoadActivities is set, and with _blank otherwise. The column is matched by
        /// comparing the event's ColumnIndex with the column's DisplayIndex.
        /// </summary>
        private void dgvActivities_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == colActivitiesDisposal.DisplayIndex)
            {
                // The cast to bool depends on the query returning DisposalTicket as a non-null
                // bit, which its CAST of a CASE guarantees.
                var disposalLinked = (bool)((DataView)dgvActivities.DataSource)[e.RowIndex]["disposalTicket"];
                if (disposalLinked)
                {
                    e.Value = _checkIcon;
                }
                else
                {
                    e.Value = _blank;
                }
            }
        }

        private void btnAddMaterial_Click(object sender, EventArgs e)
        {
            // A TxService is built from the three keys that filter every query here, so the
            // command targets the service on screen.
            var service = new TxService(_customer, _site, _service);

            // Sends the material schedule command for this service, then reloads the rate grids so
            // they reflect any material rate added.
            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_MATERIAL_SCHEDULE, service);

            LoadActivityAndMaterialRates();
        }

        private void btnAddNewActivity_Click(object sender, EventArgs e)
        {
            // A TxService is built from the same three keys, so the activity schedule command
            // targets the service on screen.
            var service = new TxService(_customer, _site, _service);

            // Sends the activity schedule command, then reloads both rate grids.
            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_ACTIVITY_SCHEDULE, service);

            LoadActivityAndMaterialRates();
        }

        private void dgvActivityRates_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvMaterialRates_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
