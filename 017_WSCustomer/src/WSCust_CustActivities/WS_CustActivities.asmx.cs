/*
 * Serves customer activity rates over SOAP: three methods read rate rows from cm19, and one
 * validates and adds a new dated rate. Read calls reach GetActivitiesDetails, which returns either
 * every non-staged rate for a customer, site and service or only the latest rate per activity.
 * CreateActivityPricingForComp maps an external reference to a company code, then calls
 * InitalizeCompDB. It checks each input in turn and confirms the caller's existing rate matches
 * the current stored rate. It then runs one insert-plus-invoice-note batch and returns a one-row
 * result. Every method calls IsAuthorized first, and all company queries go through the inherited
 * db_Company.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
//  Additional namespaces
using MelveZo.TxLogging;
using TxReport;
using System.Data;

namespace WSCustomer.WSCust_CustActivities
{
    /// <summary>
    /// Summary description for WS_CustActivities
    /// </summary>
    [WebService(Namespace = "http://www.routeservices.example", 
                Description = "Web Service that request customer activities details from cust/site/serv level", 
                Name = "WS_CustActivities")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_CustActivities : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Sets the inherited method group field to CUSTOMER on every instance, before any web
        /// method body runs.
        /// </summary>
        public WS_CustActivities()
        {
            melterenMethodGroup = MethodGroup.CUSTOMER;
        }

        /// <summary>
        /// Reads activities through whatever company database db_Company already points at, since
        /// it makes no InitalizeCompDB call. Only a case-insensitive "true" in sIncludeHF asks for
        /// history, so "True" or "TRUE" include it and "yes" or "" do not. A null sIncludeHF throws
        /// at ToUpper before any query runs.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Activities for specified Customer Account, using Authentication Key.
        </summary>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['False' = Do Not Include History, 'True' = Include History]</param>
        <returns>Returns listing of Activities for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ACTIVITY</term><description>Activity</description></item>
        <item><term>RATE</term><description>Rate</description></item>
        <item><term>BILLING UNIT</term><description>Billing Unit</description></item>
        <item><term>EFFECTIVE DATE</term><description>Effective Date</description></item>
        <item><term>BILLUP TO</term><description>Bill Up to Date</description></item>
        <item><term>INVOICE DESCRIPTION</term><description>Invoice Description</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetActivities(string sCust, string sSite, string sServ, string sIncludeHF)
        {
            //  Authorization
            if (!IsAuthorized("~~"))
            {
                // A failed authorization gives the caller a null result rather than a SOAP fault.
                return null;
            }

            DataTable dt = new DataTable("Activities");
            //  Push gathered variables to our custom function.
            dt = GetActivitiesDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") ? true : false));

            return dt;
        }

        /// <summary>
        /// Validation runs in a fixed order and throws a client SoapException at the first bad
        /// input, so nothing is written until every check passes. Only the final batch's outcome is
        /// reported through the Success column instead of a fault.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Create Activity Rate for Service
        </summary>
        <param name='companyExternalReferenceCode'>Used to identify target company database</param>
        <param name='customerId'>Customer Number [10 digits, unpadded]</param>
        <param name='siteId'>Site number [4 digits, unpadded]</param>
        <param name='serviceId'>Service Number [3 digits, unpadded]</param>
        <param name='activityCode'>Activity Code [2 chars, upadded] FK CM12.CM12_Code</param>
        <param name='newRate'>New Rate CM19.CM19_Rate</param>
        <param name='existingRate'>Validation Rate CM19.CM19_Rate</param>
        <param name='effectiveDate'>Effective Date CM19.CM19_EFFD
Validation required, should be within 1 year from (Today)
</param>
        <param name='rateChangeReason'>2 digit code from CD12 Used in Logging Tables</param>
        <param name='invoiceNoteText'>CM03.CM03_INVNOTE AND/OR CM04.CM04_INVNOTE</param>
        <param name='invoiceNoteExpirationDate'>CM03.CM03_INVNOTEEXPIRES AND/OR CM04.CM04_INVNOTEEXPIRES</param>
        <returns>Success Table
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CompanyCode</term><description>Activity Code</description></item>
        <item><term>CustomerID</term><description>Activity Code Description</description></item>
        <item><term>SiteID</term><description>Inventory Action</description></item>
        <item><term>ServiceID</term><description>Terminate Service Flag</description></item>
        <item><term>ActivityCode</term><description>Default Billing Unit</description></item>
        <item><term>Success</term><description>Default Billing Rate</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable CreateActivityPricingForComp(string companyExternalReferenceCode, string customerId, string siteId, string serviceId, string activityCode, string newRate, string existingRate, string effectiveDate, string rateChangeReason, string invoiceNoteText, string invoiceNoteExpirationDate)
        {
            //  Authorization
            if (!IsAuthorized("~~"))
            {
                // As in the other methods, an unauthorized caller receives null, not a fault.
                return null;
            }

            DataView dv;

            if (!string.IsNullOrWhiteSpace(companyExternalReferenceCode))
            {
                // Looks up the company code whose SY03_REFN equals the reference, doubling single
                // quotes so the value stays one literal; a reference O'Neil is sent as 'O''Neil'.
                dv = db_Data.GetDataView("select top 1 sy03_code from sy03 where SY03_REFN = '" + companyExternalReferenceCode.Replace("'", "''") + "'", "SY03");
                // From here companyExternalReferenceCode holds the resolved code, so the
                // CompanyCode column returned at the end is the code, not the reference the caller
                // sent.
                if (dv.Count > 0)
                    companyExternalReferenceCode = dv[0]["SY03_CODE"].ToString();
                else
                    throw new SoapException("Invalid External Reference.", SoapException.ClientFaultCode);
            }
            else
            {

                // A null, empty or whitespace-only reference is rejected the same way as an
                // unknown one.
                throw new SoapException("Invalid External Reference.", SoapException.ClientFaultCode);
            }
            // Must run before any db_Company call below, because every later lookup, check and
            // write targets the company chosen here.
            InitalizeCompDB(companyExternalReferenceCode);


            bool blnSuccess = false;
            // customer
            int intCust;
            // TryParse leaves 0 when parsing fails, so "12a", "", a negative number or a value
            // past int range all fall into the <= 0 check. The site and service parses below work
            // the same way.
            int.TryParse(customerId, out intCust);
            if (intCust <= 0) 
                throw new SoapException("Invalid Customer number.", SoapException.ClientFaultCode);

            // bill up to
            object objBillTo = db_Company.ExecuteScalar("select cm03_billto from cm03 where cm03_cust = " + intCust);

            //SITE
            int intSite;
            int.TryParse(siteId, out intSite);
            if (intSite <= 0) 
                throw new SoapException("Invalid Site number.", SoapException.ClientFaultCode);
            
            


            //SERVICE
            int intServ;
            int.TryParse(serviceId, out intServ);
            if (intServ <= 0) 
                throw new SoapException("Invalid Service number.", SoapException.ClientFaultCode);

            //ACTIVITY CODE
            string activityCodeDesc = "";
            DataView dvActivity;
            // The code must be one or two characters; a null activityCode throws here rather than
            // producing a client fault.
            if (activityCode.Length == 1 || activityCode.Length == 2)
            {
                dvActivity = db_Company.GetDataView("SELECT CM12_ACTIVE, CM12_UNIT FROM CM12 WHERE CM12_CODE = '" + activityCode.Replace("'", "''") + "'", "Activity");
                // The code must exist in CM12 and be flagged active; an unknown code and an
                // inactive one give the same fault.
                if (dvActivity.Count > 0 && (bool)dvActivity[0]["CM12_ACTIVE"])
                {
                    // The variable actually holds CM12_UNIT, the activity's default unit, which is
                    // inserted as CM19_UNIT and shown in the log text.
                    activityCodeDesc = dvActivity[0]["CM12_UNIT"].ToString();
                }
                else
                {
                    throw new SoapException("Invalid Activity Code.", SoapException.ClientFaultCode);
                }

            }
            else
            {
                throw new SoapException("Invalid Activity Code.", SoapException.ClientFaultCode);
            }

            //ACTIVITY NEW RATE
            decimal decNewRate;
            // Both rates are parsed with the server's current culture, so the decimal separator
            // the caller must use depends on it.
            if (!decimal.TryParse(newRate, out decNewRate))
                throw new SoapException("Invalid new rate.", SoapException.ClientFaultCode);

            //EXISTING RATE
            decimal decExistingRate;
            if (!decimal.TryParse(existingRate, out decExistingRate))
                throw new SoapException("Invalid existing rate.", SoapException.ClientFaultCode);

            // Both values are rounded to two places, halves away from zero: 12.345 becomes 12.35
            // and -12.345 becomes -12.35. The existing rate is then compared at that precision.
            decNewRate = Math.Round(decNewRate, 2, MidpointRounding.AwayFromZero);
            decExistingRate = Math.Round(decExistingRate, 2, MidpointRounding.AwayFromZero);

            //EFFECTIVE DATE
            DateTime dtEffDate;
            if (!DateTime.TryParse(effectiveDate, out dtEffDate))
                throw new SoapException("Invalid effective date.", SoapException.ClientFaultCode);
            // The date must fall between today and one year from now. Because AddYears uses
            // DateTime.Now with its time of day, a date exactly one year ahead at midnight still
            // passes.
            if (dtEffDate > DateTime.Now.AddYears(1) || dtEffDate < DateTime.Today)
                throw new SoapException("Invalid effective date.", SoapException.ClientFaultCode);

            //RATE CHANGE REASON
            object objReason;
            // The reason is optional. Empty skips the lookup, one or two characters must match an
            // active CD12 row, and anything longer is rejected. A null reason throws at Length.
            if (rateChangeReason.Length == 1 || rateChangeReason.Length == 2)
            {
                objReason = db_Company.ExecuteScalar("SELECT CD12_ACTIVE FROM CD12 WHERE CD12_CODE = '" + rateChangeReason.Replace("'", "''") + "'");
                if (objReason == null || !(bool)objReason)
                    throw new SoapException("Invalid Rate Change Reason.", SoapException.ClientFaultCode);
            }
            else if (rateChangeReason.Length > 0)
                throw new SoapException("Invalid Rate Change Reason.", SoapException.ClientFaultCode);


            //INVOICE NOTE EXPIRATION DATE
            DateTime dtInvNoteExpirationDateTime;
            // The expiration date is always required, even with an empty note text, and it must be
            // later than today.
            if (!DateTime.TryParse(invoiceNoteExpirationDate, out dtInvNoteExpirationDateTime))
                throw new SoapException("Invalid expiration date.", SoapException.ClientFaultCode);
            if (dtInvNoteExpirationDateTime <= DateTime.Today)
                throw new SoapException("Invalid expiration date.", SoapException.ClientFaultCode);


            //CHECK RATE  
            string sqlRate = @"select * from
                (
	                select cm19_rate, ROW_NUMBER() over (PARTITION BY cm19_CUST, cm19_SITE, cm19_SERV, cm19_ACTV order by cm19_effd desc) as rank from cm19 
	                where CM19_EFFD <= GETDATE() and cm19_cust = " + intCust + " and cm19_site = " + intSite + " and cm19_serv = " + intServ + " and cm19_actv = '" + activityCode.Replace("'", "''") + @"'
                )a  where rank = 1 and CM19_RATE = " + decExistingRate;

            // The query ranks this activity's rows that are already effective by newest effective
            // date and requires the top row's rate to equal existingRate. With 10.00 effective
            // last month and 12.00 effective next week, only 10.00 passes. An activity with no
            // effective row at all cannot get a new rate here.
            DataView dsRateLog = db_Company.GetDataView(sqlRate, "RATE");
            if (dsRateLog.Count < 1)
                throw new SoapException("Invalid existing rate.", SoapException.ClientFaultCode);


            // check whether the customer schedule of rates field is logged
            bool requireReason = false;
            // Field number 319 is passed here and again when writing the log event. requireReason
            // is filled in by reference along with the returned active flag.
            bool logactive = TxLog.CheckIfCustomerFieldIsLogged(319, ref requireReason);

            string logdesc = "";
            if (logactive)
            {
                // A reason becomes mandatory only when logging is active for that field and the
                // log settings ask for a reason.
                if (requireReason && string.IsNullOrWhiteSpace(rateChangeReason))
                    throw new SoapException("Change reason required", SoapException.ClientFaultCode);

                // Builds the log text from code, unit, new rate formatted as culture currency, and
                // short effective date, joined by " - ".
                logdesc = activityCode + " - " + activityCodeDesc + " - " + decNewRate.ToString("C") + " - " + dtEffDate.ToShortDateString();
            }

            //ensure a copy of this service activity does not alreay exists
            string sqlCheckForMultiple = "";
            // Rejects a second row for the same customer, site, service and activity on the exact
            // same effective date; rows on other dates are allowed.
            sqlCheckForMultiple += " SELECT COUNT(*) FROM cm19 ";
            sqlCheckForMultiple += " WHERE CM19_CUST = " + intCust;
            sqlCheckForMultiple += " AND CM19_SITE = " + intSite;
            sqlCheckForMultiple += " AND CM19_SERV = " + intServ;
            sqlCheckForMultiple += " AND CM19_ACTV = '" + activityCode.Replace("'", "''") + "' ";
            sqlCheckForMultiple += " AND CM19_EFFD = '" + dtEffDate.ToShortDateString() + "' ";

            object objCheckRows = db_Company.ExecuteScalar(sqlCheckForMultiple);
            if (Convert.ToDecimal(objCheckRows) > 0)
                throw new SoapException("Can not have multiple activities of the same type with the same effective date.", SoapException.ClientFaultCode);
            

            string sqlActivity = "";
            // The insert and the note update are added to one string so they run as a single batch
            // through one ExecuteSqlNonQuery call.
            sqlActivity += " INSERT INTO cm19 ( CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_UNIT, CM19_RATE, CM19_EFFD ) ";
            sqlActivity += " VALUES ( " ;
            sqlActivity += intCust.ToString() + ", ";
            sqlActivity += intSite.ToString() + ", ";
            sqlActivity += intServ.ToString() + ", ";
            sqlActivity += " '" + activityCode.ToString().Replace("'", "''") + "', ";
            sqlActivity += " '" + activityCodeDesc.Replace("'", "''") + "', ";
            sqlActivity += decNewRate + ", ";
            sqlActivity += " '" + dtEffDate.ToShortDateString() + "' ) ";



            
            // A cm03 billing target other than 3 puts the note on the customer-level CM03 row. A
            // target of 3, or a missing cm03 row, puts it on the site-level CM04 row. The value is
            // cast straight to int, and a null invoiceNoteText throws at Replace.
            if (objBillTo != null && (int)objBillTo != 3)
                sqlActivity += " UPDATE CM03 SET CM03_INVNOTE = '" + invoiceNoteText.Replace("'", "''") + "', CM03_INVNOTEEXPIRES = '" + dtInvNoteExpirationDateTime.ToShortDateString() + "' WHERE CM03_CUST = " + intCust;
            else
                sqlActivity += " UPDATE CM04 SET CM04_INVNOTE = '" + invoiceNoteText.Replace("'", "''") + "', CM04_INVNOTEEXPIRES = '" + dtInvNoteExpirationDateTime.ToShortDateString() + "' WHERE CM04_CUST = " + intCust + " AND CM04_SITE = " + intSite;



            try
            {
                // rowsAffected covers the whole batch, so any positive count counts as success; a
                // row inserted while the note update touches nothing still reports Success.
                int rowsAffected = db_Company.ExecuteSqlNonQuery(sqlActivity);
                if (rowsAffected > 0)
                {
                    blnSuccess = true;

                    //==================================================
                    //          UPDATE logging
                    //==================================================
                    if (logactive)
                    {
                        // The log event is written only after the batch reports affected rows,
                        // using the same reason, field number and description prepared above.
                        TxLog.WriteEventLog(TxLog.LogTypes.CustomerServLevel, "New service activity was initialized to '" + logdesc + "'.", intCust, intSite, intServ, 319, rateChangeReason, null, logdesc);
                    }

                }
            }
            catch (Exception)
            {
                // Any exception from the batch is turned into Success = 0 in the result instead of
                // a fault.
                blnSuccess = false;            
            }

            // The result row is produced by selecting literal values through the company database,
            // so each column gets its SQL type. Success is cast to bit, giving 1 or 0.
            DataView json = db_Company.GetDataView(string.Format(
                    @" SELECT '{0}' as CompanyCode, {1} as CustomerID, {2} as SiteID, {3} as ServiceID, '{4}' as ActivityCode, CAST({5} as bit) as Success ",
                    companyExternalReferenceCode.Replace("'", "''"), intCust, intSite, intServ, activityCode.Replace("'", "''"), (blnSuccess ? 1 : 0)), "return");
            return json.Table;
        }

        /// <summary>
        /// Sets the company directly from sLoginComp, with no SY03 lookup. hasRate keeps only codes
        /// with a nonzero default rate. The left join keeps codes that have no matching unit
        /// description, and rows are sorted active first, then by description.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Activity Codes defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='hasRate'>Activity has default rate [bool]</param>
        <returns>Returns Activity Codes defined in Code Maintenance.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM12_CODE</term><description>Activity Code</description></item>
        <item><term>CM12_DESC</term><description>Activity Code Description</description></item>
        <item><term>CM12_INVN</term><description>Inventory Action</description></item>
        <item><term>CM12_TERM</term><description>Terminate Service Flag</description></item>
        <item><term>CM12_UNIT</term><description>Default Billing Unit</description></item>
        <item><term>CM12_RATE</term><description>Default Billing Rate</description></item>
        <item><term>CM12_FACT</term><description>Production Factor</description></item>
        <item><term>CM12_ACTIVE</term><description>Active Flag</description></item>
        <item><term>CM12_ROUTABLE</term><description>Routable Activity Flag</description></item>
        <item><term>CM12_DEMC</term><description>Demurrage Activity Flag</description></item>
        <item><term>CM12_STAGED</term><description>Staged Activity Flag</description></item>
        <item><term>CM12_BININSTALL</term><description>Bin Required Flag</description></item>
        <item><term>DEFAULTUNIT_DESC</term><description>Default Billing Unit Description</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetActivityCodes(string sLoginComp, bool hasRate)
        {
            //  Authorization
            if (!IsAuthorized("~~"))
            {
                return null;
            }

            InitalizeCompDB(sLoginComp);

            string sql = @"SELECT cm12.*,DEFAULTUNIT_DESC FROM cm12 LEFT JOIN MELTEREN_DATA.DBO.DEFAULTUNIT on DEFAULTUNIT_CODE = CM12_UNIT " + (hasRate ? " WHERE CM12_RATE <> 0 " : "") + " order by cm12_active desc, cm12_desc asc";

            return db_Company.GetDataView(sql, "cm12").Table;
        }

        /// <summary>
        /// Same result as GetActivities, except the company database is chosen from sLoginComp
        /// before the query runs.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Activities for specified Customer Account
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sIncludeHF'>Include History ['False' = Do Not Include History, 'True' = Include History]</param>
        <returns>Returns listing of Activities for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ACTIVITY</term><description>Activity</description></item>
        <item><term>RATE</term><description>Rate</description></item>
        <item><term>BILLING UNIT</term><description>Billing Unit</description></item>
        <item><term>EFFECTIVE DATE</term><description>Effective Date</description></item>
        <item><term>BILLUP TO</term><description>Bill Up to Date</description></item>
        <item><term>INVOICE DESCRIPTION</term><description>Invoice Description</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetActivitiesForComp(string sLoginComp, string sLoginUser, string sCust, string sSite, string sServ, string sIncludeHF)
        {
            //  Authorization
            if (!IsAuthorized("~~"))
            {
                return null;
            }

            InitalizeCompDB(sLoginComp);

            DataTable dt = new DataTable("Activities");
            //  Push gathered variables to our custom function.
            dt = GetActivitiesDetails(sCust, sSite, sServ, (sIncludeHF.ToUpper().Equals("TRUE") ? true : false));

            return dt; 
        }

        /// <summary>
        /// Parses the three keys as long; a failed parse becomes 0 and the query runs with that
        /// value. Both query forms use inner joins to cm12 and the default unit table, so rows
        /// without a match are dropped, and staged activities are left out. Dates come back as text
        /// in SQL Server style 101, month/day/year.
        /// </summary>
        DataTable GetActivitiesDetails(string sCust, string sSite, string sServ, bool bIncludeHF)
        {
            DataTable dt = null;

            long lCust, lSite, lServ;
            long.TryParse(sCust, out lCust);
            long.TryParse(sSite, out lSite);
            long.TryParse(sServ, out lServ);

            string sql = "";
            if (bIncludeHF)
            {
                // History form: every rate row for the service, grouped by activity code with the
                // newest effective date first.
                sql = @"
                                SELECT CM12_DESC AS ACTIVITY, CM19_RATE AS RATE, MELTEREN_DATA.dbo.DEFAULTUNIT.DEFAULTUNIT_DESC AS [BILLING UNIT], 
                                CONVERT(varchar(20),CM19_EFFD,101) AS [EFFECTIVE DATE], CONVERT(varchar(20),CM19_BILL,101) AS [BILLUP TO], 
                                CM19_DESC AS [INVOICE DESCRIPTION]                          
                                FROM cm19 
                                INNER JOIN cm12 ON CM19.CM19_ACTV = CM12_CODE
                                INNER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON CM19_UNIT = MELTEREN_DATA.dbo.DEFAULTUNIT.DEFAULTUNIT_CODE 
                                WHERE CM19_CUST = " + lCust + " AND CM19_SITE = " + lSite + " AND CM19_SERV = " + lServ + @" AND CM12_STAGED = 0
                                ORDER BY CM19_ACTV, CM19_EFFD DESC 
                               ";
            }
            else
            {
                // Current form: for each activity, keep the row whose effective date is the latest
                // one strictly before GETDATE(). Rows with 10.00 last year, 11.00 last month and
                // 12.00 next week return only 11.00. Two rows sharing that latest date are both
                // returned.
                sql = @"
                        SELECT CM12_DESC AS ACTIVITY, C.CM19_RATE AS RATE, MELTEREN_DATA.dbo.DEFAULTUNIT.DEFAULTUNIT_DESC AS [BILLING UNIT], CONVERT(varchar(20),C.CM19_EFFD,101) AS [EFFECTIVE DATE], CONVERT(varchar(20),C.CM19_BILL,101) AS [BILLUP TO], C.CM19_DESC AS [INVOICE DESCRIPTION]  
                      FROM cm19 C 
                        INNER JOIN (
	                        SELECT CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, MAX( CM19_EFFD ) AS CM19_EFFD 
	                        FROM cm19 
	                        WHERE (
		                        CM19_CUST = " + lCust + " AND CM19_SITE = " + lSite + " AND CM19_SERV = " + lServ
                            + @" AND CM19_EFFD < GETDATE() ) 
	                        GROUP BY CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV 
                        ) D 
                        ON ( C.CM19_CUST = D.CM19_CUST 
                         AND C.CM19_SITE = D.CM19_SITE 
                         AND C.CM19_SERV = D.CM19_SERV 
                         AND C.CM19_ACTV = D.CM19_ACTV 
                         AND C.CM19_EFFD = D.CM19_EFFD 
                        ) 
                      INNER JOIN CM12 ON D.CM19_ACTV = CM12_CODE
                      INNER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON C.CM19_UNIT = MELTEREN_DATA.dbo.DEFAULTUNIT.DEFAULTUNIT_CODE
                    AND CM12_STAGED = 0 ORDER BY C.CM19_ACTV, C.CM19_EFFD DESC 
                        ";
            }

            // Returns the table behind the view, with the column aliases set by the chosen query.
            dt = db_Company.GetDataView(sql, "Activities").Table;

            return dt;
        }

    }
}
