/*
 * Handles a tablet's login to and logoff from a route as two SOAP web methods on the shared
 * web-service base class. Both methods check the company code with IsAuthorized, strip and quote
 * the incoming date strings, check the numeric ones, and call InitalizeCompDB before building SQL
 * text that db_Data and db_Company run. Login records the service URL and versions in TRUXSYS,
 * inserts or updates the route's TR03 row, sets the truck on TA01, and writes a start row to FL09
 * only if none of those steps threw. Logoff writes the matching end row to FL09 only while start
 * rows outnumber end rows, then resequences the route, corrects odometers, and emails disposal
 * tickets on a background thread. Two private helpers escape text and check numbers before any
 * value is joined into SQL.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using TxWebService.TxWebBase;
using TxObjects;
using MelveZo;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using TxReport;
using CrystalDecisions.Shared;
using System.Threading;

namespace WSRouting.WSRout_Android
{
    /// <summary>
    /// Web Service designed to serve as a go-between for the android tablets and the MELTEREN database to provide routing functionality
    /// NOTE: this assumes a TRUXSYS table already exists in the company database
    /// </summary>
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// Updates TR03 if a TR03 record exists.  If not, a TR03 record is created.  Inserts a FL09 record with a FL09_START value of 1
        /// </summary>
        /// <param name="routeDate">Route Date [yyyy-MM-dd]</param>
        /// <param name="currentDate">Current Date [yyyy-MM-dd]</param>
        /// <param name="time">Time of the Login [yyyy-MM-dd hh:mm tt]</param>
        /// <param name="truck">Truck number</param>
        /// <param name="driver">Driver number</param>
        /// <param name="route">Route number</param>
        /// <param name="odom">Current odometer reading</param>
        /// <param name="companyCode">Company Code</param>
        /// <param name="apkVersion">version of the apk in the format 0.00.0000[.00]</param>
        /// <returns>True if login is successful</returns>
        [WebMethod(MessageName = "WS_LOGIN", Description = @"
        <summary>Updates TR03 if a TR03 record exists.  If not, a TR03 record is created.  Inserts a FL09 record with a FL09_START value of 1</summary>
        <param name='routeDate'>Route Date [yyyy-MM-dd]</param>
        <param name='currentDate'>Current Date [yyyy-MM-dd]</param>
        <param name='time'>Time of the Login [yyyy-MM-dd hh:mm tt]</param>
        <param name='truck'>Truck number</param>
        <param name='driver'>Driver number</param>
        <param name='route'>Route number</param>
        <param name='odom'>Current odometer reading</param>
        <param name='companyCode'>Company Code</param>
        <param name='apkVersion'>version of the apk in the format 0.00.0000[.00]</param>
        <returns>True if login is successful</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_LOGIN(string routeDate, string currentDate, string time, string truck, string driver, string route, string odom, string companyCode, string apkVersion)
        {
            // WS_LOGOFF clears this shared Database flag the same way before its first query.
            Database.showErrorMessage = false;
            // Starts true, so only one of the catch blocks or a rejected company code can turn it
            // false; WS_LOGOFF starts false instead.
            bool blnSuccess = true;

            if (IsAuthorized(companyCode))
            {
                try
                {

                    // Periods are removed before quoting, so a time such as "08:15 a.m." becomes
                    // "08:15 am". Only the three date and time strings get this treatment.
                    routeDate = routeDate.Replace(".", "");
                    currentDate = currentDate.Replace(".", "");
                    time = time.Replace(".", "");

                    // The date strings only get their single quotes doubled. Each numeric value
                    // goes through ToSqlNumber, which throws FormatException on non-numeric text;
                    // that exception lands in the catch below and the login returns false.
                    routeDate = ToSqlText(routeDate);
                    currentDate = ToSqlText(currentDate);
                    time = ToSqlText(time);
                    truck = ToSqlNumber(truck);
                    driver = ToSqlNumber(driver);
                    route = ToSqlNumber(route);
                    odom = ToSqlNumber(odom);

                    // Called before any query below, all of which go through db_Data or
                    // db_Company.
                    InitalizeCompDB(companyCode);

                    //validate the web service version
                    bool validateWSVersion = true;
                    // This flag decides two things: whether the APK block is appended to the
                    // TRUXSYS batch, and whether the client's digits or 0 go into
                    // @apk_version_normalized.
                    bool allowToUpdateApk = true;

                    string currentWSVersion;
                    //try to parse the numeric value of the VersionNumber and skip the version update if unable due to letters/symbols in its place
                    try
                    {
                        // Only the digits are kept, and the Convert.ToInt32 result is thrown away;
                        // the call is just a test. A version with no digits, or a digit run past
                        // the int range, throws, so validateWSVersion turns false and
                        // ANDROID_WS_VERSION is not written.
                        currentWSVersion = Regex.Replace(this.VersionNumber, "[^0-9]", "");
                        Convert.ToInt32(currentWSVersion);
                    }
                    catch
                    {
                        validateWSVersion = false;
                    }

                    //validate the APK version
                    int curAPKVersionInDB = 0;
                    // This stays 0 when TRUXSYS has no ANDROID_APK_VERSION row or an empty value,
                    // so any client version that parses counts as at least as new.
                    string apkVersionClean;
                    int apkVersionNumber;
                    try
                    {

                        // For example, "1.02.0345" becomes "1020345" and then 1020345. The stored
                        // value is reduced the same way, so the two compare as plain integers.
                        apkVersionClean = Regex.Replace(apkVersion, "[^0-9]", "");
                        apkVersionNumber = Convert.ToInt32(apkVersionClean);

                        //get the APK version to find out if we should upgrade it
                        object apkV = db_Data.ExecuteScalar("SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY='ANDROID_APK_VERSION'");

                        // The null check covers a missing row. A DBNull value gives an empty
                        // string from ToString, so it also leaves curAPKVersionInDB at 0.
                        if (apkV != null && apkV.ToString() != "")
                        {
                            curAPKVersionInDB = Convert.ToInt32(Regex.Replace(apkV.ToString(), "[^0-9]", ""));
                        }

                        // A client older than the stored version is not allowed to write. For
                        // example, client 1020345 against stored 1030000 sets the flag false. An
                        // equal version leaves it true.
                        if (apkVersionNumber < curAPKVersionInDB)
                        {
                            allowToUpdateApk = false;
                        }
                    }
                    catch
                    {
                        // A failed parse of either version or a failed query also leaves the APK
                        // row alone. The login itself goes on.
                        allowToUpdateApk = false;
                    }

                    //build the SQL to create/update the TRUXSYS table for WS_URL and WS_VERSION
                    string sqlString =
                        @"
                        declare @ws_version varchar(100) set @ws_version = '" + ToSqlText(this.VersionNumber) + @"'
                        declare @ws_url varchar(500) set @ws_url = '" + ToSqlText(HttpContext.Current.Request.Url.ToString()) + @"'
                        declare @apk_version varchar(100) set @apk_version = '" + ToSqlText(apkVersion) + @"'
                        declare @apk_version_normalized int set @apk_version_normalized=" + (allowToUpdateApk ? Regex.Replace(apkVersion, "[^0-9]", "") : "0") + @"
                        declare @apk_existing_version_normalized int set @apk_existing_version_normalized=" + curAPKVersionInDB.ToString() + @"

                        if exists(select * from truxsys where truxsys_key='ANDROID_WS_URL')
                        begin
	                        update truxsys set truxsys_value = @ws_url where truxsys_key='ANDROID_WS_URL'
                        end
                        else
                        begin
	                        insert into truxsys(truxsys_key,truxsys_value) values('ANDROID_WS_URL',@ws_url) 
                        end
                        
                        " +
                       (validateWSVersion ?
                       @" 
                        if exists(select * from truxsys where truxsys_key='ANDROID_WS_VERSION')
                        begin
	                        update truxsys set truxsys_value = @ws_version where truxsys_key='ANDROID_WS_VERSION'
                        end
                        else
                        begin
	                        insert into truxsys(truxsys_key,truxsys_value) values('ANDROID_WS_VERSION',@ws_version)
                        end " :
                       "") +
                       " " +
                       (allowToUpdateApk ?
                       @"
                        if exists(select * from truxsys where truxsys_key = 'ANDROID_APK_VERSION')
                        begin
	                        if @apk_version_normalized > @apk_existing_version_normalized  
	                        begin     
		                        update truxsys set truxsys_value = @apk_version where truxsys_key='ANDROID_APK_VERSION'  
	                        end  
                        end
                        else
                        begin
	                        insert into truxsys(truxsys_key,truxsys_value) values('ANDROID_APK_VERSION', @apk_version)
                        end " :
                       "")
                       ;

                    // The batch always inserts or updates ANDROID_WS_URL from the current request
                    // URL. It adds the ANDROID_WS_VERSION block only when validateWSVersion is
                    // true, and the APK block only when allowToUpdateApk is true. Inside the APK
                    // block, a missing row is always inserted, but an existing row is overwritten
                    // only when the normalized client version is strictly greater than the stored
                    // one. Equal versions therefore cause no rewrite. This batch runs on db_Data,
                    // while the route tables below use db_Company.
                    db_Data.ExecuteSqlNonQuery(sqlString);

                    // TR03 is matched on route date and route number. An existing row gets its
                    // truck, driver and note overwritten and keeps its TR03_STAT. Otherwise a row
                    // is inserted with status 0. The trailing update puts the truck on every TA01
                    // row for that route and date. All three statements run as one batch on
                    // db_Company.
                    sqlString = @" 
                    if exists(select * from tr03 where TR03_DATE='" + routeDate + "' and TR03_NUMB=" + route + @")
                        begin
                            update TR03 set TR03_NUMB=" + route + ", TR03_DATE='" + routeDate + "', TR03_TRUK=" + truck + ", TR03_DRIV=" + driver + @", 
                                TR03_NOTE='Logged in using MELTEREN Mobile Routing' where tr03_date='" + routeDate + "' and tr03_numb=" + route + @"
                        end
                    else
                        begin
                            insert into TR03(TR03_NUMB,TR03_DATE,TR03_TRUK,TR03_DRIV,TR03_STAT,TR03_NOTE) 
                                values (" + route + ",'" + routeDate + "', " + truck + ", " + driver + @", 0, 'Logged in using MELTEREN Mobile Routing')
                        end

                    update ta01 set ta01_truk=" + truck + " where ta01_route=" + route + " and ta01_date='" + routeDate + "'";
                    db_Company.ExecuteSqlNonQuery(sqlString);

                }
                catch (Exception ex)
                {
                    // Any failure from a parse, the version queries or either batch is logged
                    // here, with the parameters as they stood when the exception was thrown. The
                    // method then returns false, which also skips the FL09 insert.
                    Hashtable moreInfo = new Hashtable();
                    moreInfo.Add("routeDate", routeDate);
                    moreInfo.Add("currentDate", currentDate);
                    moreInfo.Add("time", time);
                    moreInfo.Add("truck", truck);
                    moreInfo.Add("driver", driver);
                    moreInfo.Add("route", route);
                    moreInfo.Add("odom", odom);
                    moreInfo.Add("companyCode", companyCode);
                    moreInfo.Add("apkVersion", apkVersion);
                    Log(ex.ToString(), "WS_LOGIN", moreInfo);
                    blnSuccess = false;
                }

                // The FL09 start row is written only after the TRUXSYS, TR03 and TA01 steps have
                // run without an exception.
                if (blnSuccess)
                {
                    // FL09_DATE is currentDate and time joined by a space. FL09_START=1 marks the
                    // row as a login. WS_LOGOFF counts these rows per route date, route and truck
                    // to decide whether a logoff is still owed.
                    string strSQL = "INSERT INTO FL09 (FL09_DATE,FL09_ROUT,FL09_DRIV,FL09_TRUK,FL09_ODOM,FL09_START,FL09_RDATE) VALUES ('" + currentDate + " " + time + "'," + route + "," + driver + "," + truck + "," + odom + ",1,'" + routeDate + "')";
                    try
                    {
                        db_Company.ExecuteSqlNonQuery(strSQL);
                    }
                    catch (Exception ex)
                    {
                        // A failed insert returns false, but the TRUXSYS, TR03 and TA01 changes
                        // already made are kept.
                        Hashtable moreInfo = new Hashtable();
                        moreInfo.Add("routeDate", routeDate);
                        moreInfo.Add("currentDate", currentDate);
                        moreInfo.Add("time", time);
                        moreInfo.Add("truck", truck);
                        moreInfo.Add("driver", driver);
                        moreInfo.Add("route", route);
                        moreInfo.Add("odom", odom);
                        moreInfo.Add("companyCode", companyCode);
                        moreInfo.Add("apkVersion", apkVersion);
                        Log(ex.ToString(), "WS_LOGIN", moreInfo);
                        blnSuccess = false;
                    }

                }
            }
            else
            {
                // When IsAuthorized rejects the company code, no database call is made and false
                // is returned.
                Log("Invalid Authorization key or no company code.", "WS_LOGIN");
                blnSuccess = false;
            }

            return blnSuccess;
        }

        /// <summary>
        /// Inserts a record into FL09, indicating to Haul-IT the driver has logged off of the route.
        /// </summary>
        /// <param name="routeDate">Route Date [yyyy-MM-dd]</param>
        /// <param name="endDateTime">Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        /// <param name="route">Route number</param>
        /// <param name="driver">Driver number</param>
        /// <param name="helper">Helper number</param>
        /// <param name="truck">Truck number</param>
        /// <param name="endOdom">Current odometer reading</param>
        /// <param name="companyCode">Company Code</param>
        /// <param name="diff">Difference between calcualed odometer and the odometer that the driver entered</param>
        /// <param name="ehours">Engine hours</param>
        /// <param name="fuel">Fuel</param>
        /// <param name="fuom">Fuel UOM</param>
        /// <returns>True if logoff is successful</returns>
        [WebMethod(MessageName = "WS_LOGOFF", Description = @"
        <summary>Inserts a record into FL09, indicating to Haul-IT the driver has logged off of the route.</summary>
        <param name='routeDate'>Route Date [yyyy-MM-dd]</param>
        <param name='endDateTime'>Time of the Logoff [yyyy-MM-dd hh:mm tt]</param>
        <param name='route'>Route number</param>
        <param name='driver'>Driver number</param>
        <param name='helper'>Helper number</param>
        <param name='truck'>Truck number</param>
        <param name='endOdom'>Current odometer reading</param>
        <param name='companyCode'>Company Code</param>
        <param name='diff'>Difference between calcualed odometer and the odometer that the driver entered</param>
        <param name='ehours'>Engine hours</param>
        <param name='fuel'>Fuel</param>
        <param name='fuom'>Fuel UOM</param>
        <returns>True if logoff is successful</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool WS_LOGOFF(string routeDate, string endDateTime, string route, string driver, string helper, string truck, string endOdom,
            string companyCode, string diff, string ehours, string fuel, string fuom)
        {
            // Starts false, unlike WS_LOGIN. Each path that counts as success sets it true,
            // including the paths where the route is already logged off.
            bool blnSuccess = false;
            Database.showErrorMessage = false;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Only the two date strings are stripped and quoted here. Helper, fuel and
                    // fuom are handled when the insert is built, while diff and ehours go through
                    // Convert calls later.
                    routeDate = routeDate.Replace(".", "");
                    endDateTime = endDateTime.Replace(".", "");

                    routeDate = ToSqlText(routeDate);
                    endDateTime = ToSqlText(endDateTime);
                    route = ToSqlNumber(route);
                    driver = ToSqlNumber(driver);
                    truck = ToSqlNumber(truck);
                    endOdom = ToSqlNumber(endOdom);

                    // After this, a route that already has an RM05 row for this date counts as
                    // logged off. The method then skips all writes and returns true.
                    InitalizeCompDB(companyCode);

                    //check if route has been logged off
                    if (db_Company.GetRecordCount("RM05 WHERE RM05_DATE='" + routeDate + "' AND RM05_ROUT=" + route) <= 0)
                    {
                        //make sure that we only log off a route once
                        int routeLogOffCount = 0;
                        // The query counts login rows (FL09_START=1) and logoff rows
                        // (FL09_START=0) for this route date, route and truck. It returns the
                        // start group only when logins outnumber logoffs. For example, two logins
                        // and one logoff give 2 > 1, so one row comes back and this logoff is
                        // written. One login and one logoff give no row, and with no login at all
                        // the start subquery is empty.
                        DataView dv = db_Company.GetDataView(@"
                            DECLARE @ROUTEDATE SMALLDATETIME SET @ROUTEDATE='" + routeDate + @"'
                            declare @route int set @route=" + route + @"
                            declare @truck int set @truck=" + truck + @"

                            select routeStart.FL09_ROUT
                            from (  select fl09_rdate, FL09_ROUT, fl09_truk, count(*) as cnt 
                                    from fl09 
                                    where fl09_start=1 and fl09_rout=@route and fl09_rdate=@routedate and fl09_truk=@truck 
                                    group by fl09_rdate,fl09_rout,FL09_TRUK)routeStart
                            left outer join (   select fl09_rdate, FL09_ROUT, fl09_truk, count(*) as cnt 
                                                from fl09 
                                                where fl09_start=0 and fl09_rout=@route and fl09_rdate=@routedate and fl09_truk=@truck
                                                group by fl09_rdate,fl09_rout,FL09_TRUK)routeEnd on 
	                                routeStart.fl09_rdate=routeend.FL09_RDATE and routestart.fl09_rout=routeend.FL09_ROUT and routestart.fl09_truk=routeend.FL09_TRUK
                            where isnull(routeStart.cnt,0) > isnull(routeEnd.cnt,0)", "FL09");
                        // Because the filters fix every grouping key, the view holds at most one
                        // row, so this count is 0 or 1.
                        routeLogOffCount = dv.Count;

                        if (routeLogOffCount > 0)
                        {
                            // A blank, zero or negative engine-hours value falls back to
                            // telemetry. TxTelemetry is built from the truck and the logoff time,
                            // and GetLastOdomAndHours(false) supplies EngineHours.
                            double engineHours = ehours.Trim().Equals("") ? 0 : Convert.ToDouble(ehours);
                            if (engineHours <= 0)
                            {
                                TxTelemetry txTelemetry = new TxTelemetry(Convert.ToInt32(truck), Convert.ToDateTime(endDateTime));
                                Telemetry telemetry = txTelemetry.GetLastOdomAndHours(false);
                                engineHours = Convert.ToDouble(telemetry.EngineHours);
                            }

                            // A blank fuel value writes NULL to both FL09_FUEL and FL09_FUOM, so a
                            // unit is stored only with an amount. For example, fuel "" gives NULL
                            // and NULL, while fuel "25.5" with fuom "GAL" gives 25.5 and 'GAL'.
                            string strFuel = fuel.Trim().Equals("") ? "NULL" : ToSqlNumber(fuel);
                            string fuelUom = strFuel.Equals("NULL") ? "NULL" : "'" + ToSqlText(fuom) + "'";
                            // A helper of "" or "-1" is stored as NULL; any other helper value
                            // must pass ToSqlNumber. FL09_START=0 marks this as the logoff row
                            // that the count query pairs against logins.
                            string strSQL = "INSERT INTO FL09 (FL09_DATE,FL09_ROUT,FL09_DRIV,FL09_HELP,FL09_TRUK,FL09_ODOM,FL09_START,FL09_RDATE,FL09_ENGHOUR,FL09_FUEL,FL09_FUOM) VALUES ('" + endDateTime + "'," + route + "," + driver + "," + (helper == "" || helper == "-1" ? "NULL" : ToSqlNumber(helper)) + "," + truck + "," + endOdom + ",0,'" + routeDate + "'," + engineHours.ToString() + "," + strFuel + "," + fuelUom + ")";
                            db_Company.ExecuteSqlNonQuery(strSQL);

                            // Once the end row is written, the scheduled route for this number and
                            // date is resequenced on db_Company. When diff is not zero,
                            // FixOdometerValues and FixDowntimeOdoms receive endOdom plus diff as
                            // the corrected ending reading; for example, endOdom 1000 and diff 5
                            // pass 1005. A diff of 0 skips both calls. A diff that is not an
                            // integer throws into the outer catch after the FL09 row already
                            // exists.
                            TxRoute txRoute = new TxRoute(Convert.ToInt32(route));
                            txRoute.ResequenceScheduledRoute(Convert.ToInt32(route), Convert.ToDateTime(routeDate), db_Company);

                            //check if the odometer calculated and odometer entered on the tablet are different.
                            if (Convert.ToInt32(diff) != 0)
                            {
                                //fix odometer values
                                FixOdometerValues(Convert.ToDateTime(routeDate), Convert.ToInt32(route), Convert.ToInt32(driver), Convert.ToInt32(truck), Convert.ToInt32(diff), Convert.ToDateTime(endDateTime), Convert.ToInt32(endOdom) + Convert.ToInt32(diff));

                                //fix odometers on the downtime records (if there are any)
                                FixDowntimeOdoms(Convert.ToDateTime(routeDate), Convert.ToInt32(route), Convert.ToInt32(driver), Convert.ToInt32(truck), Convert.ToDateTime(endDateTime), Convert.ToInt32(diff), Convert.ToInt32(endOdom) + Convert.ToInt32(diff)); 
                            }


                            // Success is set before the email section, so any failure after this
                            // point is only logged and does not change the return value.
                            blnSuccess = true;

                            /* send out disposal tickets, if any
                             * This is gonna be async so as to not deter from the speed with which the driver can log out
                             */
                            try
                            {

                                //get the login time
                                string loginQuery = string.Format(@"select TOP 1 FL09_DATE from fl09 where fl09_rout = {0} and fl09_truk = {1} and fl09_rdate = '{2}' and FL09_START = 1
                                    order by FL09_DATE desc", route, truck, routeDate);
                                // This picks the latest login time for this route, truck and route
                                // date as text. That text becomes the lower bound of the ticket
                                // time window below. Anything thrown here is caught further down
                                // and only logged.
                                string loginTime = db_Company.ExecuteScalar(loginQuery).ToString();

                                if (!string.IsNullOrWhiteSpace(loginTime))
                                {
                                    // The query selects distinct destination and ticket-number
                                    // pairs from LM02 for this route and date. Each ticket must
                                    // have a customer, a positive LM02_BQTY, equal LM02_SEQ1 and
                                    // LM02_SEQ2, and an LM02_TOUT between the latest login and the
                                    // logoff time. BETWEEN includes both ends.
                                    loginQuery = string.Format(
                                        @"select DISTINCT LM02_DSTE, LM02_NUMB 
                                from lm02 
                                where 
                                    LM02_ROUT = {0} and 
                                    LM02_RDATE = '{1}' and 
                                    (LM02_CUST is not null and LM02_CUST > 0) and 
                                    LM02_SEQ1 = LM02_SEQ2 and 
                                    (LM02_BQTY is not null and LM02_BQTY > 0) and 
                                    LM02_TOUT BETWEEN '{2}' and '{3}'", route, routeDate, loginTime, endDateTime);

                                    DataView disposalTicketsView = db_Company.GetDataView(loginQuery, "disposalTickets");

                                    if (disposalTicketsView.Count > 0)
                                    {
                                        // A separate Database is opened with Windows login, from
                                        // the server and company database names held on
                                        // MelveZo.User, for use by the background thread. The view
                                        // of tickets already read is also captured by the lambda
                                        // and enumerated on that thread.
                                        Database threadDb = new Database(MelveZo.User.strServer, MelveZo.User.strDataBase_COMP, Database.LoginType.Windows);
                                        // Each ticket is emailed through EmailDisposalTicket with
                                        // its number, destination, company code and threadDb. If
                                        // one ticket fails, the failure is logged and the loop
                                        // moves to the next ticket. A failure outside that
                                        // per-ticket block is logged once and ends the loop.
                                        // Nothing is reported back to the caller.
                                        Thread sendEmailThread = new Thread(() => {
                                                try
                                                {
                                                    foreach (DataRowView disposalTicket in disposalTicketsView)
                                                    {

                                                        try
                                                        {
                                                            EmailDisposalTicket(disposalTicket["lm02_numb"].ToString(), disposalTicket["Lm02_DSTE"].ToString(), companyCode, threadDb);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Hashtable moreInfo = new Hashtable();
                                                            moreInfo.Add("routeDate", routeDate);
                                                            moreInfo.Add("endDateTime", endDateTime);
                                                            moreInfo.Add("route", route);
                                                            moreInfo.Add("driver", driver);
                                                            moreInfo.Add("truck", truck);
                                                            moreInfo.Add("endOdom", endOdom);
                                                            moreInfo.Add("companyCode", companyCode);
                                                            moreInfo.Add("diff", diff);
                                                            moreInfo.Add("ehours", ehours);
                                                            moreInfo.Add("fuel", fuel);
                                                            moreInfo.Add("fuom", fuom);
                                                            Log("Failed to send email: " + ex.Message, "WS_LOGOFF", moreInfo);


                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Hashtable moreInfo = new Hashtable();
                                                    moreInfo.Add("routeDate", routeDate);
                                                    moreInfo.Add("endDateTime", endDateTime);
                                                    moreInfo.Add("route", route);
                                                    moreInfo.Add("driver", driver);
                                                    moreInfo.Add("truck", truck);
                                                    moreInfo.Add("endOdom", endOdom);
                                                    moreInfo.Add("companyCode", companyCode);
                                                    moreInfo.Add("diff", diff);
                                                    moreInfo.Add("ehours", ehours);
                                                    moreInfo.Add("fuel", fuel);
                                                    moreInfo.Add("fuom", fuom);
                                                    Log("Failed to send emails: " + ex.Message, "WS_LOGOFF", moreInfo);
                                                }
                                            
                                        }  );

                                        // The thread is started but not joined, so the method can
                                        // return true while emails are still being sent.
                                        sendEmailThread.Start();


                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure while finding the login time or the tickets is only
                                // logged; the logoff itself has already succeeded.
                                Hashtable moreInfo = new Hashtable();
                                moreInfo.Add("routeDate", routeDate);
                                moreInfo.Add("endDateTime", endDateTime);
                                moreInfo.Add("route", route);
                                moreInfo.Add("driver", driver);
                                moreInfo.Add("truck", truck);
                                moreInfo.Add("endOdom", endOdom);
                                moreInfo.Add("companyCode", companyCode);
                                moreInfo.Add("diff", diff);
                                moreInfo.Add("ehours", ehours);
                                moreInfo.Add("fuel", fuel);
                                moreInfo.Add("fuom", fuom);
                                Log("Failed to find emails:" + ex.Message, "WS_LOGOFF", moreInfo);
                            }
                        }
                        else
                        {
                            //route was already logged off (maybe from the web app).  Log off from the tablet perspective and just return that the logoff was succesful
                            blnSuccess = true;
                        }

                    }
                    else
                    {
                        // An RM05 row for this route and date means the route is already closed,
                        // so true is returned without writing anything.
                        blnSuccess = true;
                    }

                }
                catch (Exception ex)
                {
                    // Anything thrown before the email section lands here and returns false. That
                    // includes a bad number, a failed count query, insert or resequence, the
                    // telemetry lookup, or the odometer fixes. Rows already written by then are
                    // kept.
                    Hashtable moreInfo = new Hashtable();
                    moreInfo.Add("routeDate", routeDate);
                    moreInfo.Add("endDateTime", endDateTime);
                    moreInfo.Add("route", route);
                    moreInfo.Add("driver", driver);
                    moreInfo.Add("truck", truck);
                    moreInfo.Add("endOdom", endOdom);
                    moreInfo.Add("companyCode", companyCode);
                    moreInfo.Add("diff", diff);
                    moreInfo.Add("ehours", ehours);
                    moreInfo.Add("fuel", fuel);
                    moreInfo.Add("fuom", fuom);
                    Log(ex.ToString(), "WS_LOGOFF", moreInfo);
                    blnSuccess = false;
                }
            }
            else
            {
                // blnSuccess is still false, so a rejected company code returns false.
                Log("Invalid Authorization key or no company code.", "WS_LOGOFF");
            }

            return blnSuccess;
        }

        /// <summary>
        /// Escapes single quotes so the value can be placed inside a quoted SQL literal
        /// </summary>
        private static string ToSqlText(string value)
        {
            // For example, 5 o'clock becomes 5 o''clock, which SQL reads back as a single quote.
            // Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Makes sure the value is a number before it is placed in an SQL statement
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            // The value is returned exactly as given; nothing is reformatted. Invariant-culture
            // float text such as "12", "-3.5" or "1e3" passes, and NumberStyles.Float also allows
            // surrounding whitespace. "1,5", "abc" and the empty string throw FormatException.
            // Null skips the check and comes back as null.
            double number;
            if (value != null && !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("Invalid numeric value.");
            }
            return value;
        }
    }
}
