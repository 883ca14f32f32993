/*
 * Integration tests for routing and portal account services. The first checks that finishing a
 * call from the tablet keeps the scheduled service on its service call. The second checks that the
 * subcontracting refresh still hands a hauler its work when the company list names a database that
 * is missing. The third checks that a portal password change with the wrong old password leaves
 * the password unchanged.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>Routing and portal account jobs: a driver's finish, the haulers' daily refresh and a password change.</summary>
    [Collection("host")]
    public class RoutingAndPortalAccountTests
    {
        private const string Db = "MELTEREN_WT_COMP";
        private readonly HostFixture _host;

        public RoutingAndPortalAccountTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void FinishedCallWithoutSelectByBinKeepsItsScheduledService()
        {
            // Driver 32, sent as the driver on the finish call.
            _host.Execute(Db, "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM) VALUES (32, 'Lee', 'Ortiz')");
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_QTY, RM03_ACTV, RM03_SEQU, RM03_TIME) VALUES (90032, 1832, 1, 2, 7, 1, 'FIN', 14, '2026-12-14 09:00')");
            // Service call linked to scheduled call 90032, and through it to service 2 of customer
            // 1832 site 1.
            _host.Execute(Db, "INSERT INTO SC01 (SC01_SCHEDULEDCALL, SC01_CUST, SC01_SITE, SC01_SERV) VALUES (90032, 1832, 1, 2)");

            // Select by bin is off on the tablet, so it sends -1 for the new service.
            string finished = _host.CallAs(_host.AndroidToken(), "WSRouting/WS_Android.asmx", "http://www.routing.example", "WS_FINISHCALL", "logid", "90032", "route", "7", "truck", "12",
                "startOdom", "1600", "endOdom", "1602", "driver", "32", "routeDate", "2026-12-14", "qty", "1", "activity", "FIN", "startTime", "2026-12-14 09:05 AM",
                "endTime", "2026-12-14 09:15 AM", "companyCode", "WT", "doCM05Adjustment", "0", "binsOnSite", "1", "newServ", "-1", "startLat", "40.01", "startLong", "-75.2",
                "endLat", "-1", "endLong", "-1", "stagedActivity", "").Value;

            // The finish call answers "true".
            Assert.Equal("true", finished);
            // SC01_SERV is still 2 after the finish; the -1 sent as newServ is not written over
            // it.
            Assert.Equal(2, Convert.ToInt32(_host.Query(Db, "SELECT SC01_SERV FROM SC01 WHERE SC01_SCHEDULEDCALL = 90032").Rows[0][0]));
        }

        [Fact]
        public void DailyRefreshSkipsACompanyWhoseDatabaseIsGoneAndTheHaulerStillGetsItsWork()
        {
            const string asmx = "WSRouting/WS_Subcontracting.asmx";
            XNamespace ns = "http://www.vendor.example";
            // Broker with hauler id HAUL-47; the customer below is linked to it through BK01_ID.
            _host.Execute(Db, "INSERT INTO BK01 (BK01_NAME, BK01_HID) VALUES ('Brokers 47', 'HAUL-47')");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_BROKE, CM03_STOREDID, CM03_BILLTO) SELECT 4701, 'Corner Grocer', BK01_ID, 'S-47', 1 FROM BK01 WHERE BK01_HID = 'HAUL-47'");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (4701, 1, 'Corner Grocer')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_PONUM) VALUES (4701, 1, 1, 'RO', 30, 'YD', 'PO-4701')");
            // Today's call for the brokered service; its log id and work order number are what the
            // hauler should receive.
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV, RM03_WONU) VALUES (94701, 4701, 1, 1, 1047, @p0, 1, 1, 'DR', 5701)", DateTime.Today);
            // Sets up the subcontracting tables, then the stored procedure syncs them into
            // MELTEREN_DATA.
            Assert.Equal("true", _host.Call(asmx, ns.NamespaceName, "SetUpSubcontractingEnvironment").Value);
            _host.Execute("MELTEREN_DATA", "exec sp_syncsubcontractingtables");
            // Setting every hauler company's CHECKDATE to yesterday makes today's request the
            // first of the day.
            _host.Execute("MELTEREN_DATA", "UPDATE HAULER_COMPANY SET CHECKDATE = @p0", DateTime.Today.AddDays(-1));
            // A hauling company whose database is no longer on the server.
            _host.Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DB, SY03_HWR) VALUES ('ZG', 'Gone Hauling', 'MELTEREN_ZG_COMP', '100')");
            // The ZG row is removed in finally, so other tests on the shared host never see the
            // missing database, even when an assertion fails.
            try
            {
                XElement job = _host.Call(asmx, ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-47").Elements(ns + "SubcontractingJob").Single();
                // UpdateRef carries the RM03 log id 94701 and WorkOrderID carries the service's PO
                // number; the RM03_WONU value 5701 is not expected in either.
                Assert.Equal(new[] { "94701", "PO-4701" }, new[] { "UpdateRef", "WorkOrderID" }.Select(n => (string)job.Element(ns + n)));
            }
            finally
            {
                _host.Execute("MELTEREN_DATA", "DELETE FROM SY03 WHERE SY03_CODE = 'ZG'");
            }
        }

        [Fact]
        public void PasswordStaysWhenTheOldPasswordGivenIsWrong()
        {
            const string asmx = "TxWebService/WS_OPRegistration.asmx";
            const string ns = "http://www.melteren.example/";
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1247, 'Valley Orchard')");
            // Open invoice 0000004747 for 96.10; registration has to quote it, with the company
            // code "WT" in front, along with its amount.
            _host.Execute(Db, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (1247, 0, '0000004747', '2026-11-02', 96.10)");
            // "0" is the reply the registration is expected to give for this account.
            Assert.Equal("0", (string)_host.Call(asmx, ns, "Register", "sEmailAddress", "office@orchard.test", "sPassword", "Pl0ugh!",
                "sRemindQuestion", "2", "sAnswer", "Rex", "sAccountNum", "1247", "sInvoiceNumb", "WT0000004747", "sInvoiceAmount", "96.10", "sHeader", "", "sFooter", ""));

            // A wrong old password must be answered with "false".
            Assert.Equal("false", (string)_host.Call(asmx, ns, "UpdatePassword", "sCompCode", "WT", "sOldPw", "guess", "sNewPw", "Taken1!",
                "sEmailAddress", "office@orchard.test", "sHeader", "", "sFooter", ""));
            // Logging in with the original password still gives "1", so that password was left in
            // place.
            Assert.Equal("1", (string)_host.Call(asmx, ns, "Login", "sEmailAddress", "office@orchard.test", "sPassword", "Pl0ugh!"));
        }
    }
}
