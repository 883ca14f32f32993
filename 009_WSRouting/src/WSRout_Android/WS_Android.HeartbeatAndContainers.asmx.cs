/*
 * Serves SOAP calls from Android route devices: it records, clears and checks per-device heartbeat
 * rows in HB01, finds the on-board weight material for a scheduled service, and lists the
 * containers a truck may carry. Each method first calls IsAuthorized with the company code and
 * then InitalizeCompDB before using db_Company, so that order must hold. On failed authorization
 * or any caught exception, the method logs through Log and returns the value it was initialised
 * with. Heartbeat rows written by WS_HEARTBEAT and WS_HEARTBEAT_PHONE are later pruned and read by
 * WS_ISVEHICLELOGGEDIN to decide whether another device already holds a route or truck.
 * WS_GETCONTAINERS pages its results with a (unit, service type) cursor that the client sends
 * back.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebService.TxWebBase.TxWebBase
    {

        /// <summary>
        /// Writes one HB01 heartbeat row, keyed by truck, device and route. The write happens only
        /// when routeDate is today or later and fl09 holds more start rows than end rows for that
        /// route and date. The method returns true whether the batch runs or the date check skips
        /// it. It returns false only after an exception or a failed authorization. The bins and
        /// currentTime arguments are not in the description, but they are stored in hb01_bins and
        /// HB01_TIME.
        /// </summary>
        [WebMethod(MessageName = "WS_HEARTBEAT", Description = @"
        <summary>Notifies the back office system that the android device is still in communication.</summary>
        <param name='truck'>Truck number</param>
        <param name='companyCode'>2 character company code</param>
        <param name='lat'>Latitude</param>
        <param name='lng'>Longitude</param>
        <param name='deviceID'>Unique id of the device</param>
        <param name='route'>Route Number</param>
        <param name='routeDate'>Route Date [yyyy-MM-dd]</param>
        <param name='logid'>Logid of the current call</param>
        <returns>True on success</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public Boolean WS_HEARTBEAT(string truck, string companyCode, string lat, string lng, string deviceID, string route, string routeDate, string logid, string bins, string currentTime)
        {
            Boolean retVal = false;
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Stripping periods turns am/pm markers written as 'a.m.' or 'p.m.' into 'am'
                    // or 'pm' before the text is parsed. A null currentTime or routeDate throws
                    // here, and the catch block makes the call return false.
                    currentTime = currentTime.Replace(".", "");
                    routeDate = routeDate.Replace(".", "");
                    InitalizeCompDB(companyCode);
                    // A null device id is stored as the literal text NULL. Without this, the later
                    // deviceID.Replace call would throw.
                    if (deviceID == null)
                    {
                        deviceID = "NULL";
                    }
                    // The whole-day difference decides whether the heartbeat is kept. With a
                    // date-only routeDate, yesterday gives -1 and nothing is written, while today
                    // gives 0 and tomorrow gives 1, so the batch runs. A past-dated heartbeat
                    // still returns true.
                    if ((Convert.ToDateTime(routeDate) - DateTime.Today).Days >= 0)
                    {
                        // Each number is parsed in C# before it is embedded, so a non-numeric
                        // truck, route, logid, lat or lng throws before any SQL runs. Lat and long
                        // are parsed and printed with the invariant culture, so the decimal
                        // separator is always a point. The outer IF counts fl09_start=1 rows
                        // against fl09_start=0 rows for this route and date. For example, two
                        // starts and one end write the row, while one start and one end skip it.
                        // Inside, a matching truck/device/route row is updated, otherwise a new
                        // one is inserted.
                        string sql = @" declare @truck int set @truck=" + Convert.ToInt32(truck) + @"
                                declare @lat decimal(18,6) set @lat=" + Convert.ToDecimal(lat, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + @"
                                declare @long decimal(18,6) set @long=" + Convert.ToDecimal(lng, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + @"
                                declare @deviceid nvarchar(100) set @deviceid='" + deviceID.Replace("'", "''") + @"'
                                declare @route int set @route = " + Convert.ToInt32(route) + @"
                                declare @routeDate smalldatetime set @routeDate = '" + routeDate.Replace("'", "''") + @"'
                                declare @logid int set @logid = " + Convert.ToInt32(logid) + @"
                                declare @bins varchar(500) set @bins='" + bins.Replace("'", "''") + @"'
                                declare @currentTime smalldatetime set @currentTime='" + currentTime.Replace("'", "''") + @"'

                                if exists(  select routeStart.FL09_ROUT
                                            from (  select fl09_rdate, FL09_ROUT, count(*) as cnt 
                                                    from fl09 
                                                    where fl09_start=1 and fl09_rout=@route and fl09_rdate=@routedate
                                                    group by fl09_rdate,fl09_rout)routeStart
                                            left outer join (   select fl09_rdate, FL09_ROUT, count(*) as cnt 
                                                                from fl09 
                                                                where fl09_start=0 and fl09_rout=@route and fl09_rdate=@routedate
                                                                group by fl09_rdate,fl09_rout)routeEnd on 
                                                    routeStart.fl09_rdate=routeend.FL09_RDATE and routestart.fl09_rout=routeend.FL09_ROUT
                                            where isnull(routeStart.cnt,0) > isnull(routeEnd.cnt,0)
                                )
                                begin
                                    if exists(select * from HB01 where HB01_TRUK=@truck and hb01_deviceid=@deviceid and hb01_rout=@route)
                                    begin
                                        update HB01 set HB01_TIME=@currentTime,hb01_lat=@lat,hb01_long=@long,hb01_logid=@logid,hb01_bins=@bins 
                                        where HB01_TRUK=@truck and hb01_deviceid=@deviceid and hb01_rout=@route
                                    end
                                    else
                                    begin
                                        insert into HB01 (HB01_TRUK,HB01_TIME,HB01_LAT,HB01_LONG,hb01_deviceid,hb01_rout,hb01_logid,hb01_bins) 
                                        values (@truck,@currentTime,@lat,@long,@deviceid,@route,@logid,@bins)
                                    end
                                end";
                        // The return value of ExecuteSqlNonQuery is not read, so retVal becomes
                        // true as long as no exception escapes.
                        db_Company.ExecuteSqlNonQuery(sql);
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    // The raw request values are collected for Log so the failing input appears in
                    // the log entry. Each key is distinct, which Hashtable.Add requires. The bins,
                    // routeDate and currentTime arguments are not recorded.
                    Hashtable badData = new Hashtable();
                    badData.Add("truck", truck);
                    badData.Add("companyCode", companyCode);
                    badData.Add("lat", lat);
                    badData.Add("lng", lng);
                    badData.Add("deviceID", deviceID);
                    badData.Add("route", route);
                    badData.Add("logid", logid);
                    Log(ex.ToString(), "WS_HEARTBEAT", badData);
                    retVal = false;
                }
            }
            else
            {
                // A failed authorization is logged without data and leaves retVal false.
                Log("Invalid Authorization key or no company code.", "WS_HEARTBEAT", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        /// <summary>
        /// Records a position for each truck assigned today to the driver whose rm04_tracking_phone
        /// equals id. This happens only when the TRUXSYS key PCV holds a nonzero integer. Unlike
        /// WS_HEARTBEAT, the HB01 row is keyed by truck alone, the time comes from the database
        /// server's GETDATE(), and inserted rows get route 0. Errors are logged, and the caller
        /// receives nothing either way.
        /// </summary>
        [WebMethod(MessageName = "WS_HEARTBEAT_PHONE", Description = @"
        <summary>Notifies the back office of the current position of the device.</summary>
        <param name='lat'>Latitude accurate to 6 decimal places</param>
        <param name='lng'>Longitude accurate to 6 decimal places</param>
        <param name='id'>ID of the device.  This id can be found in RM04_PHONE</param>
        <param name='companyCode'>2 character company code</param>
        <returns>void</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public void WS_HEARTBEAT_PHONE(string lat, string lng, string id, string companyCode)
        {
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // This flag is set before the db_Data lookup and is not restored afterwards.
                    MelveZo.Database.showErrorMessage = false;
                    // The setting is read through db_Data, not db_Company. A missing row or a NULL
                    // value ends the call silently with no write.
                    object setting = db_Data.ExecuteScalar("SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY='PCV'");
                    if (setting == null || setting == DBNull.Value)
                    {
                        return;
                    }
                    // The stored value must be integer text: 0 stops here and any other integer
                    // continues, so '1' proceeds. Text such as 'true' makes Convert.ToInt32 throw,
                    // and the catch block logs it.
                    if (!Convert.ToBoolean(Convert.ToInt32(setting)))
                    {
                        return;
                    }

                    // Finds the distinct tr03 trucks dated today whose driver's rm04 number has
                    // this tracking phone. A null id is matched as an empty string in this query.
                    // The date literal comes from ToShortDateString, so its layout follows the
                    // current culture of the server thread.
                    string sql = @"    select distinct tr03_truk 
                                        from tr03 
                                        inner join (select rm04_numb from rm04 where rm04_tracking_phone='" + (id ?? "").Replace("'", "''") + @"')rm04 on rm04_numb=tr03_driv
                                        where tr03_date='" + DateTime.Today.ToShortDateString() + "'";
                    DataView dv = db_Company.GetDataView(sql, "TRUCK");
                    // When no truck matches, the loop does nothing and no heartbeat is written.
                    if (dv != null)
                    {
                        foreach (DataRowView row in dv)
                        {
                            string truck = row["TR03_TRUK"].ToString();
                            // The truck value comes from the query result and is embedded as is.
                            // Lat and lng are parsed again for every truck, so a bad coordinate
                            // throws on the first iteration before any write. An existing HB01 row
                            // for the truck has its time, position and device overwritten, but its
                            // route is left unchanged.
                            string update = "declare @truck int set @truck=" + truck + @"
                                declare @lat decimal(18,6) set @lat=" + Convert.ToDecimal(lat, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + @"
                                declare @long decimal(18,6) set @long=" + Convert.ToDecimal(lng, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + @"
                                declare @deviceid nvarchar(100) set @deviceid='" + id.Replace("'", "''") + @"'
                                
                                if exists(select * from HB01 where HB01_TRUK=@truck)
                                begin
                                    update HB01 set HB01_TIME=GETDATE(),hb01_lat=@lat,hb01_long=@long,hb01_deviceid=@deviceid where HB01_TRUK=@truck
                                end
                                else
                                begin
                                    insert into HB01 (HB01_TRUK,HB01_TIME,HB01_LAT,HB01_LONG,hb01_deviceid, hb01_rout) values (@truck,GETDATE(),@lat,@long,@deviceid,0)
                                end";
                            // Each truck gets its own batch. If a later batch throws, the trucks
                            // updated before it keep their new rows.
                            db_Company.ExecuteSqlNonQuery(update);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("lat", lat);
                    badData.Add("lng", lng);
                    badData.Add("id", id);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_HEARTBEAT_PHONE", badData);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_HEARTBEAT_PHONE", null);
                //no company code or invalid token, so we fail
            }
        }

        /// <summary>
        /// Deletes the HB01 row that matches truck, route and device. The same batch also deletes
        /// every TA01 row whose TA01_DATE is seven or more days before today. The method returns
        /// true once the batch executes without an exception, even if no rows matched.
        /// </summary>
        [WebMethod(MessageName = "WS_DELETEHEARTBEAT", Description = @"
        <summary>Deletes the heartbeat for the given vehicle.  This is executed when the driver logs off or finishes a route</summary>
        <param name='truck'>Truck number</param>
        <param name='deviceid'>ID of the device</param>
        <param name='companyCode'>2 character company code</param>
        <param name='route'>route number</param>
        <returns>True on success</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public Boolean WS_DELETEHEARTBEAT(string truck, string deviceid, string companyCode, string route)
        {
            Boolean retVal = false;
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // DATEDIFF with DAY counts calendar-day boundaries, so a TA01 row from seven
                    // days ago is removed whatever its time of day, while one from six days ago
                    // stays. A non-numeric truck or route throws before the batch is sent.
                    db_Company.ExcuteSqlNonQuery("DELETE FROM HB01 WHERE HB01_TRUK=" + Convert.ToInt32(truck) + " AND HB01_ROUT=" + Convert.ToInt32(route) +
                        " AND HB01_DEVICEID='" + deviceid.Replace("'", "''") + "' DELETE FROM TA01 WHERE DATEDIFF(DAY, TA01_DATE, GETDATE()) >= 7");
                    retVal = true;
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("truck", truck);
                    badData.Add("deviceID", deviceid);
                    badData.Add("companyCode", companyCode);
                    badData.Add("route", route);
                    Log(ex.ToString(), "WS_DELETEHEARTBEAT", badData);
                    retVal = false;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_DELETEHEARTBEAT", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        /// <summary>
        /// First removes stale HB01 rows, then looks for a heartbeat on the requested route or
        /// truck. When the first match differs from the caller's device, route or truck, it sets
        /// loggedin=1 and fills in the driver, truck, truck description, start time and route from
        /// fl09. An exact match, no row, an exception or a failed authorization all give
        /// loggedin=0. The string fields start as empty strings, so any field left unset reaches
        /// the client as "".
        /// </summary>
        [WebMethod(MessageName = "WS_ISVEHICLELOGGEDIN", Description = @"
        <summary>Determines if a vehicle is already logged in.  If a vehicle is found in the table HB01, it is currently logged in.</summary>
        <param name='route'>route number</param>
        <param name='truck'>Truck number</param>
        <param name='companyCode'>2 character company code</param>
        <param name='deviceid'>ID of the device</param>
        <returns>True is the vechile is currently logged in</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public LoggedInDetails WS_ISVEHICLELOGGEDIN(string route, string truck, string companyCode, string deviceid)
        {
            LoggedInDetails retVal = new LoggedInDetails();
            retVal.loggedin = 0;
            retVal.driver = "";
            retVal.truck = "";
            retVal.time = "";
            retVal.route = "";
            retVal.truckDesc = "";
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    //routes starting with any day other than today or tomorrow are cleared
                    List<int> otherDays = new List<int>();
                    // Maps DayOfWeek to 1 to 7, with Monday as 1 and Sunday as 7. Tomorrow wraps,
                    // so Sunday's 7 gives 1. The loop then collects the other five day numbers.
                    // For example, on Wednesday today=3 and tomorrow=4, so otherDays is 1, 2, 5,
                    // 6, 7.
                    int today = DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Today.DayOfWeek;
                    int tomorrow = today + 1 == 8 ? 1 : today + 1;
                    for (int day = 1; day <= 7; day++)
                    {
                        if (day != today && day != tomorrow)
                        {
                            otherDays.Add(day);
                        }
                    }
                    // Deletes rows whose HB01_TIME falls on an earlier calendar day, and rows
                    // whose route number starts with one of the other day digits. With otherDays
                    // 1, 2, 5, 6, 7, the list is ('1','2','5','6','7'), so routes beginning with 3
                    // or 4 survive. Route 0 rows written by WS_HEARTBEAT_PHONE start with '0' and
                    // are removed only once they are from an earlier day.
                    db_Company.ExecuteSqlNonQuery("DELETE FROM HB01 WHERE DATEDIFF(DAY, HB01_TIME, GETDATE()) > 0 OR substring(cast(hb01_rout as varchar(4)),1,1) in ('" +
                        string.Join("','", otherDays) + "')");

                    // Fetches rows for the requested route or the requested truck. Only the first
                    // row returned is compared below. The query has no ORDER BY, so when several
                    // rows match, the SQL does not fix which one comes first.
                    DataView dv = db_Company.GetDataView("SELECT HB01_DEVICEID,HB01_TRUK,HB01_ROUT FROM HB01 WHERE HB01_ROUT=" + Convert.ToInt32(route) +
                        " OR HB01_TRUK=" + Convert.ToInt32(truck), "HB01");
                    if (dv == null || dv.Count == 0)
                    {
                        retVal.loggedin = 0;
                    }
                    else
                    {
                        // A null device falls back to "", and a null truck or route falls back to
                        // "-1". This keeps the later comparison and the embedded SQL values well
                        // formed.
                        string loggedDevice = dv[0]["HB01_DEVICEID"] == null || dv[0]["HB01_DEVICEID"] == DBNull.Value ? "" : dv[0]["HB01_DEVICEID"].ToString();
                        string loggedTruck = dv[0]["HB01_TRUK"] == null || dv[0]["HB01_TRUK"] == DBNull.Value ? "-1" : dv[0]["HB01_TRUK"].ToString();
                        string loggedRoute = dv[0]["HB01_ROUT"] == null || dv[0]["HB01_ROUT"] == DBNull.Value ? "-1" : dv[0]["HB01_ROUT"].ToString();
                        // This is an exact, case-sensitive string comparison against the raw
                        // request text. A request route of "0101" therefore does not equal a
                        // stored 101, which prints as "101". When device, route and truck all
                        // match, the caller already owns the heartbeat and is not reported as
                        // blocked.
                        if (loggedDevice == deviceid && route == loggedRoute && truck == loggedTruck)
                        {
                            retVal.loggedin = 0;
                        }
                        else
                        {
                            retVal.loggedin = 1;
                            // The logged route and truck are embedded unquoted; they come from
                            // HB01 or the "-1" fallback. The query takes the most recent fl09
                            // start row for that route and truck. It builds the driver as 'last,
                            // first' from rm04 and adds the truck number and description from
                            // tr01. If no fl09 row exists, loggedin stays 1 with empty details.
                            DataView dvDetails = db_Company.GetDataView(@"
                                declare @route int set @route=" + loggedRoute + @"
                                declare @truck int set @truck=" + loggedTruck + @"

                                select top 1 isnull(RM04_LNAM, '') + ', ' + isnull(RM04_FNAM,'') as driver, 
                                    cast(tr01_numb as varchar(20)) as truck,
                                    TR01_DESC as truckDesc,
                                    fl09_date as [time], fl09_rout as [route] 
                                from fl09
                                left outer join rm04 on rm04_numb=FL09_DRIV
                                left outer join tr01 on tr01_numb=FL09_TRUK
                                where fl09_rout=@route and fl09_start=1 and fl09_truk=@truck
                                order by fl09_date desc", "DV");
                            if (dvDetails != null && dvDetails.Count > 0)
                            {
                                DataRowView row = dvDetails[0];
                                if (row["driver"] != null && row["driver"] != DBNull.Value)
                                {
                                    retVal.driver = row["driver"].ToString();
                                }
                                if (row["truck"] != null && row["truck"] != DBNull.Value)
                                {
                                    retVal.truck = row["truck"].ToString();
                                    // The description is copied only when the truck number is
                                    // present. A NULL TR01_DESC becomes "" through DBNull's
                                    // ToString.
                                    retVal.truckDesc = row["truckDesc"].ToString();
                                }
                                if (row["time"] != null && row["time"] != DBNull.Value && row["time"].ToString() != "")
                                {
                                    DateTime time = Convert.ToDateTime(row["time"]);
                                    // Formats the time as a 12-hour month/day/year value with a
                                    // designator. For example, 14:05 becomes 02:05 PM. The
                                    // designator text follows the current culture.
                                    retVal.time = time.ToString("MM/dd/yyyy hh:mm tt");
                                }
                                if (row["route"] != null && row["route"] != DBNull.Value)
                                {
                                    retVal.route = row["route"].ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("route", route);
                    badData.Add("companyCode", companyCode);
                    badData.Add("deviceID", deviceid);
                    Log(ex.ToString(), "WS_ISVEHICLELOGGEDIN", badData);
                    // An error also reports not logged in, so the client sees a failure the same
                    // way as a free route or truck.
                    retVal.loggedin = 0;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_ISVEHICLELOGGEDIN", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        /// <summary>
        /// Returns the on-board weight material for one scheduled rm03 service on a given route and
        /// date. It returns "" when nothing qualifies, when the result is NULL, or after an error.
        /// </summary>
        [WebMethod(MessageName = "WS_GETONBOARDWEIGHTMATERIAL", Description = @"
        <summary>Gets the on-board weight material for the given cust/site/service combo</summary>
        <param name='cust'>Customer number</param>
        <param name='site'>Site number</param>
        <param name='service'>Service number</param>
        <param name='route'>Route number</param>
        <param name='routeDate'>Route date [yyyy-MM-dd]</param>
        <param name='companyCode'>2 character company code</param>
        <returns>Material code if an on-board weight material exists.  Empty string if no results found</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public string WS_GETONBOARDWEIGHTMATERIAL(string cust, string site, string service, string route, string routeDate, string companyCode)
        {
            string retVal = "";
            if (IsAuthorized(companyCode))
            {
                try
                {
                    routeDate = routeDate.Replace(".", "");
                    InitalizeCompDB(companyCode);
                    // The nested CASE sets the precedence. A non-null cm05_matl decides alone: it
                    // is returned only if it is in the on-board set, otherwise the result is null.
                    // Only when cm05_matl is null is cd05_matl tested the same way, and RM01_MATL
                    // is used only when both are null. For example, a cm05_matl outside the set
                    // gives null even if cd05_matl qualifies. The on-board set is the active lm05
                    // materials at active lm01 destinations with LM01_OBWEIGHT=1, joined once per
                    // candidate column.
                    string sql = @" select distinct case when cm05_matl is null then case when cd05_matl is null then case when lm05_rm01.lm05_matl is null then null else RM01_MATL end else 
                                    case when lm05_cd05.lm05_matl is null then null else cd05_matl end end else 
                                    case when lm05_cm05.lm05_matl is null then null else cm05_matl end end as matl
                                from rm03
                                inner join cm05 on cm05_cust=rm03_cust and cm05_site=rm03_site and cm05_serv=RM03_SERV
                                inner join rm01 on rm01_numb=RM03_ROUT
                                inner join cd05 on cd05_code=CM05_TYPE
                                left outer join (select lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cm05 on lm05_cm05.LM05_MATL=CM05_MATL
                                left outer join (select lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_rm01 on lm05_rm01.LM05_MATL=RM01_MATL
                                left outer join (select lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cd05 on lm05_cd05.LM05_MATL=CD05_MATL
                                where rm03_cust=" + Convert.ToInt32(cust) + " and rm03_site=" + Convert.ToInt32(site) + " and rm03_serv=" + Convert.ToInt32(service) +
                                " and rm03_date='" + routeDate.Replace("'", "''") + "' and rm03_rout=" + Convert.ToInt32(route);
                    // ExecuteScalar yields the first column of the first row. DISTINCT collapses
                    // duplicates that the lm05 joins can create, and if several distinct values
                    // remain, only the first row's value is returned.
                    object material = db_Company.ExecuteScalar(sql);
                    if (material != null && material != DBNull.Value)
                    {
                        retVal = material.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("cust", cust);
                    badData.Add("site", site);
                    badData.Add("service", service);
                    badData.Add("route", route);
                    badData.Add("routeDate", routeDate);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETONBOARDWEIGHTMATERIAL", badData);
                    retVal = "";
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETONBOARDWEIGHTMATERIAL", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        /// <summary>
        /// Reports true when the route's rm01 type links through an02 to at least one cm12 activity
        /// whose CM12_INVN is not 'N'. The WHERE test rejects NULL CM12_INVN, so the left join to
        /// cm12 acts as an inner join. A route number that is not in rm01 yields no rows and
        /// therefore false.
        /// </summary>
        [WebMethod(MessageName = "WS_ROUTEHASCONTAINERACTIONS", Description = @"
        <summary>If the given route can have an activities on it that have a container action other than 'N'</summary>
        <param name='route'>route number</param>
        <param name='companyCode'>company code</param>
        <returns>true if the route can contain container actions</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public Boolean WS_ROUTEHASCONTAINERACTIONS(string route, string companyCode)
        {
            Boolean retVal = false;
            if(IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    string sql = " select distinct CM12_INVN" +
                                    @" from rm01
                                    inner join an02 on AN02_RTYPE=RM01_TYPE
                                    left outer join cm12 on cm12_code=AN02_ACTV
                                    where rm01_numb=" + Convert.ToInt32(route) + " and cm12_invn <> 'N'";
                    DataView dv = db_Company.GetDataView(sql, "X");
                    if (dv != null)
                    {
                        // Only whether any row came back matters; the distinct CM12_INVN values
                        // themselves are not used.
                        retVal = dv.Count > 0;
                    }
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("route", route);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_ROUTEHASCONTAINERACTIONS", badData);
                    retVal = false;
                }
            }
            else
            {
                Log("Invalid Authorization key or no comapny code.", "WS_ROUTEHASCONTAINERACTIONS", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        /// <summary>
        /// Returns available containers whose type is allowed on the truck, in pages of up to 500
        /// ordered by unit and then service type. The client sends the previous page's
        /// lastContainer back as lastUnit and lastServiceType, and an empty lastUnit starts from
        /// the beginning. lastContainer is filled only when a page is exactly full, so an empty
        /// Unit on return marks the final page. success stays 1 unless authorization or the query
        /// fails.
        /// </summary>
        [WebMethod(MessageName = "WS_GETCONTAINERS", Description = @"
        <summary>Gets containers that can go on the truck based on truck type, route type and service type.</summary>
        <param name='lastUnit'>The last container sent in the last batch of requested containers.</param>
        <param name='lastServiceType'>The last service type sent in the last batch of requested containers.</param>
        <param name='truck'>truck number</param>
        <param name='companyCode'>Company code</param>
        <returns>An object containing a list of requested containers, and some values that facilitate paging</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public ContainerReturn WS_GETCONTAINERS(string lastUnit, string lastServiceType, string truck, string companyCode)
        {
            // This page size sets both the TOP clause and the full-page test below, which keeps
            // the two in step.
            int numRecords = 500;

            ContainerReturn retVal = new ContainerReturn();
            retVal.binsReturned = 0;
            retVal.containers = new List<Container>();
            retVal.lastContainer = new Container();
            retVal.lastContainer.Unit = "";
            retVal.lastContainer.ServiceType = "";
            retVal.success = 1;
            
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    DataView dv;
                    // The returned text is placed between the single quotes of a NOT IN list. When
                    // it names several types, it must already carry the separating quotes and
                    // commas.
                    string excludeBinTypes = GetContainersFromConfigSetting(companyCode);
                    // This is the keyset cursor: it selects rows that come after (lastUnit,
                    // lastServiceType) in the same ordering as the ORDER BY. For example, after
                    // unit B10 with service S2, the page resumes at B10 with a later service, or
                    // at the first unit after B10. A null lastUnit or lastServiceType throws here
                    // and the call returns success=0.
                    string sSql = @" where ci01_unit > '" + lastUnit.Replace("'", "''") +
                        @"' or (ci01_unit='" + lastUnit.Replace("'", "''") + @"' and rm00b_serv > '" + lastServiceType.Replace("'", "''") + "') ";
                    // The innermost query lists each distinct unit and service reachable from the
                    // truck. It follows the tr01 type to rm00c routes, rm00a services and rm00b
                    // container types, then to ci01 units of that type, excluding the configured
                    // types. The middle level keeps units with CI01_AVBL=1 on the requested truck
                    // and adds the cd16 description. The cursor filter is appended only when
                    // lastUnit is non-empty.
                    string sql = @"select top " + numRecords + @" x.ci01_unit, cd16_desc,ci01_size,ci01_uom,rm00b_serv as serviceType
                                    from (	select ci01.ci01_unit, cd16_desc,ci01_size, ci01_uom,RM00B_SERV
		                                    from (	select distinct tr01_numb,ci01_unit,RM00B_SERV
			                                        from tr01
			                                        inner join rm00c on rm00c_truk=tr01_type
			                                        inner join rm00a on rm00a_rout=rm00c_rout
			                                        inner join rm00b on rm00b_serv=RM00A_SERV
			                                        inner join ci01 on ci01_type=rm00b_cont and ci01_type not in ('"+excludeBinTypes+@"')
			                                      )tr01
		                                    inner join ci01 on ci01.ci01_unit=tr01.CI01_UNIT
		                                    left outer join cd16 on cd16_code=ci01_type
		                                    where tr01.tr01_numb=" + Convert.ToInt32(truck) + @" and ci01.CI01_AVBL=1
	                                    )x
                                    " + (lastUnit.Length == 0 ? "" : sSql) + @"
                                    order by x.ci01_unit asc, rm00b_serv asc ";
                    dv = db_Company.GetDataView(sql, "CI01");

                    if(dv != null && dv.Count > 0)
                    {
                        // A full page means more rows may follow, so the last row becomes the
                        // cursor for the next call. A short page leaves Unit and ServiceType
                        // empty.
                        if(dv.Count == numRecords)
                        {
                            //last of the records when on page boundaries
                            retVal.lastContainer.Unit = dv[dv.Count - 1]["ci01_unit"].ToString();
                            retVal.lastContainer.ServiceType = dv[dv.Count - 1]["serviceType"].ToString();
                        }
                        retVal.binsReturned = dv.Count;
                        foreach(DataRowView row in dv)
                        {
                            Container con = new Container();
                            con.ContainerType = row["CD16_DESC"].ToString();
                            con.ServiceType = row["serviceType"].ToString();
                            con.size = Convert.ToDouble(row["CI01_SIZE"]);
                            con.Unit = row["CI01_UNIT"].ToString();
                            con.UOM = row["CI01_UOM"].ToString();
                            // Every container from this method carries action 'A', whereas
                            // WS_GETUPDATECONTAINERS passes through the TA01 action.
                            con.Action = "A";
                            retVal.containers.Add(con);
                        }
                    }
                }
                catch(Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("lastUnit", lastUnit);
                    badData.Add("lastServiceType", lastServiceType);
                    badData.Add("truck", truck);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETCONTAINERS", badData);
                    // The partly built list is emptied. Any lastContainer values already set
                    // before the failure are left as they were.
                    retVal.binsReturned = 0;
                    retVal.containers.Clear();
                    retVal.success = 0;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETCONTAINERS", null);
                //no company code or invalid token, so we fail
                retVal.binsReturned = 0;
                retVal.containers.Clear();
                retVal.success = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Runs the same eligibility query as WS_GETCONTAINERS, but for one unit and without
        /// paging. It returns one Container per service type the unit is allowed under on this
        /// truck. An empty list covers an unknown, unavailable or disallowed unit as well as a
        /// logged error.
        /// </summary>
        [WebMethod(MessageName = "WS_GETCONTAINER",Description=@"
        <summary>Gets the requested bin.  The bin will not be returned if it is not allowed on the truck</summary>
        <param name='unit'>container number</param>
        <param name='truck'>truck number</param>
        <param name='companyCode'>company code</param>
        <returns>A list of containers that are on the truck.  there can be multiple if the container type is linked for multiple
            service types</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public List<Container> WS_GETCONTAINER(string unit, string truck, string companyCode)
        {
            List<Container> retVal = new List<Container>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    DataView dv;
                    string excludeBinTypes = GetContainersFromConfigSetting(companyCode);
                    string sql = @" select x.ci01_unit, cd16_desc,ci01_size,ci01_uom,rm00b_serv as serviceType
                                    from (	select ci01.ci01_unit, cd16_desc,ci01_size, ci01_uom,RM00B_SERV
		                                    from (	select distinct tr01_numb,ci01_unit,RM00B_SERV
			                                        from tr01
			                                        inner join rm00c on rm00c_truk=tr01_type
			                                        inner join rm00a on rm00a_rout=rm00c_rout
			                                        inner join rm00b on rm00b_serv=RM00A_SERV
			                                        inner join ci01 on ci01_type=rm00b_cont and ci01_type not in ('"+excludeBinTypes+@"')
			                                      )tr01
		                                    inner join ci01 on ci01.ci01_unit=tr01.CI01_UNIT
		                                    left outer join cd16 on cd16_code=ci01_type
		                                    where tr01.tr01_numb=" + Convert.ToInt32(truck) + @" and ci01.CI01_AVBL=1
	                                    )x
                                    where ci01_unit='" + unit.Replace("'", "''") + @"'
                                    order by x.ci01_unit asc, rm00b_serv asc ";
                    dv = db_Company.GetDataView(sql, "CI01");

                    if (dv != null && dv.Count > 0)
                    {
                        foreach (DataRowView row in dv)
                        {
                            Container con = new Container();
                            con.ContainerType = row["CD16_DESC"].ToString();
                            con.ServiceType = row["serviceType"].ToString();
                            // A NULL size throws here, and the catch block returns the containers
                            // added so far.
                            con.size = Convert.ToDouble(row["CI01_SIZE"]);
                            con.Unit = row["CI01_UNIT"].ToString();
                            con.UOM = row["CI01_UOM"].ToString();
                            con.Action = "A";
                            retVal.Add(con);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("unit", unit);
                    badData.Add("truck", truck);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETCONTAINER", badData);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETCONTAINER", null);
                //no company code or invalid token, so we fail
            }
            return retVal;
        }

        [WebMethod(MessageName = "WS_GETUPDATECONTAINERS", Description = @"
        <summary>Gets updates to the container list after login.</summary>
        <param name='truck'>truck number</param>
        <param name='companyCode'>company code</param>
        <returns>a list of containers that are allowed on the given truck</returns>")]
        [SoapHeaderAttribute("token", Direction = SoapHeaderDirection.In)]
        public List<Container> WS_GETUPDATECONTAINERS(string truck, string companyCode)
        {
            List<Container> retVal = new List<Container>();
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // For R and U the service column is blanked, so DISTINCT collapses a unit's
                    // per-service rows into one. For example, a unit whose type has services S1
                    // and S2 yields one row for action R, but two rows for action I.
                    string sql = @" select distinct ci01_unit,CD16_DESC,
                                        case when ta01_action = 'R' or ta01_action = 'U' then '' else 
                                            RM00B_SERV end as RM00B_SERV,CI01_SIZE,ci01_uom,TA01_ACTION
                                    from ta01
                                    inner join ci01 on ci01_unit=ta01_data
                                    inner join rm00b on RM00B_CONT=CI01_TYPE
                                    inner join cd16 on cd16_code=CI01_TYPE
                                    where ta01_action in ('R','I','U') and ta01_truk=" + Convert.ToInt32(truck);
                    DataView dv = db_Company.GetDataView(sql, "CI01");

                    // If building any Container throws, the delete that follows is skipped, so the
                    // changes stay queued for the next call.
                    foreach (DataRowView row in dv)
                    {
                        Container cont = new Container();
                        cont.Action = row["TA01_ACTION"].ToString();
                        cont.ContainerType = row["CD16_DESC"].ToString();
                        cont.size = Convert.ToDouble(row["CI01_SIZE"]);
                        cont.ServiceType = row["RM00B_SERV"].ToString();
                        cont.Unit = row["CI01_UNIT"].ToString();
                        cont.UOM = row["CI01_UOM"].ToString();
                        retVal.Add(cont);
                    }

                    //delete the entries in the TA01 table that we just downloaded
                    db_Company.ExecuteSqlNonQuery("delete from ta01 where ta01_action in ('R','I','U') and ta01_truk=" + Convert.ToInt32(truck));
                }
                catch (Exception ex)
                {
                    Hashtable badData = new Hashtable();
                    badData.Add("truck", truck);
                    badData.Add("companyCode", companyCode);
                    Log(ex.ToString(), "WS_GETUPDATECONTAINERS", badData);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETUPDATECONTAINERS", null);
                //no company code or invalid token, so we fail
            }

            // After an error, the list holds whatever containers were added before the exception.
            return retVal;
        }
    }
}
