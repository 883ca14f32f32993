/*
 * Exposes SOAP web methods that read disposal and weigh-ticket data from a company database and
 * return it as DataTables, file bytes or a PDF. Every method except HelloWorld first calls
 * IsAuthorized and returns null when it fails. Most then call InitalizeCompDB with the caller's
 * company code before querying through the inherited db_Company. Queries are built as SQL text:
 * free-text values go through SqlText, and numeric ones through int.Parse or long.Parse, so a
 * non-numeric customer, site or service value throws before any query runs. The image methods
 * merge stored blobs with files read from the server's disk. The report method resolves a ticket
 * to a second database before exporting a PDF.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MelveZo;
using TxReport.ReportPrintTicket;

namespace WSDisposal.WSDisp_Ticket
{
    /// <summary>
    /// Builds on TxWebBase, which supplies IsAuthorized, InitalizeCompDB and the db_Company
    /// connection that the methods here use without declaring them. The SoapHeader attributes bind
    /// an incoming "token" header to a member of that name, which must likewise come from the base
    /// class because it is not declared here.
    /// </summary>
    [WebService(Namespace = "http://www.melteren.example",
    Description = "Web Service that request disposal ticket",
    Name = "WS_DisposalTicket")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_DisposalTicket : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Takes no token header and makes no authorization check. It only appends its argument to
        /// a fixed greeting, so a = "x" returns "Hello World! x".
        /// </summary>
        [WebMethod]
        public string HelloWorld(string a)
        {
            return "Hello World! " + a;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a single-quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. Null is returned unchanged, and concatenating null in
        /// C# adds nothing, so the caller ends up with an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs InitalizeCompDB for sCompCode and then the same GetTickets query as
        /// GetOnboardWeightsDisposalTicket. A failed authorization check yields null, not a SOAP
        /// fault.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Get listing of On-board weights disposal ticket for specified Customer Account, using Authentication Key.
        </summary>
        <param name='sCompCode'>Company Code [2 characters]</param>
        <param name='sFacility'>Facility Code [2 characters]</param>
        <param name='dStartDate'>Start Date [mm/dd/yyyy]</param>
        <param name='dEndDate'>End Date [mm/dd/yyyy]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns listing of Materials for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>lm02_dste</term><description>Disposal Site</description></item>
        <item><term>lm02_date</term><description>Disposal Ticket Date</description></item>
        <item><term>lm04_matl</term><description>Material Code</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>cm05_type</term><description>Service Type</description></item>
        <item><term>cd05_cpctratio</term><description>Service Compaction Ratio</description></item>
        <item><term>cm05_comp</term><description>Service Container Compacted Flag</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>CUST</term><description>Customer Number</description></item>
        <item><term>SITE</term><description>Site Number</description></item>
        <item><term>SERV</term><description>Service Number</description></item>
        <item><term>lm02_duom</term><description>Disposal UOM</description></item>
        <item><term>lm02_dqty</term><description>Disposal QTY</description></item>
        <item><term>sm01_qty</term><description>Lifts</description></item>
        <item><term>cm05_size</term><description>Service Size</description></item>
        <item><term>cd01_code</term><description>Business Code</description></item>
        <item><term>cd01_desc</term><description>Business Description</description></item>
        </list></returns>")]
        public DataTable GetOnboardWeightsDisposalTicketForComp(string sCompCode, string sFacility, string dStartDate, string dEndDate,
                            string sCust, string sSite, string sServ)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // Must run before GetTickets, because GetTickets queries db_Company and takes no
            // company argument of its own.
            InitalizeCompDB(sCompCode);
            DataTable dt = null;
            dt = GetTickets(sFacility, dStartDate, dEndDate, sCust, sSite, sServ);
            return dt;
        }

        /// <summary>
        /// Uses the same filters and columns as the ForComp variant but takes no company code. It
        /// skips InitalizeCompDB, so GetTickets runs against db_Company in whatever state the base
        /// class has left it.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Get listing of On-board weights disposal ticket for specified Customer Account, using Authentication Key.
        </summary>
        <param name='sFacility'>Facility Code [2 characters]</param>
        <param name='dStartDate'>Start Date [mm/dd/yyyy]</param>
        <param name='dEndDate'>End Date [mm/dd/yyyy]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns listing of Materials for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>lm02_dste</term><description>Disposal Site</description></item>
        <item><term>lm02_date</term><description>Disposal Ticket Date</description></item>
        <item><term>lm04_matl</term><description>Material Code</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>cm05_type</term><description>Service Type</description></item>
        <item><term>cd05_cpctratio</term><description>Service Compaction Ratio</description></item>
        <item><term>cm05_comp</term><description>Service Container Compacted Flag</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>lm04_desc</term><description>Material Description</description></item>
        <item><term>CUST</term><description>Customer Number</description></item>
        <item><term>SITE</term><description>Site Number</description></item>
        <item><term>SERV</term><description>Service Number</description></item>
        <item><term>lm02_duom</term><description>Disposal UOM</description></item>
        <item><term>lm02_dqty</term><description>Disposal QTY</description></item>
        <item><term>sm01_qty</term><description>Lifts</description></item>
        <item><term>cm05_size</term><description>Service Size</description></item>
        <item><term>cd01_code</term><description>Business Code</description></item>
        <item><term>cd01_desc</term><description>Business Description</description></item>
        </list></returns>")]
        public DataTable GetOnboardWeightsDisposalTicket(string sFacility, string dStartDate, string dEndDate,
                             string sCust, string sSite, string sServ)
        {

            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            dt = GetTickets(sFacility, dStartDate, dEndDate, sCust, sSite, sServ);
            return dt;
        }
        /// <summary>
        /// Builds one SELECT over LM02 and its joined tables, then appends a WHERE clause piece by
        /// piece from whichever filters are non-empty. The result table is named ONBOARDDISPTICK.
        /// An empty string disables a filter. Every argument is read through .Length, so each one
        /// has to be a non-null string.
        /// </summary>
        private DataTable GetTickets(string sFacility, string dStartDate, string dEndDate,
                             string sCust, string sSite, string sServ)
        {
            // The inner JOINs to LM04, SM01, CM04 and CM05 drop any LM02 row that lacks a match in
            // each of them. cd01 and cd05 are left joins, so a missing code there yields null
            // description columns instead of losing the row.
            string sQry = @"
sELECT
lm02_dste
, lm02_date
, LM02_MATL
, lm04_desc
, cm05_type 
, cd05_desc
, cd05_cpctratio
, cm05_comp 
, lm02_cust as CUST
, lm02_site as SITE
, lm02_serv as SERV
, lm02_duom
, lm02_dqty
, sm01_qty 
, cm05_size 
, cd01_code 
, cd01_desc 
FROM LM02 
JOIN LM04 ON LM02_MATL=LM04_CODE
JOIN SM01 ON SM01_DATE =LM02_DATE AND SM01_ROUT = LM02_ROUT AND SM01_SEQu = LM02_SEQ1
JOIN CM04 ON SM01_CUST=CM04_cust and sm01_site = cm04_site
left join cd01 on cm04_bucd=cd01_code
JOIN CM05 ON SM01_CUST=CM05_cust and sm01_site = cm05_site and sm01_serv = cm05_serv
left join cd05 on cm05_type=cd05_code  ";

            // This is the base condition for every query: only rows whose lm02_seq1 equals
            // lm02_seq2. Each later filter starts with AND, so this clause has to come first.
            string sWhere = " WHERE lm02_seq1=lm02_seq2 ";
            if (sFacility.Length > 0)
            {
                sWhere += " AND lm02_dste='" + SqlText(sFacility) + "'";
            }
            // The date filter takes one of three shapes. Both dates give BETWEEN, which includes
            // both ends; only a start gives >=; only an end gives <=. With neither, no date
            // condition is added. Dates are inserted as quoted text, so the database converts them
            // according to its own rules.
            if (dStartDate.Length > 0 && dEndDate.Length > 0)
            {
                sWhere += " and LM02_DATE BETWEEN '" + SqlText(dStartDate) + "' AND '" + SqlText(dEndDate) + "'";
            }
            else if (dStartDate.Length > 0 && dEndDate.Trim().Length == 0)
            {
                sWhere += " and LM02_DATE >= '" + SqlText(dStartDate) + "'";
            }
            else if (dStartDate.Trim().Length == 0 && dEndDate.Length > 0)
            {
                sWhere += " and LM02_DATE <= '" + SqlText(dEndDate) + "'";
            }
            //Customer, Site & Service Filtering
            if (sCust.Length > 0)
            {
                // long.Parse both checks and normalizes the number: "0042" becomes 42, and the
                // clause reads lm02_cust=42. A non-numeric value throws FormatException, and no
                // query is sent. Site and service below follow the same pattern.
                sWhere += " and lm02_cust=" + long.Parse(sCust);
            }
            if (sSite.Length > 0)
            {
                sWhere += " and lm02_site=" + long.Parse(sSite);
            }
            if (sServ.Length > 0)
            {
                sWhere += " and lm02_serv=" + long.Parse(sServ);
            }
            sQry += sWhere;
            DataTable returnTable = null;
            returnTable = db_Company.GetDataView(sQry, "ONBOARDDISPTICK").Table;
            return returnTable;
        }

        /// <summary>
        /// Returns closed, non-void weigh tickets for one customer, with material and miscellaneous
        /// totals, an unbilled flag and an attachment flag. A ticket counts as unbilled when it
        /// links to any LM02 or MT02 group holding a row whose LM02_IDTE or mt02_idte is null. This
        /// works because count(column) skips nulls: a group of 3 rows with 2 dates gives 2 != 3.
        /// Unbilled tickets are returned regardless of age; all others only if their date falls
        /// within the last monthOffset months.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Get listing of Ticket Listing information for a Customer Account.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='monthOffset'>Number of months to obtain data for [int]</param>
        <returns>Returns data for Ticket Listing report.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ticketNumber</term><description>Ticket Number</description></item>
        <item><term>ticketDate</term><description>Ticket Date</description></item>
        <item><term>vehicle</term><description>Vehicle Description</description></item>
        <item><term>materialSubtotal</term><description>Material Subtotal</description></item>
        <item><term>materialTaxtotal</term><description>Material Tax Total</description></item>
        <item><term>miscSubtotal</term><description>Miscellaneous Subtotal</description></item>
        <item><term>miscTaxtotal</term><description>Miscellaneous Tax Total</description></item>
        <item><term>ticketTotal</term><description>Ticket Total</description></item>
        <item><term>unbilled</term><description>1 if the ticket is unbilled, 0 otherwise</description></item>
        <item><term>ticketID</term><description>Ticket ID</description></item>
        </list></returns>")]
        public DataTable GetWeighITTicketList(string sLoginComp, string sCust, int monthOffset)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }

            // Runs before the query so the company initialization is in place for db_Company.
            InitalizeCompDB(sLoginComp);
            // Passing the value through long.Parse leaves only digits, so "0123" becomes "123". A
            // non-numeric value throws here, before the string is pasted unquoted into the query
            // three times.
            string safeCust = long.Parse(sCust).ToString();
            // The images CTE counts attachment rows per ticket id. A ticket with none gets a null
            // count after the left join, so hasAttachments is 0. Inner query A sums detail lines
            // (lf05d) and misc charges (mt02 plus their mt02t tax) per ticket, and isnull turns
            // missing sums into 0.00 so ticketTotal is never null. For example, details of 100
            // with tax 5 and no misc give 105.00. The ticket date is lf05h_dtei when lf05h_inbound
            // is 1, otherwise lf05h_dteo. The cutoff subtracts monthOffset months from the
            // server's clock and is formatted with the server's culture; a negative offset moves
            // it into the future.
            string qryGetTicketList = @"with images as 
                (
                    select IM03LF_TKID,count(*) files from IM03LF
                    group by IM03LF_TKID
                )
                SELECT 
	               B.*,
	               CAST(Case when files > 0 then 1 else 0 end as BIT) as hasAttachments 
                FROM
                (
	                SELECT 
		                lm01_name as facility,
		                CAST(LF05H_NUMB as nvarchar) as ticketNumber,
		                TicketDateTime as ticketDate,
		                TR01LF_NUMB as vehicle,
		                lf05d_tot as materialSubtotal,
		                lf05d_tax as materialTaxtotal,
		                mt02_amnt as miscSubtotal, 
		                mt02t_tot as miscTaxtotal, 
		                mt02t_tot+mt02_amnt+lf05d_tot+lf05d_tax as ticketTotal,
		                CASE 
			                WHEN 	
				                LF05H_ID in 
				                (
					                select 
						                Distinct LF05D_LINK 
					                from 
						                LF05D 
					                where 
						                lf05d_id in
						                (
							                select 
								                LM02_LF05ID
							                from 
								                lm02 
							                where 
								                LM02_CUST = " + safeCust + @" and
								                not LM02_LF05ID is null
							                group by 
								                LM02_LF05ID
							                having
								                not(count(LM02_IDTE) = count(*))
						                )
							        UNION
							        select 
								        mt02_lf05id
							        from 
								        mt02 
							        where 
								        mt02_cust = " + safeCust + @" and
								        not mt02_lf05id is null
							        group by 
								        mt02_lf05id
							        having
								        not(count(mt02_idte) = count(*))
				                )
			                THEN 
				                1
			                ELSE
				                0
		                END as unbilled,
                        lf05h_id as ticketID
	                FROM 
	                (
		                SELECT 
			                lf05h_id, 
			                lf05h_fcty, 
			                lf05h_numb, 
			                isnull(lf05d_tot, 0.00) as lf05d_tot, 
			                isnull( lf05d_tax, 0.00) as lf05d_tax, 
			                isnull( mt02_amnt, 0.00) as mt02_amnt, 
			                isnull( mt02t_tot, 0.00) as mt02t_tot, 
			                cm03_name, 
			                tr01lf_numb, 
			                lf05h_cust,
			                case 
				                when 
					                lf05h_inbound = 1 
				                then 
					                lf05h_dtei 
				                else 
					                lf05h_dteo 
			                end as TicketDateTime, 
			                lf05h_inbound,
			                LM01_NAME
		                from 
			                lf05h
		                left outer join 
		                (
			                select 
				                lf05d_link, 
				                sum(lf05d_tot) as lf05d_tot, 
				                sum(lf05d_tax) as lf05d_tax 
			                from 
				                lf05d 
			                group by 
				                lf05d_link
		                ) lf05d on lf05d_link = lf05h_id
		                left outer join 
		                (
			                select 
				                mt02_lf05id, 
				                sum(mt02_amnt) as mt02_amnt,
				                sum(mt02t_tot)as mt02t_tot
			                from 
				                mt02 
			                left join 
			                (
				                select 
					                mt02t_link, 
					                sum(mt02t_tot)as mt02t_tot
				                from 
					                mt02t 
				                group by 
					                mt02t_link
			                ) mt02t on mt02t_link = mt02.mt02_refr
			                group by 
				                mt02_lf05id
		                )mt02 on mt02_lf05id = lf05h_id
		                left outer join tr01lf on tr01lf_id = lf05h_truk
		                left outer join cm03 on cm03_cust = lf05h_cust
		                left outer join lm01 on lm01_dste = lf05h_fcty
                        WHERE
                            lf05h_cust = " + safeCust + @" AND 
                            lf05h_closed = 1 AND 
                            lf05h_void = 0
	                )A
                )B
                left join images on im03lf_tkid = B.ticketID
                where
	                unbilled = 1 or
	                ticketDate >= '" + System.DateTime.Now.AddMonths(monthOffset * -1).ToShortDateString() + @"'
                order by 
	                ticketDate desc";

            return db_Company.GetDataView(qryGetTicketList, "TicketList").Table;
        }

        /// <summary>
        /// Lists the customer's LM02 tickets that have LM02_OWN = 1, equal sequence numbers and a
        /// billing quantity, dated within monthOffset months, newest first with LM02_ID breaking
        /// ties. An sSite of null or "0" drops the site condition. int.Parse throws
        /// OverflowException for customer or site numbers above 2147483647. The database and
        /// disposalFacility columns use the same expressions that GetDisposalTicketReport later
        /// uses to resolve a ticket.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Get listing of Ticket Listing information for a Customer Account.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='monthOffset'>Number of months to obtain data for [int]</param>
        <returns>Returns data for Ticket Listing report.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Ticket Number</term><description>Ticket Number</description></item>
        <item><term>Facility</term><description>Facility Name Description</description></item>
        <item><term>Date</term><description>Ticket Date</description></item>
        <item><term>Material</term><description>Material Description</description></item>
        <item><term>Qty</term><description>Billing Quantity and Unit of measure</description></item>
        <item><term>Rate</term><description>Billing Rate per UOM</description></item>
        <item><term>Amount</term><description>Billing Amount</description></item>
        <item><term>LM02_BQTY</term><description>Billing Quantity</description></item>
        <item><term>LM02_BRATE</term><description>Billing Rate</description></item>
        <item><term>LM02_DSTE</term><description>Disposal Facility Code</description></item>
        <item><term>hasAttachments</term><description>true if ticket has attachments, false otherwise</description></item>
        <item><term>unbilled</term><description>True if the ticket hasn't been billed yet, false otherwise</description></item>
        <item><term>database</term><description>Melteren Database</description></item>
        <item><term>disposalFacility</term><description>Disposal Facility</description></item>
        <item><term>LM02_ID</term><description>Ticket ID</description></item>
        </list></returns>")]
        public DataTable GetDisposalTicketList(string sLoginComp, string sCust, string sSite, int monthOffset)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }


            InitalizeCompDB(sLoginComp);

            // Reads SY05_PRTZERO from the default sy05 row. Unless that value converts to 1, the
            // query adds LM02_BAMT > 0, leaving out zero and negative amounts. A null result is
            // treated like any value other than 1.
            object zeroValue = db_Company.ExcuteScalar("select TOP 1 SY05_PRTZERO from sy05 where SY05_DEFAULT = 1");


            // Rate shows the per-unit amount as text: LM02_BAMT 150 over LM02_BQTY 12 gives
            // "$12.500/" followed by LM02_BUOM, while LM02_BRATE carries 12.50 as a number. A zero
            // quantity gives "$0.00/" and 0.00 rather than dividing. Qty falls back to "0.00" when
            // LM02_BUOM is null, because concatenating null yields null. The Facilities subquery
            // reduces lm09 to one row per facility with MIN, so the join never multiplies ticket
            // rows.
            string qryGetTicketList = @"with images as 
                (
                    select IM03_FAC,IM03_NUMB,count(*) files from IM03
                    group by IM03_FAC,IM03_NUMB
                )
                SELECT
	                LM02_NUMB as 'Ticket Number',
	                LM01_NAME as 'Facility',
	                LM02_DATE as 'Date',
	                LM04_DESC as 'Material',
	                ISNULL(CAST(LM02_BQTY AS NVARCHAR) + ' ' + LM02_BUOM,'0.00') as Qty,
	                ISNULL(case when LM02_BQTY = 0 then '$0.00'  + '/' + LM02_BUOM  else '$' + CAST(CAST((LM02_BAMT / LM02_BQTY) AS DECIMAL(18,3)) as NVARCHAR) + '/' + LM02_BUOM end,'$0.00') as Rate,
	                ISNULL(LM02_BAMT,0.00) as Amount,
	                isnull(LM02_BQTY,0)as LM02_BQTY,
	                ISNULL(case when LM02_BQTY = 0 then 0.00 else CAST((LM02_BAMT / LM02_BQTY) as DECIMAL(18,2)) end,0.00) as LM02_BRATE,
                    LM02_DSTE,
                    CAST(Case when files > 0 then 1 else 0 end as BIT) as hasAttachments,
                    CAST(Case when lm02_idte is null then 1 else 0 end as BIT) as unbilled,
                    'MELTEREN_'+LM09_CODE+'_COMP' as 'database',
                    LM09_WFACILITY as 'disposalFacility',
                    LM02_ID
                FROM
	                lm02
                    left join images on im03_fac = LM02_DSTE and im03_numb = LM02_NUMB
	                LEFT JOIN lm01 ON lm01_dste = LM02_DSTE
	                LEFT JOIN lm04 ON lm04_code = LM02_MATL
	               left join 
	               (
		              select 
			             LM09_FACILITY,
			             MIN(LM09_WFACILITY) as LM09_WFACILITY,
			             MIN(LM09_CODE) as LM09_CODE
		              from 
			             lm09
		              group by 
			             LM09_FACILITY
	               ) Facilities on LM09_FACILITY = LM02_DSTE
                WHERE
                    LM02_OWN = 1 and lm02_cust is not null and (ISNULL(LM02_SEQ1,0) = ISNULL(LM02_SEQ2,0)) and LM02_BQTY is not null and
                    LM02_CUST = " + int.Parse(sCust) + (sSite == null || sSite == "0" ? "" : " AND LM02_SITE = " + int.Parse(sSite)) + @" AND
                    LM02_DATE >= '" + System.DateTime.Now.AddMonths(monthOffset * -1).ToShortDateString() + "'" + (zeroValue == null || Convert.ToInt32(zeroValue) != 1 ? " and LM02_BAMT > 0 " : "") + @"
                order by 
	                LM02_DATE desc,
                    LM02_ID desc";

            return db_Company.GetDataView(qryGetTicketList, "DisposalTicketList").Table;
        }

        /// <summary>
        /// Returns one row per attachment of a disposal ticket, identified by facility and number,
        /// limited to the given customer and, unless site is null or "0", to that site. A stored
        /// blob is returned as it is. Otherwise the file at the stored path is read from the
        /// server's disk if it exists. Attachments with neither are left out without any error.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Returns a list of images associated with the provided disposal ticket number.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='ticketNumber'>The disposal ticket number</param>
        <param name='disposalFacility'>The disposal facility code</param>
        <returns>List of files
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>fileName</term><description>The name of the file</description></item>
        <item><term>data</term><description>Raw file data</description></item>
        </list></returns>")]
        public DataTable GetDisposalTicketImages(string sLoginComp, string customer, string site, string ticketNumber, string disposalFacility)
        {

            if (!IsAuthorized("~~"))
            {
                return null;
            }

            InitalizeCompDB(sLoginComp);

            // fileName keeps only the part of IM03_NAME after its last backslash, found by
            // searching the reversed string, and prefixes it with facility, number and id.
            // Facility 01, ticket 12345, id 7 and "C:\scans\a.pdf" give "01_12345_7_a.pdf"; a name
            // with no backslash is used whole. The lm02_cust test in WHERE drops images that have
            // no matching lm02 row for that customer.
            string qryImages = @"SELECT
	                IM03_FAC + '_' + IM03_NUMB + '_' + CONVERT(NVARCHAR, IM03_ID) + '_' + CASE WHEN CHARINDEX('\',REVERSE(IM03_NAME),0) > 0 THEN REVERSE(LEFT(REVERSE(IM03_NAME), CHARINDEX('\',REVERSE(IM03_NAME),0)-1)) ELSE IM03_NAME END AS [fileName],
	                IM03_NAME AS [localCopy],
	                IM03_FILE AS [file]
                FROM
	                im03
                    left join (SELECT DISTINCT lm02_cust,lm02_site,lm02_numb,lm02_dste FROM lm02) lm02 on LM02_NUMB = IM03_NUMB and LM02_DSTE = IM03_FAC
                WHERE
	                IM03_FAC = '" + SqlText(disposalFacility) + @"' AND
	                im03_numb = '" + SqlText(ticketNumber) + @"' AND
                    lm02_cust = " + int.Parse(customer) + (site == null || site == "0" ? "" : " and LM02_SITE = " + int.Parse(site));

            // Selecting zero rows from IM03 yields an empty table whose fileName and data columns
            // take IM03's column types, so the byte arrays added below fit the data column.
            DataTable returnTable = db_Company.GetDataView("select top 0 IM03_NAME as [fileName],IM03_FILE as [data] from IM03", "files").Table;

            DataView imageView = db_Company.GetDataView(qryImages, "IM03");

            if(imageView.Count > 0)
            {
                foreach (DataRow row in imageView.Table.Rows)
                {
                    // A non-null blob takes precedence over the local path, so a row that has both
                    // is never read from disk.
                    if(row["file"] != DBNull.Value)
                    {
                        DataRow newRow = returnTable.NewRow();
                        byte[] file = (byte[])row["file"];
                        newRow["fileName"] = row["fileName"].ToString();
                        newRow["data"] = file;
                        returnTable.Rows.Add(newRow);
                    }
                    else if(File.Exists(row["localCopy"].ToString()))
                    {
                        // Only reached when the stored path exists on this server.
                        // File.ReadAllBytes loads the whole file into memory in one call.
                        DataRow newRow = returnTable.NewRow();
                        newRow["fileName"] = row["fileName"].ToString();
                        newRow["data"] = File.ReadAllBytes(row["localCopy"].ToString());
                        returnTable.Rows.Add(newRow);
                    }
                }
            }

            // When nothing matched, the result is an empty table, not null.
            return returnTable;
        }

        /// <summary>
        /// Applies the same blob-or-disk merge as GetDisposalTicketImages, but for a weigh ticket
        /// chosen by LF05H_ID and checked against LF05H_CUST. File names are prefixed with the
        /// ticket number and the attachment id instead.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Returns a list of images associated with the provided ticket number.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number [10 digits, unpadded]</param>
        <param name='ticketId'>The disposal ticket ID</param>
        <returns>List of files
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>fileName</term><description>The name of the file</description></item>
        <item><term>data</term><description>Raw file data</description></item>
        </list></returns>")]
        public DataTable GetTicketImages(string sLoginComp, string customer,string ticketId)
        {

            if (!IsAuthorized("~~"))
            {
                return null;
            }

            InitalizeCompDB(sLoginComp);

            // int.Parse on customer and ticketId throws before any query when either is null or
            // non-numeric. Because the WHERE clause tests LF05H columns, the LEFT JOIN keeps only
            // images whose ticket belongs to that customer.
            string qryImages = @"SELECT
	                CONVERT(NVARCHAR, LF05H_NUMB) + '_' + CONVERT(NVARCHAR, im03lf_ID) + '_' + CASE WHEN CHARINDEX('\',REVERSE(IM03LF_NAME),0) > 0 THEN REVERSE(LEFT(REVERSE(IM03LF_NAME), CHARINDEX('\',REVERSE(IM03LF_NAME),0)-1)) ELSE IM03LF_NAME END AS [fileName],
	                im03lf_NAME AS [localCopy],
	                im03lf_FILE AS [file]
                FROM
	                im03lf
	                LEFT JOIN lf05h ON LF05H_ID = im03lf_tkid
                WHERE
	                LF05H_CUST = " + int.Parse(customer) +@"AND
	                LF05H_ID = " + int.Parse(ticketId);

            // Empty table shaped from the IM03LF columns; the loop below fills it.
            DataTable returnTable = db_Company.GetDataView("select top 0 IM03LF_NAME as [fileName],IM03LF_FILE as [data] from IM03LF", "files").Table;

            DataView imageView = db_Company.GetDataView(qryImages, "IM03");

            if (imageView.Count > 0)
            {
                foreach (DataRow row in imageView.Table.Rows)
                {
                    // As in GetDisposalTicketImages, a stored blob wins, and the disk copy is used
                    // only when the blob is null and the file exists.
                    if (row["file"] != DBNull.Value)
                    {
                        DataRow newRow = returnTable.NewRow();
                        byte[] file = (byte[])row["file"];
                        newRow["fileName"] = row["fileName"].ToString();
                        newRow["data"] = file;
                        returnTable.Rows.Add(newRow);
                    }
                    else if (File.Exists(row["localCopy"].ToString()))
                    {
                        DataRow newRow = returnTable.NewRow();
                        newRow["fileName"] = row["fileName"].ToString();
                        newRow["data"] = File.ReadAllBytes(row["localCopy"].ToString());
                        returnTable.Rows.Add(newRow);
                    }
                }
            }

            return returnTable;
        }

        /// <summary>
        /// Finds the ticket in LM02 and learns from LM09 which database and facility hold the
        /// matching weigh ticket. It then reads that ticket's LF05H_ID there and exports a
        /// one-ticket report as PDF bytes. A ticket missing at either step raises a client
        /// SoapException instead of returning null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected disposal ticket and returns it as a byte array.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='ticketNumber'>The disposal ticket number</param>
        <param name='disposalFacility'>disposal facility code [2 characters]</param>
        <returns>Returns a byte array containing the PDF data</returns>")]
        public byte[] GetDisposalTicketReport(string sLoginComp, string customer, string site, string ticketNumber, string disposalFacility)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            
            InitalizeCompDB(sLoginComp);

            // A blank or whitespace-only ticket number or facility throws ArgumentException. Note
            // that this check runs only after InitalizeCompDB has already been called.
            if (string.IsNullOrWhiteSpace(ticketNumber))
            {
                throw new ArgumentException("Ticket number is required", "ticketNumber");
            }
            if (string.IsNullOrWhiteSpace(disposalFacility))
            {
                throw new ArgumentException("Disposal Facility is required", "disposalFacility");
            }
  
            // GROUP BY collapses the several LM02 lines of one ticket into a single row per
            // database and facility mapping. Here site must parse as an int, so null throws; 0 or
            // a negative value leaves the site condition out. The database column wraps LM09_CODE
            // in fixed text to form a database name.
            string qryGetWorkOrder = @"SELECT
	                'MELTEREN_' + LM09_CODE + '_COMP' AS 'database',
	                LM02_NUMB AS 'ticketNumber',
	                LM09_WFACILITY AS 'disposalFacility'
                FROM
	                lm02
	                LEFT JOIN
	                (
		                SELECT
			                LM09_FACILITY,
			                MIN(LM09_WFACILITY) AS LM09_WFACILITY,
			                MIN(LM09_CODE) AS LM09_CODE
		                FROM
			                lm09
		                GROUP BY
			                LM09_FACILITY
	                ) Facilities ON LM09_FACILITY = LM02_DSTE
                WHERE
	                lm02_own = 1 AND
	                lm02_dste = '" + SqlText(disposalFacility) + @"' AND
	                lm02_numb = '" + SqlText(ticketNumber) + @"' AND
                    lm02_cust = " + int.Parse(customer) + @" 
                    " + (int.Parse(site) > 0 ? " AND lm02_site = " + site + " " : "") + @"
                GROUP BY
	                LM02_NUMB,
	                LM09_CODE,
	                LM09_WFACILITY";

            DataView dvWorkOrder = db_Company.GetDataView(qryGetWorkOrder, "workorder");

            // No ticket for this customer, facility and number produces a client fault.
            if(dvWorkOrder.Count < 1)
            {
                throw new SoapException("Disposal ticket not found.", SoapException.ClientFaultCode);
            }

            // Only the first work-order row is used. @database is plain text replaced below, not a
            // SQL parameter, so the three-part name reads lf05h from another database on the same
            // server.
            string qryGetLF05H = ("select " +
				    "LF05H_ID, " +
                    "LF05H_FCTY, " +
                    "LF05H_NUMB" +
			    " from " +
				    "@database.dbo.lf05h " +
			    " where " +
				    "(LF05H_NUMB = '" + SqlText(dvWorkOrder[0]["ticketNumber"].ToString()) + "' and LF05H_FCTY = '" + SqlText(dvWorkOrder[0]["disposalFacility"].ToString()) + "')");

            DataView dvLF05H = db_Company.GetDataView(qryGetLF05H.Replace("@database", dvWorkOrder[0]["database"].ToString()), "LF05H");

            if(dvLF05H.Count > 0)
            {
                // The (int) unboxing requires LF05H_ID to come back as a 32-bit integer; any other
                // type throws InvalidCastException. The report receives just this one id.
                int[] tickets = { (int)dvLF05H[0]["LF05H_ID"] };

                // SetDir is the site's root folder on disk. dbCompany opens a company login on the
                // resolved database. CompanyCode strips the fixed prefix and suffix from that
                // database name, which gives back LM09_CODE.
                Report_PrintMultipleTickets report = new Report_PrintMultipleTickets(tickets, false, false, 0.00m, false) {
                    SetDir = HttpContext.Current.Server.MapPath("~/"),
                    ReportCalledBy = TxReport.ReportBase.TxReport.CallType.Web,
                    dbCompany = new Database(MelveZo.User.strServer, dvWorkOrder[0]["database"].ToString(), Database.LoginType.Company),
                    CompanyCode = dvWorkOrder[0]["database"].ToString().Replace("MELTEREN_", "").Replace("_COMP", "")
                };

                try
                {
                    // The exported stream is copied into a MemoryStream so it can become a byte
                    // array. Both streams are disposed when the method returns.
                    using (Stream stream = report.ExportReportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        stream.CopyTo(ms);
                        return ms.ToArray();
                    }
                }
                catch(TxReport.ReportBase.NoRecordsFoundException ex)
                {
                    // A report with no records becomes a client fault carrying the report's
                    // message; any other exception passes through unchanged.
                    throw new SoapException(ex.Message, SoapException.ClientFaultCode);
                }
            }

            // Reached when the resolved database has no LF05H row for the ticket number and
            // facility.
            throw new SoapException("Disposal ticket not found.", SoapException.ClientFaultCode);
        }
    }
}
