/*
 * Tests the scale download web service on the shared host. One test checks that TestConnection
 * answers "true" only to calls carrying the site key, and that the stored service URL is built
 * from the host's base URL. The other test seeds company WT and checks which tables GetDataTable
 * returns rows for.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class ScaleTests
    {
        private const string Asmx = "WSScaling_DownloadMaster/WSScaling_DownloadMaster.asmx";
        private const string Ns = "http://www.melteren.com/";
        private readonly HostFixture _host;

        public ScaleTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void ScaleClientIsLetInByTheSiteKeyOnly()
        {
            Assert.Equal("true", _host.Call(Asmx, Ns, "TestConnection").Value);
            Assert.Equal("false", _host.CallAs("not-the-key", Asmx, Ns, "TestConnection").Value);
            // The last path segment of the base URL is swapped for "/ws"; for example, "a/b" is
            // expected as "a/ws".
            Assert.Equal(_host.BaseUrl.Substring(0, _host.BaseUrl.LastIndexOf('/')) + "/ws",
                _host.Query("MELTEREN_DATA", "SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY = 'WS_URL'").Rows[0][0]);
        }

        [Fact]
        public void ScaleSiteDownloadsTheMaterialsOfItsDataTypes()
        {
            const string db = "MELTEREN_WT_COMP";
            // The site's DT01 row of type 'S' lists the data-type groups it takes. Here only "2"
            // is listed, so LM04 comes back with rows and USER does not.
            _host.Execute(db, "INSERT INTO DT01 (DT01_TYPE, DT01_CONFIGID) VALUES ('S', '2')");
            _host.Execute(db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('CONC', 'Concrete')");
            _host.Execute(db, "INSERT INTO CD04 (CD04_CODE, CD04_DESC) VALUES ('R1', 'Roll-off')");

            DataTable materials = HostFixture.Table(_host.Call(Asmx, Ns, "GetDataTable", "CompCode", "WT", "tableName", "LM04"));
            Assert.Contains(materials.Rows.Cast<DataRow>(), r => (string)r["LM04_CODE"] == "CONC" && (string)r["LM04_DESC"] == "Concrete");
            DataTable users = HostFixture.Table(_host.Call(Asmx, Ns, "GetDataTable", "CompCode", "WT", "tableName", "USER"));
            Assert.Equal(0, users.Rows.Count);   // group 4 (users and security) is not configured for the site
        }
    }
}
