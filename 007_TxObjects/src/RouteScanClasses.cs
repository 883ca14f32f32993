/*
 * Decides which vehicle interface object applies to a route and the logged-in company, and
 * declares plain text holders for message data. TxOBC maps InterfaceType values to display names
 * and short codes. GetInterface reads one interface marker for a route and date from the database.
 * The remaining TxOBC methods build or test the enabled interfaces by combining User flags with
 * company flags on TxFleetMind and TxAndroid. The *Fields classes and ColumnLink hold only public
 * string fields with defaults and have no behaviour. GetInterface relies on the User connection
 * settings and logged-in company code being set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using MelveZo;

namespace TxObjects
{
    public static class TxOBC
    {
        /// <summary>
        /// Each value is set explicitly, so inserting or reordering members does not change the
        /// number of an existing one.
        /// </summary>
        public enum InterfaceType
        {
            Android = 0,
            Fleetmind = 1,
            OBC = 2,
            None = 3
        }

        /// <summary>
        /// Returns an empty string for None and for any undefined number cast to InterfaceType,
        /// since no case matches them.
        /// </summary>
        public static string GetName(InterfaceType type)
        {
            var output = "";
            switch (type)
            {
                case InterfaceType.Android:
                    output = "Android";
                    break;
                case InterfaceType.Fleetmind:
                    output = "Fleetmind";
                    break;
                case InterfaceType.OBC:
                    output = "OBC";
                    break;
            }
            return output;
        }

        /// <summary>
        /// Same shape as GetName. Android and Fleetmind map to two-letter codes, while OBC's code
        /// is the same as its name, and None gives an empty string.
        /// </summary>
        public static string GetCode(InterfaceType type)
        {
            var output = "";
            switch (type)
            {
                case InterfaceType.Android:
                    output = "AN";
                    break;
                case InterfaceType.Fleetmind:
                    output = "FM";
                    break;
                case InterfaceType.OBC:
                    output = "OBC";
                    break;
            }
            return output;
        }

        /// <summary>
        /// Returns a TxFleetMind, a TxAndroid or null. A new Database object is created from the
        /// User settings on every call, so callers that check many routes make one query each.
        /// </summary>
        public static IOBC GetInterface(int route, DateTime date)
        {
            // Stays null whenever the query returns nothing usable.
            IOBC output = null;
            //check for fleetmind
            var txDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP,
                User.bUseSSPISecurity);
            // Doubling single quotes keeps a code that contains an apostrophe inside the SQL
            // literal, e.g. AB'C becomes AB''C. A null code becomes empty. Route is an int, so it
            // is written into the text without quoting.
            var companyCode = (User.strLoggedInCompanyCode ?? "").Replace("'", "''");
            // One truck comes from the route's tr03 rows for that date together with its rm01 row.
            // Its tr01_gps is used only when the value does not start with AN, so AN can only come
            // from an_Route. The an_Route row has [order] 0, so it sorts ahead of the truck row
            // and wins the top 1. an_route_route is compared with the route digits from the second
            // character on, e.g. route 1234 gives '234'. The date text is written as yyyyMMdd,
            // which the server reads the same under any language, and drops the time of day.
            var obj = txDB.ExecuteScalar($"  declare @date smalldatetime set @date='{date.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}'\r\n" +
                                         $"                                            declare @route int set @route = {route}\r\n\r\n" +
                                         "                                            select top 1 tr01_gps from (\r\n" +
                                         "                                                select isnull(tr01_gps,'') as tr01_gps, 1 as [order]\r\n" +
                                         "                                                from tr01\r\n" +
                                         "                                                inner join (select top 1 truck \r\n\t\t\t                                                from (\tselect tr03_truk as truck from tr03 where tr03_numb=@route and tr03_date=@date\r\n\t\t\t\t" +
                                         "\t                                                union all\r\n\t\t\t\t" +
                                         "\t                                                select rm01_truk as truck from rm01 where rm01_numb=@route\r\n\t\t\t\t" +
                                         "                                                    )truk \r\n\t\t" +
                                         "                                                    )truckTable on truckTable.truck = TR01_NUMB\r\n" +
                                         "                                                where charindex('AN', isnull(tr01_gps,'')) <> 1\r\n" +
                                         "                                                union\r\n" +
                                         "                                                select case when an_route_route is null then '' else 'AN' end as tr01_gps, 0 as [order]\r\n" +
                                         "                                                from melteren_data.dbo.an_Route\r\n" +
                                         $"                                                where an_route_route=substring(cast(@route as nvarchar(4)),2,3) and an_route_company='{companyCode}')x\r\n" +
                                         "                                            order by x.[order] asc");
            // A null result, or one that is blank after trimming, leaves output null.
            if (obj != null && obj.ToString().Trim() != "")
            {
                var gps = obj.ToString();
                // A value with a colon is judged by the text before its first colon. Any prefix
                // other than AN, in any case, selects Fleetmind, e.g. X1:42 gives TxFleetMind,
                // while an:42 gives null.
                if (gps.Contains(":"))
                {
                    var gpsPart = gps.Split(':')[0];
                    if (gpsPart.ToUpper() != "AN")
                    {
                        output = new TxFleetMind();
                    }
                }
                else if (gps.ToUpper() == "AN")
                {
                    output = new TxAndroid();
                }
            }
            return output;
        }

        /// <summary>
        /// New interface objects are built on each call, Fleetmind first and then Android. Because
        /// &amp;&amp; binds tighter than ||, TxFleetMind is added once when either the FleetMind
        /// pair or the OBC pair is true. The list is empty when nothing is enabled.
        /// </summary>
        public static List<IOBC> GetInterfaces()
        {
            var output = new List<IOBC>();
            if (User.bFleetMind && TxFleetMind.FleetMindCompany || User.bOBC && TxFleetMind.OBCCompany)
            {
                output.Add(new TxFleetMind());
            }
            if (User.bAndroid && TxAndroid.AndroidCompany)
            {
                output.Add(new TxAndroid());
            }
            return output;
        }

        public static bool AnyInterfaceImplemented()
        {
            // Uses the same three conditions as GetInterfaces, so it is true exactly when that
            // list would be non-empty, without creating any objects.
            return User.bFleetMind && TxFleetMind.FleetMindCompany || User.bOBC && TxFleetMind.OBCCompany ||
                   User.bAndroid && TxAndroid.AndroidCompany;
        }

        public static bool FileInterfaceImplemented()
        {
            // Covers only the conditions that add TxFleetMind; a company enabled for Android alone
            // gives false.
            return User.bFleetMind && TxFleetMind.FleetMindCompany || User.bOBC && TxFleetMind.OBCCompany;
        }
    }

    /// <summary>
    /// Like the other holders below, each field starts as non-null text, so reading one never
    /// yields null unless a caller assigns null.
    /// </summary>
    public class ConfirmMessageFields
    {
        public string deptime = "";
        public string driver = "";
        public string driverMessage = "";
        public string endodom = "";
        public string fdate = "";
        public string fendtime = "";
        public string fstarttime = "";
        public string LiftUOM = "";
        public string logid = "";
        public string note = "";
        public string notetype = "";
        public string qty = "";
        public string rettime = "";
        public string route = "";
        public string startodom = "";
    }

    public class DriverMessageFields
    {
        public string date = "";
        public string driver = "";
        public string message = "";
        public string route = "";
        public string time = "";
    }

    /// <summary>
    /// Start and end dates and times are kept as separate text fields; nothing in this class parses
    /// or checks them.
    /// </summary>
    public class DriverActivityCodeFields
    {
        public string activityCode = "";
        public string endDate = "";
        public string endTime = "";
        public string gpsID = "";
        public string odom = "";
        public string startDate = "";
        public string startTime = "";
        public string routeDate = "";
        public string routeid = "";
    }

    public class DisposalFields
    {
        /// <summary>
        /// These two start as the literal text NULL rather than empty. They and
        /// RouteSelectFields.odometer are the only fields in these holders with a non-empty
        /// default.
        /// </summary>
        public string bcost = "NULL";
        public string dcost = "NULL";
        public string date = "";
        public string facility = "";
        public string material = "";
        public string routeid = "";
        public string ticketid = "";
        public string uom = "";
        public string weight = "";
        public string woid = "";
        public string xref = "";
        public string timein = "";
        public string timeout = "";
    }

    public class IncompleteMessageFields
    {
        public string code = "";
        public string date = "";
        public string driver = "";
        public string route = "";
        public string sequ = "";
        public string time = "";
    }

    public class CallInMessageFields
    {
        public string driverid = "";
        public string fdate = "";
        public string ftime = "";
        public string lat = "";
        /// <summary>
        /// Named _long because long is a C# keyword.
        /// </summary>
        public string _long = "";
        public string logid = "";
        public string note = "";
        public string notetype = "";
        public string odom = "";
        public string qty = "";
        public string rfid = "";
        public string route = "";
        public string servtype = "";
        public string size = "";
        public string woid = "";
    }

    public class DeliveryConfirmationFields
    {
        public string date = "";
        public string logid = "";
        public string time = "";
    }

    public class LogoffFields
    {
        public string date = "";
        public string driver = "";
        public string odometer = "";
        public string route = "";
        public string time = "";
        public string truck = "";
        public string routeDate = "";
    }

    public class RouteSelectFields
    {
        public string date = "";

        public string driver = "";
        /// <summary>
        /// Starts as the text 0 rather than empty, unlike the odometer fields of LogoffFields,
        /// LogonFields and ProgressNotificationFields.
        /// </summary>
        public string odometer = "0";
        public string route = "";
        public string routedate = "";
        public string time = "";
        public string truck = "";
    }

    public class LogonFields
    {
        public string date = "";
        public string driver = "";
        public string odometer = "";
        public string truck = "";
    }

    public class ProgressNotificationFields
    {
        public string date = "";

        public string
            logid = "";

        public string odometer = "";
        public string time = "";
        public string type = "";
    }

    /// <summary>
    /// Four plain strings with no behaviour: column, field, returnValue and xpath. Nothing in this
    /// class ties them to each other.
    /// </summary>
    public class ColumnLink
    {
        public string column = "";
        public string field = "";
        public string returnValue = "";
        public string xpath = "";
    }
}
