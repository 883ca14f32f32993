/*
 * Drives the tablet web service through the shared host fixture. Each test seeds company rows,
 * gets a token with AndroidToken, calls a SOAP method with CallAs and checks the reply value and
 * the rows left behind. Tokens travel sealed. Open reverses the sealing with the host's AES key,
 * so an issued token can be compared with the value stored in the TOKEN table. When the service
 * refuses a call, CallAs throws an InvalidOperationException carrying the service's message.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Tests in the host collection share one running service and its databases, and they do not
    /// run in parallel.
    /// </summary>
    [Collection("host")]
    public class AndroidTests
    {
        /// <summary>
        /// Service path relative to the host; Ns is the XML namespace of its SOAP elements.
        /// </summary>
        private const string Asmx = "WSRouting/WS_Android.asmx";
        private const string Ns = "http://www.routing.example";
        private readonly HostFixture _host;

        public AndroidTests(HostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// A sealed value is two Base64 parts joined by an underscore: the ciphertext, then the IV.
        /// Aes.Create defaults to CBC with PKCS7 padding. The key is the UTF-8 bytes of the host's
        /// key string, so that string must come to 16, 24 or 32 bytes. A value without an
        /// underscore throws IndexOutOfRangeException.
        /// </summary>
        private string Open(string sealedValue)
        {
            string[] parts = sealedValue.Split('_');
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(_host.AndroidAesKey);
                aes.IV = Convert.FromBase64String(parts[1]);
                byte[] cipher = Convert.FromBase64String(parts[0]);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        [Fact]
        public void TabletLogsInWithTheSiteKeyAndUsesTheIssuedToken()
        {
            // Stores the fleet's newest app version, which is the lower bound for
            // WS_VALIDATEVERSION below.
            _host.Execute("MELTEREN_DATA", "INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('ANDROID_APK_VERSION', '7.19.0012 (05/10/2026)')");

            // WS_AUTH answers -2 to a tablet whose sealed key is not the one the host expects.
            Assert.Equal("-2", _host.CallAs(_host.Seal("some-other-tablet"), Asmx, Ns, "WS_AUTH").Value);
            string issued = _host.AndroidToken();
            // The issued token opens to the value the service stored in TOKEN.
            Assert.Equal(_host.Query("MELTEREN_DATA", "SELECT TOKEN_TOKEN FROM TOKEN").Rows[0][0], Open(issued));

            // With the token: the fleet's newest app (stored 7.19.0012) and the web services' version bound the tablet's.
            Assert.Equal("", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0014").Value);
            // A tablet older than 7.19.0012 is refused. The message shows the version without its
            // dots, so 7.19.0012 appears as 7190012.
            Assert.Contains("most recent version of RouteAssist in the fleet (7190012)", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0011").Value);
            // A tablet newer than 7.19.0017 is refused as being ahead of the web services.
            Assert.Contains("must be no greater than version 7.19.0017", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0020").Value);
            // A forged sealed token is rejected, and CallAs throws with Invalid Token in the
            // message.
            Assert.Contains("Invalid Token", Assert.Throws<InvalidOperationException>(() => _host.CallAs(_host.Seal("forged"), Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0014")).Message);
        }

        [Fact]
        public void RouteIsStartedOnlyForAWellFormedCompanyCodeAsTheTabletsOtherCallsAre()
        {
            // Route 1055 starts the day with status '1'.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO TR03 (TR03_NUMB, TR03_DATE, TR03_STAT) VALUES (1055, '2026-12-14', '1')");
            string token = _host.AndroidToken();
            // stopped 0 asks the service to start the route; only companyCode changes between
            // calls.
            Func<string, string> start = code => _host.CallAs(token, Asmx, Ns, "WS_UPDATEROUTESTATUS", "routeDate", "2026-12-14", "route", "1055", "stopped", "0",
                "reasonCode", "", "companyCode", code).Value;

            // The token is checked with the company code, as in WS_LOGCALLSTATUS and the tablet's other calls.
            Assert.Contains("Invalid Company Code", Assert.Throws<InvalidOperationException>(() => start("WT-1")).Message);
            // WT is a well-formed code, so the route starts and its TR03_STAT becomes '0'.
            Assert.Equal("true", start("WT"));
            Assert.Equal("0", _host.Query("MELTEREN_WT_COMP", "SELECT TR03_STAT FROM TR03 WHERE TR03_NUMB = 1055").Rows[0][0]);
        }

        [Fact]
        public void DowntimeOfARouteWithNoDriverIsSavedWithoutOne()
        {
            // Route 1057 has no driver set.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO RM01 (RM01_NUMB) VALUES (1057)");
            // 15 minutes of BRK downtime on truck 12.
            string saved = _host.CallAs(_host.AndroidToken(), Asmx, Ns, "WS_SAVEDOWNTIME", "routeDate", "2026-12-14", "route", "1057", "downtimeCode", "BRK", "truck", "12",
                "odometer", "1500", "startTime", "2026-12-14 10:00 AM", "endTime", "2026-12-14 10:15 AM", "companyCode", "WT").Value;

            Assert.Equal("true", saved);
            DataRow downtime = _host.Query("MELTEREN_WT_COMP", "SELECT RM07_REASON, RM07_TIME, RM07_DRIV FROM RM07 WHERE RM07_ROUT = 1057").Rows.Cast<DataRow>().Single();
            // RM07_TIME holds the minutes, 10:15 − 10:00 = 15, and RM07_DRIV stays NULL.
            Assert.Equal(new object[] { "BRK", 15, DBNull.Value }, downtime.ItemArray);
        }

        [Fact]
        public void DriverFinishesACallAndTheRouteRecordsIt()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM) VALUES (31, 'Dana', 'Reyes')");
            _host.Execute(db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('EMP', 'Empty')");
            // The site's service has quantity 2, and call 90017 on route 7 was for 2.
            _host.Execute(db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY) VALUES (1800, 1, 1, 2)");
            _host.Execute(db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_QTY, RM03_ACTV, RM03_SEQU, RM03_TIME, RM03_WONU) VALUES (90017, 1800, 1, 1, 7, 2, 'EMP', 12, '2026-12-14 08:00', 4410)");
            // The driver activity leaves a follow-up call unassigned (FL06_UNASS 1), made from the call loaded by its log id.
            _host.Execute(db, "INSERT INTO FL06 (FL06_INTERFACE, FL06_CODE, FL06_UNASS) VALUES ('AN', 'EMP', 1)");
            string token = _host.AndroidToken();

            // The driver reports 3 lifts, an odometer from 1500 to 1504, and -1 for both end
            // coordinates.
            string finished = _host.CallAs(token, Asmx, Ns, "WS_FINISHCALL", "logid", "90017", "route", "7", "truck", "12", "startOdom", "1500", "endOdom", "1504",
                "driver", "31", "routeDate", "2026-12-14", "qty", "3", "activity", "EMP", "startTime", "2026-12-14 08:05 AM", "endTime", "2026-12-14 08:20 AM",
                "companyCode", "WT", "doCM05Adjustment", "0", "binsOnSite", "3", "newServ", "1", "startLat", "40.01", "startLong", "-75.2", "endLat", "-1", "endLong", "-1",
                "stagedActivity", "").Value;

            Assert.Equal("true", finished);
            DataRow call = _host.Query(db, "SELECT RM03_QTY, RM03_UFIN, RM03_TFIN FROM RM03 WHERE RM03_LOGID = 90017").Rows[0];
            // The call's quantity becomes the reported 3, the finishing user is driver 31, and the
            // finish time is the reported end time.
            Assert.Equal(3m, Convert.ToDecimal(call["RM03_QTY"]));
            Assert.Equal("31", call["RM03_UFIN"]);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 20, 0), Convert.ToDateTime(call["RM03_TFIN"]));
            DataRow odometer = _host.Query(db, "SELECT RM03A_SODO, RM03A_EODO FROM RM03A WHERE RM03A_LOGID = 90017").Rows.Cast<DataRow>().Single();
            // One odometer row for the call; the values are compared as ints whatever the column
            // type.
            Assert.Equal(new object[] { 1500, 1504 }, odometer.ItemArray.Select(v => (object)Convert.ToInt32(v)).ToArray());
            DataRow followUp = _host.Query(db, "SELECT RM03U_ACTV, RM03U_QTY FROM RM03U WHERE RM03U_CUST = 1800").Rows.Cast<DataRow>().Single();
            // The follow-up call made by the FL06 rule keeps the same activity and the quantity
            // just finished.
            Assert.Equal(new object[] { "EMP", 3m }, followUp.ItemArray);
        }

        [Fact]
        public void DriverDownloadsTheRouteWithItsCallsBinsAndSizes()
        {
            // The route tables DB_Comp.txt lacks yet (asked in MELVEZO_REQUESTS.md) are made here.
            const string db = "MELTEREN_RT_COMP";
            // Company RT is created with the listed tables, separated by pipes.
            _host.CreateCompany("RT", "TA01|RM02B|IM09|AN06|AN01");
            // Each table is created only if it is missing; the table name is the text before the
            // first space.
            foreach (string table in new[] { "TA01 (TA01_ID int, TA01_LOGID int, TA01_ACTION varchar(1), TA01_DATE datetime, TA01_ROUTE int, TA01_TRUK int)",
                "RM02B (RM02B_LOGID int, RM02B_CUST int, RM02B_SITE int, RM02B_SERV int, RM02B_NUMB int, RM02B_CALLID int)",
                "IM09 (IM09_CUST int, IM09_SITE int, IM09_TABLET bit)", "AN06 (AN06_CSTYPE varchar(10), AN06_REDO bit)", "AN01 (AN01_KEY varchar(50), AN01_VALUE varchar(50))" })
                _host.Execute(db, "IF OBJECT_ID('" + table.Split(' ')[0] + "') IS NULL CREATE TABLE " + table);
            _host.Execute("MELTEREN_DATA", "IF OBJECT_ID('ROUTESHEETS') IS NULL CREATE TABLE ROUTESHEETS (ROUTESHEETS_ID int, ROUTESHEETS_RPTFILENAME varchar(100))");

            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY, CM04_LEED) VALUES (2100, 1, 'Harbor Bakery Dock', '12 Pier Rd', 'Easton', 0)");
            _host.Execute(db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_COMP, CM05_W_O) VALUES (2100, 1, 1, 'FL', 4, 'YD', 1, 0)");
            _host.Execute(db, "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_CPCTRATIO) VALUES ('FL', 'Front load', 1)");
            // Truck 12's capacity unit is M3, and LM06 converts M3 to YD by a factor of 1.25.
            _host.Execute(db, "INSERT INTO TR01 (TR01_NUMB, TR01_CAPUOM) VALUES (12, 'M3')");
            _host.Execute(db, "INSERT INTO LM06 (LM06_UOM1, LM06_UOM2, LM06_FACT) VALUES ('M3', 'YD', 1.25)");
            _host.Execute(db, "INSERT INTO RM01 (RM01_NUMB) VALUES (7)");
            _host.Execute(db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (91001, 2100, 1, 1, 7, '2026-12-15', 1, 1, 'EMP')");
            // Three bins are on the service; B-03 has a UDATE set, and the other two have none.
            _host.Execute(db, "INSERT INTO CI01 (CI01_UNIT, CI01_SIZE, CI01_UOM) VALUES ('B-17', 4, 'YD'), ('B-09', 4, 'YD'), ('B-03', 4, 'YD')");
            _host.Execute(db, "INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT, CI02_UDATE) VALUES (2100, 1, 1, 'B-17', NULL), (2100, 1, 1, 'B-09', NULL), (2100, 1, 1, 'B-03', '2026-11-30')");
            // TA01 action A puts call 91001 on route 7, truck 12, for the day.
            _host.Execute(db, "INSERT INTO TA01 (TA01_ID, TA01_LOGID, TA01_ACTION, TA01_DATE, TA01_ROUTE, TA01_TRUK) VALUES (1, 91001, 'A', '2026-12-15', 7, 12)");
            string token = _host.AndroidToken();

            // No log ids are excluded.
            XElement route = _host.CallAs(token, Asmx, Ns, "WS_GETCALLSONROUTE", "date", "2026-12-15", "truck", "12", "route", "7", "companyCode", "RT", "excludedLogids", new int[0]);

            XNamespace t = Ns;
            XElement call = route.Descendants(t + "Call").Single();
            Assert.Equal("91001", (string)call.Element(t + "Logid"));
            Assert.Equal("Harbor Bakery Dock", (string)call.Element(t + "SiteName"));
            // Only the bins without a UDATE are listed, in name order and joined by commas.
            Assert.Equal("B-09,B-17", (string)call.Element(t + "Containers"));
            // The 4 YD service expressed in the truck's unit is 4 / 1.25 = 3.2, compared to three
            // decimals.
            Assert.Equal(3.2, (double)call.Element(t + "ServiceSize"), 3);
        }
    }
}
