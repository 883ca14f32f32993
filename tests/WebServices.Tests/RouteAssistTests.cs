/*
 * Exercises the driver tablet's calls against WT's company database on the shared host. Each test
 * seeds its own truck, route, customer and log ids, then gets a fresh token with AndroidToken and
 * passes it to CallAs as the header key. Results come back in three forms: a serialized DataTable
 * read with Table, Call elements read in the target namespace, or rows written to LM02 and read
 * with Query.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>The driver tablet's day through WS_Android on the installer's tables: route list, route download, disposal ticket.</summary>
    [Collection("host")]
    public class RouteAssistTests
    {
        private const string Asmx = "WSRouting/WS_Android.asmx";
        private const string Ns = "http://www.routing.example";
        private const string Db = "MELTEREN_WT_COMP";
        private readonly HostFixture _host;

        public RouteAssistTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void TruckListsTheAndroidRouteScheduledToday()
        {
            // Route numbers are the weekday digit (Monday 1 .. Sunday 7) before the Android route's three digits.
            int weekday = DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Today.DayOfWeek;
            // For example, on a Wednesday the weekday is 3 and the route is 3042; Sunday maps to
            // 7, where DayOfWeek gives 0.
            int route = weekday * 1000 + 42;
            // AN_ROUTE lists '042' for WT, the route's last three digits kept as text with the
            // leading zero.
            _host.Execute("MELTEREN_DATA", "INSERT INTO AN_ROUTE (AN_ROUTE_COMPANY, AN_ROUTE_ROUTE) VALUES ('WT', '042')");
            _host.Execute(Db, "INSERT INTO TR01 (TR01_NUMB, TR01_TYPE, TR01_ACTIVE) VALUES (42, 'RO', 1)");
            _host.Execute(Db, "INSERT INTO CD14 (CD14_CODE, CD14_DESC, CD14_FUELUOM) VALUES ('ROLL', 'Roll off', 'GAL')");
            // RM00C links truck type RO to route type ROLL, and ROLL's fuel unit GAL is expected
            // back in FUELUOM.
            _host.Execute(Db, "INSERT INTO RM00C (RM00C_TRUK, RM00C_ROUT) VALUES ('RO', 'ROLL')");
            _host.Execute(Db, "INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_TYPE, RM01_ACTIVE) VALUES (@p0, 'North roll off', 'ROLL', 1)", route);
            // The schedule row ties the route, today's date, driver 33 and truck 42 together, so
            // this test depends on the date it runs.
            _host.Execute(Db, "INSERT INTO TR03 (TR03_NUMB, TR03_DATE, TR03_DRIV, TR03_TRUK) VALUES (@p0, @p1, 33, 42)", route, DateTime.Today);

            DataTable routes = HostFixture.Table(_host.CallAs(_host.AndroidToken(), Asmx, Ns, "WS_GETROUTES", "truck", "42", "extraRoute", "0", "companyCode", "WT"));

            // Single fails if any other route is listed for truck 42.
            DataRow listed = routes.Rows.Cast<DataRow>().Single();
            Assert.Equal(route + " - North roll off", listed["DISPLAY"]);
            // VALUE comes back as text while DRIVER and TRUCK come back as ints, so the expected
            // array mixes types.
            Assert.Equal(new object[] { route.ToString(), 33, 42, "GAL" }, new[] { listed["VALUE"], listed["DRIVER"], listed["TRUCK"], listed["FUELUOM"] });
        }

        [Fact]
        public void RouteDownloadGivesTheNextServiceAndTakesACallWithNoSchedule()
        {
            // Monday route 1043 on Monday 2026-12-14: the weekly service comes again the next Monday; the other call is a one-off.
            _host.Execute(Db, "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_CPCTRATIO) VALUES ('FL43', 'Front load', 1)");
            _host.Execute(Db, "INSERT INTO TR01 (TR01_NUMB, TR01_CAPUOM) VALUES (43, 'YD')");
            _host.Execute(Db, "INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (1043, 'Monday east', 1)");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (4301, 'Harbor Bakery'), (4302, 'Dune Motel')");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY) VALUES (4301, 1, 'Harbor Bakery', '12 Pier Rd', 'Easton'), (4302, 1, 'Dune Motel', '4 Shore Dr', 'Easton')");
            // Customer 4301 has a weekly service with week 1 and a start date set; customer 4302's
            // service has a NULL week and start, so it has no schedule.
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_WEEK, CM05_SDTE) VALUES (4301, 1, 1, 'FL43', 4, 'YD', 1, '2026-01-05'), (4302, 1, 1, 'FL43', 6, 'YD', NULL, NULL)");
            _host.Execute(Db, "INSERT INTO RM02 (RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY) VALUES (1043, 1, 4301, 1, 1, 1)");
            // Both calls are logged on route 1043 for the same day in sequence 1 and 2, and the
            // TA01 rows assign both log ids to truck 43.
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (94301, 4301, 1, 1, 1043, '2026-12-14', 1, 1, 'EMP'), (94302, 4302, 1, 1, 1043, '2026-12-14', 2, 1, 'EMP')");
            _host.Execute(Db, "INSERT INTO TA01 (TA01_LOGID, TA01_ACTION, TA01_DATE, TA01_ROUTE, TA01_TRUK) VALUES (94301, 'A', '2026-12-14', 1043, 43), (94302, 'A', '2026-12-14', 1043, 43)");

            // An empty int array sends an empty excludedLogids element, so no log id is left out.
            XElement download = _host.CallAs(_host.AndroidToken(), Asmx, Ns, "WS_GETCALLSONROUTE", "date", "2026-12-14", "truck", "43", "route", "1043", "companyCode", "WT", "excludedLogids", new int[0]);

            XNamespace t = Ns;
            XElement[] calls = download.Descendants(t + "Call").ToArray();
            // The calls come back in route sequence order, with 4301's call first.
            Assert.Equal(new[] { "94301", "94302" }, calls.Select(c => (string)c.Element(t + "Logid")));
            // The next service is seven days after the route date, which matches a weekly Monday
            // schedule.
            Assert.Equal(new[] { "2026-12-21", "1" }, new[] { (string)calls[0].Element(t + "NextService"), (string)calls[0].Element(t + "Monday") });
            // The one-off call reports 0 for Monday and for both flags.
            Assert.Equal(new[] { "Dune Motel", "0", "0", "0" }, new[] { "SiteName", "Monday", "SignatureRequired", "Leed" }.Select(n => (string)calls[1].Element(t + n)));
        }

        [Fact]
        public void DriverSavesADisposalTicketAtTheFacilitysRate()
        {
            _host.Execute(Db, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE) VALUES ('LF44', 'Ridge landfill', 1)");
            _host.Execute(Db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE) VALUES ('MS44', 'Municipal solid waste', 1)");
            // The rate for LF44 and MS44 is a cost of 42.50 and a bill of 60 per TN, active with
            // an effective date set.
            _host.Execute(Db, "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_COST, LM05_CUOM, LM05_BILL, LM05_BUOM, LM05_PRICETYPE, LM05_EFFD, LM05_ACTIVE) VALUES (44, 'LF44', 'MS44', 42.50, 'TN', 60, 'TN', 'F', '2026-01-01', 1)");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (4401, 1, 'Gull Cafe')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE) VALUES (4401, 1, 1, 'RO', 30)");
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (94401, 4401, 1, 1, 1044, '2026-12-14', 1, 1, 'DMP')");

            // Materials are sent as code~quantity~unit strings, one string per material.
            string saved = _host.CallAs(_host.AndroidToken(), Asmx, Ns, "WS_SAVEDISPOSAL", "ticketNumber", "T-4401", "facilityCode", "LF44", "logid", "94401",
                "startTime", "2026-12-14 10:00 AM", "endTime", "2026-12-14 10:20 AM", "routeDate", "2026-12-14", "saveTime", "2026-12-14 10:21 AM", "route", "1044",
                "materials", new[] { "MS44~3.5~TN" }, "companyCode", "WT", "bol", "B-77").Value;

            Assert.Equal("T-4401", saved);
            DataRow ticket = _host.Query(Db, "SELECT LM02_MATL, LM02_DQTY, LM02_DAMT, LM02_BAMT, LM02_CUST, LM02_ROUT FROM LM02 WHERE LM02_NUMB = 'T-4401' AND LM02_DSTE = 'LF44'").Rows.Cast<DataRow>().Single();
            // 3.5 TN at a cost of 42.50 gives 148.75, and at a bill of 60 gives 210. Customer 4401
            // and route 1044 are the values on log 94401's RM03 row.
            Assert.Equal(new object[] { "MS44", 3.5m, 148.75m, 210m, 4401, 1044 }, ticket.ItemArray);
        }

        [Fact]
        public void DisposalTicketWhoseSecondMaterialHasNoRateSavesNothingUntilTheRateIsThere()
        {
            _host.Execute(Db, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE) VALUES ('LF52', 'Creek transfer station', 1)");
            _host.Execute(Db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE) VALUES ('MS52', 'Municipal solid waste', 1), ('CD52', 'Construction debris', 1)");
            // Only MS52 has a rate at LF52; CD52 has none yet.
            _host.Execute(Db, "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_COST, LM05_CUOM, LM05_BILL, LM05_BUOM, LM05_PRICETYPE, LM05_EFFD, LM05_ACTIVE) VALUES (52, 'LF52', 'MS52', 40, 'TN', 55, 'TN', 'F', '2026-01-01', 1)");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (5201, 1, 'Pine Street Lofts')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE) VALUES (5201, 1, 1, 'RO', 30)");
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (95201, 5201, 1, 1, 1052, '2026-12-14', 1, 1, 'DMP')");
            // The save is a lambda so the same ticket can be sent twice, each time with a new
            // token.
            Func<string> save = () => _host.CallAs(_host.AndroidToken(), Asmx, Ns, "WS_SAVEDISPOSAL", "ticketNumber", "T-5201", "facilityCode", "LF52", "logid", "95201",
                "startTime", "2026-12-14 10:00 AM", "endTime", "2026-12-14 10:20 AM", "routeDate", "2026-12-14", "saveTime", "2026-12-14 10:21 AM", "route", "1052",
                "materials", new[] { "MS52~2~TN", "CD52~1~TN" }, "companyCode", "WT", "bol", "").Value;
            // Reads the saved material codes sorted, so the check does not depend on the order of
            // insertion.
            Func<object[]> saved = () => _host.Query(Db, "SELECT LM02_MATL FROM LM02 WHERE LM02_NUMB = 'T-5201' ORDER BY LM02_MATL").Rows.Cast<DataRow>().Select(r => r[0]).ToArray();

            // The station has no rate for the debris: the ticket is refused as a whole.
            Assert.Equal("-1", save());
            // No row at all, not even one for MS52, shows that the first material was not saved on
            // its own.
            Assert.Empty(saved());

            // Once the rate is set up, the tablet's next try saves both materials.
            _host.Execute(Db, "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_COST, LM05_CUOM, LM05_BILL, LM05_BUOM, LM05_PRICETYPE, LM05_EFFD, LM05_ACTIVE) VALUES (53, 'LF52', 'CD52', 30, 'TN', 45, 'TN', 'F', '2026-01-01', 1)");
            // The retry with the same ticket number now returns that number, and both materials
            // appear.
            Assert.Equal("T-5201", save());
            Assert.Equal(new object[] { "CD52", "MS52" }, saved());
        }
    }
}
