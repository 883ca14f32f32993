/*
 * Serves two SOAP web methods that read customer data from a per-company database and return it as
 * a DataTable. Both methods follow the same order. First they pass an authorization check tied to
 * the inbound SOAP header the attribute binds to token. Next they call InitalizeCompDB with the
 * caller's company code, then parse the numeric keys. Finally they build one SQL string with the
 * parsed numbers embedded and run it through db_Company.GetDataView. A failed authorization or
 * parse returns null instead of throwing. GetWorkOrders merges work orders from three tables with
 * container lists and driver names, and GetCust returns one customer-level or site-level record
 * with its contact fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using TxWebService.TxWebBase;
using TxObjects;
using MelveZo;
using System.Web.Configuration;
using TxReport;
using CrystalDecisions.Shared;

namespace WSCustomer.WSCustomer_Cust
{
    /// <summary>
    /// Web Service for MELTEREN Customer
    /// </summary>
    public partial class WS_Cust : TxWebBase
    {
        /// <summary>
        ///  
        ///         <summary>
        ///             Get customer work orders
        ///         </summary>
        ///         <param name='sLoginComp'>Company Code [2 characters]</param>
        ///         <param name='customerNumber'>Customer Number [int]</param>
        ///         <param name='siteNumber'>Site Number [int]</param>
        ///         <param name='monthOffset'>Number of months to look back [int]</param>
        ///         <returns>Returns Sequence Numbers
        ///         <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        ///         <item><term>Date</term><description>Scheduled Date</description></item> 
        ///         <item><term>Route#</term><description>Route Number</description></item> 
        ///         <item><term>WO#</term><description>Work Order Number</description></item> 
        ///         <item><term>Service Type</term><description>Service Type Description</description></item> 
        ///         <item><term>QTY</term><description>Number of Lifts</description></item> 
        ///         <item><term>Size</term><description>Service Size</description></item> 
        ///         <item><term>Activity</term><description>Activity Description</description></item> 
        ///         <item><term>Containers</term><description>Assigned Containers List</description></item> 
        ///         <item><term>Reference</term><description>Reference</description></item> 
        ///         <item><term>Driver</term><description>Driver Name</description></item> 
        ///         <item><term>Finished</term><description>Completion Status</description></item> 
        ///         <item><term>Table</term><description>Scheduled Date</description></item> 
        ///         <item><term>CM05_CUST</term><description>Customer</description></item> 
        ///         <item><term>CM05_SITE</term><description>Site</description></item> 
        ///         <item><term>CM05_SERV</term><description>Service</description></item> 
        ///         <item><term>CM05_TYPE</term><description>Service Type</description></item> 
        ///         <item><term>RM03U_ACTV</term><description>Activity Code</description></item> 
        ///         <item><term>driverNumber</term><description>Driver ID</description></item> 
        ///         <item><term>LOGID</term><description>Log ID</description></item> 
        ///         </list></returns>
        /// </summary>
        [WebMethod(Description =
                        @" 
        <summary>
            Get customer work orders
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customerNumber'>Customer Number [int]</param>
        <param name='siteNumber'>Site Number [int]</param>
        <param name='monthOffset'>Number of months to look back [int]</param>
        <returns>Returns Sequence Numbers
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Date</term><description>Scheduled Date</description></item> 
        <item><term>Route#</term><description>Route Number</description></item> 
        <item><term>WO#</term><description>Work Order Number</description></item> 
        <item><term>Service Type</term><description>Service Type Description</description></item> 
        <item><term>QTY</term><description>Number of Lifts</description></item> 
        <item><term>Size</term><description>Service Size</description></item> 
        <item><term>Activity</term><description>Activity Description</description></item> 
        <item><term>Containers</term><description>Assigned Containers List</description></item> 
        <item><term>Reference</term><description>Reference</description></item> 
        <item><term>Driver</term><description>Driver Name</description></item> 
        <item><term>Finished</term><description>Completion Status</description></item> 
        <item><term>Table</term><description>Scheduled Date</description></item> 
        <item><term>CM05_CUST</term><description>Customer</description></item> 
        <item><term>CM05_SITE</term><description>Site</description></item> 
        <item><term>CM05_SERV</term><description>Service</description></item> 
        <item><term>CM05_TYPE</term><description>Service Type</description></item> 
        <item><term>RM03U_ACTV</term><description>Activity Code</description></item> 
        <item><term>driverNumber</term><description>Driver ID</description></item> 
        <item><term>LOGID</term><description>Log ID</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetWorkOrders(string sLoginComp, string customerNumber, string siteNumber, int monthOffset)
        {
            // The authorization check runs before anything else, so an unauthorized caller gets a
            // null DataTable and no database work is done. The fixed argument is passed through
            // unchanged.
            if (!IsAuthorized("~~"))
                return null;

            // This call runs before the customer number is validated, so it still happens when the
            // parse below fails. It must stay ahead of the db_Company query at the end of the
            // method.
            InitalizeCompDB(sLoginComp);

            // GetCust does not make this call, so it belongs only to the work-order path. It runs
            // after company setup and before the customer number is checked.
            InitializeGoogleKey();

            // The customer number is parsed as a long because ten-digit values outrun int. For
            // example, 9999999999 is above int's maximum of 2147483647 but fits easily in a long.
            long custNumber;
            // TryParse fails on null, empty, non-numeric or out-of-range text, and the method then
            // returns null. Only the parsed long, never the raw string, is concatenated into the
            // SQL. The site number is not checked here; it is handled inside the query text below.
            if (!long.TryParse(customerNumber, out custNumber))
                return null;

            // Builds one SQL batch with three CTEs. AssignedContainers keeps ci02 rows that have
            // an ADATE and no UDATE. ConcatenatedContainers turns those into one UNITS string per
            // customer, site and service: FOR XML PATH('') joins ', ' plus each unit, and STUFF
            // deletes the first character, so units A1 and B2 become ' A1, B2'. workOrders stacks
            // rm03u, rm03 and sm01 rows with UNION ALL, so column names come from the rm03u
            // select. A site filter is added only when siteNumber is non-null and not 0; int.Parse
            // throws on non-numeric text.
            string sSQLCmd = @"WITH AssignedContainers AS
                (
                SELECT
	                *,
	                ROW_NUMBER() OVER (PARTITION BY CI02_CUST,CI02_SITE,CI02_SERV ORDER BY CI02_UNIT) AS ContainerNumber,
	                COUNT(*) OVER (PARTITION BY CI02_CUST,CI02_SITE,CI02_SERV) AS ContainerCount
                FROM
	                ci02
                WHERE
	                CI02_UDATE IS NULL
	                AND CI02_ADATE IS NOT NULL
                ),
                ConcatenatedContainers AS
                (
				 SELECT  DISTINCT
					 T2.CI02_CUST,
					 T2.CI02_SITE,
					 T2.CI02_SERV,
					 STUFF(
					 (
						 SELECT
							 ', ' + T1.CI02_UNIT
						 FROM
							 AssignedContainers T1
						 WHERE
							 t1.ci02_cust = t2.ci02_cust AND
							 t1.ci02_site = t2.ci02_site AND
							 t1.ci02_serv = t2.ci02_serv
						 FOR XML PATH ('')
					 ), 1, 1, '') AS UNITS
				 FROM
					 (select DISTINCT ci02_cust, ci02_site, ci02_serv from AssignedContainers) t2
                )
                ,workOrders as
                (
                    select RM03U_DATE as 'Date',null  as 'Route#',RM03U_WONU as 'WO#',CD05_DESC as 'Service Type',RM03U_QTY as 'QTY',CAST(CM05_SIZE as NVARCHAR) + isnull(CM05_UOM,'') as 'Size',CM12_DESC  as 'Activity', null  as 'Containers', RM03U_REFN as 'Reference', null as 'Driver', cast(0 as BIT) as 'Finished','RM03U' as 'Table',CM05_CUST,CM05_SITE,CM05_SERV,CM05_TYPE,RM03U_ACTV, null  as driverNumber,RM03U_LOGID as LOGID from rm03u
                    left join cm05 on RM03U_CUST = cm05_cust and RM03U_SITE = CM05_SITE and RM03U_SERV = CM05_SERV
                    left join cd05 on CD05_CODE = CM05_TYPE
                    left join cm12 on CM12_CODE = RM03U_ACTV
                    where RM03U_WONU is not NULL

                    UNION ALL
                    select RM03_DATE,RM03_ROUT,RM03_WONU,CD05_DESC,RM03_QTY,CAST(CM05_SIZE as NVARCHAR) + isnull(CM05_UOM,''),CM12_DESC,units, RM03_REFN, RM04_LNAM + ', ' + RM04_FNAM, cast(CASE when RM03_TFIN is not null then 1 else 0 end as BIT) as finished,'RM03' as 'Table',CM05_CUST,CM05_SITE,CM05_SERV,CM05_TYPE,RM03_ACTV,case when RM05_DRIV is null then case when tr03_driv is null then rm01_driv else tr03_driv end else rm05_driv end,RM03_LOGID from rm03
                    left join cm05 on RM03_CUST = cm05_cust and RM03_SITE = CM05_SITE and RM03_SERV = CM05_SERV
                    left join cd05 on CD05_CODE = CM05_TYPE
                    left join cm12 on CM12_CODE = RM03_ACTV
                    left join rm05 on rm05_date = RM03_DATE and rm05_rout = RM03_ROUT and RM03_SEQU BETWEEN RM05_SEQ1 and RM05_SEQ2
                    left join tr03 on TR03_NUMB = RM03_ROUT and tr03_date = RM03_DATE
                    left join rm01 on RM01_NUMB = RM03_ROUT
                    left join rm04 on RM04_NUMB = case when RM05_DRIV is null then case when tr03_driv is null then rm01_driv else tr03_driv end else rm05_driv end
                    left join ConcatenatedContainers on ci02_cust = CM05_CUST and ci02_site = cm05_site and ci02_serv = CM05_SERV
                    where RM03_WONU is not NULL

                    UNION ALL
                    select SM01_DATE,SM01_ROUT,SM01_WONU,CD05_DESC,SM01_QTY,CAST(CM05_SIZE as NVARCHAR) + isnull(CM05_UOM,''),CM12_DESC,units, SM01_REFN, RM04_LNAM + ', ' + RM04_FNAM, cast(1 as BIT) as finished,'SM01' as 'Table',CM05_CUST,CM05_SITE,CM05_SERV,CM05_TYPE,SM01_ACTV, case when RM05_DRIV is null then case when tr03_driv is null then rm01_driv else tr03_driv end else rm05_driv end, SM01_LOGID from sm01
                    left join cm05 on SM01_CUST = cm05_cust and SM01_SITE = CM05_SITE and SM01_SERV = CM05_SERV
                    left join cd05 on CD05_CODE = CM05_TYPE
                    left join cm12 on CM12_CODE = SM01_ACTV
                    left join rm05 on rm05_date = SM01_DATE and rm05_rout = SM01_ROUT and SM01_SEQU BETWEEN RM05_SEQ1 and RM05_SEQ2
                    left join tr03 on TR03_NUMB = SM01_ROUT and tr03_date = SM01_DATE
                    left join rm01 on RM01_NUMB = SM01_ROUT
                    left join rm04 on RM04_NUMB = case when RM05_DRIV is null then case when tr03_driv is null then rm01_driv else tr03_driv end else rm05_driv end
                    left join ConcatenatedContainers on ci02_cust = CM05_CUST and ci02_site = cm05_site and ci02_serv = CM05_SERV
                    where SM01_WONU is not NULL
                )
                select * from workOrders
                where ([Date] >= CONVERT(datetime, '" + DateTime.Now.AddMonths(monthOffset * -1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "', 112) or Finished = 0) and cm05_cust = " + custNumber + (siteNumber == null || int.Parse(siteNumber) == 0 ? " " : " and cm05_site = " + siteNumber) + @" 
                
                order by date desc";

            // The date cutoff is today minus monthOffset months, written as yyyyMMdd and read back
            // with style 112, so the time of day is dropped. A monthOffset of 3 means midnight
            // three months ago, 0 means midnight today, and a negative value moves the cutoff into
            // the future. Unfinished rows are kept whatever their date. Finished is always false
            // for rm03u, always true for sm01, and true for rm03 when RM03_TFIN is set.
            // driverNumber takes rm05_driv (same date and route, sequence within SEQ1..SEQ2), else
            // tr03_driv, else rm01_driv, and that choice also selects the rm04 driver name. Rows
            // with no cm05 match fail the customer filter.
            return db_Company.GetDataView(sSQLCmd, "WORKORDERS").Table;
        }

        /// <summary>
        /// 
        /// <summary>
        /// Get Customer Account Detail information.
        /// </summary>
        /// 
        /// 
        /// <param name='sLoginComp'>Company Code [2 characters]</param>
        /// <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        /// <param name='sSite'>Site Number [4 digits, unpadded]</param>
        /// 
        /// <returns>
        /// Returns Detail information for Customer Level if Site Number = '0' with follwing fields:
        /// <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        /// <item><term>CM03_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        /// <item><term>CM03_NAME</term><description>Customer Name</description></item>
        /// <item><term>CM03_CUSTTYPE</term><description>Customer Type</description></item>
        /// <item><term>CM03_ADD1</term><description>Address Line 1</description></item>
        /// <item><term>CM03_ADD2</term><description>Address Line 2</description></item>
        /// <item><term>CM03_ADD3</term><description>Address Line 3</description></item>
        /// <item><term>CM03_ADD4</term><description>Address Line 4</description></item>
        /// <item><term>CM03_CITY</term><description>City</description></item>
        /// <item><term>CM03_STAT</term><description>State/Province</description></item>
        /// <item><term>CM03_PZIP</term><description>Zip/Postal Code</description></item>
        /// <item><term>CM03_PHON</term><description>Phone Number</description></item>
        /// <item><term>CM03_FAX</term><description>Fax Number</description></item>
        /// <item><term>CM03_CONT</term><description>Primary Contact ID</description></item>
        /// <item><term>CM03_SREP</term><description>Sales Representative Code [2 characters]</description></item>
        /// <item><term>CM03_AGRE</term><description>Contract Number</description></item>
        /// <item><term>CM03_ADTE</term><description>Contract Start Date</description></item>
        /// <item><term>CM03_XDTE</term><description>Contract Expiration Date</description></item>
        /// <item><term>CM03_ALPH</term><description>Alpha Sort</description></item>
        /// <item><term>CM03_ICHG</term><description>Pay Interest ['0' = **#** , '1' =]</description></item>
        /// <item><term>CM03_CDTE</term><description>Closed Date</description></item>
        /// <item><term>CM03_CRED</term><description>Credit Limit</description></item>
        /// <item><term>CM03_WARN</term><description>Credit Warning</description></item>
        /// <item><term>CM03_CARR</term><description>Carrier (Weigh-IT only)</description></item>
        /// <item><term>CM03_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        /// <item><term>CM03_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        /// <item><term>CM03_SUSDATE</term><description>Suspend Date</description></item>
        /// <item><term>CM03_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        /// <item><term>CM03_CCARDNUM</term><description>Credit Card Number</description></item>
        /// <item><term>CM03_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        /// <item><term>CM03_CURR</term><description>Currency [Max 3 characters]</description></item>
        /// <item><term>CM03_INVNOTE</term><description>Invoice Note</description></item>
        /// <item><term>CM03_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        /// <item><term>CM03_FLD1</term><description>Custom Field 1</description></item>
        /// <item><term>CM03_FLD2</term><description>Custom Field 2</description></item>
        /// <item><term>CM03_FLD3</term><description>Custom Field 3</description></item>
        /// <item><term>CM03_FLD4</term><description>Custom Field 4</description></item>
        /// <item><term>CM03_FLD5</term><description>Custom Field 5</description></item>
        /// <item><term>CM03_FLD6</term><description>Custom Field 6</description></item>
        /// <item><term>CM03_FLD7</term><description>Custom Field 7</description></item>
        /// <item><term>CM03_FLD8</term><description>Custom Field 8</description></item>
        /// <item><term>CM03_FLD9</term><description>Custom Field 9</description></item>
        /// <item><term>CM03_FLD10</term><description>Custom Field 10</description></item>
        /// <item><term>CM03_OLDCUST</term><description>Old MELTEREN Customer Number</description></item>
        /// <item><term>CM03_PCLASS</term><description>Price Class ID</description></item>
        /// <item><term>CM03_PONUM</term><description>Purchase Order Number</description></item>
        /// <item><term>CM03_CONTRACTSIGNED</term><description>Contract Signed ['True' = Signed, 'False' = Unsigned]</description></item>
        /// <item><term>CM03_BILLTO</term><description>Bill To Type ['0' = Consolidated, '1' = AR Customer, '2' = AR Site]</description></item>
        /// <item><term>CM03_EMAIL</term><description>Email</description></item>
        /// <item><term>CM03_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        /// <item><term>CM03_BROKE</term><description>Broker [2 characters]</description></item>
        /// <item><term>CM03_STOREID</term><description>Store ID</description></item>
        /// <item><term>CM03_SURCHARGEEXEMPTION</term><description>Surcharge Exemption ['0' = Not Exempt, '1' = Exempt]</description></item>
        /// <item><term>CM03_LOST</term><description>Lost To [2 characters]</description></item>
        /// <item><term>CM03_EREA</term><description>Exemption Reason [2 characters]</description></item>
        /// <item><term>CM03_ODUL</term><description>Overdue Letter ['0' = Does Not Receive, '1' = Receives Overdue Letter]</description></item>
        /// <item><term>CM03_REINSTATE</term><description>Reinstate Date</description></item>
        /// <item><term>CM03_INVACTION</term><description>Invoice Action [2 characters]</description></item>
        /// <item><term>CM03_SCALENOTE</term><description>Scale Note (Weigh-IT Only)</description></item>
        /// <item><term>CM03_DEFPC</term><description>Default Price Class ID</description></item>
        /// <item><term>CM03_NATIONAL</term><description>National Account ['0' = Non-National Account, '1' = National Account]</description></item>
        /// <item><term>CM03_INITIALTERM</term><description>Initial Term</description></item>
        /// <item><term>CM03_RENEWTERM</term><description>Renewal Term</description></item>
        /// <item><term>CM03_CASHACCT</term><description>Cash Account ['0' = Non-Cash Account, '1' = Cash Account]</description></item>
        /// <item><term>primaryContactName</term><description>Primary Contact Name</description></item>
        /// <item><term>CC01_PHON</term><description>Contact Phone</description></item>
        /// <item><term>CC01_MOBILE</term><description>Contact Mobile</description></item>
        /// <item><term>CC01_EMAIL</term><description>Contact Email</description></item>        
        /// </list>
        ///
        ///  Returns Detail information for Site Level if Site Number != '0' with follwing fields:
        /// <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        /// <item><term>CM04_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        /// <item><term>CM04_SITE</term><description>Site Number [Max 4 characters]</description></item>
        /// <item><term>CM04_NAME</term><description>Site Name</description></item>
        /// <item><term>CM04_ANUM</term><description>Address Number</description></item>
        /// <item><term>CM04_UNIT</term><description>Site Unit Number</description></item>
        /// <item><term>CM04_SPFX</term><description>Site Street Prefix</description></item>
        /// <item><term>CM04_ROAD</term><description>Site Road Name</description></item>
        /// <item><term>CM04_NESW</term><description>Site Direction</description></item>
        /// <item><term>CM04_ADD2</term><description>Address Line 2</description></item>
        /// <item><term>CM04_ADD3</term><description>Address Line 3</description></item>
        /// <item><term>CM04_ADD4</term><description>Address Line 4</description></item>
        /// <item><term>CM04_ADD5</term><description>Address Line 5</description></item>
        /// <item><term>CM04_CITY</term><description>City</description></item>
        /// <item><term>CM04_STAT</term><description>State [2 characters]</description></item>
        /// <item><term>CM04_PZIP</term><description>Postal/Zip Code</description></item>
        /// <item><term>CM04_PHON</term><description>Phone Number</description></item>
        /// <item><term>CM04_FAX</term><description>Fax Number</description></item>
        /// <item><term>CM04_CONT</term><description>Primary Contact ID</description></item>
        /// <item><term>CM04_BUCD</term><description>Business Code [2 characters]</description></item>
        /// <item><term>CM04_NOT1</term><description>Note 1</description></item>
        /// <item><term>CM04_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        /// <item><term>CM04_NOT2</term><description>Note 2</description></item>
        /// <item><term>CM04_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        /// <item><term>CM04_MAP</term><description>Map Code [Max 3 characters]</description></item>
        /// <item><term>CM04_MCOL</term><description>Map Column Number ['1' to '26']</description></item>
        /// <item><term>CM04_MROW</term><description>Map Row Number ['A' to 'Z')</description></item>
        /// <item><term>CM04_MNAM</term><description>Mailing Name</description></item>
        /// <item><term>CM04_MAD1</term><description>Mailing Address Line 1</description></item>
        /// <item><term>CM04_MAD2</term><description>Mailing Address Line 2</description></item>
        /// <item><term>CM04_MAD3</term><description>Mailing Address Line 3</description></item>
        /// <item><term>CM04_MAD4</term><description>Mailing Address Line 4</description></item>
        /// <item><term>CM04_MCIT</term><description>Mailing City</description></item>
        /// <item><term>CM04_MSTA</term><description>Mailing State/Province</description></item>
        /// <item><term>CM04_MPZI</term><description>Mailing Postal/Zip Code</description></item>
        /// <item><term>CM04_MCAR</term><description>Mailing Delivery/Carrier [Max 4 characters Delivery and 2 characters Carrier]</description></item>
        /// <item><term>CM04_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        /// <item><term>CM04_TXE1</term><description>Tax Exempt License 1</description></item>
        /// <item><term>CM04_TXE2</term><description>Tax Exempt License 2</description></item>
        /// <item><term>CM04_EDTE</term><description>Closed Date</description></item>
        /// <item><term>CM04_CRED</term><description>Credit Limit</description></item>
        /// <item><term>CM04_WARN</term><description>Credit Warning</description></item>
        /// <item><term>CM04_AGRE</term><description>Contract Number</description></item>
        /// <item><term>CM04_LONG</term><description>Longitude</description></item>
        /// <item><term>CM04_LATT</term><description>Latitude</description></item>
        /// <item><term>CM04_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        /// <item><term>CM04_SUSDATE</term><description>Suspend Date</description></item>
        /// <item><term>CM04_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        /// <item><term>CM04_CCARDNUM</term><description>Credit Card Number</description></item>
        /// <item><term>CM04_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        /// <item><term>CM04_CURR</term><description>Currency [Max 3 characters]</description></item>
        /// <item><term>CM04_INVNOTE</term><description>Invoice Note</description></item>
        /// <item><term>CM04_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        /// <item><term>CM04_FLD1</term><description>Custom Field 1</description></item>
        /// <item><term>CM04_FLD2</term><description>Custom Field 2</description></item>
        /// <item><term>CM04_FLD3</term><description>Custom Field 3</description></item>
        /// <item><term>CM04_FLD4</term><description>Custom Field 4</description></item>
        /// <item><term>CM04_FLD5</term><description>Custom Field 5</description></item>
        /// <item><term>CM04_FLD6</term><description>Custom Field 6</description></item>
        /// <item><term>CM04_FLD7</term><description>Custom Field 7</description></item>
        /// <item><term>CM04_FLD8</term><description>Custom Field 8</description></item>
        /// <item><term>CM04_FLD9</term><description>Custom Field 9</description></item>
        /// <item><term>CM04_FLD10</term><description>Custom Field 10</description></item>
        /// <item><term>CM04_PCLASS</term><description>Price Class ID</description></item>
        /// <item><term>CM04_ADTE</term><description>Contract Date</description></item>
        /// <item><term>CM04_XDTE</term><description>Contract Expiration Date</description></item>
        /// <item><term>CM04_PONUM</term><description>Purchase Order Number</description></item>
        /// <item><term>CM04_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        /// <item><term>CM04_EMAIL</term><description>Email</description></item>
        /// <item><term>CM04_STIM</term><description>Service Between Start Time</description></item>
        /// <item><term>CM04_ETIM</term><description>Service Between End Time</description></item>
        /// <item><term>CM04_SREP</term><description>Sales Representative</description></item>
        /// <item><term>CM04_STOREDID</term><description>Store ID</description></item>
        /// <item><term>CM04_WOCOPIES</term><description>Number of Work Order Copies to Print</description></item>
        /// <item><term>CM04_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        /// <item><term>CM04_LOST</term><description>Lost To [2 characters]</description></item>
        /// <item><term>CM04_INITALTERM</term><description>Initial Term</description></item>
        /// <item><term>CM04_RENEWTERM</term><description>Renewal Term</description></item>  
        /// <item><term>primaryContactName</term><description>Primary Contact Name</description></item>
        /// <item><term>CC01_PHON</term><description>Contact Phone</description></item>
        /// <item><term>CC01_MOBILE</term><description>Contact Mobile</description></item>
        /// <item><term>CC01_EMAIL</term><description>Contact Email</description></item>   
        /// </list></returns>
        [WebMethod(Description = @"
        <summary>
        Get Customer Account Detail information.
        </summary>

        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        
        <returns>
        Returns Detail information for Customer Level if Site Number = '0' with follwing fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM03_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM03_NAME</term><description>Customer Name</description></item>
        <item><term>CM03_CUSTTYPE</term><description>Customer Type</description></item>
        <item><term>CM03_ADD1</term><description>Address Line 1</description></item>
        <item><term>CM03_ADD2</term><description>Address Line 2</description></item>
        <item><term>CM03_ADD3</term><description>Address Line 3</description></item>
        <item><term>CM03_ADD4</term><description>Address Line 4</description></item>
        <item><term>CM03_CITY</term><description>City</description></item>
        <item><term>CM03_STAT</term><description>State/Province</description></item>
        <item><term>CM03_PZIP</term><description>Zip/Postal Code</description></item>
        <item><term>CM03_PHON</term><description>Phone Number</description></item>
        <item><term>CM03_FAX</term><description>Fax Number</description></item>
        <item><term>CM03_CONT</term><description>Primary Contact ID</description></item>
        <item><term>CM03_SREP</term><description>Sales Representative Code [2 characters]</description></item>
        <item><term>CM03_AGRE</term><description>Contract Number</description></item>
        <item><term>CM03_ADTE</term><description>Contract Start Date</description></item>
        <item><term>CM03_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM03_ALPH</term><description>Alpha Sort</description></item>
        <item><term>CM03_ICHG</term><description>Pay Interest ['0' = **#** , '1' =]</description></item>
        <item><term>CM03_CDTE</term><description>Closed Date</description></item>
        <item><term>CM03_CRED</term><description>Credit Limit</description></item>
        <item><term>CM03_WARN</term><description>Credit Warning</description></item>
        <item><term>CM03_CARR</term><description>Carrier (Weigh-IT only)</description></item>
        <item><term>CM03_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        <item><term>CM03_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        <item><term>CM03_SUSDATE</term><description>Suspend Date</description></item>
        <item><term>CM03_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        <item><term>CM03_CCARDNUM</term><description>Credit Card Number</description></item>
        <item><term>CM03_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        <item><term>CM03_CURR</term><description>Currency [Max 3 characters]</description></item>
        <item><term>CM03_INVNOTE</term><description>Invoice Note</description></item>
        <item><term>CM03_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        <item><term>CM03_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM03_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM03_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM03_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM03_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM03_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM03_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM03_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM03_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM03_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM03_OLDCUST</term><description>Old MELTEREN Customer Number</description></item>
        <item><term>CM03_PCLASS</term><description>Price Class ID</description></item>
        <item><term>CM03_PONUM</term><description>Purchase Order Number</description></item>
        <item><term>CM03_CONTRACTSIGNED</term><description>Contract Signed ['True' = Signed, 'False' = Unsigned]</description></item>
        <item><term>CM03_BILLTO</term><description>Bill To Type ['0' = Consolidated, '1' = AR Customer, '2' = AR Site]</description></item>
        <item><term>CM03_EMAIL</term><description>Email</description></item>
        <item><term>CM03_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        <item><term>CM03_BROKE</term><description>Broker [2 characters]</description></item>
        <item><term>CM03_STOREID</term><description>Store ID</description></item>
        <item><term>CM03_SURCHARGEEXEMPTION</term><description>Surcharge Exemption ['0' = Not Exempt, '1' = Exempt]</description></item>
        <item><term>CM03_LOST</term><description>Lost To [2 characters]</description></item>
        <item><term>CM03_EREA</term><description>Exemption Reason [2 characters]</description></item>
        <item><term>CM03_ODUL</term><description>Overdue Letter ['0' = Does Not Receive, '1' = Receives Overdue Letter]</description></item>
        <item><term>CM03_REINSTATE</term><description>Reinstate Date</description></item>
        <item><term>CM03_INVACTION</term><description>Invoice Action [2 characters]</description></item>
        <item><term>CM03_SCALENOTE</term><description>Scale Note (Weigh-IT Only)</description></item>
        <item><term>CM03_DEFPC</term><description>Default Price Class ID</description></item>
        <item><term>CM03_NATIONAL</term><description>National Account ['0' = Non-National Account, '1' = National Account]</description></item>
        <item><term>CM03_INITIALTERM</term><description>Initial Term</description></item>
        <item><term>CM03_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>CM03_CASHACCT</term><description>Cash Account ['0' = Non-Cash Account, '1' = Cash Account]</description></item>
        <item><term>primaryContactName</term><description>Primary Contact Name</description></item>
        <item><term>CC01_PHON</term><description>Contact Phone</description></item>
        <item><term>CC01_MOBILE</term><description>Contact Mobile</description></item>
        <item><term>CC01_EMAIL</term><description>Contact Email</description></item>        
        </list>

         Returns Detail information for Site Level if Site Number != '0' with follwing fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM04_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM04_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM04_NAME</term><description>Site Name</description></item>
        <item><term>CM04_ANUM</term><description>Address Number</description></item>
        <item><term>CM04_UNIT</term><description>Site Unit Number</description></item>
        <item><term>CM04_SPFX</term><description>Site Street Prefix</description></item>
        <item><term>CM04_ROAD</term><description>Site Road Name</description></item>
        <item><term>CM04_NESW</term><description>Site Direction</description></item>
        <item><term>CM04_ADD2</term><description>Address Line 2</description></item>
        <item><term>CM04_ADD3</term><description>Address Line 3</description></item>
        <item><term>CM04_ADD4</term><description>Address Line 4</description></item>
        <item><term>CM04_ADD5</term><description>Address Line 5</description></item>
        <item><term>CM04_CITY</term><description>City</description></item>
        <item><term>CM04_STAT</term><description>State [2 characters]</description></item>
        <item><term>CM04_PZIP</term><description>Postal/Zip Code</description></item>
        <item><term>CM04_PHON</term><description>Phone Number</description></item>
        <item><term>CM04_FAX</term><description>Fax Number</description></item>
        <item><term>CM04_CONT</term><description>Primary Contact ID</description></item>
        <item><term>CM04_BUCD</term><description>Business Code [2 characters]</description></item>
        <item><term>CM04_NOT1</term><description>Note 1</description></item>
        <item><term>CM04_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_NOT2</term><description>Note 2</description></item>
        <item><term>CM04_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_MAP</term><description>Map Code [Max 3 characters]</description></item>
        <item><term>CM04_MCOL</term><description>Map Column Number ['1' to '26']</description></item>
        <item><term>CM04_MROW</term><description>Map Row Number ['A' to 'Z')</description></item>
        <item><term>CM04_MNAM</term><description>Mailing Name</description></item>
        <item><term>CM04_MAD1</term><description>Mailing Address Line 1</description></item>
        <item><term>CM04_MAD2</term><description>Mailing Address Line 2</description></item>
        <item><term>CM04_MAD3</term><description>Mailing Address Line 3</description></item>
        <item><term>CM04_MAD4</term><description>Mailing Address Line 4</description></item>
        <item><term>CM04_MCIT</term><description>Mailing City</description></item>
        <item><term>CM04_MSTA</term><description>Mailing State/Province</description></item>
        <item><term>CM04_MPZI</term><description>Mailing Postal/Zip Code</description></item>
        <item><term>CM04_MCAR</term><description>Mailing Delivery/Carrier [Max 4 characters Delivery and 2 characters Carrier]</description></item>
        <item><term>CM04_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        <item><term>CM04_TXE1</term><description>Tax Exempt License 1</description></item>
        <item><term>CM04_TXE2</term><description>Tax Exempt License 2</description></item>
        <item><term>CM04_EDTE</term><description>Closed Date</description></item>
        <item><term>CM04_CRED</term><description>Credit Limit</description></item>
        <item><term>CM04_WARN</term><description>Credit Warning</description></item>
        <item><term>CM04_AGRE</term><description>Contract Number</description></item>
        <item><term>CM04_LONG</term><description>Longitude</description></item>
        <item><term>CM04_LATT</term><description>Latitude</description></item>
        <item><term>CM04_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        <item><term>CM04_SUSDATE</term><description>Suspend Date</description></item>
        <item><term>CM04_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        <item><term>CM04_CCARDNUM</term><description>Credit Card Number</description></item>
        <item><term>CM04_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        <item><term>CM04_CURR</term><description>Currency [Max 3 characters]</description></item>
        <item><term>CM04_INVNOTE</term><description>Invoice Note</description></item>
        <item><term>CM04_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        <item><term>CM04_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM04_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM04_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM04_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM04_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM04_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM04_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM04_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM04_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM04_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM04_PCLASS</term><description>Price Class ID</description></item>
        <item><term>CM04_ADTE</term><description>Contract Date</description></item>
        <item><term>CM04_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM04_PONUM</term><description>Purchase Order Number</description></item>
        <item><term>CM04_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM04_EMAIL</term><description>Email</description></item>
        <item><term>CM04_STIM</term><description>Service Between Start Time</description></item>
        <item><term>CM04_ETIM</term><description>Service Between End Time</description></item>
        <item><term>CM04_SREP</term><description>Sales Representative</description></item>
        <item><term>CM04_STOREDID</term><description>Store ID</description></item>
        <item><term>CM04_WOCOPIES</term><description>Number of Work Order Copies to Print</description></item>
        <item><term>CM04_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        <item><term>CM04_LOST</term><description>Lost To [2 characters]</description></item>
        <item><term>CM04_INITALTERM</term><description>Initial Term</description></item>
        <item><term>CM04_RENEWTERM</term><description>Renewal Term</description></item>  
        <item><term>primaryContactName</term><description>Primary Contact Name</description></item>
        <item><term>CC01_PHON</term><description>Contact Phone</description></item>
        <item><term>CC01_MOBILE</term><description>Contact Mobile</description></item>
        <item><term>CC01_EMAIL</term><description>Contact Email</description></item>   
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetCust(string sLoginComp, string sCust, string sSite)
        {
            // Uses the same authorization gate as GetWorkOrders. A failure returns null before the
            // company database is touched or any input is parsed.
            if (!IsAuthorized("~~"))
                return null;

            // Company setup happens before the key parsing, so it runs even when sCust or sSite
            // turns out to be invalid. It must come before the db_Company query at the end.
            InitalizeCompDB(sLoginComp);

            // The customer number is a long for the same reason as in GetWorkOrders: a ten-digit
            // number such as 9999999999 does not fit in an int.
            long custNumber;
            // The parsed site number is only written into the SQL of the site-level branch. The
            // customer-level branch is chosen from the raw sSite text instead.
            int siteNumber;
            // Both keys must parse, or the method returns null. Null, empty or non-numeric text
            // fails, as does a value out of range. Surrounding whitespace is accepted, so " 5"
            // parses to 5. Only the parsed numbers, never the raw strings, are concatenated into
            // the SQL.
            if (!long.TryParse(sCust, out custNumber) || !int.TryParse(sSite, out siteNumber))
                return null;

            // Both branches below overwrite this value, so the empty string never reaches the
            // query.
            string sSQLCmd = "";

            // The branch compares the raw text, not the parsed number. "00" or " 0" both parse to
            // 0, yet they take the site branch and query CM04_SITE=0. Only the exact string "0"
            // returns the customer-level record.
            if (sSite.Equals("0"))
            {
                // Returns every cm03 column plus the primary contact, joined through cm03_cont.
                // The contact name is built from first and last name with isnull, so a customer
                // with no contact still gets a single space rather than null. There is no TOP, so
                // the row count is whatever the join yields, and an unknown customer gives an
                // empty table.
                sSQLCmd = @"select cm03.*, isnull(CC01_FNAME, '') + ' '+ isnull(CC01_LNAME, '') as primaryContactName, CC01_PHON, CC01_MOBILE, CC01_EMAIL from cm03 
                        left outer join cc01 on cc01_num=cm03_cont where cm03_cust=" + custNumber;
            }
            else
            {
                // Contacts are matched on customer and site here, not through CM04_CONT as the
                // customer branch does through cm03_cont. The left join to CM03 adds the
                // customer's name without dropping a site that lacks a cm03 row. TOP 1 keeps a
                // single row when several contacts match, and an unknown site gives an empty
                // table.
                sSQLCmd = @"select top 1 cm04.*,cm03_name, isnull(CC01_FNAME, '') + ' '+ isnull(CC01_LNAME, '') as primaryContactName, CC01_PHON, CC01_MOBILE, CC01_EMAIL 
                        from cm04
                        LEFT JOIN CM03 ON CM03_CUST = CM04_CUST
                        left outer join cc01 on cc01_cust=CM04_CUST and CC01_SITE=CM04_SITE 
                        where cm04_cust=" + custNumber + " and CM04_SITE=" + siteNumber;
            }

            // Both branches use the same table name, but the columns differ: cm03 columns for the
            // customer level, and cm04 columns plus cm03_name for the site level. A caller must
            // therefore know which sSite it sent before reading fields from the returned table.
            return db_Company.GetDataView(sSQLCmd, "cm03").Table;
        }
    }
}
