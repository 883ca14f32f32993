/*
 * Queues dispatch changes for Android tablets by writing rows into the TA01 table of the company
 * database. Each row is tagged with an action letter, truck, date, route and call log id. Every
 * method that writes TA01 first checks User.bAndroid and the shared AndroidCompany flag, and most
 * also check the licence. The route is matched against AN_ROUTE either through IsAndroidRoute or
 * inside the SQL itself. Methods that take a route resolve its truck with GetTruck before building
 * one SQL batch, and before an assignment any activity and route type pair lacking an AN02 row
 * gets one added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxObjects.Cryptography;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxAndroid : IOBC
    {
        /// <summary>
        /// Process-wide switch shared by every instance; while it is false, no method here writes
        /// to TA01, whatever User.bAndroid says.
        /// </summary>
        public static bool AndroidCompany = false;

        /// <summary>
        /// Values start at 1. The last three members are aliases: ShowCustomerName and CustomerName
        /// carry the same value as SHOW_CUST_NAME, and EmailText the same value as EMAIL_TEXT.
        /// </summary>
        public enum AndroidSettingKeys
        {
            SHOW_CUST_NAME = 1,
            DISCLAIMER_TITLE,
            DISCLAIMER,
            SELECT_BY_BIN,
            MANAGE_OBW,
            ERROR_LOG_EMAIL,
            MESSAGE_DAYS,
            SWITCH_COMPANY,
            RADIUS,
            DURATION,
            CS_TYPE,
            CS_URGENCY,
            DVIR_INPUT_TYPE_STANDARD,
            FORCE_LEED,
            PRE_TRIP_DOWNTIME_CODE,
            POST_TRIP_DOWNTIME_CODE,
            EMAIL_TEXT,
            ShowCustomerName = SHOW_CUST_NAME,
            CustomerName = SHOW_CUST_NAME,
            EmailText = EMAIL_TEXT
        }

        /// <summary>
        /// One entry per distinct key value. Aliases need no entries of their own because they
        /// share a value, so GetSettingKeyName(CustomerName) returns "SHOW_CUST_NAME".
        /// </summary>
        private static Dictionary<AndroidSettingKeys, string> AndroidSettingKeyNames = new Dictionary<AndroidSettingKeys, string>
        {
            { AndroidSettingKeys.SHOW_CUST_NAME, "SHOW_CUST_NAME" },
            { AndroidSettingKeys.DISCLAIMER_TITLE, "DISCLAIMER_TITLE" },
            { AndroidSettingKeys.DISCLAIMER, "DISCLAIMER" },
            { AndroidSettingKeys.SELECT_BY_BIN, "SELECT_BY_BIN" },
            { AndroidSettingKeys.MANAGE_OBW, "MANAGE_OBW" },
            { AndroidSettingKeys.ERROR_LOG_EMAIL, "ERROR_LOG_EMAIL" },
            { AndroidSettingKeys.MESSAGE_DAYS, "MESSAGE_DAYS" },
            { AndroidSettingKeys.SWITCH_COMPANY, "SWITCH_COMPANY" },
            { AndroidSettingKeys.RADIUS, "RADIUS" },
            { AndroidSettingKeys.DURATION, "DURATION" },
            { AndroidSettingKeys.CS_TYPE, "CS_TYPE" },
            { AndroidSettingKeys.CS_URGENCY, "CS_URGENCY" },
            { AndroidSettingKeys.DVIR_INPUT_TYPE_STANDARD, "DVIR_INPUT_TYPE_STANDARD" },
            { AndroidSettingKeys.FORCE_LEED, "FORCE_LEED" },
            { AndroidSettingKeys.PRE_TRIP_DOWNTIME_CODE, "PRE_TRIP_DOWNTIME_CODE" },
            { AndroidSettingKeys.POST_TRIP_DOWNTIME_CODE, "POST_TRIP_DOWNTIME_CODE" },
            { AndroidSettingKeys.EMAIL_TEXT, "EMAIL_TEXT" }
        };

        /// <summary>
        /// Uses the dictionary indexer, so a value with no entry, such as a cast 0 or 18, throws
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public static string GetSettingKeyName(AndroidSettingKeys key)
        {
            return AndroidSettingKeyNames[key];
        }

        /// <summary>
        /// Android interface code from TxOBC. LicenceValid uses it with "DATEKEY" appended to read
        /// the expiry date, and on its own to read the licensed route quantity.
        /// </summary>
        private string interfaceCode = "";
        /// <summary>
        /// compDB runs every TA01, RM03, RM01, TR03 and AN02 statement; dataDB is only used for the
        /// AN_ROUTE counts in IsAndroidRoute and LicenceValid.
        /// </summary>
        private Database compDB;
        private Database dataDB;


        public TxAndroid()
        {
            // Both connections share the server, credentials and security mode from User and
            // differ only in the database name.
            compDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
            dataDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);

            interfaceCode = TxOBC.GetCode(TxOBC.InterfaceType.Android);
        }

        // not needed
        public string FillCompGps()
        {
            return "";
        }

        /// <summary>
        /// Reports success without touching any GPS data.
        /// </summary>
        public bool UpdateCOMPGPS(string fmid, string truckid, string company = "")
        {
            return true;
        }

        // Android functions
        public void AssignCall(TxAssignedCall txA)
        {
            // The truck is looked up before the gate, so this query runs even when the Android
            // features are off. It yields -1 when the route has no truck.
            int truck = GetTruck(txA.Date, txA.Route);

            // && short-circuits left to right, so the licence dialogs can only appear for Android
            // companies, and AN_ROUTE is only queried once the licence has passed.
            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(txA.Route))
            {
                //  Missing AN02 Links break screen - insert if needed
                InsertMissingAN02Links(txA.LogID);

                //  Assign DB Call
                string sSQL = "  declare @DATE smalldatetime set @DATE='" + txA.Date.ToShortDateString() + @"'
                                declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                declare @ROUTE int set @ROUTE=" + txA.Route.ToString() + @"
                                declare @LOGID int set @LOGID=" + txA.LogID.ToString() + @"

                                DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID

                                INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'A', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')";
                // Delete-then-insert leaves exactly one 'A' row for this truck, date, route and
                // call, even when the call was assigned before. The timestamp is client time
                // formatted to the minute, not the server's GETDATE().
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Adds an 'M' row only when no TA01 row of any action exists for this call, truck, route
        /// and date, so an earlier 'A' or 'M' row is left as it is.
        /// </summary>
        public void ModifyCall(DateTime date, int route, int logid)
        {
            int truck = GetTruck(date, route);

            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(route))
            {
                // Runs before the TA01 write so the call's activity and route type have an AN02
                // row.
                InsertMissingAN02Links(logid);

                string sSQL = @" declare @DATE smalldatetime set @DATE='" + date.ToShortDateString() + @"'
                                declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                declare @ROUTE int set @ROUTE=" + route.ToString() + @"
                                declare @LOGID int set @LOGID=" + logid.ToString() + @"
                
                                if not exists(select * from ta01 where ta01_logid=@LOGID and ta01_truk=@TRUCK and ta01_route=@ROUTE and ta01_date=@DATE)
                                begin
                                    INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK,@DATE,'M',@ROUTE,@LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + @"')
                                end";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Flags today's calls for one customer service as modified without GetTruck or
        /// IsAndroidRoute, because the SQL does both per row. The truck comes from that day's TR03
        /// row, else from RM01's default truck. Calls that already have any TA01 row for that
        /// truck, date and route are skipped, and distinct collapses duplicate join rows.
        /// </summary>
        public void ModifyCall(int cust, int site, int serv)
        {
            if (User.bAndroid && AndroidCompany && LicenceValid())
            {
                // The AN_ROUTE join compares characters 2 to 4 of the route number, as
                // IsAndroidRoute does; route 1234 matches AN_ROUTE_ROUTE '234'. Unmatched routes
                // are dropped by the an_route_route is not null test.
                string sSQL = @" DECLARE @DATE SMALLDATETIME SET @DATE='" + DateTime.Today.ToShortDateString() + @"'
                            DECLARE @CUST INT SET @CUST=" + cust.ToString() + @"
                            DECLARE @SITE INT SET @SITE=" + site.ToString() + @"
                            DECLARE @SERV INT SET @SERV=" + serv.ToString() + @"

                            insert into ta01 (ta01_truk,ta01_date,ta01_action,ta01_route,ta01_logid,ta01_data,ta01_timestamp)
                            select distinct tr01_numb, rm03_date, 'M', rm03_rout, rm03_logid, '', getdate()
                            from rm03 
                            left outer join tr03 on tr03_date=rm03_date and tr03_numb=RM03_ROUT
                            left outer join rm01 on rm01_numb=RM03_ROUT
                            left outer join tr01 on tr01_numb=case when TR03_TRUK is null then RM01_TRUK else TR03_TRUK end
                            left outer join ta01 on ta01_truk=tr01_numb and ta01_date=rm03_date and ta01_route=RM03_ROUT and ta01_logid=RM03_LOGID
                            left outer join (select * from melteren_data.dbo.an_route where an_route_company='" + EscapeSql(User.strLoggedInCompanyCode) + @"')an_route on substring(cast(rm03_rout as nvarchar(4)), 2, 3)=an_route_route
                            where rm03_date=@DATE and rm03_cust=@CUST and rm03_site=@SITE and rm03_serv=@SERV and ta01_truk is null and an_route_route is not null";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Same as the three-argument overload, but widened to every service at the customer's
        /// site.
        /// </summary>
        public void ModifyCall(int cust, int site)
        {
            if (User.bAndroid && AndroidCompany && LicenceValid())
            {
                string sSQL = @" DECLARE @DATE SMALLDATETIME SET @DATE='" + DateTime.Today.ToShortDateString() + @"'
                            DECLARE @CUST INT SET @CUST=" + cust.ToString() + @"
                            DECLARE @SITE INT SET @SITE=" + site.ToString() + @"

                            insert into ta01 (ta01_truk,ta01_date,ta01_action,ta01_route,ta01_logid,ta01_data,ta01_timestamp)
                            select distinct tr01_numb, rm03_date, 'M', rm03_rout, rm03_logid, '', getdate()
                            from rm03 
                            left outer join tr03 on tr03_date=rm03_date and tr03_numb=RM03_ROUT
                            left outer join rm01 on rm01_numb=RM03_ROUT
                            left outer join tr01 on tr01_numb=case when TR03_TRUK is null then RM01_TRUK else TR03_TRUK end
                            left outer join ta01 on ta01_truk=tr01_numb and ta01_date=rm03_date and ta01_route=RM03_ROUT and ta01_logid=RM03_LOGID
                            left outer join (select * from melteren_data.dbo.an_route where an_route_company='" + EscapeSql(User.strLoggedInCompanyCode) + @"')an_route on substring(cast(rm03_rout as nvarchar(4)), 2, 3)=an_route_route
                            where rm03_date=@DATE and rm03_cust=@CUST and rm03_site=@SITE and ta01_truk is null and an_route_route is not null";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Same again, widened to every site and service of the customer.
        /// </summary>
        public void ModifyCall(int cust)
        {
            if (User.bAndroid && AndroidCompany && LicenceValid())
            {
                string sSQL = @" DECLARE @DATE SMALLDATETIME SET @DATE='" + DateTime.Today.ToShortDateString() + @"'
                            DECLARE @CUST INT SET @CUST=" + cust.ToString() + @"

                            insert into ta01 (ta01_truk,ta01_date,ta01_action,ta01_route,ta01_logid,ta01_data,ta01_timestamp)
                            select distinct tr01_numb, rm03_date, 'M', rm03_rout, rm03_logid, '', getdate()
                            from rm03 
                            left outer join tr03 on tr03_date=rm03_date and tr03_numb=RM03_ROUT
                            left outer join rm01 on rm01_numb=RM03_ROUT
                            left outer join tr01 on tr01_numb=case when TR03_TRUK is null then RM01_TRUK else TR03_TRUK end
                            left outer join ta01 on ta01_truk=tr01_numb and ta01_date=rm03_date and ta01_route=RM03_ROUT and ta01_logid=RM03_LOGID
                            left outer join (select * from melteren_data.dbo.an_route where an_route_company='" + EscapeSql(User.strLoggedInCompanyCode) + @"')an_route on substring(cast(rm03_rout as nvarchar(4)), 2, 3)=an_route_route
                            where rm03_date=@DATE and rm03_cust=@CUST and ta01_truk is null and an_route_route is not null";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Writes an 'F' row unless one already exists for this call, truck, route and date. Other
        /// rows for the call stay in place, so repeated calls add nothing.
        /// </summary>
        public void ReverseFinish(TxAssignedCall txA)
        {
            int truck = GetTruck(txA.Date, txA.Route);

            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(txA.Route))
            {
                //  Reverse Finish DB Call
                string sSQL = "  declare @DATE smalldatetime set @DATE='" + txA.Date.ToShortDateString() + @"'
                                declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                declare @ROUTE int set @ROUTE=" + txA.Route.ToString() + @"
                                declare @LOGID int set @LOGID=" + txA.LogID.ToString() + @"

                                if not exists(select * from ta01 where ta01_date=@date and ta01_route=@route and ta01_truk=@truck and ta01_logid=@logid and ta01_action='F')
                                    begin
                                        INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'F', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')" +
                                    @" end";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// If an 'A' row for the call is still present, all of the call's rows for this truck,
        /// route and date are deleted and no 'D' row is written. Otherwise those rows are replaced
        /// by a single 'D' row.
        /// </summary>
        public void CancelCall(TxAssignedCall txA)
        {
            int truck = GetTruck(txA.Date, txA.Route);

            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(txA.Route))
            {
                //  Cancel DB Call
                string sSQL = "  declare @DATE smalldatetime set @DATE='" + txA.Date.ToShortDateString() + @"'
                                declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                declare @ROUTE int set @ROUTE=" + txA.Route.ToString() + @"
                                declare @LOGID int set @LOGID=" + txA.LogID.ToString() + @"

                                if exists(select * from ta01 where ta01_date=@date and ta01_route=@route and ta01_truk=@truck and ta01_logid=@logid and ta01_action='A')
                                    begin
                                        DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID
                                    end
                                else
                                    begin
                                        DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID 
                                        INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'D', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')" +
                                    @" end";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Requeues every unfinished call on the route for the date, meaning empty or null
        /// RM03_TFIN and RM03_QTY above -1. Their TA01 rows are deleted by log id alone, so rows on
        /// any truck or date go. Each call then gets a fresh 'A' row for the route's current truck,
        /// stamped with server time.
        /// </summary>
        public void AssignRoute(int route, DateTime date, bool includeNoService, ArrayList excludedCalls = null)
        {
            int truck = GetTruck(date, route);

            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(route))
            {
                //  Missing AN02 Links break screen - insert
                InsertMissingAN02Links(date, route);

                //  Assign DB Route
                string sSQL = " declare @DATE smalldatetime set @date = '" + date.ToShortDateString() + @"'
                                declare @ROUTE int set @ROUTE = " + route.ToString() + @"
                                declare @TRUCK int set @TRUCK = " + truck.ToString() + @"
                                
                                DELETE TA01
                                FROM TA01
                                INNER JOIN RM03 ON RM03_LOGID=TA01_LOGID
                                WHERE RM03_ROUT=@ROUTE AND RM03_DATE=@DATE AND (RM03_TFIN IS NULL OR RM03_TFIN='') AND RM03_QTY > -1

                                INSERT TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP)
                                SELECT @TRUCK, @DATE, 'A', @ROUTE, RM03_LOGID, GETDATE()
                                FROM RM03
                                WHERE RM03_ROUT=@ROUTE AND RM03_DATE=@DATE AND (RM03_TFIN IS NULL OR RM03_TFIN='') AND RM03_QTY > -1";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Cancels each call on the route for the date with RM03_QTY above -1, finished or not,
        /// applying CancelCall's rule per log id.
        /// </summary>
        public void CancelRoute(int route, DateTime date)
        {
            int truck = GetTruck(date, route);

            if (User.bAndroid && AndroidCompany && LicenceValid() && IsAndroidRoute(route))
            {
                //  Remove DB Route
                DataView dvCalls = compDB.GetDataView("select rm03_logid from rm03 where rm03_rout = " + route.ToString() + " and rm03_date = '" + date.ToShortDateString() + "' AND RM03_QTY > -1", "RM03");

                string sSQL = @"declare @DATE smalldatetime set @DATE='" + date.ToShortDateString() + @"'
                                        declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                        declare @ROUTE int set @ROUTE=" + route.ToString() + @" ";
                // Template for one call: {LOGID} is replaced as text with each RM03_LOGID, while
                // @DATE, @TRUCK and @ROUTE come from the sSQL header that starts each batch.
                string sSQLLine = @" if exists(select * from ta01 where ta01_date=@date and ta01_Route=@route and ta01_truk=@truck and ta01_logid={LOGID} and ta01_action='A')
                                        begin
                                            DELETE FROM TA01 WHERE TA01_TRUK=@TRUCK AND TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_LOGID={LOGID}
                                        end
                                    else
                                        begin
                                            DELETE FROM TA01 WHERE TA01_TRUK=@TRUCK AND TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_LOGID={LOGID}
                                            INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'D', @ROUTE, {LOGID},'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')" + @" 
                                        end";

                string sOutput = "";
                int index = 0;

                foreach (DataRowView row in dvCalls)
                {
                    // A new batch starts with the declarations, because sOutput is cleared after
                    // each send.
                    if (sOutput == "") { sOutput = sSQL; }
                    sOutput = sOutput + sSQLLine.Replace("{LOGID}", row["RM03_LOGID"].ToString());

                    // index is one less than the number of calls already in the batch, so a batch
                    // runs when its 21st call is added. Fifty calls go out as batches of 21, 21
                    // and 8.
                    if (index == 20)
                    {
                        compDB.ExecuteSqlNonQuery(sOutput);
                        sOutput = "";
                        index = 0;
                    }
                    else
                    {
                        index++;
                    }
                }

                // Sends the remainder; when the route has no calls, nothing is executed.
                if (sOutput != "") { compDB.ExecuteSqlNonQuery(sOutput); }
            }
        }

        /// <summary>
        /// Checks only the two Android flags, not the licence. Each side is written only if its own
        /// route is in AN_ROUTE, so a move between an Android and a non-Android route touches just
        /// one side. The source call's rows become one 'D' row and the target's one 'A' row, each
        /// using the truck for its own date.
        /// </summary>
        public void MoveCall(int logid, int routeFrom, DateTime dateFrom, int routeTo, DateTime dateTo)
        {
            if (User.bAndroid && AndroidCompany)
            {
                int truck;
                string sSQL;

                //  Remove From Route
                truck = GetTruck(dateFrom, routeFrom);
                if (IsAndroidRoute(routeFrom))
                {
                    sSQL = "  declare @DATE smalldatetime set @DATE='" + dateFrom.ToShortDateString() + @"'
                                    declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                    declare @ROUTE int set @ROUTE=" + routeFrom.ToString() + @"
                                    declare @LOGID int set @LOGID=" + logid.ToString() + @"

                                    DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID

                                    INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'D', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')";
                    compDB.ExecuteSqlNonQuery(sSQL);
                }

                //  Assign To Route
                truck = GetTruck(dateTo, routeTo);
                if (IsAndroidRoute(routeTo))
                {
                    //  Missing AN02 Links break screen - insert if needed
                    InsertMissingAN02Links(logid);

                    sSQL = "  declare @DATE smalldatetime set @DATE='" + dateTo.ToShortDateString() + @"'
                                    declare @TRUCK int set @TRUCK=" + truck.ToString() + @"
                                    declare @ROUTE int set @ROUTE=" + routeTo.ToString() + @"
                                    declare @LOGID int set @LOGID=" + logid.ToString() + @"

                                    DELETE FROM TA01 WHERE TA01_DATE=@DATE AND TA01_ROUTE=@ROUTE AND TA01_TRUK=@TRUCK AND TA01_LOGID=@LOGID

                                    INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_ROUTE,TA01_LOGID,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE, 'A', @ROUTE, @LOGID,'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "')";
                    compDB.ExecuteSqlNonQuery(sSQL);
                }
            }
        }

        /// <summary>
        /// A TR03 row for that date and route overrides RM01's default truck through isnull. The
        /// result is -1 when the query yields nothing or NULL. The date goes in as the client
        /// culture's short date text.
        /// </summary>
        private int GetTruck(System.DateTime date, int route)
        {
            int truck = -1;
            object truckField = compDB.ExecuteScalar(@" select isnull(tr03_truk,rm01_truk) as truck
                                                    from rm01
                                                    left outer join (select * from TR03 where TR03_DATE='" + date.ToShortDateString() + @"' 
                                                        and tr03_numb=" + route.ToString() + @")TR03 on TR03_NUMB=RM01_NUMB
                                                    where RM01_NUMB=" + route.ToString());
            if (truckField != null && truckField != DBNull.Value)
            {
                truck = Convert.ToInt32(truckField);
            }

            return truck;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; ab'c becomes
        /// ab''c, and null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// A route of four or more digits is Android when characters 2 to 4 of its number are
        /// listed in AN_ROUTE for the logged-in company; 1234 and 12345 both check "234". Routes of
        /// 999 or less are never Android.
        /// </summary>
        public bool IsAndroidRoute(int route)
        {
            if (route > 999)
            {
                string sRouteNumber = route.ToString().Substring(1, 3);
                if (dataDB.GetRecordCount("AN_ROUTE WHERE AN_ROUTE_ROUTE='" + sRouteNumber + "' AND AN_ROUTE_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "'") > 0)
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }

        /// <summary>
        /// Called on each gated operation, so a failing licence shows its dialog every time. It
        /// passes when the expiry date is today or later and the company's AN_ROUTE row count does
        /// not exceed the licensed quantity.
        /// </summary>
        private bool LicenceValid()
        {
            bool valid = false;

            //  Check Expiry
            bool dateKeyValid = false;
            DateTime expiryDate = DateKey.GetExpiryDate(interfaceCode + "DATEKEY");
            if (expiryDate >= DateTime.Today)
            {
                dateKeyValid = true;
            }
            else
            {
                // The quantity check is skipped once the expiry check fails, so at most one dialog
                // is shown per call.
                TxMessageDialog.Show("Android tablet licence has expired.  Please contact MELTEREN to have it extended.", "Licence Expired");
            }

            //  Check Qty
            if (dateKeyValid)
            {
                int usedQty = dataDB.GetRecordCount("AN_ROUTE WHERE AN_ROUTE_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "'");

                string systemValue = DateKey.RetrieveSystemValue(interfaceCode, false);
                int maxQty = -1;
                // An empty stored quantity leaves maxQty at -1, so every count, including 0,
                // fails. A non-numeric value makes Convert.ToInt32 throw FormatException.
                if (systemValue != "")
                {
                    maxQty = Convert.ToInt32(systemValue);
                }

                // Equality passes: 5 listed routes on a 5-route licence is valid.
                if (usedQty <= maxQty)
                {
                    valid = true;
                }
                else
                {
                    TxMessageDialog.Show("Maximum number of Android routes exceeded.  Please contact MELTEREN to add more routes to the licence.", "Max Routes Exceeded");
                }
            }

            return valid;
        }

        /// <summary>
        /// Always Android, whatever the route, date or truck.
        /// </summary>
        public TxOBC.InterfaceType GetInterfaceType(int route, DateTime date)
        {
            return TxOBC.InterfaceType.Android;
        }

        public TxOBC.InterfaceType GetInterfaceType(int truck)
        {
            return TxOBC.InterfaceType.Android;
        }

        public void UnassignContainer(int truck, string container)
        {
            if (User.bAndroid && AndroidCompany && LicenceValid() )
            {
                string sSQL = "declare @truck int set @truck=" + truck + @"
                        declare @container nvarchar(20) set @container='" + container.Replace("'", "''") + @"'
                        declare @date smalldatetime set @date='" + DateTime.Today + @"'
                        
                        if not exists(select * from ta01 where ta01_date=@date and ta01_data=@container and ta01_truk=@truck and ta01_action='U')
                            begin
                                INSERT INTO TA01 (TA01_TRUK,TA01_DATE,TA01_ACTION,TA01_DATA,TA01_TIMESTAMP) VALUES (@TRUCK, @DATE,'U',@CONTAINER,GETDATE())
                            end";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        /// <summary>
        /// Flags with 'M' each call for this customer service dated from yesterday's midnight
        /// onward whose log id has no TA01 rows at all, on any truck or action. Its route must also
        /// match AN_ROUTE. Truck resolution and the route-digit match work as in the ModifyCall
        /// overloads.
        /// </summary>
        public void UnassignContainerFromService(int cust, int site, int serv)
        {
            if (User.bAndroid && AndroidCompany && LicenceValid() )
            {
                string sSQL = @" declare @cust int set @cust=" + cust.ToString() + @"
                            declare @site int set @site=" + site.ToString() + @"
                            declare @serv int set @serv=" + serv.ToString() + @"
                            insert ta01 (ta01_truk, ta01_date, ta01_action, ta01_route, ta01_logid, ta01_timestamp)
                            select tr01_numb, RM03_DATE, 'M', rm03_rout, RM03_LOGID, getdate()
                            from rm03
                            left outer join tr03 on tr03_numb=rm03_rout and tr03_date=rm03_date
                            left outer join (select count(*) as cnt, ta01_logid from ta01 group by TA01_LOGID)ta01 on ta01_logid=RM03_LOGID
                            left outer join rm01 on rm01_numb=RM03_ROUT
                            left outer join tr01 on tr01_numb=case when TR03_TRUK is null then RM01_TRUK else TR03_TRUK end
                            left outer join (select * from melteren_data.dbo.an_route where an_route_company='" + EscapeSql(User.strLoggedInCompanyCode) + @"')an_route on substring(cast(rm03_rout as nvarchar(4)), 2, 3)=an_route_route
                            where rm03_cust=@cust and rm03_site=@site and rm03_serv=@serv and isnull(cnt,0) = 0
	                            and an_route_route is not null and rm03_date >= DateAdd(Day, DateDiff(Day, 0, GetDate()), -1)";
                compDB.ExecuteSqlNonQuery(sSQL);
            }
        }

        // UnassignContainerFromService==AssignContainerToService
        public void AssignContainerToService(int cust, int site, int serv)
        {
            this.UnassignContainerFromService(cust, site, serv);
        }

        /// <summary>
        /// Adds an AN02 row, with AN02_EXTRA false, for the call's activity and route type when
        /// that pair has none. Calls with customer 0 are skipped, and grouping yields one insert
        /// per pair, so a repeat call adds nothing.
        /// </summary>
        private void InsertMissingAN02Links(int logid)
        {
            string sSQL = @"
                declare @logid int set @logid=" + logid.ToString() + @"

                insert an02 (an02_actv, an02_rtype, AN02_EXTRA)
                select RM03_ACTV, RM01_TYPE, cast(0 as bit)
                from rm03
                left outer join rm01 on rm01_numb=RM03_ROUT
                left outer join an02 on an02_actv=RM03_ACTV and AN02_RTYPE=RM01_TYPE
                where rm03_logid=@logid and an02_actv is null and rm03_cust <> 0
                group by rm03_actv, rm01_type, an02_actv, AN02_RTYPE";
            compDB.ExecuteSqlNonQuery(sSQL);
        }

        /// <summary>
        /// Same insertion for every call on the route on that date.
        /// </summary>
        private void InsertMissingAN02Links(DateTime date, int route)
        {
            string sSQL = @" 
                declare @date smalldatetime set @date = '" + date.ToShortDateString() + @"'
                declare @route int set @route = " + route.ToString() + @"

                insert into an02(an02_actv, an02_rtype, an02_extra)
                select rm03_actv, rm01_type, cast(0 as bit)
                from rm03
                left outer join rm01 on rm01_numb=RM03_ROUT
                left outer join an02 on an02_actv=RM03_ACTV and AN02_RTYPE=RM01_TYPE
                where RM03_DATE=@date and rm03_rout=@route and an02_actv is null and rm03_cust <> 0
                group by rm03_actv, rm01_type, an02_actv, AN02_RTYPE";
            compDB.ExecuteSqlNonQuery(sSQL);
        }

        #region Empty IOBC methods
        public void GenerateMasterFiles(TxFleetMind.MasterFileTypes type)
        {
        }

        public void GenerateMasterFiles(TxFleetMind.MasterFileTypes type, TxOBC.InterfaceType interfaceType)
        {
        }

        public void AssignCallNoCheck(TxAssignedCall txAC)
        {
        }

        public void SendMessage(int route, DateTime date, string message)
        {
        }

        public void SendMessage(string wholeTruckGPS, string message)
        {
        }

        /// <summary>
        /// The only member in this region with behaviour: a route has an on-board computer exactly
        /// when IsAndroidRoute says so, and the date is ignored.
        /// </summary>
        public bool DoesTruckHaveOBC(int route, DateTime date)
        {
            return IsAndroidRoute(route);
        }

        public void PurgeMessages(string path, int days, TxOBC.InterfaceType type)
        {
        }
        #endregion
    }
}
