using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class AndroidTests
    {
        private const string Asmx = "WSRouting/WS_Android.asmx";
        private const string Ns = "http://www.routing.example";
        private readonly HostFixture _host;

        public AndroidTests(HostFixture host)
        {
            _host = host;
        }

        /// <summary>The tablet's form of a secret: AES under the site key, "cipher_iv" in Base 64.</summary>
        private string Seal(string value)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(_host.AndroidAesKey);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(value);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(cipher) + "_" + Convert.ToBase64String(aes.IV);
            }
        }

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
            _host.Execute("MELTEREN_DATA", "INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('ANDROID_APK_VERSION', '7.19.0012 (05/10/2026)')");

            Assert.Equal("-2", _host.CallAs(Seal("some-other-tablet"), Asmx, Ns, "WS_AUTH").Value);
            string issued = _host.CallAs(Seal(_host.AndroidMobileKey), Asmx, Ns, "WS_AUTH").Value;
            Assert.Equal(_host.Query("MELTEREN_DATA", "SELECT TOKEN_TOKEN FROM TOKEN").Rows[0][0], Open(issued));

            // With the token: the fleet's newest app (stored 7.19.0012) and the web services' version bound the tablet's.
            Assert.Equal("", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0014").Value);
            Assert.Contains("most recent version of RouteAssist in the fleet (7190012)", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0011").Value);
            Assert.Contains("must be no greater than version 7.19.0017", _host.CallAs(issued, Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0020").Value);
            Assert.Contains("Invalid Token", Assert.Throws<InvalidOperationException>(() => _host.CallAs(Seal("forged"), Asmx, Ns, "WS_VALIDATEVERSION", "version", "7.19.0014")).Message);
        }

        [Fact]
        public void DriverFinishesACallAndTheRouteRecordsIt()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM) VALUES (31, 'Dana', 'Reyes')");
            _host.Execute(db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('EMP', 'Empty')");
            _host.Execute(db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY) VALUES (1800, 1, 1, 2)");
            _host.Execute(db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_QTY, RM03_ACTV, RM03_SEQU) VALUES (90017, 1800, 1, 1, 7, 2, 'EMP', 12)");
            string token = _host.CallAs(Seal(_host.AndroidMobileKey), Asmx, Ns, "WS_AUTH").Value;

            string finished = _host.CallAs(token, Asmx, Ns, "WS_FINISHCALL", "logid", "90017", "route", "7", "truck", "12", "startOdom", "1500", "endOdom", "1504",
                "driver", "31", "routeDate", "2026-12-14", "qty", "3", "activity", "EMP", "startTime", "2026-12-14 08:05 AM", "endTime", "2026-12-14 08:20 AM",
                "companyCode", "WT", "doCM05Adjustment", "0", "binsOnSite", "3", "newServ", "1", "startLat", "40.01", "startLong", "-75.2", "endLat", "-1", "endLong", "-1",
                "stagedActivity", "").Value;

            Assert.Equal("true", finished);
            DataRow call = _host.Query(db, "SELECT RM03_QTY, RM03_UFIN, RM03_TFIN FROM RM03 WHERE RM03_LOGID = 90017").Rows[0];
            Assert.Equal(3m, Convert.ToDecimal(call["RM03_QTY"]));
            Assert.Equal("31", call["RM03_UFIN"]);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 20, 0), Convert.ToDateTime(call["RM03_TFIN"]));
            DataRow odometer = _host.Query(db, "SELECT RM03A_SODO, RM03A_EODO FROM RM03A WHERE RM03A_LOGID = 90017").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 1500, 1504 }, odometer.ItemArray.Select(v => (object)Convert.ToInt32(v)).ToArray());
        }
    }
}
