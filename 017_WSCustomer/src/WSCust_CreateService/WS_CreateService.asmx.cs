/*
 * Exposes SOAP web methods that add services to a customer site, change a few fields of an
 * existing service, and return code and price class tables for callers to choose values from. The
 * two create paths parse string arguments into typed values, using -1 or DateTime.MinValue when an
 * optional text is empty, and hand them to one of the two SaveServCore overloads. Those overloads
 * build SQL batches and run them through db_Company. The typed overload first fills the Reqfields
 * dictionary, and ValidateParam then reads it, so that filling must happen before validation. Each
 * public method calls IsAuthorized first, and the ForComp variants then call InitalizeCompDB
 * before they run any query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService.TxWebBase;
using TxObjects;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using MelveZo.TxLogging;


namespace WSCustomer.WSCust_CreateService
{
    /// <summary>
    /// Web service that creates services and lists service codes
    /// </summary>
    [WebService(Namespace = "http://www.melteren.com", Name = "WS_CreateService", Description = "Web Service that takes several parameters to create an new service")]
    [ToolboxItem(false)]
    public class WS_CreateService : TxWebBase
    {
        #region Enumeration
        /// <summary>
        /// Enumeration for combo box ID
        /// </summary>
        public enum ComboBoxID
        {
            None = 0,
            BillCycle = 1,
            ServType = 2,
            UOM = 3,
            WeekCode = 4,
            Category = 5,
            StopReason = 6,
            PriceClass=7,
            ServicesAvail=8
        }
        #endregion
        #region Protected Members
        protected ComboBoxID CmbID;
        #endregion

        /// <summary>
        /// Maps a short key such as "week" to "fieldNumber|value|flag", for example "307|-1|1". The
        /// typed SaveServCore overload writes every key on each call, and ValidateParam splits the
        /// entries to test required fields against ca01. The price-class path does not write it and
        /// reads whatever it already holds.
        /// </summary>
        private Dictionary<string, string> Reqfields = new Dictionary<string, string>();

        public WS_CreateService()
        {
            // Sets the method group that the base class keeps for this service before any web
            // method runs.
            melterenMethodGroup = MethodGroup.Service;
        }
        /// <summary>
        /// Create service
        /// </summary>
        [SoapHeader("token",Direction=SoapHeaderDirection.In)]
        [WebMethod(Description = " \r\n        <summary>Create Service "
        + @"
        </summary>
        <param name='Cust'>Customer Number [10 digits, unpadded]</param>
        <param name='Site'>Site Number [4 digits, unpadded]</param>
        <param name='Serv'>Service Number [Max 3 characters]</param>
        <param name='Type'>Service Type [2 characters]</param>
        <param name='Size'>Size</param>
        <param name='Compact'>Compacted Container ['False' = Non-Compacted , 'True' = Compacted ]</param>
        <param name='Qty'>Quantity</param>
        <param name='Sdte'>Service Start Date, required</param>
        <param name='Edte'>Service Stop Date</param>
        <param name='Week'>Service Week Code [2 characters]</param>
        <param name='Maxl'>Maximum Lifts per Week</param>
        <param name='Cycl'>Billing Cycle [2 characters]</param>
        <param name='Bdte'>Start Billing Date, required</param>
        <param name='Avgt'>Average Call Time</param>
        <param name='COwn'>Customer Owned ['False' = Not Owned, 'True' = Owned]</param>
        <param name='Uom'>Unit of Measure</param>
        <param name='POnum'>PO Number</param>
        <param name='Agre'>Contract Number</param>
        <param name='Adte'>Contract Start Date</param>
        <param name='Xdte'>Expiration Date</param>
        <param name='Contractsigned'>Contract Signed ['False' = Not Signed, 'True' = Signed]</param>
        <param name='POreq'>Purchase Order Required ['False' = Not Required, 'True' = Required]</param>
        <param name='Demdays'>Demurrage Date</param>
        <param name='Demrate'>Demurrage Daily Rate</param>
        <param name='Gdte'>Price Guarantee Date</param>
        <param name='Initialterm'>Initial Term</param>
        <param name='Renewterm'>Renewal Term</param>
        <param name='WOreq'>Work Order Number Required ['False' = Not Required, 'True' = Required]</param>
        <param name='Category'>Service Category [2 characters]</param>
        <param name='ClosedReason'>Closed Reason [2 characters]</param>
        <returns>Returns 'Customer Number - Site Number - Service Number' [E.g. '111111-2222-333']</returns>")]
        [STAThread]
        public string CreateServ(string Cust, string Site, string Serv, string Type, string Size, string Compact, string Qty, string Sdte, string Edte, string Week, string Maxl, string Cycl, string Bdte, string Avgt, string COwn, string Uom, string POnum, string Agre,
            string Adte, string Xdte, string Contractsigned, string POreq, string Demdays, string Demrate, string Gdte, string Initialterm, string Renewterm, string WOreq,
            string Category, string ClosedReason)
        {
            // Only an ApplicationException from the authorization check is caught. It is returned
            // to the caller as text of the form "error <Source> - <Message>" rather than as a SOAP
            // fault.
            try
            {
                // A false result ends the call with a plain error string, before any parsing or
                // database work.
                if (!IsAuthorized("~~"))
                {
                    return "error - Unauthorized user";
                }
            }
            catch (ApplicationException ex)
            {
                return "error " + ex.Source + " - " + ex.Message;
            }
            // Empty optional texts turn into sentinels. Serv, Week, Demdays and the two terms
            // become -1, Size, Maxl and Demrate become decimal -1, and dates become
            // DateTime.MinValue. Cust, Site, Qty, Sdte, Bdte and the five flags are parsed
            // directly, so an empty or malformed value throws, and with no catch here it reaches
            // the caller as a fault. For example, Serv "" becomes -1, which makes the core pick
            // the next free service number. Unlike the ForComp variant, this method selects no
            // company database before the save.
            string ret = SaveServCore(int.Parse(Cust), int.Parse(Site), Serv.Equals("") ? -1 : int.Parse(Serv), Type, Size.Equals("") ? new decimal(-1) : decimal.Parse(Size), bool.Parse(Compact),
                decimal.Parse(Qty),
                DateTime.Parse(Sdte), Edte.Equals("") ? DateTime.MinValue : DateTime.Parse(Edte), Week.Equals("") ? -1 : int.Parse(Week),
                Maxl.Equals("") ? new decimal(-1) : decimal.Parse(Maxl),
                Cycl, DateTime.Parse(Bdte), Avgt, bool.Parse(COwn), Uom, POnum, Agre,
                Adte.Equals("") ? DateTime.MinValue : DateTime.Parse(Adte),
                Xdte.Equals("") ? DateTime.MinValue : DateTime.Parse(Xdte),
                bool.Parse(Contractsigned), bool.Parse(POreq), Demdays.Equals("") ? -1 : int.Parse(Demdays),
                Demrate.Equals("") ? new decimal(-1) : decimal.Parse(Demrate),
                Gdte.Equals("") ? DateTime.MinValue : DateTime.Parse(Gdte),
                Initialterm.Equals("") ? -1 : int.Parse(Initialterm), Renewterm.Equals("") ? -1 : int.Parse(Renewterm), bool.Parse(WOreq), Category, ClosedReason);
            // The text is either "cust-site-serv", such as "100-1-7", or a message beginning
            // "error - " from validation or the insert.
            return ret;
        }

        /// <summary>
        /// Create service using Price Class Id provided
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <param name="cust">Customer number</param>
        /// <param name="site">Site number</param>
        /// <param name="sdte">Start date</param>
        /// <param name="priceclsid">Price class Id</param>
        /// <param name="servicetypeid">Price class detail Ids</param>
        /// <returns>Created services</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = " \r\n        <summary>Creating Service using Price Class.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded]</param>\r\n        <param name='sdte'>Service Start Date</param>\r\n        <param name='priceclsid'>Price Class ID</param>\r\n        <param name='servicetypeid'>Price Class Detail ID</param>\r\n        <returns>Returns 'Customer Number - Site Number - Service Number' [E.g. '111111-2222-333']</returns>")]
        [STAThread]
        public string CreateServByPriceClassForComp(string sLoginComp, string sLoginUser, string cust, string site, string sdte, string priceclsid, string[] servicetypeid)
        {
            // Uses the same authorization handling as CreateServ: an ApplicationException becomes
            // an error string, not a fault.
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return "error - Unauthorized user";
                }
            }
            catch (ApplicationException ex)
            {
                return "error " + ex.Source + " - " + ex.Message;
            }
            // The company database must be chosen before SaveServCore runs, because every query it
            // builds goes through db_Company.
            this.InitalizeCompDB(sLoginComp);
            // Each servicetypeid entry is a price class detail id (PC02_ID) and produces at most
            // one new service. The result lists every service created, joined with ';'.
            return SaveServCore(cust, site, sdte, priceclsid, servicetypeid);
        }

        /// <summary>
        /// Update Service fields
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Update Service Fields\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sCust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='sSite'>Site Number [8 digits, unpadded]</param>\r\n        <param name='sService'>Service Number [3 digits, unpadded]</param>\r\n        <param name='startRoutingDate'>Start Routing Date [DateTime]</param>\r\n        <param name='stopDate'>Service Stop Date [DateTime]</param>\r\n        <param name='stopReasonCode'>Service Stop Reason Code. [2 characters]</param>        \r\n        <param name='startBillingDate'>Service Start Billing Date [DateTime]</param>\r\n        <param name='serviceMessage1'>Sevice Message 1 [max 500 characters]</param>\r\n        <param name='printMessage'>Print Service Message 1 [bool]</param>\r\n        <param name='changeReasonCode'>Service Change log reason. [2 characters]</param>\r\n        <returns>Success Flag</returns>")]
        public bool UpdateService(string sLoginComp, string sCust, string sSite, string sService,
            string startRoutingDate, string stopDate, string stopReasonCode, string startBillingDate,
            string serviceMessage1, string printMessage,
            string changeReasonCode)
        {
            // Returns false instead of an error string. There is no try here, so an
            // ApplicationException from the check reaches the caller as a fault.
            if (!IsAuthorized("~~"))
            {
                return false;
            }

            // Selects the company database, which the lookups, the update connection string and
            // the code-table checks below all depend on.
            InitalizeCompDB(sLoginComp);

            // The keys match the BINDING names that the ca01 query below produces, so the
            // required-field loop can find each submitted value by name. The customer, site and
            // service entries have no binding there and are never tested by that loop.
            var inputs = new Dictionary<string, string>
            {
                {"startRoutingDate", startRoutingDate},
                {"stopDate", stopDate},
                {"stopReasonCode", stopReasonCode},
                {"startBillingDate", startBillingDate},
                {"serviceMessage1", serviceMessage1},
                {"printMessage", printMessage},
                {"sCust", sCust},
                {"sSite", sSite},
                {"sService", sService}
            };

            #region Validation
            // Each identifier is checked for blank before int.Parse. A non-numeric value that is
            // not blank still throws a FormatException rather than a client fault.
            if (string.IsNullOrWhiteSpace(sCust))
            {
                throw new SoapException("Customer number is required", SoapException.ClientFaultCode);
            }
            int txcust = int.Parse(sCust);

            if (string.IsNullOrWhiteSpace(sSite))
            {
                throw new SoapException("Site number is required", SoapException.ClientFaultCode);
            }
            int txsite = int.Parse(sSite);

            if (string.IsNullOrWhiteSpace(sService))
            {
                throw new SoapException("Service number is required", SoapException.ClientFaultCode);
            }
            int txserv = int.Parse(sService);
            // Reads the current values before the update. They serve twice: as bounds for the stop
            // date and as the "previous" side of each change log entry. The inner join to cm04
            // means a service whose site row is missing returns nothing. Only parsed integers are
            // concatenated into this text.
            var getServSql = " select \r\n" +
                             " CM05_NOT1, --Message 1\r\n" +
                             " CM05_PRT1, --print message\r\n" +
                             " CM05_EDTE, --stop date\r\n" +
                             " CM05_ECOD, --stop reason\r\n" +
                             " CM05_BDTE, --start billing date\r\n" +
                             " CM05_SDTE, --start routing date\r\n" +
                             " CM05_EFFD, --start service date\r\n" +
                             " CM04_EDTE --Site Closed Date\r\n" +
                             " from cm05 \r\n" +
                             " join cm04 on cm04_cust = cm05_cust and cm04_site = cm05_site\r\n" +
                             " WHERE CM05_CUST = " + txcust + " AND CM05_SITE = " + txsite + " AND CM05_SERV = " +
                             txserv;
            // The table name passed here only names the returned view. The row at index 0 is used
            // throughout the rest of the method.
            var getServResults = db_Company.GetDataView(getServSql, "CM04");
            // No row means the customer, site and service triple does not exist, or its site row
            // is gone. Either case ends the call before any write.
            if (getServResults.Count < 1)
            {
                throw new SoapException("Customer/Site does not exist", SoapException.ClientFaultCode);
            }
            // The inline derived table ties six ca01 field numbers to the parameter names of this
            // method, and the inner join keeps only those six. The filter SYSFIELDS_DESC != 2 also
            // drops rows with no SYSFIELDS match, because a NULL compared with != is not true in
            // SQL.
            var dgSql = "SELECT " +
                "	                ca01.*, " +
                "	                SYSFIELDS_NAME," +
                "	                BINDING " +
                "                FROM " +
                "	                ca01 " +
                "                LEFT JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID " +
                "                join " +
                "                ( " +
                "	                select 311 as 'fnum','serviceMessage1' as 'BINDING' union " +
                "	                select 312 ,'printMessage' union " +
                "	                select 316 ,'stopDate' union " +
                "	                select 317 ,'stopReasonCode' union" +
                "                    select 302 ,'startBillingDate' union " +
                "	                select 301 ,'startRoutingDate' " +
                "                ) a on a.fnum = CA01_FNUM " +
                "                WHERE " +
                "	                SYSFIELDS_DESC != 2 " +
                "	                order by ca01_fnum";
            // Each returned row carries the ca01 settings of one field: whether it is required,
            // whether it is logged, and whether a change to it needs a reason.
            System.Data.DataTable required = db_Company.GetDataView(dgSql,"CA01").Table;

            // Deferred LINQ query over the rows: the names of fields whose CA01_REQUIRED is 1,
            // enumerated only when the missing-field loop runs.
            IEnumerable<string> requiredFields = required.AsEnumerable().Where(a => Convert.ToInt32(a["CA01_REQUIRED"]) == 1).Select(a => a["BINDING"].ToString());
            // Keys are the field numbers of logged fields, and each value says whether a change to
            // that field needs a reason. The code below tests keys 317, 316, 302, 301, 312 and
            // 311. ToDictionary throws if two logged rows share a field number.
            var fieldlog = required.AsEnumerable().Where(row => (bool)row["CA01_LOGGED"]).ToDictionary(k => (int)k["CA01_FNUM"], v => (bool)v["ca01_reqreason"]);
            // If any logged field needs a reason, the whole call needs a change reason code. This
            // holds even when that field's value is not changing.
            if (fieldlog.ContainsValue(true))
            {
                if (string.IsNullOrWhiteSpace(changeReasonCode))
                {
                    throw new SoapException("Change reason is required", SoapException.ClientFaultCode);
                }
                // A one- or two-character code must exist in CD12 with CD12_ACTIVE true. A missing
                // row gives a null scalar and is rejected the same way as an inactive one. Quotes
                // are doubled before the code is placed in the literal.
                if (changeReasonCode.Length == 1 || changeReasonCode.Length == 2)
                {
                    var validStopCheck =
                        db_Company.ExecuteScalar("SELECT CD12_ACTIVE FROM CD12 WHERE CD12_CODE = '" +
                                                                 changeReasonCode.Replace("'", "''") + "'");
                    if (validStopCheck == null || !(bool)validStopCheck)
                    {
                        throw new SoapException("Invalid Change Reason.", SoapException.ClientFaultCode);
                    }
                }
                else if (changeReasonCode.Length > 0)
                {
                    throw new SoapException("Invalid Change Reason.", SoapException.ClientFaultCode);
                }
            }
            // Gathers every missing required field first, so the caller sees all of them in one
            // fault rather than one per call.
            var requiredMiss = new StringBuilder();
            foreach (var field in requiredFields)
            {
                // A field counts as missing when its binding has no input key, or its value is
                // null, empty or whitespace. For example, a blank startBillingDate that ca01 marks
                // required is listed by name.
                if (!inputs.ContainsKey(field) || inputs[field] == null || string.IsNullOrWhiteSpace(inputs[field]))
                {
                    requiredMiss.AppendLine(field);
                }
            }
            if (requiredMiss.Length > 0)
            {
                // Produces text such as "The following fields are required:" followed by
                // "startBillingDate" and then "stopDate", each on its own line.
                throw new SoapException("The following fields are required:" + Environment.NewLine + requiredMiss, SoapException.ClientFaultCode);
            }
            // Same rule as the change reason, against CD03: one or two characters must name an
            // active stop reason. An empty code passes and is later stored as NULL, which clears
            // any existing stop reason.
            if (stopReasonCode.Length == 1 || stopReasonCode.Length == 2)
            {
                var validStopCheck = db_Company.ExecuteScalar("SELECT CD03_ACTIVE FROM CD03 WHERE CD03_CODE = '" +
                                                         stopReasonCode.Replace("'", "''") + "'");
                if (validStopCheck == null || !(bool) validStopCheck)
                {
                    throw new SoapException("Invalid Stop Reason.", SoapException.ClientFaultCode);
                }
            }
            else if (stopReasonCode.Length > 0)
            {
                throw new SoapException("Invalid Stop Reason.", SoapException.ClientFaultCode);
            }
            // The start routing date has no blank check, so an empty or unparsable value always
            // fails, whether or not ca01 marks it required.
            DateTime sRDate = DateTime.MinValue;
            if (!DateTime.TryParse(startRoutingDate, out sRDate))
            {
                throw new SoapException("Invalid Start Routing Date.", SoapException.ClientFaultCode);
            }
            // Start billing date is optional. When blank, it stays DateTime.MinValue and the
            // update writes NULL.
            DateTime sBDate = DateTime.MinValue;
            if (!string.IsNullOrWhiteSpace(startBillingDate))
            {
                if (!DateTime.TryParse(startBillingDate, out sBDate))
                {
                   throw new SoapException("Invalid Start Billing Date.", SoapException.ClientFaultCode);
                }
            }
            // Stop date is optional. When blank, it stays MinValue, skips both range checks, and
            // the update writes NULL.
            DateTime stDate = DateTime.MinValue;
            if (!string.IsNullOrWhiteSpace(stopDate))
            {
                if (!DateTime.TryParse(stopDate, out stDate))
                {
                    throw new SoapException("Invalid Stop Date.", SoapException.ClientFaultCode);
                }
                // A NULL CM05_EFFD gives "" from ToString, which skips this check. Otherwise a
                // stop date earlier than the service start date is rejected. For example, a start
                // of the 10th and a stop of the 9th fails.
                if (!string.IsNullOrWhiteSpace(getServResults[0]["CM05_EFFD"].ToString()) &&
                    stDate < (DateTime)getServResults[0]["CM05_EFFD"])
                {
                    throw new SoapException("The stop service date can not be before the start service date.", SoapException.ClientFaultCode);
                }
                // Compares the stop date with the site's closed date CM04_EDTE. A stop date after
                // the site closes is rejected, and a NULL close date skips the check.
                if (!string.IsNullOrWhiteSpace(getServResults[0]["CM04_EDTE"].ToString()) && stDate > (DateTime)getServResults[0]["CM04_EDTE"])
                {
                    throw new SoapException("The close date of the site can not be set to a date that is before a service closed date", SoapException.ClientFaultCode);
                }
            }
            #endregion Validation

            #region Update service

            // All six columns are overwritten on every call. An empty message, stop date, stop
            // reason or billing date therefore clears the stored value instead of keeping it.
            var sqlCmd = @"UPDATE 
                cm05 
                SET  
                CM05_NOT1 = @CM05_NOT1, 
                CM05_PRT1 = @CM05_PRT1, 
                CM05_EDTE = @CM05_EDTE, 
                CM05_ECOD = @CM05_ECOD,
                CM05_BDTE = @CM05_BDTE,
                CM05_SDTE = @CM05_SDTE
                WHERE 
                CM05_CUST = @CM05_CUST AND 
                CM05_SITE = @CM05_SITE AND 
                CM05_SERV = @CM05_SERV";
            // An empty flag means false. Convert.ToBoolean accepts "True" or "False" in any case
            // and throws on other text, after validation has already passed.
            bool printMsg = (!string.IsNullOrEmpty(printMessage) ? Convert.ToBoolean(printMessage) : false);
            // Opens a separate connection from db_Company's connection string. The using blocks
            // close it and dispose the command when the method returns or throws.
            using (var sqlconn = new SqlConnection(db_Company.strConnect))
            {
                using (var update = new SqlCommand(sqlCmd, sqlconn))
                {
                    // Empty strings and MinValue dates are mapped to the SqlTypes null values, so
                    // the columns receive NULL instead of an empty string or the year-1 date.
                    update.Parameters.AddWithValue("@CM05_NOT1", string.IsNullOrEmpty(serviceMessage1) ? SqlString.Null : serviceMessage1);
                    update.Parameters.AddWithValue("@CM05_PRT1", printMsg);
                    update.Parameters.AddWithValue("@CM05_EDTE", stDate == DateTime.MinValue ? SqlDateTime.Null : stDate);
                    update.Parameters.AddWithValue("@CM05_ECOD", string.IsNullOrEmpty(stopReasonCode) ? SqlString.Null : stopReasonCode);
                    update.Parameters.AddWithValue("@CM05_BDTE", sBDate == DateTime.MinValue ? SqlDateTime.Null : sBDate);
                    update.Parameters.AddWithValue("@CM05_SDTE", sRDate == DateTime.MinValue ? SqlDateTime.Null : sRDate);
                    update.Parameters.AddWithValue("@CM05_CUST", txcust);
                    update.Parameters.AddWithValue("@CM05_SITE", txsite);
                    update.Parameters.AddWithValue("@CM05_SERV", txserv);
                    // The connection opens only after every parameter is set, because the command
                    // is run right after.
                    update.Connection.Open();
                    var affectCount = update.ExecuteNonQuery();
                    // Log entries are written only when the UPDATE touched a row. With no row
                    // changed, the method falls through and returns false.
                    if (affectCount > 0)
                    {
                        //Got to log all things
                        var previousnote1 = getServResults[0]["CM05_NOT1"].ToString();
                        // A NULL print flag gives "" from ToString and is read as false, so it
                        // compares equal to a new false flag and logs nothing.
                        var previousprintmesg1 = !string.IsNullOrWhiteSpace(getServResults[0]["CM05_PRT1"].ToString()) && (bool)getServResults[0]["CM05_PRT1"];
                        // NULL dates become MinValue so they can be compared with the new values,
                        // which use the same MinValue meaning for empty.
                        var previousstopdate = string.IsNullOrWhiteSpace(getServResults[0]["CM05_EDTE"].ToString()) ? DateTime.MinValue : (DateTime)getServResults[0]["CM05_EDTE"];
                        var previousbilldate = string.IsNullOrWhiteSpace(getServResults[0]["CM05_BDTE"].ToString()) ? DateTime.MinValue : (DateTime)getServResults[0]["CM05_BDTE"];
                        var previousroutedate = string.IsNullOrWhiteSpace(getServResults[0]["CM05_SDTE"].ToString()) ? DateTime.MinValue : (DateTime)getServResults[0]["CM05_SDTE"];
                        var previousecod = getServResults[0]["CM05_ECOD"].ToString();
                        var um = "";
                        // Each block logs only when the field is configured as logged and its
                        // value actually changed. The field numbers match those in the ca01 query.
                        // For example, a stop reason going from "" to "AB" logs field 317 with old
                        // "" and new "AB".
                        if (fieldlog.ContainsKey(317) && !previousecod.Equals(stopReasonCode))
                        {
                            um = "The 'Service: Stop Reason' has been changed from '" + previousecod + "' to '" +
                                 stopReasonCode + "'.";
                            // Arguments are the log type, message, customer, site, service, field
                            // number, change reason code, old value and new value. The same order
                            // is used in each block below.
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 317, changeReasonCode, previousecod, stopReasonCode ?? "");
                        }
                        // DateTime.Equals compares full ticks, so two dates on the same day but
                        // with different times count as a change.
                        if (fieldlog.ContainsKey(316) && !previousstopdate.Equals(stDate))
                        {
                            um = "The 'Service: Stop Date' has been changed from '" +
                                 (previousstopdate == DateTime.MinValue ? "" : previousstopdate.ToString()) +
                                 "' to '" + (stDate == DateTime.MinValue ? "" : stDate.ToString()) + "'.";
                            // A MinValue date is written as an empty string in both the message
                            // and the old and new value arguments, so a cleared date logs as
                            // changed to ''.
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 316, changeReasonCode, previousstopdate == DateTime.MinValue ? "" : previousstopdate.ToString(), stDate == DateTime.MinValue ? "" : stDate.ToString());
                        }
                        // Logs field 302 when the billing start date changed, using the same
                        // empty-date handling as the stop date.
                        if (fieldlog.ContainsKey(302) && !previousbilldate.Equals(sBDate))
                        {
                            um = "The 'Service: Bill Start Date' has been changed from '" +
                                 (previousbilldate == DateTime.MinValue ? "" : previousbilldate.ToString()) +
                                 "' to '" + (sBDate == DateTime.MinValue ? "" : sBDate.ToString()) + "'.";
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 302, changeReasonCode, previousbilldate == DateTime.MinValue ? "" : previousbilldate.ToString(), sBDate == DateTime.MinValue ? "" : sBDate.ToString());
                        }
                        // Logs field 301 when the start routing date changed. Because that date is
                        // always parsed, the new side is never empty here.
                        if (fieldlog.ContainsKey(301) && !previousroutedate.Equals(sRDate))
                        {
                            um = "The 'Service: Start Routing Date' has been changed from '" +
                                 (previousroutedate == DateTime.MinValue ? "" : previousroutedate.ToString()) +
                                 "' to '" + (sRDate == DateTime.MinValue ? "" : sRDate.ToString()) + "'.";
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 301, changeReasonCode, previousroutedate == DateTime.MinValue ? "" : previousroutedate.ToString(), sRDate == DateTime.MinValue ? "" : sRDate.ToString());
                        }
                        // Both sides are bools, so the logged values are the texts "True" and
                        // "False".
                        if (fieldlog.ContainsKey(312) && !previousprintmesg1.Equals(printMsg))
                        {
                            um = "The 'Service Note 1 Print Flag' has been changed from '" +
                                 previousprintmesg1 + "' to '" + printMsg + "'.";
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 312, changeReasonCode, previousprintmesg1.ToString(), printMsg.ToString());
                        }
                        // The previous note comes from ToString, which gives "" for a NULL column.
                        // A null new message is written to the log as "".
                        if (fieldlog.ContainsKey(311) && !previousnote1.Equals(serviceMessage1))
                        {
                            um = "The 'Service Note 1' has been changed from '" +
                                 previousnote1 + "' to '" + (serviceMessage1 ?? "") + "'.";
                            TxLog.WriteEventLog(TxLog.LogTypes.TRANSACTION, um, txcust, txsite, txserv, 311, changeReasonCode, previousnote1, serviceMessage1 ?? "");
                        }
                        // true means the row was updated and every applicable change log entry was
                        // written.
                        return true;
                    }
                }
            }
            // Reached only when the UPDATE affected no rows. The existence check above makes that
            // unlikely without a concurrent delete.
            return false;
            #endregion Update service
        }
        /// <summary>
        /// Create service using Auth Key
        /// </summary>
        /// <param name="sLoginComp">Company Login</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <param name="Cust">Customer number</param>
        /// <param name="Site">Site number</param>
        /// <param name="Serv">Service number</param>
        /// <param name="Type">Service type code</param>
        /// <param name="Size">Service size</param>
        /// <param name="Compact">Container Type [False = Non-Compacted , True = Compacted ] </param>
        /// <param name="Qty">Service quantity</param>
        /// <param name="Sdte">Start date</param>
        /// <param name="Edte">Stop date</param>
        /// <param name="Week">Week code</param>
        /// <param name="Maxl">Maximum number of lifts stop date</param>
        /// <param name="Cycl">Billing Cycle</param>
        /// <param name="Bdte">Start billing date</param>
        /// <param name="Avgt">Average time</param>
        /// <param name="COwn">Customer owned</param>
        /// <param name="Uom">UOM code</param>
        /// <param name="POnum">Purchase order number</param>
        /// <param name="Agre">Contract number</param>
        /// <param name="Adte">Contract start date</param>
        /// <param name="Xdte">Expiration date</param>
        /// <param name="Contractsigned">Contract signed</param>
        /// <param name="POreq">Purchase order required</param>
        /// <param name="Demdays">Demurrage days</param>
        /// <param name="Demrate">Demurrage rate</param>
        /// <param name="Gdte">Price guarantee date</param>
        /// <param name="Initialterm">Initial term</param>
        /// <param name="Renewterm">Renewal term</param>
        /// <param name="WOreq">Work order required</param>
        /// <param name="Category">Category code</param>
        /// <param name="ClosedReason">Stop reason code</param>
        /// <returns>Create service result</returns>

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n         Create Service, using Authentication Key.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='Cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='Site'>Site Number [4 digits, unpadded]</param>\r\n        <param name='Serv'>Service Number [Max 3 characters]</param>\r\n        <param name='Type'>Service Type [2 characters]</param>\r\n        <param name='Size'>Size</param>\r\n        <param name='Compact'>Compacted Container ['False' = Non-Compacted , 'True' = Compacted ]</param>\r\n        <param name='Qty'>Quantity</param>\r\n        <param name='Sdte'>Service Start Date, required</param>\r\n        <param name='Edte'>Service Stop Date</param>\r\n        <param name='Week'>Service Week Code [2 characters]</param>\r\n        <param name='Maxl'>Maximum Lifts per Week</param>\r\n        <param name='Cycl'>Billing Cycle [2 characters]</param>\r\n        <param name='Bdte'>Start Billing Date, required</param>\r\n        <param name='Avgt'>Average Call Time</param>\r\n        <param name='COwn'>Customer Owned ['False' = Not Owned, 'True' = Owned]</param>\r\n        <param name='Uom'>Unit of Measure</param>\r\n        <param name='POnum'>PO Number</param>\r\n        <param name='Agre'>Contract Number</param>\r\n        <param name='Adte'>Contract Start Date</param>\r\n        <param name='Xdte'>Expiration Date</param>\r\n        <param name='Contractsigned'>Contract Signed ['False' = Not Signed, 'True' = Signed]</param>\r\n        <param name='POreq'>Purchase Order Required ['False' = Not Required, 'True' = Required]</param>\r\n        <param name='Demdays'>Demurrage Date</param>\r\n        <param name='Demrate'>Demurrage Daily Rate</param>\r\n        <param name='Gdte'>Price Guarantee Date</param>\r\n        <param name='Initialterm'>Initial Term</param>\r\n        <param name='Renewterm'>Renewal Term</param>\r\n        <param name='WOreq'>Work Order Number Required ['False' = Not Required, 'True' = Required]</param>\r\n        <param name='Category'>Service Category [2 characters]</param>\r\n        <param name='ClosedReason'>Closed Reason [2 characters]</param>\r\n        <returns>Returns 'Customer Number - Site Number - Service Number' [E.g. '111111-2222-333']</returns>")]
        [STAThread]
        public string CreateServForComp(string sLoginComp, string sLoginUser, string Cust, string Site, string Serv, string Type, string Size, string Compact, string Qty, string Sdte, string Edte, string Week, string Maxl, string Cycl, string Bdte,
            string Avgt, string COwn, string Uom, string POnum, string Agre, string Adte, string Xdte, string Contractsigned, string POreq, string Demdays, string Demrate, string Gdte, string Initialterm, string Renewterm, string WOreq, string Category, string ClosedReason)
        {
            // Same authorization handling as CreateServ: an ApplicationException becomes an "error
            // ..." string.
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return "error - Unauthorized user";
                }
            }
            catch (ApplicationException ex)
            {
                return "error " + ex.Source + " - " + ex.Message;
            }
            // The company database must be chosen before parsing and saving, because SaveServCore
            // and ValidateParam query db_Company.
            this.InitalizeCompDB(sLoginComp);
            string ret = "";
            try
            {
                // Same parsing as CreateServ, except that here parse errors and any exception from
                // the save are caught instead of reaching the caller as faults.
                ret = SaveServCore(int.Parse(Cust), int.Parse(Site), Serv.Equals("") ? -1 : int.Parse(Serv), Type, Size.Equals("") ? new decimal(-1) : decimal.Parse(Size), bool.Parse(Compact), decimal.Parse(Qty),
                    DateTime.Parse(Sdte), Edte.Equals("") ? DateTime.MinValue : DateTime.Parse(Edte), Week.Equals("") ? -1 : int.Parse(Week),
                    Maxl.Equals("") ? new decimal(-1) : decimal.Parse(Maxl),
                    Cycl, DateTime.Parse(Bdte), Avgt, bool.Parse(COwn), Uom, POnum, Agre,
                    Adte.Equals("") ? DateTime.MinValue : DateTime.Parse(Adte),
                    Xdte.Equals("") ? DateTime.MinValue : DateTime.Parse(Xdte),
                    bool.Parse(Contractsigned), bool.Parse(POreq), Demdays.Equals("") ? -1 : int.Parse(Demdays),
                    Demrate.Equals("") ? new decimal(-1) : decimal.Parse(Demrate),
                    Gdte.Equals("") ? DateTime.MinValue : DateTime.Parse(Gdte),
                    Initialterm.Equals("") ? -1 : int.Parse(Initialterm), Renewterm.Equals("") ? -1 : int.Parse(Renewterm), bool.Parse(WOreq), Category, ClosedReason);
            }
            catch (Exception ex)
            {
                // The five flag texts are concatenated after the message with no separator. For
                // example, "True", "False", "False", "False", "True" gives
                // "(TrueFalseFalseFalseTrue)", which shows which flag text failed bool.Parse.
                return ex.Message + "(" + Compact + COwn + Contractsigned + POreq + WOreq + ")";
            }
            return ret;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal.
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes "", and each single quote becomes two, so the value can sit inside a
            // '...' literal. For example, O'Neil becomes O''Neil.
            return value == null ? "" : value.Replace("'", "''");
        }

        //Validate passed in parameters
        private bool ValidateParam(int _cust, int _site, int _serv, ref string _reterr)
        {
            // Checks the customer first. A failure sets _reterr to a message and returns false
            // before the site is checked.
            DataView dv = db_Company.GetDataView("select CM03_CUST from cm03 " +
                                                  "where CM03_CUST = " + _cust.ToString(), "validate");
            if (dv.Count == 0)
            {
                _reterr = "Cust. " + _cust.ToString() + " does not exists!";
                return false;
            }

            // The site must belong to that customer in cm04. Both checks concatenate only integers
            // into the SQL.
            dv = db_Company.GetDataView("select CM04_CUST, CM04_SITE from cm04" +
                                          " where CM04_CUST = " + _cust.ToString() +
                                          " and CM04_SITE = " + _site.ToString(), "validate");
            if (dv.Count == 0)
            {
                _reterr = "cust. " + _cust.ToString() + " does not have site " + _site.ToString() + ".";
                return false;
            }

            // Reads every field numbered 300 to 499 that ca01 marks required, with its display
            // name. Only these ids can produce a required-field message.
            dv = db_Company.GetDataView("select logf.SYSFIELDS_ID as REQID, logf.SYSFIELDS_NAME as FIELDNAME, ca01.CA01_REQUIRED from ca01" +
                                                    " inner join MELTEREN_LOGGING.dbo.SYSFIELDS logf" +
                                                    " on ca01.CA01_FNUM = logf.SYSFIELDS_ID" +
                                                    " where ca01.CA01_FNUM >= 300 and ca01.CA01_FNUM <=499" +
                                                    " and CA01_REQUIRED = 1" +
                                                    "", "requiredfields");
            // With no required fields configured, the Reqfields loop is skipped and validation
            // passes.
            if (dv.Count > 0)
            {
                // Walks every entry, whether or not its field is required. The Find call below
                // decides which entries matter.
                foreach (KeyValuePair<string, string> s in Reqfields)
                {
                    // Entries have the form "id|value|flag". An empty value gives "id||flag",
                    // which still splits into three parts with val[1] equal to "".
                    String[] val = s.Value.Split('|');
                    String reqid = val[0];
                    String reqval = val[1];
                    String req = val[2];
                    // Find needs the view sorted on REQID. Setting the same sort on each pass
                    // leaves the order unchanged.
                    dv.Sort = "REQID";
                    // -1 means the field id is not among the required rows, so its value is not
                    // checked.
                    int idx = dv.Find(reqid);
                    if (idx != -1)
                    {
                        // Each sentinel the callers use for "not given" counts as missing: "" for
                        // text and MinValue dates, "-1" for numbers, and "FALSE" in any case for
                        // flags. For example, a Week of -1 fails when field 307 is required, and
                        // so does a Compact of False when field 309 is required.
                        if (reqval.Equals("") || reqval.Equals("-1") || reqval.Equals("-1.0") || reqval.ToUpper().Equals("FALSE") || reqval.Equals("00"))
                        {
                            // The flag part is "1" in every entry the typed SaveServCore writes,
                            // so every required id found here is reported.
                            if (req.Equals("1"))
                            {
                                // Appends to the caller's string through ref, building one message
                                // with an HTML line break after each missing field name.
                                _reterr += dv[idx]["FIELDNAME"].ToString() + " is a required field! <BR>";
                            }
                        }
                    }
                }
                // Fails only after every entry has been checked, so all missing fields are
                // reported together.
                if (_reterr.Length > 0)
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Create service core.
        /// </summary>
        /// <param name="cust">Customer number</param>
        /// <param name="site">Site number</param>
        /// <param name="sdte">Start date</param>
        /// <param name="priceclsid">Price class id</param>
        /// <param name="services">Service type code array</param>
        /// <returns>Created service</returns>
        private string SaveServCore(string cust, string site, string sdte, string priceclsid, string[] services)
        {
            string reterr = "";
            // Only the customer and site checks can fail for this path. -1 is passed as the
            // service because the numbers are assigned inside each batch.
            if (!ValidateParam(int.Parse(cust), int.Parse(site), -1, ref reterr))
            {
                return "error - " + reterr;
            }
            bool isFromProspect = false;
            // The returned service numbers are the ones each batch reports for the service row it
            // actually inserted, using its own MAX + 1.
            int newservcount = TxObjects.TxSite.getNextAvailableServiceNumber(int.Parse(cust), int.Parse(site));
            List<string> createdServs = new List<string>();
            // Each detail id builds and runs its own SQL batch. Each batch creates at most one
            // service together with its activities and materials.
            foreach (string stype in services)
            {
                String sql = "";
                sql = sql + " DECLARE @newServiceNumber INT ";
                sql = sql + " DECLARE @firstServiceNumber INT ";
                // Reads the highest service number at the site at run time. The batch then adds 1
                // to it. For example, services 1 to 4 give 5, and a site with no services gives 1.
                sql = sql + " SET @newServiceNumber = ( SELECT MAX( CM05_SERV ) FROM CM05 WHERE CM05_CUST = " + cust + " AND CM05_SITE = " + site + " ) ";
                sql = sql + " SET @firstServiceNumber = @newServiceNumber + 1";
                // MAX over no rows is NULL, so it is replaced by 0 before the increment.
                sql = sql + " IF ( @newServiceNumber IS NULL ) ";
                sql = sql + " BEGIN ";
                sql = sql + " SET @newServiceNumber = 0 ";
                sql = sql + " SET @firstServiceNumber = 1 ";
                sql = sql + " END ";
                sql = sql + " SET @newServiceNumber = @newServiceNumber + 1 ";
                if (isFromProspect)
                {
                    sql = sql + " INSERT INTO cm05p ( ";
                    sql = sql + " CM05p_CUST, ";
                    sql = sql + " CM05p_SITE, ";
                    sql = sql + " CM05p_SERV, ";
                    sql = sql + " CM05p_TYPE, ";
                    sql = sql + " CM05p_SIZE, ";
                    sql = sql + " CM05p_COMP, ";
                    sql = sql + " CM05p_QTY, ";
                    sql = sql + " CM05p_WEEK, ";
                    sql = sql + " CM05p_MAXL, ";
                    sql = sql + " CM05p_COWN, ";
                    sql = sql + " CM05p_ESTREV, ";
                    sql = sql + " CM05p_UOM, ";
                    sql = sql + " CM05p_DEMDAYS, ";
                    sql = sql + " CM05p_DEMRATE ";
                }
                else
                {
                    // The column list must match the SELECT list built below, one position for
                    // each column.
                    sql = sql + " INSERT INTO cm05 ( ";
                    sql = sql + " CM05_CUST, ";
                    sql = sql + " CM05_SITE, ";
                    sql = sql + " CM05_SERV, ";
                    sql = sql + " CM05_TYPE, ";
                    sql = sql + " CM05_SIZE, ";
                    sql = sql + " CM05_COMP, ";
                    sql = sql + " CM05_QTY, ";
                    sql = sql + " CM05_SDTE, ";
                    sql = sql + " CM05_EFFD, ";
                    sql = sql + " CM05_WEEK, ";
                    sql = sql + " CM05_MAXL, ";
                    sql = sql + " CM05_CYCL, ";
                    sql = sql + " CM05_BDTE, ";
                    sql = sql + " CM05_UOM, ";
                    sql = sql + " CM05_DEMDAYS, ";
                    sql = sql + " CM05_DEMRATE, ";
                    sql = sql + " CM05_GDTE, ";
                    sql = sql + " CM05_CTG, ";
                    sql = sql + " CM05_FAC, ";
                    sql = sql + " CM05_MATL ";
                }
                // Most values come from the matching pc02 row. The start date text fills the date
                // columns in place of pc02 values.
                sql = sql + " ) SELECT ";
                sql = sql + " " + cust.ToString() + ", ";
                sql = sql + " " + site + ", ";
                sql = sql + " @newServiceNumber, ";
                sql = sql + " PC02_SERVICE, ";
                sql = sql + " PC02_SIZE, ";
                sql = sql + " PC02_COMPACT, ";
                sql = sql + " PC02_QTY, ";
                if (!isFromProspect)
                {
                    // The same date text is written to both CM05_SDTE and CM05_EFFD.
                    sql = sql + " '" + SqlText(sdte) + "', '" + SqlText(sdte) + "' ,";
                }
                sql = sql + " PC02_WEEKCODE, ";
                sql = sql + " PC02_MAXLIFTS, ";
                if (isFromProspect)
                {
                    sql = sql + " 0, ";

                    sql = sql + " 0, ";
                }
                else
                {
                    // The billing cycle comes from pc02, and the start date text is also used as
                    // CM05_BDTE.
                    sql = sql + " PC02_BILLCYCLE, ";

                    sql = sql + " '" + SqlText(sdte) + "', ";
                }
                sql = sql + " PC02_UOM, ";
                sql = sql + " PC02_DEMDAYS, ";
                sql = sql + " PC02_DEMRATE ";
                if (!isFromProspect)
                {
                    // The start date text becomes CM05_GDTE, followed by category, facility and
                    // material from pc02.
                    sql = sql + ", '" + SqlText(sdte) + "' ";
                    sql = sql + ", PC02_CTG ";
                    sql = sql + ", PC02_FAC ";
                    sql = sql + ", PC02_MATL ";
                }

                sql = sql + " FROM pc02 ";
                // Selects at most the one pc02 row for this price class and detail id. If none
                // matches, no cm05 row is inserted and the row count captured below is 0.
                sql = sql + " WHERE PC02_PCID = '" + SqlText(priceclsid) + "' AND PC02_ID = '" + SqlText(stype) + "'";
                // @@ROWCOUNT has to be read right after the cm05 insert, because the later
                // statements reset it. The final SELECT depends on this captured value.
                sql = sql + " DECLARE @createdServices INT SET @createdServices = @@ROWCOUNT ";

                // price class - service activity
                DataTable dt = db_Company.GetDataView("SELECT PC03_PCSID, PC03_ACTIVITY, CM12_DESC, PC03_RATE, PC03_BILLUNIT, DEFAULTUNIT_DESC  FROM pc03  \r\n" +
                                "                                INNER JOIN cm12 ON PC03_ACTIVITY = CM12_CODE  \r\n" +
                                "                                INNER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON PC03_BILLUNIT = DEFAULTUNIT_CODE  \r\n"+
                                "                                LEFT OUTER JOIN PCZONE ON PCZONE_PC03LINK = PC03_ID\r\n"+
                                "                                LEFT OUTER JOIN CM04 on cm04_cust=" + cust + " and cm04_site =" + site + " \r\n"+
                                "                                WHERE PC03_PCSID = '" + SqlText(stype) + "' AND ISNULL(PCZONE_ZONE, '') = ISNULL(CM04_ZONE, '')", "ACTV").Table;

                // Adds one cm19 insert per activity row read. All of them go into the same batch
                // that the service insert belongs to.
                foreach (System.Data.DataRow r in dt.Rows)
                {
                    if (isFromProspect)
                    {
                        sql = sql + " INSERT INTO cm19p ( ";
                        sql = sql + " CM19p_CUST, ";
                        sql = sql + " CM19p_SITE, ";
                        sql = sql + " CM19p_SERV, ";
                        sql = sql + " CM19p_ACTV, ";
                        sql = sql + " CM19p_UNIT, ";
                        sql = sql + " CM19p_RATE, ";
                        sql = sql + " CM19p_FREQ, ";
                        sql = sql + " CM19p_ESTREV, ";
                        sql = sql + " CM19p_CONTRACT, ";
                        sql = sql + " CM19p_DATE, ";
                        sql = sql + " CM19p_TRUXACTV_ID ";
                    }
                    else
                    {
                        // Activity rows get customer, site, the new number, activity, unit, rate
                        // and effective date, in that order.
                        sql = sql + " INSERT INTO cm19 ( ";
                        sql = sql + " CM19_CUST, ";
                        sql = sql + " CM19_SITE, ";
                        sql = sql + " CM19_SERV, ";
                        sql = sql + " CM19_ACTV, ";
                        sql = sql + " CM19_UNIT, ";
                        sql = sql + " CM19_RATE, ";
                        sql = sql + " CM19_EFFD ";
                    }
                    sql = sql + " ) SELECT ";
                    sql = sql + " " + cust + ", ";
                    sql = sql + " " + site + ", ";
                    // @newServiceNumber ties each activity to the service inserted earlier in the
                    // same batch.
                    sql = sql + " @newServiceNumber, ";
                    sql = sql + " PC03_ACTIVITY, ";
                    sql = sql + " PC03_BILLUNIT, ";
                    // A NULL rate is written as 0, so the SELECT list always has a numeric literal
                    // in that position.
                    if (r["PC03_RATE"] == System.DBNull.Value)
                    {
                        sql = sql + "0, ";
                    }
                    else
                    {
                        // The rate read in C# is placed into the SQL as text instead of being
                        // taken from the pc03 column in the SELECT.
                        sql = sql + r["PC03_RATE"].ToString() + ", ";
                    }
                    // The service start date also serves as the activity's effective date.
                    sql = sql + " '" + SqlText(sdte) + "' ";
                    sql = sql + " FROM pc03 ";
                    // Inserts from pc03 matching this detail id and activity code. The activity
                    // value is taken from the row read above.
                    sql = sql + " WHERE PC03_PCSID = '" + SqlText(stype) + "' AND PC03_ACTIVITY = '" + r["PC03_ACTIVITY"].ToString() + "' ";
                }

                //price class - material
                dt = db_Company.GetDataView("SELECT PC04_PCSID, PC04_MATERIAL, LM04_DESC, PC04_RATE, PC04_UNIT, "+
                                                        " CD04_DESC, PC04_MINQTY, PC04_MAXQTY "+ 
                                                        " FROM pc04  \r\n"+
                                                        " INNER JOIN cd04 ON PC04_UNIT = CD04_CODE  \r\n"+
                                                        " INNER JOIN lm04 ON PC04_MATERIAL = LM04_CODE  \r\n"+
                                                        " LEFT OUTER JOIN PCZONE ON PCZONE_PC04LINK = PC04_ID\r\n"+
                                                        " LEFT OUTER JOIN CM04 on cm04_cust=" + cust + " and cm04_site =" + site + " \r\n"+
                                                        " WHERE  PC04_PCSID = '" + SqlText(stype) + "' AND ISNULL(PCZONE_ZONE, '') = ISNULL(CM04_ZONE, '')", "MATERIALS").Table;
                foreach (System.Data.DataRow r in dt.Rows)
                {
                    // Type -1 means neither limit is set. A nonzero minimum gives type 0 with the
                    // minimum as the cap, and a nonzero maximum then overrides it with type 1. For
                    // example, min "5.00" and max "0.00" give type 0 and cap 5.00, and min 5 with
                    // max 20 gives type 1 and cap 20.
                    int isminormax = -1;
                    decimal rate = 0;
                    if (r["PC04_MINQTY"].ToString() != "0" && r["PC04_MINQTY"].ToString() != "0.00" && r["PC04_MINQTY"].ToString() != "")
                    {
                        isminormax = 0;
                        rate = System.Convert.ToDecimal(r["PC04_MINQTY"].ToString());
                    }
                    // Because this test runs second, a row with both limits set keeps the maximum.
                    if (r["PC04_MAXQTY"].ToString() != "0" && r["PC04_MAXQTY"].ToString() != "0.00" && r["PC04_MAXQTY"].ToString() != "")
                    {
                        isminormax = 1;
                        rate = System.Convert.ToDecimal(r["PC04_MAXQTY"].ToString());
                    }
                    if (isFromProspect)
                    {
                        sql = sql + " INSERT INTO cm09p ( ";
                        sql = sql + " CM09p_CUST, ";
                        sql = sql + " CM09p_SITE, ";
                        sql = sql + " CM09p_SERV, ";
                        sql = sql + " CM09p_MATL, ";
                        sql = sql + " CM09p_UOM, ";
                        sql = sql + " CM09p_RATE, ";
                        sql = sql + " CM09p_TYPE, ";
                        sql = sql + " CM09p_CAP, ";
                        sql = sql + " CM09p_DATE, ";
                        sql = sql + " CM09p_TRUXMATL_ID ";
                    }
                    else
                    {
                        // Material rows get customer, site, the new number, material, unit, rate,
                        // effective date, type and cap, in that order.
                        sql = sql + " INSERT INTO cm09 ( ";
                        sql = sql + " CM09_CUST, ";
                        sql = sql + " CM09_SITE, ";
                        sql = sql + " CM09_SERV, ";
                        sql = sql + " CM09_MATL, ";
                        sql = sql + " CM09_UOM, ";
                        sql = sql + " CM09_RATE, ";
                        sql = sql + " CM09_EFFD, CM09_TYPE, CM09_CAP ";
                    }
                    sql = sql + " ) SELECT ";
                    sql = sql + " " + cust + ", ";
                    sql = sql + " " + site + ", ";
                    sql = sql + " @newServiceNumber, ";
                    sql = sql + " PC04_MATERIAL, ";
                    sql = sql + " PC04_UNIT, ";

                    // A NULL material rate is written as 0, the same as for activities.
                    sql = sql + (r["PC04_RATE"] == System.DBNull.Value ? "0" : r["PC04_RATE"].ToString()) + ", ";
                    if (!isFromProspect)
                    {
                        // The service start date becomes the material's effective date.
                        sql = sql + " '" + SqlText(sdte) + "', ";
                    }
                    // Without a limit, both type and cap are written as NULL. Otherwise the
                    // computed type and value are written as literals.
                    sql = sql + ((isminormax != -1) ? " " + isminormax.ToString() + ", " : "NULL, ");
                    sql = sql + ((isminormax != -1) ? " " + rate.ToString() + " " : "NULL ");

                    if (isFromProspect)
                    {
                        sql = sql + ", '" + System.DateTime.Today.ToShortDateString() + "', ";
                        sql = sql + "NULL ";
                    }
                    sql = sql + " FROM pc04 ";
                    // Inserts from pc04 for this detail id and material code, using the material
                    // value of the row read above.
                    sql = sql + " WHERE PC04_PCSID = '" + SqlText(stype) + "' AND PC04_MATERIAL = '" + r["PC04_MATERIAL"].ToString() + "' ";
                }

                // Returns the new number only when the cm05 insert added a row. Otherwise the
                // batch returns no result set, and the scalar comes back empty.
                sql = sql + " SELECT @newServiceNumber WHERE @createdServices > 0 ";

                try
                {
                    // The whole batch runs in one call. The scalar is the number of the service
                    // row it created, or nothing when no service row was inserted.
                    object createdServ = db_Company.ExecuteScalar(sql);
                    // A missing or NULL scalar means no service was created for this detail id,
                    // and nothing is added to the list.
                    if (createdServ != null && createdServ != System.DBNull.Value)
                    {
                        // The number is converted through decimal to text. For example, 5 becomes
                        // "5".
                        createdServs.Add(System.Convert.ToDecimal(createdServ).ToString());
                    }
                }
                catch (Exception ex)
                {
                    // The first failing batch ends the method, and its error text replaces the
                    // list. The remaining detail ids are not processed.
                    return "error - " + ex.Source + " - " + ex.Message;
                }
            }
            // return new service numbers
            String retval = cust + "-" + site;

            // The result looks like "cust-site-n" for each created service, joined with ';'. For
            // example, "100-1-5;100-1-6" for two services. The trailing ';' is trimmed, and no
            // created service gives "".
            String retstr = "";
            foreach (string servnum in createdServs)
            {
                retstr = retstr + retval + "-" + servnum + ";";
            }
            retstr = retstr.TrimEnd(new char[] { ';' });
            return retstr;
        }

        /// <summary>
        /// Create service core.
        /// </summary>
        /// <param name="_cust">Customer number</param>
        /// <param name="_site">Site number</param>
        /// <param name="_serv">Service number</param>
        /// <param name="_type">Service type code</param>
        /// <param name="_size">Service size</param>
        /// <param name="_compact">Container Type [False = Non-Compacted , True = Compacted ]</param>
        /// <param name="_qty">Service quantity</param>
        /// <param name="_sdte">Start date</param>
        /// <param name="_edte">Stop date</param>
        /// <param name="_week">Week code</param>
        /// <param name="_maxl">Maximum number of lifts stop date</param>
        /// <param name="_cycl">Billing Cycle</param>
        /// <param name="_bdte">Start billing date</param>
        /// <param name="_avgt">Average time</param>
        /// <param name="_cown">Customer owned</param>
        /// <param name="_uom">UOM code</param>
        /// <param name="_ponum">Purchase order number</param>
        /// <param name="_agre">Contract number</param>
        /// <param name="_adte">Contract start date</param>
        /// <param name="_xdte">Expiration date</param>
        /// <param name="_contractsigned">Contract signed</param>
        /// <param name="_poreq">Purchase order required</param>
        /// <param name="_demdays">Demurrage days</param>
        /// <param name="_demrate">Demurrage rate</param>
        /// <param name="_gdte">Price guarantee date</param>
        /// <param name="_initialterm">Initial term</param>
        /// <param name="_renewterm">Renewal term</param>
        /// <param name="_woreq">Work order required</param>
        /// <param name="_ctg">Category code</param>
        /// <param name="_ecode">Stop reason code</param>
        /// <returns>Create service result</returns>
        private string SaveServCore(int _cust, int _site, int _serv, string _type, decimal _size, bool _compact, decimal _qty, DateTime _sdte, DateTime _edte
                                , int _week, decimal _maxl, string _cycl, DateTime _bdte, string _avgt, bool _cown, string _uom
                                , string _ponum, string _agre, DateTime _adte, DateTime _xdte, bool _contractsigned, bool _poreq
                                , int _demdays, decimal _demrate, DateTime _gdte, int _initialterm, int _renewterm, bool _woreq
                                , string _ctg, string _ecode)
        {
            // Every entry uses a fixed field number that must match CA01_FNUM, and the flag "1".
            // For example, type "AB" gives "303|AB|1", and a type of "-1" from the lookup's None
            // row counts as missing in ValidateParam.
            Reqfields["type"] = "303|" + _type + "|1";
            // Dates are compared through their short date text. A MinValue date, meaning not
            // given, gets an empty value part so that ValidateParam sees "".
            if (_sdte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["sdte"] = "301" + "||1";
            }
            else{
                Reqfields["sdte"] = "301|" + _sdte.ToShortDateString() + "|1";
            }
            if (_bdte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["bdte"] = "302" + "||1";
            }
            else{
                Reqfields["bdte"] = "302|" + _bdte.ToShortDateString() + "|1";
            }
            // Decimal and int sentinels print as "-1", which ValidateParam treats as missing.
            Reqfields["size"] = "304|" + _size.ToString() + "|1";
            Reqfields["uom"] = "305|" + _uom + "|1";
            Reqfields["qty"] = "306|" + _qty.ToString() + "|1";
            Reqfields["week"] = "307|" + _week.ToString() + "|1";
            Reqfields["maxl"] = "308|" + _maxl.ToString() + "|1";
            // Flags print as "True" or "False". A required flag left False is reported as missing.
            Reqfields["compact"] = "309|" + _compact.ToString() + "|1";
            Reqfields["cycl"] = "315|" + _cycl.ToString() + "|1";
            if (_edte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["edte"] = "316" + "||1";
            }
            else{
                Reqfields["edte"] = "316|" + _edte.ToShortDateString() + "|1";
            }
            // A stop reason of "00", the code of the lookup's None row, is also treated as missing
            // by ValidateParam.
            Reqfields["ecode"] = "317|" + _ecode + "|1";
            Reqfields["avgt"] = "321|" + _avgt + "|1";
            Reqfields["agre"] = "322|" + _agre + "|1";
            Reqfields["contractsigned"] = "323|" + _contractsigned + "|1";
            if (_adte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["adte"] = "324" + "||1";
            }
            else{
                Reqfields["adte"] = "324|" + _adte.ToShortDateString() + "|1";
            }
            if (_xdte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["xdte"] = "325" + "||1";
            }
            else{
                Reqfields["xdte"] = "325|" + _xdte.ToShortDateString() + "|1";
            }
            Reqfields["cown"] = "326|" + _cown.ToString() + "|1";
            Reqfields["woreq"] = "327|" + _woreq.ToString() + "|1";
            Reqfields["poreq"] = "328|" + _poreq.ToString() + "|1";
            Reqfields["ponum"] = "332|" + _ponum + "|1";
            Reqfields["demdays"] = "343|" + _demdays.ToString() + "|1";
            Reqfields["demrate"] = "344|" + _demrate.ToString() + "|1";
            if (_gdte.ToShortDateString() == DateTime.MinValue.ToShortDateString()){
                Reqfields["gdte"] = "345" + "||1";
            }
            else{
                Reqfields["gdte"] = "345|" + _gdte.ToShortDateString() + "|1";
            }
            Reqfields["initialterm"] = "347|" + _initialterm.ToString() + "|1";
            Reqfields["renewterm"] = "348|" + _renewterm.ToString() + "|1";
            // A category of "00", the code of the category lookup's None row, likewise counts as
            // missing when field 349 is required.
            Reqfields["ctg"] = "349|" + _ctg + "|1";
                
            string reterr = "";
            // Runs after Reqfields is filled, since ValidateParam reads it. A failure returns
            // before any number is assigned or any row is written.
            if (!ValidateParam(_cust, _site, _serv, ref reterr))
            {
                return "error - " + reterr;
            }

            // -1, from an empty Serv, asks TxSite for the next free number at this customer and
            // site.
            if (_serv.Equals(-1))
            {
                _serv = TxObjects.TxSite.getNextAvailableServiceNumber(_cust, _site);
            }

            // Columns and values are matched by position. Adding or removing a column means
            // editing both lists in the same order.
            string sqlcommand = "" +
                "\r\n                INSERT INTO cm05\r\n" +
                "                           ([CM05_CUST]\r\n" +
                "                           ,[CM05_SITE]\r\n" +
                "                           ,[CM05_SERV]\r\n" +
                "                           ,[CM05_TYPE]\r\n" +
                "                           ,[CM05_SIZE]\r\n" +
                "                           ,[CM05_COMP]\r\n" +
                "                           ,[CM05_QTY]\r\n" +
                "                           ,[CM05_SDTE]\r\n" +
                "                           ,[CM05_EFFD]\r\n" +
                "                           ,[CM05_WEEK]\r\n" +
                "                           ,[CM05_NOT1]\r\n" +
                "                           ,[CM05_PRT1]\r\n" +
                "                           ,[CM05_NOT2]\r\n" +
                "                           ,[CM05_PRT2]\r\n" +
                "                           ,[CM05_EDTE]\r\n" +
                "                           ,[CM05_ECOD]\r\n" +
                "                           ,[CM05_MAXL]\r\n" +
                "                           ,[CM05_CYCL]\r\n" +
                "                           ,[CM05_W_O]\r\n" +
                "                           ,[CM05_BDTE]\r\n" +
                "                           ,[CM05_AVGT]\r\n" +
                "                           ,[CM05_COWN]\r\n" +
                "                           ,[CM05_FLD1]\r\n" +
                "                           ,[CM05_FLD2]\r\n" +
                "                           ,[CM05_FLD3]\r\n" +
                "                           ,[CM05_FLD4]\r\n" +
                "                           ,[CM05_FLD5]\r\n" +
                "                           ,[CM05_FLD6]\r\n" +
                "                           ,[CM05_FLD7]\r\n" +
                "                           ,[CM05_FLD8]\r\n" +
                "                           ,[CM05_FLD9]\r\n" +
                "                           ,[CM05_FLD10]\r\n" +
                "                           ,[CM05_UOM]\r\n" +
                "                           ,[CM05_PONUM]\r\n" +
                "                           ,[CM05_DRIVERNOTE]\r\n" +
                "                           ,[CM05_DRIVERNOTESTART]\r\n" +
                "                           ,[CM05_DRIVERNOTEEXPIRES]\r\n" +
                "                           ,[CM05_AGRE]\r\n" +
                "                           ,[CM05_ADTE]\r\n" +
                "                           ,[CM05_XDTE]\r\n" +
                "                           ,[CM05_CONTRACTSIGNED]\r\n" +
                "                           ,[CM05_BILLTODT]\r\n" +
                "                           ,[CM05_POREQ]\r\n" +
                "                           ,[CM05_LATT]\r\n" +
                "                           ,[CM05_LONG]\r\n" +
                "                           ,[CM05_DEMDAYS]\r\n" +
                "                           ,[CM05_DEMRATE]\r\n" +
                "                           ,[CM05_GDTE]\r\n" +
                "                           ,[CM05_DEMDATE]\r\n" +
                "                           ,[CM05_DEMDATEO]\r\n" +
                "                           ,[CM05_REINSDATE]\r\n" +
                "                           ,[CM05_LOST]\r\n" +
                "                           ,[CM05_INITIALTERM]\r\n" +
                "                           ,[CM05_RENEWTERM]\r\n" +
                "                           ,[CM05_CTG]\r\n" +
                "                           ,[CM05_FAC]\r\n" +
                "                           ,[CM05_MATL])\r\n" +
                "                     VALUES\r\n" +
                "                          (\r\n" +
                "                           " + _cust.ToString() +
                "\r\n                           ," + _site.ToString() +
                "\r\n                           ," + _serv.ToString() +
                "\r\n                           ,'" + SqlText(_type) + "'" +
                "\r\n                           ," + _size.ToString() +
                "\r\n                           ,'" + _compact.ToString() + "'" +
                "\r\n                           ," + _qty.ToString() +
                "\r\n                           ,'" + _sdte.ToShortDateString() + "'" +
                "\r\n                           ,'" + _sdte.ToShortDateString() + "'" +
                "\r\n                           ," + _week.ToString() +
                "\r\n                           ,NULL" +
                "\r\n                           ,'False'" +
                "\r\n                           ,NULL" +
                "\r\n                           ,'False'";
            // Each optional value below is preceded by its comma, then written either as NULL or
            // as a quoted literal.
            sqlcommand = sqlcommand + ",";
            // A MinValue stop date is stored as NULL. Otherwise its short date text is quoted.
            if (_edte.ToShortDateString() == DateTime.MinValue.ToShortDateString())
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + _edte.ToShortDateString() + "'";
            }
            sqlcommand = sqlcommand + ",";
            // "00" and "" both store NULL for the stop reason. "00" is the code of the None row
            // that the stop reason lookups return.
            if (_ecode.Equals("00") || _ecode.Equals(""))
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + SqlText(_ecode) + "'";
            }
            // Max lifts keeps its -1 sentinel as a number. The cycle, average time, UOM, PO number
            // and contract number are quoted after doubling quotes. The flags are stored as 'True'
            // or 'False'.
            sqlcommand = sqlcommand + "                           \r\n                           ," + _maxl.ToString() +
                "\r\n                           ,'" + SqlText(_cycl) + "'" +
                "\r\n                           ,'" + _woreq.ToString() + "'" +
                "\r\n                           ,'" + _bdte.ToShortDateString() + "'" +
                "\r\n                           ,'" + SqlText(_avgt) + "'" +
                "\r\n                           ,'" + _cown.ToString() + "'" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,'" + SqlText(_uom) + "'" +
                "\r\n                           ,'" + SqlText(_ponum) + "'" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,'" + SqlText(_agre) + "',";
            // The contract start date uses the same MinValue-to-NULL rule as the stop date.
            if (_adte.ToShortDateString() == DateTime.MinValue.ToShortDateString())
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + _adte.ToShortDateString() + "'";
            }
            sqlcommand = sqlcommand + ",";
            // The expiration date uses the same rule.
            if (_xdte.ToShortDateString() == DateTime.MinValue.ToShortDateString())
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + _xdte.ToShortDateString() + "'";
            }
            // Demurrage days and rate are written as numbers, so an empty input is stored as -1.
            sqlcommand = sqlcommand + ",'" + _contractsigned.ToString() + "'" +
                "\r\n                           ,NULL" +
                "\r\n                           ,'" + _poreq.ToString() + "'" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ," + _demdays.ToString() +
                "\r\n                           ," + _demrate.ToString() + ",";
            // The price guarantee date uses the same MinValue-to-NULL rule.
            if (_gdte.ToShortDateString() == DateTime.MinValue.ToShortDateString())
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + _gdte.ToShortDateString() + "'";
            }
            // The initial and renewal terms keep -1 when empty, after four NULL columns.
            sqlcommand = sqlcommand + "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ,NULL" +
                "\r\n                           ," + _initialterm.ToString() +
                "\r\n                           ," + _renewterm.ToString();
            sqlcommand = sqlcommand + ",";
            // "00" and "" store NULL for the category. "00" is the code of the category lookups'
            // None row.
            if (_ctg.Equals("00") || _ctg.Equals(""))
            {
                sqlcommand = sqlcommand + "NULL";
            }
            else
            {
                sqlcommand = sqlcommand + "'" + SqlText(_ctg) + "'";
            }
            // Facility and material are always NULL on this path, and the text closes the VALUES
            // list.
            sqlcommand = sqlcommand + ",NULL" +
                "\r\n                           ,NULL" +
                "\r\n                        )\r\n                ";

            try
            {
                // The whole insert runs as one statement. A failure returns the exception's source
                // and message instead of throwing.
                db_Company.ExcuteSqlNonQuery(sqlcommand);
            }
            catch (Exception ex)
            {
                return "error - " + ex.Source + " - " + ex.Message;
            }
            // The log entry is written only after a successful insert.
            String note = "Service " + _cust.ToString() + "-" + _site.ToString() + "-" + _serv.ToString() + " was created.";
            
            // Records an entry event for the new service under a fixed user name.
            TxLog.WriteEventLog(TxLog.LogTypes.ENTRY, note, _cust, _site, _serv, "", "", "WEB_USER");
            // For example, customer 100, site 1 and service 7 give "100-1-7".
            return _cust.ToString() + "-" + _site.ToString() + "-" + _serv.ToString();
        }

        /// <summary>
        /// Get price class details.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class details</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Details\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns price class detail information, \r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>PC02_ID</term><description>Price Class Detail ID</description></item>\r\n        <item><term>SERVICE TYPE</term><description>Service Type</description></item>\r\n        <item><term>SIZE</term><description>Size</description></item>\r\n        <item><term>UNITS</term><description>Unit of Measure</description></item>\r\n        <item><term>COMPACT</term><description>Compacted Container ['False' = Non-Compacted , 'True' = Compacted ]</description></item>\r\n        <item><term>QTY</term><description>Quantity</description></item>\r\n        <item><term>BILLLING CYCLE</term><description>Billing Cycle</description></item>\r\n        <item><term>WEEK CODE</term><description>Week Code</description></item>\r\n        <item><term>LIFTS</term><description>Maximum Lifts per Week</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetPriceClassDetailsForComp(string sLoginComp, string sLoginUser, string sPriceClsId)
        {
            // Unauthorized callers get null instead of a table.
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // Selects the company database before the query.
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // The inner joins keep only detail rows whose service type, unit, billing cycle and
            // week code all have matching code rows. COMPACT shows 'N' for 0 and 'Y' for any other
            // value. PC02_ID is the id that CreateServByPriceClassForComp expects for each
            // service.
            dt = db_Company.GetDataView("select PC02_ID, CD05_DESC AS [SERVICE TYPE], PC02_SIZE AS SIZE, CD04_DESC AS UNITS, CASE WHEN PC02_COMPACT = 0 THEN 'N' ELSE 'Y' END AS COMPACT, " +
                                        "PC02_QTY AS QTY, CD17_DESC AS [BILLLING CYCLE], WEEKCODE_DESC AS [WEEK CODE], PC02_MAXLIFTS AS LIFTS  from" +
                                        "(" +
                                        "SELECT PC02_ID, 'FALSE' AS PC02_USE, PC02_SERVICE, CD05_DESC, PC02_SIZE,  PC02_UOM, CD04_DESC, PC02_COMPACT, PC02_QTY, " +
                                        "PC02_BILLCYCLE, CD17_DESC,  PC02_WEEKCODE, WEEKCODE_DESC, PC02_MAXLIFTS, PC02_CTG, PC02_FAC, PC02_MATL  \r\n" +
                                        "FROM pc02  \r\n" +
                                        "INNER JOIN cd05 ON PC02_SERVICE = CD05_CODE  \r\n" +
                                        "INNER JOIN cd04 ON PC02_UOM = CD04_CODE  \r\n" +
                                        "INNER JOIN cd17 ON PC02_BILLCYCLE = CD17_CODE  \r\n" +
                                        "INNER JOIN MELTEREN_DATA.dbo.WEEKCODE \r\n" +
                                        "ON PC02_WEEKCODE = WEEKCODE_CODE \r\n" +
                                        "WHERE PC02_PCID = '" + SqlText(sPriceClsId) + "'\r\n" +
                                        ") c\r\n" +
                                        "", "PCDETAILS").Table;
            return dt;
        }

        /// <summary>
        /// Get price class details.
        /// </summary>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class details</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Details, using Authentication Key.\r\n        </summary>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns price class detail information, \r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>PC02_ID</term><description>Price Class Detail ID</description></item>\r\n        <item><term>SERVICE TYPE</term><description>Service Type</description></item>\r\n        <item><term>SIZE</term><description>Size</description></item>\r\n        <item><term>UNITS</term><description>Unit of Measure</description></item>\r\n        <item><term>COMPACT</term><description>Compacted Container ['False' = Non-Compacted , 'True' = Compacted ]</description></item>\r\n        <item><term>QTY</term><description>Quantity</description></item>\r\n        <item><term>BILLLING CYCLE</term><description>Billing Cycle</description></item>\r\n        <item><term>WEEK CODE</term><description>Week Code</description></item>\r\n        <item><term>LIFTS</term><description>Maximum Lifts per Week</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetPriceClassDetails(string sPriceClsId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same query as the ForComp variant, but no company database is selected here, and the
            // table is named "SERVS".
            dt = db_Company.GetDataView("select PC02_ID, CD05_DESC AS [SERVICE TYPE], PC02_SIZE AS SIZE, CD04_DESC AS UNITS, CASE WHEN PC02_COMPACT = 0 THEN 'N' ELSE 'Y' END AS COMPACT, " +
                                        "PC02_QTY AS QTY, CD17_DESC AS [BILLLING CYCLE], WEEKCODE_DESC AS [WEEK CODE], PC02_MAXLIFTS AS LIFTS  from" +
                                        "(" +
                                        "SELECT PC02_ID, 'FALSE' AS PC02_USE, PC02_SERVICE, CD05_DESC, PC02_SIZE,  PC02_UOM, CD04_DESC, PC02_COMPACT, PC02_QTY, " +
                                        "PC02_BILLCYCLE, CD17_DESC,  PC02_WEEKCODE, WEEKCODE_DESC, PC02_MAXLIFTS, PC02_CTG, PC02_FAC, PC02_MATL  \r\n" +
                                        "FROM pc02  \r\n" +
                                        "INNER JOIN cd05 ON PC02_SERVICE = CD05_CODE  \r\n" +
                                        "INNER JOIN cd04 ON PC02_UOM = CD04_CODE  \r\n" +
                                        "INNER JOIN cd17 ON PC02_BILLCYCLE = CD17_CODE  \r\n" +
                                        "INNER JOIN MELTEREN_DATA.dbo.WEEKCODE \r\n" +
                                        "ON PC02_WEEKCODE = WEEKCODE_CODE \r\n" +
                                        "WHERE PC02_PCID = '" + SqlText(sPriceClsId) + "'\r\n" +
                                        ") c\r\n" +
                                        "", "SERVS").Table;
            return dt;
        }

        /// <summary>
        /// Get Price Class Details Activity
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class activity</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Activities.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns Price Class Activities\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>ACTIVITY_CODE</term><description>Activity Code [2 characters]</description></item>\r\n        <item><term>ACTIVITY_DESC</term><description>Activity Description</description></item>\r\n        <item><term>UNIT_CODE</term><description>Billing Unit Code [2 characters]</description></item>\r\n        <item><term>UNIT_DESC</term><description>Billing Unit Description</description></item>\r\n        <item><term>RATE</term><description>Billing Rate</description></item>\r\n        <item><term>PC02_ID</term><description>Price Class Detail ID</description></item>\r\n        <item><term>CONTRACTCOLUMNNUMBER</term><description>Contract Column Number(ID)</description></item>\r\n        <item><term>CONTRACTCOLUMNNAME</term><description>Contract Column Name</description></item>\r\n        </list></returns>")]
        public DataTable GetPriceClassDetailsActivityForComp(string sLoginComp, string sLoginUser, string sPriceClsId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // Rows are matched through PC02 by price class. The left joins to the contract column
            // tables give NULL column values for activities with no setup, and one row per
            // matching setup otherwise.
            dt = db_Company.GetDataView("select PC03_ACTIVITY as ACTIVITY_CODE,CM12_DESC as ACTIVITY_DESC,PC03_BILLUNIT as UNIT_CODE,U.DEFAULTUNIT_DESC as UNIT_DESC,PC03_RATE as RATE, PC02_ID," +
                                        "CONTCOLSETUP_NUMB AS CONTRACTCOLUMNNUMBER, CONTCOLSETUP_NAME as CONTRACTCOLUMNNAME " +
                                        "from PC03 \r\n" +
                                        "inner join PC02 on PC03_PCSID=PC02_ID\r\n"+
                                        "inner join Cm12 on PC03_ACTIVITY=CM12_CODE \r\n" +
                                        "Inner join MELTEREN_DATA.dbo.DEFAULTUNIT U on PC03_BILLUNIT=U.DEFAULTUNIT_CODE\r\n" +
										"left outer join CONTCOLASETUP on CONTCOLASETUP_ACTICODE=PC03_ACTIVITY\r\n" +
										"left outer join CONTCOLSETUP on CONTCOLSETUP_NUMB=CONTCOLASETUP_LINK\r\n" +
                                        "WHERE PC02_PCID= '" + SqlText(sPriceClsId) + "'", "PCDETAILS_ACTIVITY").Table;
            return dt;
        }

        /// <summary>
        /// Get Price Class Details Activity
        /// </summary>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class activity</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Activities, using Authentication Key.\r\n        </summary>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns Price Class Activities\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>ACTIVITY_CODE</term><description>Activity Code [2 characters]</description></item>\r\n        <item><term>ACTIVITY_DESC</term><description>Activity Description</description></item>\r\n        <item><term>UNIT_CODE</term><description>Billing Unit Code [2 characters]</description></item>\r\n        <item><term>UNIT_DESC</term><description>Billing Unit Description</description></item>\r\n        <item><term>RATE</term><description>Billing Rate</description></item>\r\n        <item><term>PC02_ID</term><description>Price Class Detail ID</description></item>\r\n        <item><term>CONTRACTCOLUMNNUMBER</term><description>Contract Column Number(ID)</description></item>\r\n        <item><term>CONTRACTCOLUMNNAME</term><description>Contract Column Name</description></item>\r\n        </list></returns>")]
        public DataTable GetPriceClassDetailsActivity(string sPriceClsId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same activity query as the ForComp variant, with no company database selected first.
            dt = db_Company.GetDataView("select PC03_ACTIVITY as ACTIVITY_CODE,CM12_DESC as ACTIVITY_DESC,PC03_BILLUNIT as UNIT_CODE,U.DEFAULTUNIT_DESC as UNIT_DESC,PC03_RATE as RATE, PC02_ID," +
                                        "CONTCOLSETUP_NUMB AS CONTRACTCOLUMNNUMBER, CONTCOLSETUP_NAME as CONTRACTCOLUMNNAME " +
                                        "from PC03 \r\n" +
                                        "inner join PC02 on PC03_PCSID=PC02_ID\r\n" +
                                        "inner join Cm12 on PC03_ACTIVITY=CM12_CODE \r\n" +
                                        "Inner join MELTEREN_DATA.dbo.DEFAULTUNIT U on PC03_BILLUNIT=U.DEFAULTUNIT_CODE\r\n" +
										"left outer join CONTCOLASETUP on CONTCOLASETUP_ACTICODE=PC03_ACTIVITY\r\n" +
										"left outer join CONTCOLSETUP on CONTCOLSETUP_NUMB=CONTCOLASETUP_LINK\r\n" +
                                        "WHERE PC02_PCID = '" + SqlText(sPriceClsId) + "'", "PCDETAILS_ACTIVITY").Table;
            return dt;
        }
        /// <summary>
        /// Get Price class material.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class material</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Materials.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns Price Class Materials\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>MATERIAL_CODE</term><description>Material Code [2 characters]</description></item>\r\n        <item><term>MATERIAL_DESC</term><description>Material Description</description></item>\r\n        <item><term>UNIT_CODE</term><description>Billing Unit Code [2 characters]</description></item>\r\n        <item><term>UNIT_DESC</term><description>Billing Unit Description</description></item>\r\n        <item><term>RATE</term><description>Billing Rate</description></item>\r\n        <item><term>MINQTY</term><description>Minimum Quantity</description></item>\r\n        <item><term>MAXQTY</term><description>Maximum Quantity</description></item>\r\n        </list></returns>")]
        public DataTable GetPriceClassDetailsMaterialForComp(string sLoginComp, string sLoginUser, string sPriceClsId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // Lists materials for every detail of the price class. The inner joins drop materials
            // whose code or unit is missing.
            dt = db_Company.GetDataView("select PC04_MATERIAL as MATERIAL_CODE,LM04_DESC as MATERIAL_DESC,PC04_UNIT as UNIT_CODE,CD04_DESC as UNIT_DESC,PC04_RATE as RATE,PC04_MINQTY as MINQTY,PC04_MAXQTY as MAXQTY\r\n" +
                                        "from PC04\r\n" +
                                        "inner join PC02 on PC04_PCSID=PC02_ID\r\n" +
                                        "inner join lm04 on PC04_MATERIAL=LM04_CODE\r\n" +
                                        "inner join cd04 on PC04_UNIT=CD04_CODE\r\n" +
                                        "WHERE PC02_PCID = '" + SqlText(sPriceClsId) + "'", "PCDETAILS_ACTIVITY").Table;
            return dt;
        }
        /// <summary>
        /// Get price class material
        /// </summary>
        /// <param name="sPriceClsId">Price class id</param>
        /// <returns>Price class material</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Class Materials, using Authentication Key.\r\n        </summary>\r\n        <param name='sPriceClsId'>Price Class ID</param>\r\n        <returns>Returns Price Class Materials\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>MATERIAL_CODE</term><description>Material Code [2 characters]</description></item>\r\n        <item><term>MATERIAL_DESC</term><description>Material Description</description></item>\r\n        <item><term>UNIT_CODE</term><description>Billing Unit Code [2 characters]</description></item>\r\n        <item><term>UNIT_DESC</term><description>Billing Unit Description</description></item>\r\n        <item><term>RATE</term><description>Billing Rate</description></item>\r\n        <item><term>MINQTY</term><description>Minimum Quantity</description></item>\r\n        <item><term>MAXQTY</term><description>Maximum Quantity</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetPriceClassDetailsMaterial(string sPriceClsId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same material query as the ForComp variant, with no company database selected first.
            dt = db_Company.GetDataView("select PC04_MATERIAL as MATERIAL_CODE,LM04_DESC as MATERIAL_DESC,PC04_UNIT as UNIT_CODE,CD04_DESC as UNIT_DESC,PC04_RATE as RATE,PC04_MINQTY as MINQTY,PC04_MAXQTY as MAXQTY\r\n" +
                                        "from PC04\r\n" +
                                        "inner join PC02 on PC04_PCSID=PC02_ID\r\n" +
                                        "inner join lm04 on PC04_MATERIAL=LM04_CODE\r\n" +
                                        "inner join cd04 on PC04_UNIT=CD04_CODE\r\n" +
                                        "WHERE PC02_PCID = '" + SqlText(sPriceClsId) + "'", "PCDETAILS_ACTIVITY").Table;
            return dt;
        }

        /// <summary>
        /// Get service types based on company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Service types</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Service Types defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Service Types defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD05_CODE</term><description>Service Type Code [2 characters]</description></item>\r\n        <item><term>CD05_DESC</term><description>Service Type Description</description></item>\r\n        </list></returns>")]
        public DataTable GetServiceTypesForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // The first SELECT gives one placeholder row per cd05 row, and UNION merges them into
            // one. If cd05 is empty, the None row is missing too. Its "-1" code makes
            // ValidateParam treat the type as missing.
            dt = db_Company.GetDataView("SELECT '-1' as CD05_CODE, 'None' as CD05_DESC FROM cd05 " +
                                    "union SELECT CD05_CODE, CD05_DESC FROM cd05 WHERE CD05_ACTIVE = 1", "CD05").Table;
            return dt;
        }

        /// <summary>
        /// Get service types.
        /// </summary>
        /// <returns>Service types</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Service Types defined in Code Maintenance, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Service Types defined in Code Maintenance. \r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD05_CODE</term><description>Service Type Code [2 characters]</description></item>\r\n        <item><term>CD05_DESC</term><description>Service Type Description</description></item>\r\n        </list></returns>")]
        public DataTable GetServiceTypes()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
      
            DataTable dt = null;
            // Same union as the ForComp variant, run against whichever database db_Company already
            // points to.
            dt = db_Company.GetDataView("SELECT '-1' as CD05_CODE, 'None' as CD05_DESC FROM cd05 " +
                                     "union SELECT CD05_CODE, CD05_DESC FROM cd05 WHERE CD05_ACTIVE = 1", "CD05").Table;
            return dt;
        }

        /// <summary>
        /// Get UOM for company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Unit of measurements</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Unit of Measures defined in Code Mainteneance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Unit of Measure defined in Code Mainteneance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD04_CODE</term><description>Unit of Measure Code [2 characters]</description></item>\r\n        <item><term>CD04_DESC</term><description>Unit of Measure Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetUOMForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // Adds the "-1" None row in the same way, and lists only active units whose type is 1,
            // 2 or 3.
            dt = db_Company.GetDataView("SELECT '-1' as CD04_CODE, 'None' as CD04_DESC FROM cd04 " +
                                     "union SELECT CD04_CODE, CD04_DESC FROM cd04 WHERE CD04_ACTIVE = 1 " +
                                     "AND (CD04_TYPE = 1 OR CD04_TYPE = 2 OR CD04_TYPE = 3)", "CD04").Table;
            return dt;
        }
        /// <summary>
        /// Get UOM.
        /// </summary>
        /// <returns>Unit of measurements</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Unit of Measures defined in Code Mainteneance, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Unit of Measure defined in Code Mainteneance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD04_CODE</term><description>Unit of Measure Code [2 characters]</description></item>\r\n        <item><term>CD04_DESC</term><description>Unit of Measure Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetUOM()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }

            DataTable dt = null;
            // Same unit query as the ForComp variant, with no company database selected first.
            dt = db_Company.GetDataView("SELECT '-1' as CD04_CODE, 'None' as CD04_DESC FROM cd04 " +
                                     "union SELECT CD04_CODE, CD04_DESC FROM cd04 WHERE CD04_ACTIVE = 1 " +
                                     "AND (CD04_TYPE = 1 OR CD04_TYPE = 2 OR CD04_TYPE = 3)", "CD04").Table;
            return dt;
        }

        /// <summary>
        /// Get billing cycle for company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Billing cycles</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Billing Cycles defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Billing Cycles defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD17_CODE</term><description>Billing Cycle Code [2 characters]</description></item>\r\n        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>\r\n        </list></returns>")]
        public DataTable GetBillingCycleForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // Active billing cycles with a "-1" None row. The placeholder exists only when cd17
            // has at least one row.
            dt = db_Company.GetDataView("SELECT '-1' as CD17_CODE, 'None' as CD17_DESC FROM cd17 " +
                                    "union SELECT CD17_CODE, CD17_DESC FROM cd17 WHERE CD17_ACTIVE =1", "cd17").Table;
            return dt;
        }
        /// <summary>
        /// Get billing cycle.
        /// </summary>
        /// <returns>Billing cycles</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Billing Cycles defined in Code Maintenance, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Billing Cycles defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD17_CODE</term><description>Billing Cycle Code [2 characters]</description></item>\r\n        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetBillingCycle()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same billing cycle query as the ForComp variant, with no company database selected
            // first.
            dt = db_Company.GetDataView("SELECT '-1' as CD17_CODE, 'None' as CD17_DESC FROM cd17 " +
                                    "union SELECT CD17_CODE, CD17_DESC FROM cd17 WHERE CD17_ACTIVE =1", "cd17").Table;
            return dt;

        }

        /// <summary>
        /// Get week code for company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Week codes</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Week Codes defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Week Codes defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>WEEKCODE_CODE</term><description>Week Code [2 characters]</description></item>\r\n        <item><term>WEEKCODE_DESC</term><description>Week Code Description</description></item>\r\n        </list></returns>")]
        public DataTable GetWeekCodesForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);

            DataTable dt = null;
            // Week codes come from a WEEKCODE table in another database with no active filter. A
            // "-1" None row matches the -1 that an empty Week turns into.
            dt = db_Company.GetDataView("SELECT '-1' as WEEKCODE_CODE, 'None' as WEEKCODE_DESC FROM MELTEREN_DATA.dbo.WEEKCODE " +
                                    "union SELECT WEEKCODE_CODE, WEEKCODE_DESC FROM MELTEREN_DATA.dbo.WEEKCODE", "WEEKCODE").Table;
            return dt;
        }

        /// <summary>
        /// Get service category based on company
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Service categories</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Service Categories defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Service Categories defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD50_CODE</term><description>Service Categories Code [2 characters]</description></item>\r\n        <item><term>CD50_DESC</term><description>Service Categories Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceCategoriesForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // The placeholder code here is "00", not "-1", matching the "00" that SaveServCore
            // stores as a NULL category.
            dt = db_Company.GetDataView("SELECT '00' as CD50_CODE, 'None' as CD50_DESC FROM CD50 " +
                                    "union SELECT CD50_CODE, CD50_DESC FROM CD50 WHERE CD50_ACTIVE = 1", "CD50").Table;
            return dt;
        }
        /// <summary>
        /// Get service categories
        /// </summary>
        /// <returns>Service categories</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Service Categories defined in Code Maintenance, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Service Categories defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD50_CODE</term><description>Service Categories Code [2 characters]</description></item>\r\n        <item><term>CD50_DESC</term><description>Service Categories Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceCategories()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same category query as the ForComp variant, with no company database selected first.
            dt = db_Company.GetDataView("SELECT '00' as CD50_CODE, 'None' as CD50_DESC FROM CD50 " +
                                    "union SELECT CD50_CODE, CD50_DESC FROM CD50 WHERE CD50_ACTIVE = 1", "CD50").Table;
            return dt;
          
        }

        /// <summary>
        /// Get price classes for company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Price classes</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Classes.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Price Classes \r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>PC01_ID</term><description>Price Class ID</description></item>\r\n        <item><term>PC01_NAME</term><description>Price Class Name</description></item>\r\n        </list></returns>")]
        public DataTable GetPriceClassForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // This placeholder SELECT has no FROM, so the NONE row is returned even when PC01 has
            // no active rows.
            dt = db_Company.GetDataView("SELECT '-1' AS PC01_ID, 'NONE' AS PC01_NAME\r\n" +
                                         "UNION\r\n" +
                                         "SELECT PC01_ID, PC01_NAME FROM PC01 WHERE PC01_ACTIVE = 1", "PC01").Table;
            return dt;
        }

        /// <summary>
        /// Get price classes.
        /// </summary>
        /// <returns>Price classes</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Price Classes, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Price Classes \r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>PC01_ID</term><description>Price Class ID</description></item>\r\n        <item><term>PC01_NAME</term><description>Price Class Name</description></item>\r\n        </list></returns>")]
        public DataTable GetPriceClass()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same price class query as the ForComp variant, with no company database selected
            // first.
            dt = db_Company.GetDataView("SELECT '-1' AS PC01_ID, 'NONE' AS PC01_NAME\r\n" +
                                         "UNION\r\n" +
                                         "SELECT PC01_ID, PC01_NAME FROM PC01 WHERE PC01_ACTIVE = 1", "PC01").Table;
            return dt;

        }

        /// <summary>
        /// Get Stop reason(Closed Reason) for company.
        /// </summary>
        /// <param name="sLoginComp">Company code</param>
        /// <param name="sLoginUser">Username for security login to company</param>
        /// <returns>Stop reason</returns>
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Stop Reasons defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns Stop Reasons defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD03_CODE</term><description>Stop Reasons Code [2 characters]</description></item>\r\n        <item><term>CD03_DESC</term><description>Stop Reasons Description</description></item>\r\n        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetStopReasonsForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            this.InitalizeCompDB(sLoginComp);
            DataTable dt = null;
            // The "00" placeholder matches the code that SaveServCore stores as a NULL stop
            // reason.
            dt = db_Company.GetDataView("SELECT '00' as CD03_CODE, 'None' as CD03_DESC FROM CD03 " +
                                        "UNION\r\n" +
                                        "SELECT CD03_CODE, CD03_DESC FROM CD03 WHERE CD03_ACTIVE = 1", "CD03").Table;
            return dt;
        }

        /// <summary>
        /// Get Stop reason(Closed Reason).
        /// </summary>
        /// <returns>Stop reason</returns>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Stop Reasons defined in Code Maintenance, using Authentication Key.\r\n        </summary>\r\n        <returns>Returns Stop Reasons defined in Code Maintenance.\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CD03_CODE</term><description>Stop Reasons Code [2 characters]</description></item>\r\n        <item><term>CD03_DESC</term><description>Stop Reasons Description</description></item>\r\n        </list></returns>")]
        public DataTable GetStopReasons()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            DataTable dt = null;
            // Same stop reason query as the ForComp variant, with no company database selected
            // first.
            dt = db_Company.GetDataView("SELECT '00' as CD03_CODE, 'None' as CD03_DESC FROM CD03 " +
                                        "UNION\r\n" +
                                        "SELECT CD03_CODE, CD03_DESC FROM CD03 WHERE CD03_ACTIVE = 1", "CD03").Table;
            return dt;
        }
    }
}
