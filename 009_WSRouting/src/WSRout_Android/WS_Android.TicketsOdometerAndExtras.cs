/*
 * Handles disposal-ticket and extra-lift work for the Android service. A private helper emails a
 * disposal ticket's line items to the notification list for the ticket's customer and site. Web
 * methods check whether a ticket number is already used at a facility, read a truck's latest
 * odometer and engine hours, record an extra lift as an FL08 row, and attach images to that row.
 * Each web method checks IsAuthorized, calls InitalizeCompDB before any data access, and on an
 * exception logs its inputs through Log and returns a default value. Numeric string inputs go
 * through SqlNumeric before being joined into SQL, while text inputs have their single quotes
 * doubled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using EmailNotification = TxObjects.EmailNotification;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI;
using TxWebService.TxWebBase;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        #region Disposal Email Method
        /// <summary>
        /// Returns true only when SendNetMessage reports success. It returns false when no LM02
        /// line item matches the facility and ticket, when no recipient row exists for the customer
        /// and site, or when sending fails. There is no catch block, so exceptions from the email
        /// lookup or the sending reach the caller after the finally block has run.
        /// </summary>
        private bool EmailDisposalTicket(string ticketNumber, string facilityCode, string companyCode, MelveZo.Database companyDatabase)
        {
            // Stays false unless SendNetMessage sets it. The finally block reads it to choose the
            // wording of the log entry.
            bool success = false;

            // Created empty before the try block so the finally block can read Count even when the
            // recipient query throws. In that case Count is 0 and nothing is logged.
            DataView dvEmails = new DataView();
            // Loads every LM02 line item for this ticket at this facility. The joins add the
            // LM01_NAME and LM04_DESC columns, and the billing columns are aliased so the HTML
            // rows below can read them by name.
            DataView dvLineItems = companyDatabase.GetDataView($@"select lm02_cust,LM02_SITE,LM02_SERV, LM01_NAME, LM02_NUMB, LM02_DATE,LM04_DESC, LM02_BQTY as BillingQty, LM02_BUOM as BillingUom, LM02_UCHG as BillingRate, LM02_UCHGUOM as BillingUomOfRate, LM02_BAMT as BillingTotal
                    from lm02 
                    left join lm01 on LM01_DSTE = LM02_DSTE
                    left join lm04 on LM04_CODE = LM02_MATL
                    where 
                    LM02_DSTE = '{facilityCode.Replace("'", "''")} 'and LM02_NUMB = '{ticketNumber.Replace("'", "''")}'", "LineItems");
            // With no line items there is nothing to send, so the method returns false before any
            // recipient lookup or logging.
            if (dvLineItems.Count < 1)
            {
                return success;
            };
            // Customer, site and service come from the first row only, and an empty column becomes
            // 0. A non-numeric value makes int.Parse throw here, before the try block, so no log
            // entry is written.
            int customer = String.IsNullOrEmpty(dvLineItems.Table.Rows[0]["LM02_CUST"].ToString()) ? 0 : int.Parse(dvLineItems.Table.Rows[0]["LM02_CUST"].ToString());
            int site = String.IsNullOrEmpty(dvLineItems.Table.Rows[0]["LM02_SITE"].ToString()) ? 0 : int.Parse(dvLineItems.Table.Rows[0]["LM02_SITE"].ToString());
            int service = String.IsNullOrEmpty(dvLineItems.Table.Rows[0]["LM02_SERV"].ToString()) ? 0 : int.Parse(dvLineItems.Table.Rows[0]["LM02_SERV"].ToString());
            string facilityName = dvLineItems.Table.Rows[0]["LM01_NAME"].ToString();

            try
            {
                // Reads recipients for the DISPOSALTICKET document type that match this customer
                // and site. NAME takes the CM04 site name when one exists and otherwise the CM03
                // customer name. Only the first row's emailList is used below. With site 0, only
                // rows whose site is 0 match.
                dvEmails = companyDatabase.GetDataView("SELECT emailList, CASE WHEN CM04_NAME IS NOT NULL THEN CM04_NAME else CM03_NAME END AS NAME from fn_NotificationEmailList(" + (int)EmailNotification.DocumentType.DISPOSALTICKET + ") \r\n                    LEFT join CM03 on CM03_CUST = customer\r\n                    LEFT join cm04 on cm04_cust = customer and cm04_site = [site]\r\n\t\t\t\t    where customer = " + customer + " and [site] = " + site, "Emails");

                // When no recipient row exists, nothing is sent and nothing is logged, and the
                // method returns false.
                if (dvEmails.Count > 0)
                {

                    //Get the message we need to send from the Email_Notification table
                    String sql = "select EMAILNOTIFICATION_EMAILSUBJECT,EMAILNOTIFICATION_EMAILBODY from EMAILNOTIFICATION where EMAILNOTIFICATION_ID = " + (int)EmailNotification.DocumentType.DISPOSALTICKET;
                    // The subject and body template is the EMAILNOTIFICATION row keyed by the same
                    // document type id that the recipient lookup uses.
                    DataView dvEmailMessage = companyDatabase.GetDataView(sql, "EmailMessage");

                    string messageSubject = string.Empty;
                    string messageBody = string.Empty;

                    // If the template row is missing, subject and body stay empty strings, and the
                    // message is still built and sent.
                    if (dvEmailMessage.Count > 0)
                    {
                        messageSubject = dvEmailMessage[0]["EMAILNOTIFICATION_EMAILSUBJECT"].ToString();
                        messageBody = dvEmailMessage[0]["EMAILNOTIFICATION_EMAILBODY"].ToString();
                    }
                    // Reads the EMAIL_NOTIFICATION_ATTACH setting. When it is off, the line items
                    // are inlined into the body as an HTML table. When it is on, this method
                    // leaves the %dt token unreplaced.
                    TxObjects.TxProgramSetup txSetup = new TxProgramSetup();
                    txSetup.LoadSettings((int)TxObjects.TxProgramSetup.Parameter.EMAIL_NOTIFICATION_ATTACH, (int)TxObjects.TxProgramSetup.Parameter.EMAIL_NOTIFICATION_ATTACH);
                    bool allowAttachment = txSetup.GetBoolParameter(TxObjects.TxProgramSetup.Parameter.EMAIL_NOTIFICATION_ATTACH);

                    // The collection initializer adds the subject first and the body second. That
                    // is why index 0 is read as the subject and index 1 as the body further down.
                    EmailNotification.MessageTransform messageTransform = new EmailNotification.MessageTransform { messageSubject, messageBody };
                    messageTransform.Customer = customer;
                    messageTransform.Site = site;
                    messageTransform.Service = service;
                    messageTransform.DisposalTicketNumbers = new List<string> { ticketNumber };
                    messageTransform.DisposalTicketFacilityNames = new List<string> { facilityName };

                    if (!allowAttachment)
                    {
                        // Header row with seven columns, in the same order as the cells each line
                        // item adds below.
                        string table = "<table id='disposalTicket' style='border-collapse: collapse;background-color: white;width: 100%;border: 1px solid gray;padding: 5px'>\r\n                                      <tr style='min-height: 25px;background-color: #6f6e6c;color: white;'>\r\n                                          <th style='text-align: left;'>Ticket Number</th>\r\n                                          <th style='text-align: left;'>Facility</th>\r\n                                          <th style='text-align: left;'>Date</th>\r\n                                          <th style='text-align: left;'>Material</th>\r\n                                          <th style='text-align: right;'>Qty</th>\r\n                                          <th style='text-align: right;'>Rate</th>\r\n                                          <th style='text-align: right;'>Amount</th>\r\n                                      </tr>";
                        foreach (DataRowView ticket in dvLineItems)
                        {
                            // Adds one row per line item. The ticket number comes from the
                            // parameter, not the row. {2:d} prints a short date, {4:F2} prints the
                            // quantity with two decimals followed by its unit, {6:C3} prints the
                            // rate as currency with three decimals per rate unit, and {8:C2}
                            // prints the total. For example, quantity 3.5 with unit TON prints
                            // "3.50 TON". Formatting follows the current culture.
                            table += string.Format(@"<tr>
                                          <td style='text-align: left;'>{0}</td>
                                          <td style='text-align: left;'>{1}</td>
                                          <td style='text-align: left;'>{2:d}</td>
                                          <td style='text-align: left;'>{3}</td>
                                          <td style='text-align: right;'>{4:F2} {5}</td>
                                          <td style='text-align: right;'>{6:C3}/{7}</td>
                                          <td style='text-align: right;'>{8:C2}</td></tr>", ticketNumber, ticket["LM01_NAME"], ticket["LM02_DATE"], ticket["LM04_DESC"], ticket["BillingQty"], ticket["BillingUom"], ticket["BillingRate"], ticket["BillingUomOfRate"], ticket["BillingTotal"]);
                        }
                        table += "</table>";
                        // Only a body that contains the %dt token gets the table. A template
                        // without the token sends no line-item detail.
                        messageTransform[1] = messageTransform[1].Replace("%dt", table);
                    }

                    // Runs after the %dt replacement and after Customer, Site, Service and both
                    // ticket lists are set. Subject and body are read back by index afterwards.
                    messageTransform.SubstituteData("");

                    System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage
                    {
                        Subject = messageTransform[0],
                        Body = messageTransform[1]
                    };

                    // emailList is stored with semicolons between addresses.
                    // MailAddressCollection.Add parses a comma-separated list, so the separators
                    // are swapped first.
                    message.To.Add(dvEmails[0]["emailList"].ToString().Replace(";", ","));

                    success = SendNetMessage(companyCode, message, EmailNotification.DocumentType.DISPOSALTICKET);
                }
            }
            finally
            {
                // Logs only when a recipient row was found. This also runs when sending throws,
                // and because success is still false in that case, the entry reads "failed to send
                // to".
                if (dvEmails.Count > 0)
                {
                    object eMail = dvEmails.Count > 0 ? dvEmails[0]["emailList"] : "";
                    // Example: customer 120, site 0, ticket 5001 and a successful send give
                    // "Cust:120 Site:0 Disposal Ticket#: 5001 has been sent to", then the raw
                    // semicolon list and "by WEB USER.". The event log call then receives site -1,
                    // because site 0 is mapped to -1.
                    string logMessage = $"Cust:{customer} Site:{site} Disposal Ticket#: {ticketNumber} {(success ? "has been sent to" : "failed to send to")} {eMail} by {"WEB USER"}.";
                    MelveZo.TxLogging.TxLog.WriteEventLog(companyCode, MelveZo.TxLogging.TxLog.LogTypes.DISPOSALTICKET_EMAILED_FALSE, logMessage, MelveZo.TxLogging.TxLog.LogLevel.Info, customer: customer, site: site == 0 ? -1 : site);
                }
            }
            return success;
        }
        #endregion Disposal Method
        /// <summary>
        /// Turns a client string into an invariant-culture numeric literal for SQL.
        /// NumberStyles.Float allows surrounding whitespace, a leading sign, a '.' decimal point
        /// and an exponent, but not thousands separators. For example, "  -3.25 " becomes "-3.25"
        /// and "12.50" stays "12.50", while "1,5", an empty string or null throws. Callers let that
        /// exception reach their catch block.
        /// </summary>
        private static string SqlNumeric(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #region Phase 2
        #region Miscellaneous
        /// <summary>
        /// Determines if the given ticket number/facility combination has been used already.
        /// </summary>
        /// <param name="ticketNumber">Ticket Number</param>
        /// <param name="facilityCode">Facility Coder</param>
        /// <param name="companyCode">2 character company code</param>
        /// <returns>True if successful</returns>
        [WebMethod(MessageName = "WS_ISDISPOSALNUMBERVALID",
            Description = @"
        <summary>Determines if the given ticket number/facility combination has been used already.</summary>
        <param name='ticketNumber'>Ticket Number</param>
        <param name='facilityCode'>Facility Coder</param>
        <param name='companyCode'>2 character company code</param>
        <returns>True if successful</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool WS_ISDISPOSALNUMBERVALID(string ticketNumber, string facilityCode, string companyCode)
        {
            // Also the value returned when authorization fails.
            bool success = false;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // Any LM02 row with this ticket number at this facility means the number is
                    // taken, so the result is false. No matching row gives true.
                    if (db_Company.GetRecordCount("lm02 where lm02_numb='" + ticketNumber.Replace("'", "''") + "' and lm02_dste='" + facilityCode.Replace("'", "''") + "'") > 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    // Collects the inputs so the logged exception shows which ticket and facility
                    // were being checked.
                    Hashtable metadata = new Hashtable();
                    metadata.Add("ticketNumber", ticketNumber);
                    metadata.Add("facilityCode", facilityCode);
                    metadata.Add("companyCode", companyCode);

                    Log(ex.ToString(), "wS_ISDISPOSALNUMBERVALID", metadata);
                    // After logging a failed lookup, the method returns true, the same answer it
                    // gives for an unused number.
                    success = true;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_ISDISPOSALNUMBERVALID");
            }
            return success;
        }
        #endregion Miscellaneous
        #region Routing Methods
        /// <summary>
        /// Gets most recent odometer value based on the given truck
        /// </summary>
        /// <param name="truck">Truck number</param>
        /// <param name="companyCode">Company code</param>
        /// <returns>The odometer value</returns>
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [WebMethod(MessageName = "WS_GETODOMETER",
            Description = @"
        <summary>Gets most recent odometer value based on the given truck</summary>
        <param name='truck'>Truck number</param>
        <param name='companyCode'>Company code</param>
        <returns>The odometer value</returns>")]
        public int WS_GETODOMETER(string truck, string companyCode)
        {
            // Returned unchanged when authorization fails, when the query throws, or when the
            // query yields no value.
            int odom = -1;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    // Considers only records dated within one year before now. The innermost union
                    // collects dates from ME01, RM05, FL09 and those RO01 rows with an end date
                    // and no void date. z keeps each truck's latest date. The ranked union keeps
                    // the highest odometer per truck and date. Joining the two on truck and date
                    // gives the highest reading on the latest day. Example: readings of 10500 on
                    // one day and 10480 and 10520 on a later day give 10520. The left join keeps a
                    // truck that has no recent reading, and isnull turns it into -1. A truck whose
                    // reason code is listed in CD15 with REPAIR 0 and TUCK 1 yields no row at all.
                    string sql = $@" declare @limitDate smalldatetime set @limitDate = dateadd(year, -1, GETDATE())
                            declare @truck int set @truck={SqlNumeric(truck)}
                                                        
                            select DISTINCT isnull(CURRODOM,-1) as odom, tr01_numb
                            from (select * from tr01 where TR01_NUMB=@truck)tr01
                            left outer join (	select r.* from 
                                                (
                                                    select MAX(y.currdate) as maxDate, y.truk from 
                                                    (
                                                            SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where me01_date > @limitDate UNION all
                                                            SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where rm05_date > @limitDate UNION all
                                                            SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and RO01_EDTE IS NOT NULL and ro01_sdte > @limitDate union all 
								                            SELECT FL09_RDATE AS CURRDATE, FL09_TRUK AS TRUK FROM FL09 WHERE FL09_RDATE > @limitDate
                                                    )y
                                                    group by y.TRUK
                                                )z
                                                inner join (select * from (
                                                                select *, ROW_NUMBER() over (partition by truk, currdate order by truk,currdate, currodom desc) as rank2 from
                                                                (
                                                                    SELECT ME01_ENDODOM AS CURRODOM, ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK,row_number() over (partition by me01_truk,me01_date order by me01_endodom desc) as [rank]  FROM ME01 where me01_date > @limitDate UNION all
                                                                    SELECT RM05_ODM2 AS CURRODOM, RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc) as [rank]  FROM RM05 where rm05_date > @limitDate UNION all
                                                                    SELECT RO01_ODOM AS CURRODOM, RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK,row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and RO01_EDTE IS NOT NULL and ro01_sdte > @limitDate union all 
									                                select fl09_odom as currodom, fl09_rdate as currdate, fl09_truk as truk, row_number() over (partition by fl09_truk,fl09_rdate order by fl09_odom desc) as [rank] from fl09 where fl09_rdate > @limitDate
                                                                )x
                                                                where [rank]=1
                                                            )y where rank2=1
                                                )r on r.CURRDATE = z.maxDate and r.TRUK = z.TRUK
                                            )mostrecent on mostrecent.TRUK=TR01_NUMB
                            WHERE (tr01_reacode is null or tr01_reacode not in (select isnull(CD15_Code,'') from CD15 where CD15_REPAIR=0 and CD15_TUCK=1))";

                    // The first column of the first row is the odometer value. A null result
                    // leaves odom at -1.
                    object oResult = db_Company.ExecuteScalar(sql);

                    if (oResult != null)
                        odom = Convert.ToInt32(oResult);

                }
                catch (Exception ex)
                {
                    // Records the inputs alongside the exception text before -1 is returned.
                    Hashtable metadata = new Hashtable();
                    metadata.Add("truck", truck);
                    metadata.Add("companyCode", companyCode);

                    Log(ex.ToString(), "WS_GETODOMETER", metadata);
                    odom = -1;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETODOMETER");
            }

            return odom;
        }
        /// <summary>
        /// Get the last known engine hours for the given vehicle
        /// </summary>
        /// <param name="truck">Truck number</param>
        /// <param name="companyCode">Company code</param>
        /// <param name="dateTime">Timestamp for retriving engine hours [yyyy-MM-dd hh:mm tt]</param>
        /// <returns>The engine hours</returns>
        [WebMethod(MessageName = "WS_GETENGINEHOURS",
            Description = @"
        <summary>Get the last known engine hours for the given vehicle</summary>
        <param name='truck'>Truck number</param>
        <param name='companyCode'>Company code</param>
        <param name='dateTime'>Timestamp for retriving engine hours [yyyy-MM-dd hh:mm tt]</param>
        <returns>The engine hours</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public int WS_GETENGINEHOURS(string truck, string companyCode, string dateTime)
        {
            // Returned when authorization fails or when any step inside the try block throws.
            int engineHours = -1;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Removes periods so an input like "p.m." becomes "pm" before
                    // Convert.ToDateTime parses it with the current culture.
                    dateTime = dateTime.Replace(".", "");
                    InitalizeCompDB(companyCode);
                    // Convert.ToInt32 throws on a non-integer truck value, and the catch block
                    // logs it, leaving -1.
                    TxObjects.TxTelemetry telem = new TxObjects.TxTelemetry(Convert.ToInt32(truck), Convert.ToDateTime(dateTime));

                    // Only the EngineHours part of the result is returned.
                    var result = telem.GetLastOdomAndHours(false);

                    engineHours = Convert.ToInt32(result.EngineHours);
                }
                catch (Exception ex)
                {
                    // Logs the dateTime value after its periods were removed, not the raw value.
                    Hashtable metadata = new Hashtable();
                    metadata.Add("truck", truck);
                    metadata.Add("companyCode", companyCode);
                    metadata.Add("dateTime", dateTime);

                    Log(ex.ToString(), "WS_GETENGINEHOURS", metadata);
                }
            }

            return engineHours;
        }
        /// <summary>
        /// Saves an extra call in the FL08 table.  This means it will go into the database as a 'route exception'.
        /// </summary>
        /// <param name="route">Route number</param>
        /// <param name="routeDate">Route date [yyyy-MM-dd]</param>
        /// <param name="lat">Latitude where the call was finished</param>
        /// <param name="lng">Longitude where the call was finished</param>
        /// <param name="odom">Current odometer value [int]</param>
        /// <param name="logid">Logid of the call the extra lift is for</param>
        /// <param name="binSize">Size of the bin lifted</param>
        /// <param name="serviceType">Service type of the service being lifted.</param>
        /// <param name="activity">Activity code for the extra lift</param>
        /// <param name="qty">Number of lifts</param>
        /// <param name="driver">Driver number of the driver who did the extra call</param>
        /// <param name="companyCode">2 character company code</param>
        /// <returns>FL08_ID of the new call</returns>
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [WebMethod(MessageName = "WS_SAVEEXTRA",
            Description = @"
        <summary>Saves an extra call in the FL08 table.  This means it will go into the database as a 'route exception'.</summary>
        <param name='route'>Route number</param>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='lat'>Latitude where the call was finished</param>
        <param name='lng'>Longitude where the call was finished</param>
        <param name='odom'>Current odometer value [int]</param>
        <param name='logid'>Logid of the call the extra lift is for</param>
        <param name='binSize'>Size of the bin lifted</param>
        <param name='serviceType'>Service type of the service being lifted.</param>
        <param name='activity'>Activity code for the extra lift</param>
        <param name='qty'>Number of lifts</param>
        <param name='driver'>Driver number of the driver who did the extra call</param>
        <param name='companyCode'>2 character company code</param>
        <returns>FL08_ID of the new call</returns>")]
        public int WS_SAVEEXTRA(string route, string routeDate, string lat, string lng, string odom, string logid, string binSize, string serviceType, string activity, string qty, string driver, string companyCode)
        {
            // -1 means unauthorized, an exception or a null identity. 0 means a matching RM05
            // route already exists. A positive value is the new FL08 id.
            int result = -1;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Periods are removed here too. The resulting string is compared to RM05_DATE
                    // and stored as a quoted SQL literal.
                    routeDate = routeDate.Replace(".", "");
                    InitalizeCompDB(companyCode);

                    if (db_Company.GetRecordCount("RM05 WHERE RM05_DATE='" + routeDate.Replace("'", "''") + "' AND RM05_ROUT=" + SqlNumeric(route)) <= 0)//If a route corresponding to the given route and date doesn't exist then add the new call to the database, result will be the ID of the call
                    {
                        // Takes the next WO_NUMB counter value for the new row. A 0 result
                        // triggers one more request, and whatever that second call returns is
                        // stored.
                        int woNumb = TxObjects.TxSystemParameters.GetNextCountFor("WO_NUMB");
                        if (woNumb == 0)
                        {
                            woNumb = TxObjects.TxSystemParameters.GetNextCountFor("WO_NUMB");
                        }

                        //Save to FL08 - Insert Extra
                        string sql = @"insert into fl08 (fl08_logid,fl08_route,fl08_date,fl08_lat,fl08_long,fl08_odom,fl08_size,fl08_servtype,fl08_actv,fl08_qty,fl08_driv,fl08_woid)
                               values (" + SqlNumeric(logid) + "," + SqlNumeric(route) + ",'" + routeDate.Replace("'", "''") + "'," + (lat == "-1" ? "NULL" : SqlNumeric(lat)) + "," + (lng == "-1" ? "NULL" : SqlNumeric(lng)) + "," + SqlNumeric(odom) + "," + SqlNumeric(binSize) + ",'" + serviceType.Replace("'", "''") + "','" + activity.Replace("'", "''") + "'," + SqlNumeric(qty) + "," + SqlNumeric(driver) + "," + woNumb.ToString() + ") SELECT SCOPE_IDENTITY()";


                        // In the insert, a lat or lng of exactly "-1" is stored as NULL. Every
                        // other numeric field goes through SqlNumeric, so a blank odom, qty or
                        // driver throws and the method returns -1. SELECT SCOPE_IDENTITY() in the
                        // same batch returns the identity of the row this insert created.
                        object oResult = db_Company.ExecuteScalar(sql);

                        if (oResult != null)
                            result = Convert.ToInt32(oResult);

                    }
                    else //a corresponding route that has started exist so 0 routes are added so that the app knows that and can alert the user.
                    {
                        result = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Every input is logged, because any of the SqlNumeric calls or the insert
                    // itself may have thrown.
                    Hashtable metadata = new Hashtable();
                    metadata.Add("route", route);
                    metadata.Add("routeDate", routeDate);
                    metadata.Add("lat", lat);
                    metadata.Add("lng", lng);
                    metadata.Add("odom", odom);
                    metadata.Add("logid", logid);
                    metadata.Add("binSize", binSize);
                    metadata.Add("serviceType", serviceType);
                    metadata.Add("activity", activity);
                    metadata.Add("qty", qty);
                    metadata.Add("driver", driver);
                    metadata.Add("companyCode", companyCode);

                    Log(ex.ToString(), "WS_SAVEEXTRA", metadata);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_SAVEEXTRA");
            }

            return result;
        }
        #endregion Routing Methods
        #region Images
        /// <summary>
        /// Saves images attached to an extra lift in FL08a
        /// </summary>
        /// <param name="fl08ID">the id of the extra lift (FL08_ID)</param>
        /// <param name="caption">image caption</param>
        /// <param name="image">the image as a base64 string</param>
        /// <param name="isSignature">determines if the image is a signature
        ///     <list type="table">
        ///         <listheader><term>Value</term><description>Description</description></listheader>
        ///         <item><term>1</term><description>Image is a signature</description></item>
        ///         <item><term>0</term><description>Image isn't a signature</description></item>
        ///     </list>
        /// </param>
        /// <param name="companyCode">2 character company code</param>
        /// <returns>success</returns>
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [WebMethod(MessageName = "WS_SAVEEXTRAIMAGE",
            Description = @"
        <summary>Saves images attached to an extra lift in FL08a</summary>
        <param name='fl08ID'>the id of the extra lift (FL08_ID)</param>
        <param name='caption'>image caption</param>
        <param name='image'>the image as a base64 string</param>
        <param name='isSignature'>determines if the image is a signature
            <list type='table'>
                <listheader><term>Value</term><description>Description</description></listheader>
                <item><term>1</term><description>Image is a signature</description></item>
                <item><term>0</term><description>Image isn't a signature</description></item>
            </list>
        </param>
        <param name='companyCode'>2 character company code</param>
        <returns>success</returns>")]
        public bool WS_SAVEEXTRAIMAGE(string fl08ID, string caption, string image, string isSignature, string signTime, string companyCode)
        {
            // Returned as false when authorization fails or an exception is caught. Returned as
            // true when there is no matching FL08 and RM03 pair.
            bool success = false;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Periods are removed. An empty signTime is stored as NULL below.
                    signTime = signTime.Replace(".", "");
                    InitalizeCompDB(companyCode);

                    // Counts FL08 rows with this id whose FL08_LOGID matches an RM03_LOGID. A
                    // non-numeric fl08ID makes SqlNumeric throw, and the method then returns
                    // false.
                    if (db_Company.GetRecordCount("FL08 inner join rm03 on RM03_LOGID=FL08_LOGID where FL08_ID=" + SqlNumeric(fl08ID)) > 0)//If a route corresponding to the extra call exist
                    {
                        // The file contents and file name stay out of the SQL text. The statement
                        // keeps @file and @name parameters and is handed to SaveImage with the
                        // base64 image. isSignature counts as a signature only for exactly "1" or
                        // "true", so "True" is stored as 0.
                        string query = "INSERT INTO FL08A(FL08A_FL08ID,FL08A_CAPTION,FL08A_FILE,FL08A_FILENAME,FL08A_ISSIGNATURE,FL08A_SIGNTIME) VALUES (" + SqlNumeric(fl08ID) + ",'" + caption.Replace("'", "''") + "',@file,@name," + ((isSignature == "1" || isSignature == "true") ? "cast(1 as bit)" : "cast(0 as bit)") + "," + (signTime == "" ? "NULL" : "'" + signTime.Replace("'", "''") + "'") + ")";

                        success = SaveImage(companyCode, image, query, false);

                    }
                    else //a corresponding route that has started doesn't exist, so never insert images in that case
                    {
                        // Reports success without inserting anything when no matching row exists.
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    // The image is left out of the metadata, and only the text inputs are logged.
                    Hashtable metadata = new Hashtable();
                    metadata.Add("fl08ID", fl08ID);
                    metadata.Add("caption", caption);
                    metadata.Add("isSignature", isSignature);
                    metadata.Add("signTime", signTime);
                    metadata.Add("companyCode", companyCode);

                    Log(ex.ToString(), "WS_SAVEEXTRAIMAGE", metadata);
                    success = false;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_SAVEEXTRAIMAGE");
            }

            return success;
        }
        #endregion Images
        #endregion Phase2
    }
}
