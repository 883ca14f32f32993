/*
 * Exercises the integrator SOAP services against company WT through the shared host. Each test
 * seeds customers, services, routes or calls, then calls one method with login company WT and user
 * WEB_USER. It checks the reply string and the rows the method writes or lists. Replies are either
 * plain strings, with errors returned as text starting with error -, or DataSet XML that
 * HostFixture.Table turns into a DataTable. One test also sets the static User connection fields
 * so it can load a call through the library directly.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>The dispatch API for integrators: calls put in and cancelled, unassigned calls and the routes scheduled on a day.</summary>
    [Collection("host")]
    public class DispatchListTests
    {
        /// <summary>
        /// Every test here works in company WT's database.
        /// </summary>
        private const string Db = "MELTEREN_WT_COMP";
        private readonly HostFixture _host;

        public DispatchListTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void ScheduledCallTakesTheNextWorkOrderNumberAndAPoOnlyWhereTheServiceAsksForOne()
        {
            // Activity X27 is active and not staged.
            _host.Execute(Db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_ACTIVE, CM12_STAGED, CM12_UNIT) VALUES ('X27', 'Extra pickup', 1, 0, 'S')");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (2701, 'Maple Diner')");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (2701, 1, 'Maple Diner back lot')");
            // Service 1 is saved without a PO setting, service 2 asks for a PO.
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM) VALUES (2701, 1, 1, 'F27', 4, 'YD')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_POREQ) VALUES (2701, 1, 2, 'F27', 4, 'YD', 1)");
            // The call log and work order counters as the install gives them (HostFixture).
            int nLogId = (int)_host.Query(Db, "SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'CALL_LOG'").Rows[0][0];

            // Only serv and po change between calls. WO 0 asks for a new work order number, and
            // the time window runs from 09:00 to 11:00.
            Func<string, string, string> schedule = (serv, po) => _host.Call("WSRouting/WS_CreateSchedCallIn.asmx", "http://www.melteren.example", "CreateSchedCallForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "date", "2027-01-12", "time", "09:00", "timeto", "11:00", "cust", "2701", "site", "1", "serv", serv,
                "qty", "1", "charge", "42.50", "actv", "X27", "refn", po, "WO", "0", "Data", "Gate code 1234").Value;

            // The reply for a saved call is 1. Service 1 has no PO setting, so the PO is stored
            // without being required.
            Assert.Equal("1", schedule("1", "PO-2701"));
            DataRow call = _host.Query(Db, "SELECT RM03U_LOGID, RM03U_WONU, RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_TIME, RM03U_TIM2, RM03U_ACTV, RM03U_REFN, RM03U_DATA, RM03U_CHG FROM RM03U WHERE RM03U_CUST = 2701").Rows.Cast<DataRow>().Single();
            // The RM03U row takes the call log number read before the call, work order 1, the date
            // joined with each time, and the charge 42.50 as a decimal.
            Assert.Equal(new object[] { nLogId, 1, 2701, 1, 1, new DateTime(2027, 1, 12, 9, 0, 0), new DateTime(2027, 1, 12, 11, 0, 0), "X27", "PO-2701", "Gate code 1234", 42.50m }, call.ItemArray);
            // Afterwards the work order counter reads 2.
            Assert.Equal(2, _host.Query(Db, "SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'LASTWO'").Rows[0][0]);
            // The program finds the call by the id the database gave it.
            MelveZo.User.strServer = _host.SqlServer; MelveZo.User.strUserId = "sa"; MelveZo.User.strPassWord = "any"; MelveZo.User.bUseSSPISecurity = false; MelveZo.User.strDataBase_COMP = Db;
            // The call is loaded by its RM03U_ID identity and gives back customer 2701.
            Assert.Equal(2701, new TxObjects.TxUnassignedCall((int)_host.Query(Db, "SELECT RM03U_ID FROM RM03U WHERE RM03U_CUST = 2701").Rows[0][0], false).Cust);

            // Service 2 has CM05_POREQ 1, so an empty PO is refused with this message.
            Assert.Equal("error - PO is required!", schedule("2", ""));
        }

        [Fact]
        public void RoutedCallGoesAfterTheRoutesLastStopWithinTheServicesMaxLifts()
        {
            // X28 is a routable activity.
            _host.Execute(Db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_ACTIVE, CM12_STAGED, CM12_ROUTABLE) VALUES ('X28', 'Extra lift', 1, 0, 1)");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (2801, 'Hill Street Deli')");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (2801, 1, 'Hill Street Deli')");
            // The service allows at most 4 lifts.
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_MAXL) VALUES (2801, 1, 1, 'F28', 4, 'YD', 4)");
            // Route type R28 takes service type F28, which is this service's type.
            _host.Execute(Db, "INSERT INTO RM00A (RM00A_ROUT, RM00A_SERV) VALUES ('R28', 'F28')");
            _host.Execute(Db, "INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_TYPE, RM01_ACTIVE) VALUES (2810, 'Thursday west', 'R28', 1)");
            // Route 2810's last stop is at sequence 3, for another customer.
            _host.Execute(Db, "INSERT INTO RM02 (RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY, RM02_ACTV) VALUES (2810, 3, 2802, 1, 1, 1, 'EMP')");

            Func<string, string> route = lifts => _host.Call("WSRouting/WS_AssignCallToRoute.asmx", "http://www.melteren.com", "CreateRoutedCallForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "route", "2810", "cust", "2801", "site", "1", "serv", "1", "actv", "X28", "lifts", lifts).Value;

            // Two lifts go on route 2810; the reply is the new call's id.
            string callId = route("2");
            DataRow stop = _host.Query(Db, "SELECT RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY, RM02_ACTV, RM02_ID FROM RM02 WHERE RM02_CUST = 2801").Rows.Cast<DataRow>().Single();
            // The new stop follows the last one, at sequence 4, with quantity 2 of X28.
            Assert.Equal(new object[] { 2810, 4m, 2801, 1, 1, 2m, "X28" }, stop.ItemArray.Take(7).ToArray());
            // The call ID that the method documents: the new row's RM02_ID.
            Assert.Equal(stop["RM02_ID"].ToString(), callId);

            // The lifts already on routes count against the service's maximum: 2 + 3 is over 4.
            Assert.Equal("error - 5 exceeds service's max lifts!", route("3"));
        }

        [Fact]
        public void UnassignedCallsOfACustomerListWithTheirTimeWindowAndSchedule()
        {
            _host.Execute(Db, "INSERT INTO CD11 (CD11_CODE, CD11_DESC) VALUES ('C45', 'Commercial')");
            _host.Execute(Db, "INSERT INTO CD05 (CD05_CODE, CD05_DESC) VALUES ('F45', 'Front load')");
            _host.Execute(Db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('E45', 'Empty')");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (4501, 'Harbor Bakery', 'C45')");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (4501, 1, 'Harbor Bakery Dock')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM) VALUES (4501, 1, 1, 'F45', 4, 'YD')");
            // The service is on two routes, 1045 and 4045.
            _host.Execute(Db, "INSERT INTO RM02 (RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY) VALUES (1045, 1, 4501, 1, 1, 1), (4045, 1, 4501, 1, 1, 1)");
            // One unassigned call for the service, with a 09:00 to 11:00 window and reference
            // PO-45.
            _host.Execute(Db, "INSERT INTO RM03U (RM03U_LOGID, RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_QTY, RM03U_ACTV, RM03U_REFN, RM03U_TIME, RM03U_TIM2) VALUES (94501, 4501, 1, 1, '2026-12-16', 1, 'E45', 'PO-45', '2026-12-16 09:00', '2026-12-16 11:00')");
            _host.Execute(Db, "INSERT INTO RM19 (RM19_LOGID, RM19_FLAG) VALUES (94501, 2)");

            // Table turns the DataSet in the reply into a DataTable.
            DataTable calls = HostFixture.Table(_host.Call("WSRouting/WS_UnassignCalls.asmx", "http://www.melteren.example", "GetAllUnassignedCallByCustForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "sCust", "4501"));

            DataRow call = calls.Rows.Cast<DataRow>().Single();
            // Customer joins the customer, site and service numbers. REQUIRE TIME shows the date
            // and window start in SQL Server's default datetime text, where an hour below 10 is
            // padded with a space, giving the double space. DAY is the weekday of the required
            // date.
            Assert.Equal(new object[] { "4501 - 1 - 1", "Dec 16 2026  9:00AM - 11:00AM", "9:00AM - 11:00AM", "Empty", "PO-45", "Mon Thu ", "Wednesday" },
                new[] { "Customer", "REQUIRE TIME", "Service Time Window", "ACTIVITY", "REFERENCE", "Schedule", "DAY" }.Select(c => call[c]));
        }

        [Fact]
        public void RoutesScheduledOnADayGivenAsYyyyMmDdListUntilTheCallPutInIsCancelled()
        {
            _host.Execute(Db, "INSERT INTO CD14 (CD14_CODE, CD14_DESC) VALUES ('C46', 'Commercial')");
            _host.Execute(Db, "INSERT INTO RM04 (RM04_NUMB, RM04_LNAM, RM04_FNAM) VALUES (46, 'Reyes', 'Dana'), (47, 'Cole', 'Sam')");
            // Both drivers' trucks are active.
            _host.Execute(Db, "INSERT INTO TR01 (TR01_NUMB, TR01_ACTIVE) VALUES (46, 1), (47, 1)");
            // Route 2046 has driver and truck 46; route 2047 has driver and truck 47.
            _host.Execute(Db, "INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_TYPE, RM01_DRIV, RM01_TRUK, RM01_ACTIVE) VALUES (2046, 'Tuesday north', 'C46', 46, 46, 1), (2047, 'Tuesday south', 'C46', 47, 47, 1)");
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY) VALUES (94601, 2046, '2026-12-15', 1, 1)");
            // The call put in as the program saves it: its call number, charge, container flags, time window and times taken and dispatched.
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_CALLNUMBER, RM03_CHG, RM03_PCHG, RM03_ASSIGNEDCONT, RM03_UNASSIGNEDCONT, RM03_TIME, RM03_TIM2, RM03_TTKN, RM03_TDIS) VALUES (94701, 2047, '2026-12-15', 1.5, 1, 7, 25, 0, 0, 0, '2026-12-15 09:00', '2026-12-15 11:00', '2026-12-14 16:30', '2026-12-14 16:30')");
            // Route 2046 runs its schedule that day; route 2047 only has a call put in (a sequence between stops) on the truck of the day.
            _host.Execute(Db, "INSERT INTO RM09 (RM09_ROUT, RM09_DATE) VALUES (2046, '2026-12-15')");
            // The day's driver and truck for route 2047.
            _host.Execute(Db, "INSERT INTO TR03 (TR03_NUMB, TR03_DATE, TR03_DRIV, TR03_TRUK) VALUES (2047, '2026-12-15', 47, 47)");

            // The day is given as yyyyMMdd.
            Func<DataTable> routes = () => HostFixture.Table(_host.Call("WSRouting/WS_ViewSchedRoutes.asmx", "http://www.routing-service.example", "GetSchedRoutesForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "sRouteDate", "20261215"));

            // Each row shows the route, the date as M/d/yyyy, the driver as last name then first
            // name, and a status. The status is SCHEDULED for a route running its schedule and
            // CALL SCHEDULED for a route that only has a call put in.
            Assert.Equal(new[] { "2046 12/15/2026 Reyes, Dana SCHEDULED", "2047 12/15/2026 Cole, Sam CALL SCHEDULED" },
                routes().Rows.Cast<DataRow>().Select(r => r["ROUTE No."] + " " + r["DATE"] + " " + r["DRIVER"] + " " + r["STATUS"]));

            // The put-in call is found by day, route and its sequence of 1.5.
            Assert.Equal("true", _host.Call("WSRouting/WS_CancelSchedCall.asmx", "http://www.melteren.example", "CancelSchedCallForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "routdate", "2026-12-15", "route", "2047", "seq", "1.5").Value);
            // With its only call cancelled, route 2047 no longer appears.
            Assert.Equal(new[] { "2046" }, routes().Rows.Cast<DataRow>().Select(r => r["ROUTE No."].ToString()));
        }
    }
}
