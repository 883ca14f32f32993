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

        [Fact]
        public void HaulerGetsItsBrokeredCallOnceWithItsPicture()
        {
            _host.Execute(Db, "INSERT INTO BK01 (BK01_NAME, BK01_HID) VALUES ('Metro Brokers', 'HAUL-48')");
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_BROKE, CM03_STOREDID, CM03_BILLTO) SELECT 4801, 'Corner Grocer', BK01_ID, 'S-48', 1 FROM BK01 WHERE BK01_HID = 'HAUL-48'");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (4801, 1, 'Corner Grocer #48')");
            _host.Execute(Db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_PONUM) VALUES (4801, 1, 1, 'RO', 30, 'YD', 'PO-4801')");
            _host.Execute(Db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV, RM03_WONU) VALUES (94801, 4801, 1, 1, 1048, @p0, 1, 1, 'DR', 5801)", DateTime.Today);
            _host.Execute(Db, "INSERT INTO IM01 (IM01_LOGID, IM01_NAME, IM01_FILE) VALUES (94801, 'bin.jpg', @p0)", Encoding.ASCII.GetBytes("JPEG-94801"));

            Assert.Equal("true", _host.Call(Asmx, Ns.NamespaceName, "SetUpSubcontractingEnvironment").Value);
            Assert.Equal("use melteren_data; exec sp_syncsubcontractingtables", _host.Query("msdb", "SELECT command FROM sysjobsteps").Rows[0][0]);
            _host.Execute("MELTEREN_DATA", "exec sp_syncsubcontractingtables");   // what the SQL Server Agent job runs every few minutes

            XElement job = _host.Call(Asmx, Ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-48").Elements(Ns + "SubcontractingJob").Single();
            Assert.Equal(new[] { "94801", "PO-4801", "S-48", "5801", "1", "Call scheduled by hauler" },
                new[] { "UpdateRef", "WorkOrderID", "BrokerAccount", "JobNumber", "Status", "StatusDescription" }.Select(n => (string)job.Element(Ns + n)));
            Assert.Empty(_host.Call(Asmx, Ns.NamespaceName, "GetSubcontractingWork", "haulerID", "HAUL-48").Elements());

            string pictureId = (string)job.Element(Ns + "CallImage");
            XElement image = _host.Call(Asmx, Ns.NamespaceName, "GetImages", "ImageIDS", new[] { new XElement(Ns + "SubcontractingImage",
                new XElement(Ns + "SubcontractingID", "job-1"), new XElement(Ns + "MelterenID", pictureId)) }).Elements(Ns + "SubcontractingImage").Single();
            Assert.Equal("JPEG-94801", Encoding.ASCII.GetString(Convert.FromBase64String((string)image.Element(Ns + "Image"))));
        }
    }
}
