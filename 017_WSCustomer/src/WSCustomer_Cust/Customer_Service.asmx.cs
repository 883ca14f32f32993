/*
 * Exposes customer service records through SOAP web methods, as part of the partial WS_Cust class,
 * returning DataTables or text. Each public web method takes its customer, site and service
 * numbers as strings. It converts them with int.Parse and hands them to a shared helper overload,
 * so non-numeric input throws before any lookup happens. The private GetServiceListWithDate builds
 * one SQL query over cm05 and its lookup tables for a customer and site. It then walks the
 * returned rows and fills the Next Pickup Date column from CommonUtility.GetNextServiceInfo, which
 * needs the authorization check and the company database setup to come first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Data.Sql;
using TxWebService;
using MelveZo;
using TxObjects;
using System.Transactions;


namespace WSCustomer.WSCustomer_Cust
{
    /// <summary>
    /// Summary description for WSCustomer_Cust
    /// </summary>
    public partial class WS_Cust : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Returns one row per service for a customer and site, or null when the authorization
        /// check fails. Each row carries a readable schedule, last activity date, frequency, end
        /// date, COD value and a count of billable activities. includeClosed decides whether
        /// services with a past end date are kept. All columns come from a single query on
        /// db_Company except Next Pickup Date, which the query only reserves as an empty string and
        /// the loop below fills row by row.
        /// </summary>
        private DataTable GetServiceListWithDate(string sLoginComp, string sCust, string sSite, string includeClosed)
        {
            // Stops before any database work when IsAuthorized rejects the caller; callers then
            // get null rather than an empty table, so they must check for it.
            if (!IsAuthorized("~~")) return null;

            // Selects the company database for sLoginComp; the db_Company query below depends on
            // this call coming first.
            InitalizeCompDB(sLoginComp);
            Boolean includeClosedBool;
            // TryParse accepts "true" or "false" in any letter case; any other text, including
            // null, leaves includeClosedBool false, so closed services are filtered out by
            // default.
            Boolean.TryParse(includeClosed, out includeClosedBool);
            int custNumber;
            // A non-numeric or empty customer number becomes 0 here instead of throwing, and that
            // 0 goes into the filter as is.
            int.TryParse(sCust, out custNumber);
            int siteNumber;
            // Same rule for the site: text that is not an integer becomes 0 in the filter.
            int.TryParse(sSite, out siteNumber);

            // Joins only the non-blank conditions, so the end-date test drops out when
            // includeClosedBool is true. Example: includeClosed "false", sCust "1234", sSite "2"
            // gives "(cm05_edte is null or CM05_EDTE > GETDATE()) AND Cm05_CUST=1234 AND
            // CM05_SITE=2". With "true", the same inputs give "Cm05_CUST=1234 AND CM05_SITE=2".
            // Customer and site enter the SQL text as formatted integers, not as the raw strings.
            string whereclause = String.Join(" AND ", new string[] { includeClosedBool ? "" : "(cm05_edte is null or CM05_EDTE > GETDATE())", "Cm05_CUST=" + custNumber, "CM05_SITE=" + siteNumber }.Where(text => !String.IsNullOrWhiteSpace(text)));

            // Receives the query result. Its columns follow the aliases in the SELECT, and the
            // loop below reads Service and writes Next Pickup Date by those exact names, so
            // renaming an alias breaks the loop.
            DataTable service = new DataTable();

            // Holds the next-service result for the row currently being processed; it is
            // reassigned on every iteration.
            CommonUtility.NEXTSERVICE NextPickup;

            // Schedule comes from seven LEFT JOINs that count rm02 route entries per service in
            // bands of rm02_numb: below 2000 is Monday, 2000 to 1999 plus 1000 is Tuesday, and so
            // on up to 7000 to 7999 for Sunday. A week code of 0 yields "On Call". Otherwise each
            // day with a count adds its abbreviation, and an all-empty result yields "Not Routed".
            // Example: entries numbered 1500 and 4200 give "Mon Thu ", with a trailing space,
            // because every day but Sunday appends one. Next Pickup Date is selected as '' so the
            // column exists for the loop to fill.
            string strSql = @"SELECT  
                    CM05_CUST as Customer,
                    CM05_SITE as Site,
	                CM05_SERV as Service, 
	                CD05_DESC as Description,
	                cast(CM05_SIZE as varchar)+' '+CD04_DESC AS Size,CM05_QTY AS Qty,
	                case 
		                when 
			                CM05_WEEK = 0 
		                then 
			                'On Call' 
		                ELSE
			                CASE 
				                WHEN 
					                case when Monday is null then '' else 'Mon ' end +
					                case when Tuesday is null then '' else 'Tue ' end +
					                case when Wednesday is null then '' else 'Wed ' end +
					                case when Thursday is null then '' else 'Thu ' end +
					                case when Friday is null then '' else 'Fri ' end +
					                case when Saturday is null then '' else 'Sat ' end +
					                case when Sunday is null then '' else 'Sun' end = ''
				                THEN 
					                'Not Routed'
				                ELSE
					                case when Monday is null then '' else 'Mon ' end +
					                case when Tuesday is null then '' else 'Tue ' end +
					                case when Wednesday is null then '' else 'Wed ' end +
					                case when Thursday is null then '' else 'Thu ' end +
					                case when Friday is null then '' else 'Fri ' end +
					                case when Saturday is null then '' else 'Sat ' end +
					                case when Sunday is null then '' else 'Sun' end
				                END
		                END
	                as Schedule,
	                '' as [Next Pickup Date],  
	                CONVERT(varchar,SM01_DATE,101) as [Last Activity Date],
                    WEEKCODE_DESC as Frequency,
                    CAST(cm05_edte as DATE) as [End Date],
                    CASE WHEN CM03_BILLTO = 3 THEN CM04_COD ELSE CM03_COD END as COD,
                    ISNULL((
	                    select count(distinct SA01_ACTIVITY) from
	                    (
		                    SELECT CM12_CODE, CM12_DESC, ISNULL(CM19_UNIT,CM12_UNIT) as CM12_UNIT ,ISNULL(CM19_RATE,CM12_RATE) as CM19_RATE, CM12_ACTIVE,  CM12_STAGED FROM CM12

		                    LEFT JOIN
		                    (
			                    SELECT CM19_ACTV, CM19_RATE, CM19_UNIT FROM
			                    (
				                    SELECT *,ROW_NUMBER() OVER (PARTITION BY CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV ORDER BY CM19_EFFD DESC) as rank FROM cm19 WHERE ( 
				                    CM19_CUST = cm05.CM05_CUST
				                    AND CM19_SITE = cm05.CM05_SITE
				                    AND CM19_SERV = cm05.CM05_SERV
				                    AND CM19_EFFD <= GETDATE()) 
			                    ) serviceRates where rank = 1
	                    
		                    ) serviceRate on CM19_ACTV = CM12_CODE
	                    ) activityRates
	                    LEFT OUTER JOIN 
	                    (
		                    SELECT *, '0' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
		                    WHERE DEFAULTUNIT_CODE = 'S' OR DEFAULTUNIT_CODE = 'V' OR DEFAULTUNIT_CODE = 'P' 
		                    UNION 
		                    SELECT *, '1' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
		                    WHERE DEFAULTUNIT_CODE != 'S' AND DEFAULTUNIT_CODE != 'V' AND DEFAULTUNIT_CODE != 'P'
	                    ) DEFAULTUNIT ON DEFAULTUNIT_CODE=CM12_UNIT
	                    JOIN SA01 ON SA01_ACTIVITY = CM12_CODE
	                    WHERE cm05.CM05_TYPE = SA01_SERVICETYPE AND CM12_ACTIVE = 1 AND CM12_STAGED = 0 and DEFAULTUNIT_TYPE = 0
	                    
                    ),0) as activityCount
                FROM 
	                cm05 
                LEFT JOIN MELTEREN_DATA.dbo.WEEKCODE ON WEEKCODE_CODE=CM05_WEEK
                LEFT JOIN CM03 ON CM03_CUST = CM05_CUST
                LEFT JOIN CM04 ON CM04_CUST = CM05_CUST and CM04_SITE = cm05_SITE
                INNER JOIN CD04 ON CD04_CODE=CM05_UOM 
                left outer join CD05 on CD05_CODE=CM05_TYPE 
                left outer join (select SM01_CUST, SM01_SITE,SM01_SERV,MAX(SM01_DATE) as SM01_DATE from Sm01 where SM01_ACTV not in (select CM12_CODE from Cm12 where CM12_STAGED=1) group by SM01_CUST, SM01_SITE,SM01_SERV) sm01 on SM01_CUST=CM05_CUST and SM01_SITE=CM05_SITE and SM01_SERV=CM05_SERV 
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 where rm02_numb < 2000 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=cm05_cust and Mon.RM02_SITE=cm05_site and Mon.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 where rm02_numb < 3000 AND rm02_numb >= 2000 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=cm05_cust and Tue.RM02_SITE=cm05_site and Tue.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 where rm02_numb < 4000 AND rm02_numb >= 3000 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=cm05_cust and Wed.RM02_SITE=cm05_site and Wed.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 where rm02_numb < 5000 AND rm02_numb >= 4000 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=cm05_cust and Thu.RM02_SITE=cm05_site and Thu.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 where rm02_numb < 6000 AND rm02_numb >= 5000 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=cm05_cust and Fri.RM02_SITE=cm05_site and Fri.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 where rm02_numb < 7000 AND rm02_numb >= 6000 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=cm05_cust and Sat.RM02_SITE=cm05_site and Sat.RM02_SERV=cm05_serv
                LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 where rm02_numb < 8000 AND rm02_numb >= 7000 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=cm05_cust and Sun.RM02_SITE=cm05_site and Sun.RM02_SERV=cm05_serv
                where " + whereclause; 
            // Runs the query on the company database. The INNER JOIN to CD04 drops any service
            // whose CM05_UOM has no CD04 code; other joins are LEFT and only leave nulls. Last
            // Activity Date is the latest sm01 date, skipping activity codes marked staged in
            // Cm12, formatted by style 101 as mm/dd/yyyy. COD takes CM04_COD when CM03_BILLTO is
            // 3, else CM03_COD. activityCount counts distinct SA01 activities of the service type
            // that are active, not staged, and whose unit is S, V or P. That unit is the latest
            // CM19 unit effective by today, falling back to CM12_UNIT.
            service = db_Company.GetDataView(strSql, "cm05").Table;

            // Walks every returned service; an empty result skips the loop and the table comes
            // back with no rows.
            foreach (System.Data.DataRow service_rows in service.Rows)
            {
                // Looks up the next service on or after today for each service number, read back
                // from the row as text. int.Parse here throws FormatException for non-numeric
                // sCust or sSite, whereas the TryParse calls above turned the same text into 0.
                NextPickup = CommonUtility.GetNextServiceInfo(int.Parse(sCust), int.Parse(sSite), int.Parse(service_rows["Service"].ToString()),  System.DateTime.Today);
                // DateTime.MinValue means no next service was found; such rows keep the empty
                // string supplied by the query.
                if (NextPickup.Date != DateTime.MinValue)
                {
                    // Stored as text in the current culture's short date format, because the
                    // column came from the query as a string.
                    service_rows["Next Pickup Date"] = NextPickup.Date.ToShortDateString();
                }
            }
            // Commits the edited cells so every row's RowState is Unchanged and the returned table
            // carries no pending original values.
            service.AcceptChanges();

            return service;
        }
        
        /// <summary>
        /// Returns one service's details. It passes false.ToString(), the text "False", in the same
        /// position where GetServiceDetailWithFilter passes its caller's includeSuspended text. The
        /// SoapHeader attribute binds the incoming SOAP header named token to the class member of
        /// that name before the method runs.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Active Service Details for specified Customer Number, Site Number and Service Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns Service Details for specified Customer Number, Site Number and Service Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>COMPACT</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>EXPIRY</term><description>Service Expiration Date</description></item>
        <item><term>SUSPEND</term><description>Service Suspend Date</description></item>
        <item><term>NAME</term><description>Name</description></item>
        <item><term>ADDRESS</term><description>Address</description></item>
        <item><term>STOPPED</term><description>Service Stopped ['0' = Not Stopped , '1' = Stopped]</description></item>
        <item><term>SUSPENDED</term><description>Service Suspended ['0' = Not Suspended, '1' = Suspended]</description></item>
        <item><term>QTY</term><description>Quantity</description></item>
        <item><term>SIZE</term><description>Size</description></item>
        <item><term>UOM</term><description>Unit of Measure</description></item>
        <item><term>WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>SERVTYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>WEEKCODE</term><description>Week Code [2 characters]</description></item>
        <item><term>MAXLIFTS</term><description>Maximum Lifts</description></item>
        <item><term>STOPREASON</term><description>Stop Reason [2 characters]</description></item>
        <item><term>WEEKCODEDESC</term><description>Week Code Description</description></item>
        <item><term>CM05_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM05_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM05_SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>CM05_TYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>CM05_SIZE</term><description>Size</description></item>
        <item><term>CM05_COMP</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>CM05_QTY</term><description>Quantity</description></item>
        <item><term>CM05_SDTE</term><description>Start Date</description></item>
        <item><term>CM05_WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>CM05_NOT1</term><description>Note 1</description></item>
        <item><term>CM05_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_NOT2</term><description>Note 2</description></item>
        <item><term>CM05_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_EDTE</term><description>Stop Date</description></item>
        <item><term>CM05_ECOD</term><description>Stop Reason Code [2 characters]</description></item>
        <item><term>CM05_MAXL</term><description>Maximum Lifts per Week</description></item>
        <item><term>CM05_CYCL</term><description>Billing Cycle</description></item>
        <item><term>CM05_W_O</term><description>Print Work Order ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_BDTE</term><description>Start Billing Date</description></item>
        <item><term>CM05_AVGT</term><description>Average Call Time</description></item>
        <item><term>CM05_COWN</term><description>Customer Owned ['0' = Not Owned, '1' = Owned]</description></item>
        <item><term>CM05_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM05_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM05_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM05_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM05_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM05_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM05_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM05_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM05_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM05_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM05_UOM</term><description>Unit of Measure</description></item>
        <item><term>CM05_DRIVERNOTE</term><description>Driver Note</description></item>
        <item><term>CM05_DRIVERNOTESTART</term><description>Driver Note Start Date</description></item>
        <item><term>CM05_DRIVERNOTEEXPIRES</term><description>Driver Note Expiration</description></item>
        <item><term>CM05_AGRE</term><description>Contract Number</description></item>
        <item><term>CM05_ADTE</term><description>Contract Start Date</description></item>
        <item><term>CM05_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM05_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM05_BILLTODT</term><description>Bill To Date</description></item>
        <item><term>CM05_POREQ</term><description>Purchase Order Required ['0' = PO Not Required, '1' = PO Required]</description></item>
        <item><term>CM05_PONUM</term><description>PO Number</description></item>
        <item><term>CM05_LATT</term><description>Latitude</description></item>
        <item><term>CM05_LONG</term><description>Longitude</description></item>
        <item><term>CM05_DEMDAYS</term><description>Demurrage Days</description></item>
        <item><term>CM05_DEMRATE</term><description>Demurrage Daily Rate</description></item>
        <item><term>CM05_GDTE</term><description>Price Guarantee Date</description></item>
        <item><term>CM05_DEMDATE</term><description>Demurrage Date</description></item>
        <item><term>CM05_DEMDATEO</term><description>Previous Demurrage Date</description></item>
        <item><term>CM05_REINSDATE</term><description>Reinstate Date</description></item>
        <item><term>CM05_LOST</term><description>Lost To [2 characters</description></item>
        <item><term>CM05_INITIALTERM</term><description>Initial Term</description></item>
        <item><term>CM05_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>
        <item><term>Schedule</term><description>Schedule Date</description></item> 
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceDetail(string sLoginComp, string sCust, string sSite, string sServ)
        {
            // int.Parse throws FormatException on empty or non-numeric numbers and
            // OverflowException outside the int range, so a bad argument fails as a SOAP fault
            // before GetService runs.
            return GetService(sLoginComp, int.Parse(sCust), int.Parse(sSite), int.Parse(sServ), false.ToString());
        }

        /// <summary>
        /// Same lookup as GetServiceDetail, except the caller supplies the include-suspended flag
        /// instead of it being fixed to "False".
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Service Details for specified Customer Number, Site Number and Service Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='includeSuspended'>Include suspended services flag [bool]</param>
        <returns>Returns Service Details for specified Customer Number, Site Number and Service Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>COMPACT</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>EXPIRY</term><description>Service Expiration Date</description></item>
        <item><term>SUSPEND</term><description>Service Suspend Date</description></item>
        <item><term>NAME</term><description>Name</description></item>
        <item><term>ADDRESS</term><description>Address</description></item>
        <item><term>STOPPED</term><description>Service Stopped ['0' = Not Stopped , '1' = Stopped]</description></item>
        <item><term>SUSPENDED</term><description>Service Suspended ['0' = Not Suspended, '1' = Suspended]</description></item>
        <item><term>QTY</term><description>Quantity</description></item>
        <item><term>SIZE</term><description>Size</description></item>
        <item><term>UOM</term><description>Unit of Measure</description></item>
        <item><term>WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>SERVTYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>WEEKCODE</term><description>Week Code [2 characters]</description></item>
        <item><term>MAXLIFTS</term><description>Maximum Lifts</description></item>
        <item><term>STOPREASON</term><description>Stop Reason [2 characters]</description></item>
        <item><term>WEEKCODEDESC</term><description>Week Code Description</description></item>
        <item><term>CM05_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM05_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM05_SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>CM05_TYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>CM05_SIZE</term><description>Size</description></item>
        <item><term>CM05_COMP</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>CM05_QTY</term><description>Quantity</description></item>
        <item><term>CM05_SDTE</term><description>Start Date</description></item>
        <item><term>CM05_WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>CM05_NOT1</term><description>Note 1</description></item>
        <item><term>CM05_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_NOT2</term><description>Note 2</description></item>
        <item><term>CM05_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_EDTE</term><description>Stop Date</description></item>
        <item><term>CM05_ECOD</term><description>Stop Reason Code [2 characters]</description></item>
        <item><term>CM05_MAXL</term><description>Maximum Lifts per Week</description></item>
        <item><term>CM05_CYCL</term><description>Billing Cycle</description></item>
        <item><term>CM05_W_O</term><description>Print Work Order ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_BDTE</term><description>Start Billing Date</description></item>
        <item><term>CM05_AVGT</term><description>Average Call Time</description></item>
        <item><term>CM05_COWN</term><description>Customer Owned ['0' = Not Owned, '1' = Owned]</description></item>
        <item><term>CM05_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM05_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM05_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM05_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM05_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM05_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM05_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM05_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM05_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM05_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM05_UOM</term><description>Unit of Measure</description></item>
        <item><term>CM05_DRIVERNOTE</term><description>Driver Note</description></item>
        <item><term>CM05_DRIVERNOTESTART</term><description>Driver Note Start Date</description></item>
        <item><term>CM05_DRIVERNOTEEXPIRES</term><description>Driver Note Expiration</description></item>
        <item><term>CM05_AGRE</term><description>Contract Number</description></item>
        <item><term>CM05_ADTE</term><description>Contract Start Date</description></item>
        <item><term>CM05_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM05_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM05_BILLTODT</term><description>Bill To Date</description></item>
        <item><term>CM05_POREQ</term><description>Purchase Order Required ['0' = PO Not Required, '1' = PO Required]</description></item>
        <item><term>CM05_PONUM</term><description>PO Number</description></item>
        <item><term>CM05_LATT</term><description>Latitude</description></item>
        <item><term>CM05_LONG</term><description>Longitude</description></item>
        <item><term>CM05_DEMDAYS</term><description>Demurrage Days</description></item>
        <item><term>CM05_DEMRATE</term><description>Demurrage Daily Rate</description></item>
        <item><term>CM05_GDTE</term><description>Price Guarantee Date</description></item>
        <item><term>CM05_DEMDATE</term><description>Demurrage Date</description></item>
        <item><term>CM05_DEMDATEO</term><description>Previous Demurrage Date</description></item>
        <item><term>CM05_REINSDATE</term><description>Reinstate Date</description></item>
        <item><term>CM05_LOST</term><description>Lost To [2 characters</description></item>
        <item><term>CM05_INITIALTERM</term><description>Initial Term</description></item>
        <item><term>CM05_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>
        <item><term>Schedule</term><description>Schedule Date</description></item> 
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceDetailWithFilter(string sLoginComp, string sCust, string sSite, string sServ, string includeSuspended)
        {
            // includeSuspended goes through as raw text, so the values GetService accepts decide
            // its meaning; only the three numbers are parsed here.
            return GetService(sLoginComp, int.Parse(sCust), int.Parse(sSite), int.Parse(sServ), includeSuspended);
        }

        /// <summary>
        /// Returns the activity rates in effect now. This method and GetServiceActivityRates share
        /// GetCurrentActivityRates and differ only in the date argument.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM19_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM19_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM19_SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>CM19_ACTV</term><description>Activity Code [2 characters]</description></item>
        <item><term>CM19_UNIT</term><description>Billing Unit</description></item>
        <item><term>CM19_RATE</term><description>Billing Rate</description></item>
        <item><term>CM19_DESC</term><description>Invoice Description</description></item>
        <item><term>CM19_EFFD</term><description>Effective Date</description></item>
        <item><term>CM19_BILL</term><description>Bill Up To Date</description></item>
        <item><term>CM19_ID</term><description>Activity Rate ID</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceCurrentActivityRates(string sLoginComp, string sCust, string sSite, string sServ)
        {
            // Passes null in the date position, which compiles only because that helper's date
            // parameter is nullable or a reference type; GetServiceActivityRates supplies a real
            // date in the same place.
            return GetCurrentActivityRates(sLoginComp, int.Parse(sCust), int.Parse(sSite), int.Parse(sServ), null);
        }

        /// <summary>
        /// serviceDate arrives already deserialized as a DateTime by the web-service layer, so only
        /// the three numeric strings need parsing here.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='serviceDate'>Service Date [Date]</param>
        <returns>Returns Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM19_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM19_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM19_SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>CM19_ACTV</term><description>Activity Code [2 characters]</description></item>
        <item><term>CM19_UNIT</term><description>Billing Unit</description></item>
        <item><term>CM19_RATE</term><description>Billing Rate</description></item>
        <item><term>CM19_DESC</term><description>Invoice Description</description></item>
        <item><term>CM19_EFFD</term><description>Effective Date</description></item>
        <item><term>CM19_BILL</term><description>Bill Up To Date</description></item>
        <item><term>CM19_ID</term><description>Activity Rate ID</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceActivityRates(string sLoginComp, string sCust, string sSite, string sServ, DateTime serviceDate)
        {
            // The caller's date is handed on unchanged; an unparseable number throws before the
            // helper is reached.
            return GetCurrentActivityRates(sLoginComp, int.Parse(sCust), int.Parse(sSite), int.Parse(sServ), serviceDate);
        }

        /// <summary>
        /// Returns the next service date as text rather than a DataTable.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Next Service Date for Customer Account
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns Next Service Date for Customer Account</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string GetNextServiceDate(string sLoginComp, string sCust, string sSite, string sServ)
        {
            // Calls the overload of the same name that takes int arguments. Overload resolution
            // picks that overload because the arguments are ints after parsing, so this is not a
            // recursive call into itself.
            return GetNextServiceDate(sLoginComp, int.Parse(sCust), int.Parse(sSite), int.Parse(sServ));
        }
    }
}
