/*
 * Tests the subcontracting web service. BrokeredCall seeds company WT with a broker for hauler
 * HAUL-n and that broker's customer, site and service, plus one call on today's route, all
 * numbered from n. Each test runs the environment setup and executes the sync procedure that the
 * setup registers as an agent job step. It then reads the hauler's work. One test shows a job is
 * handed out once and its picture can be fetched by id. The other shows that a stale company check
 * date is moved to today.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>Work handed to subcontracting haulers (WS_Subcontracting).</summary>
    [Collection("host")]
    public class SubcontractingTests
    {
        private const string Db = "MELTEREN_WT_COMP";
        private const string Asmx = "WSRouting/WS_Subcontracting.asmx";
        private static readonly XNamespace Ns = "http://www.vendor.example";
        private readonly HostFixture _host;

        public SubcontractingTests(HostFixture host)
        {
            _host = host;
        }

        /// <summary>Hauler HAUL-n's broker and its customer n01 (store S-n), whose service (PO-n01) has call 9n01
        /// (work order n01 + 1000) on today's route 10n.</summary>
        private void BrokeredCall(int n)
        {
            // For n = 48 this gives customer 4801, log id 94801, route 1048, work order 5801,
            // PO-4801 and store S-48.
            int cust = n * 100 + 1;
            _host.Execute(Db, "INSERT INTO BK01 (BK01_NAME, BK01_HID) VALUES (@p0, @p1)", "Brokers " + n, "HAUL-" + n);
            // BK01_ID is not set by the insert, so the customer is linked to the broker by looking
            // up BK01_ID through the hauler id.
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_BROKE, CM03_STOREDID, CM03_BILLTO) SELECT @p0, 'Corner Grocer', BK01_ID, @p1, 1 FROM BK01 WHERE BK01_HID = @p2", cust, "S-" + n, "HAUL-" + n);
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (@p0, 1, 'Corner Grocer')", cust);
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_PONUM) VALUES (@p0, 1, 1, 'RO', 30, 'YD', @p1)", cust, "PO-" + cust);
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV, RM03_WONU) VALUES (@p0, @p1, 1, 1, @p2, @p3, 1, 1, 'DR', @p4)",
                90000 + cust, cust, 1000 + n, DateTime.Today, 1000 + cust);
        }

        [Fact]
        public void HaulerGetsItsBrokeredCallOnceWithItsPicture()
        {
            BrokeredCall(48);
            // The image shares log id 94801 with the call. Its bytes are ASCII text, so the round
            // trip can be compared as a string.
            _host.Execute(Db, "INSERT INTO IM01 (IM01_LOGID, IM01_NAME, IM01_FILE) VALUES (94801, 'bin.jpg', @p0)", Encoding.ASCII.GetBytes("JPEG-94801"));

            Assert.Equal("true", _host.Call(Asmx, Ns.NamespaceName, "SetUpSubcontractingEnvironment").Value);
            // The setup is checked by the command of the job step stored in msdb.
            Assert.Equal("use melteren_data; exec sp_syncsubcontractingtables", _host.Query("msdb", "SELECT command FROM sysjobsteps").Rows[0][0]);
            _host.Execute("MELTEREN_DATA", "exec sp_syncsubcontractingtables");   // what the SQL Server Agent job runs every few minutes

            XElement job = _host.Call(Asmx, Ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-48").Elements(Ns + "SubcontractingJob").Single();
            // UpdateRef is the call's log id, WorkOrderID the service's PO number, BrokerAccount
            // the store id and JobNumber the work order.
            Assert.Equal(new[] { "94801", "PO-4801", "S-48", "5801", "1", "Call scheduled by hauler" },
                new[] { "UpdateRef", "WorkOrderID", "BrokerAccount", "JobNumber", "Status", "StatusDescription" }.Select(n => (string)job.Element(Ns + n)));
            // A second request for the same hauler returns no elements: the job is handed out only
            // once.
            Assert.Empty(_host.Call(Asmx, Ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-48").Elements());

            string pictureId = (string)job.Element(Ns + "CallImage");
            // The request pairs a subcontracting id with the picture id read from CallImage.
            XElement image = _host.Call(Asmx, Ns.NamespaceName, "GetImages", "ImageIDS", new[] { new XElement(Ns + "SubcontractingImage",
                new XElement(Ns + "SubcontractingID", "job-1"), new XElement(Ns + "MelterenID", pictureId)) }).Elements(Ns + "SubcontractingImage").Single();
            // The image comes back base64-encoded, and decoding it gives the bytes inserted above.
            Assert.Equal("JPEG-94801", Encoding.ASCII.GetString(Convert.FromBase64String((string)image.Element(Ns + "Image"))));
        }

        [Fact]
        public void OnANewDayTheHaulersCompaniesAreFoundAgainAndTheirWorkListed()
        {
            BrokeredCall(49);
            Assert.Equal("true", _host.Call(Asmx, Ns.NamespaceName, "SetUpSubcontractingEnvironment").Value);
            _host.Execute("MELTEREN_DATA", "exec sp_syncsubcontractingtables");
            // The companies of the haulers were last looked for yesterday.
            _host.Execute("MELTEREN_DATA", "UPDATE HAULER_COMPANY SET CHECKDATE = @p0", DateTime.Today.AddDays(-1));

            // Even with yesterday's CHECKDATE, the hauler's call is still listed.
            XElement job = _host.Call(Asmx, Ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-49").Elements(Ns + "SubcontractingJob").Single();
            Assert.Equal(new[] { "94901", "PO-4901", "S-49", "5901" }, new[] { "UpdateRef", "WorkOrderID", "BrokerAccount", "JobNumber" }.Select(n => (string)job.Element(Ns + n)));
            // The lookup also moves CHECKDATE to today.
            Assert.Equal(DateTime.Today, _host.Query("MELTEREN_DATA", "SELECT CHECKDATE FROM HAULER_COMPANY WHERE HAULERID = 'HAUL-49'").Rows[0][0]);
        }
    }
}
