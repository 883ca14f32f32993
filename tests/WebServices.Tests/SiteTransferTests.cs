/*
 * Runs a whole site data transfer between two SQL servers. ScaleSiteFixture starts a second server
 * process, lays a scale site's databases with the installer scripts and runs the scale client's
 * merge on them. SiteTransferTests makes company SB on the host a billing site. Transfer is the
 * shared path: it sets both sites' DT01 'B' row to the same data types, asks the host for a master
 * file, deserializes it into a TxTransferFile, merges it at the scale site and, when customers are
 * included, reports back. The tests then read the scale site's tables after one or two transfers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using MelveZo;
using MelveZo.Serializer;
using TxObjects.Scaling;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// A scale site of company SB with databases of its own: a second SQL Server stand-in with the installer's
    /// tables, where the scale client merges what the billing site (the host's company SB) sends it.
    /// </summary>
    public class ScaleSiteFixture : IDisposable
    {
        /// <summary>
        /// The server process started by the constructor, which Dispose kills.
        /// </summary>
        private readonly Process _server;
        /// <summary>
        /// A new temp directory per fixture, so no data from an earlier run is reused. Dispose
        /// deletes it.
        /// </summary>
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "scale_site_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Connection target in SqlClient's "host,port" form, set once the server accepts
        /// connections.
        /// </summary>
        private readonly string _sqlServer;

        public ScaleSiteFixture()
        {
            // The repository root is WS_REPO_ROOT when that variable is set; otherwise it is four
            // directories up from the test binaries.
            string root = Environment.GetEnvironmentVariable("WS_REPO_ROOT") ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // Binding to port 0 has the OS pick a free port. The listener is stopped at once so
            // the server process can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(root, "stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.dll") + "\" --port " + port + " --data \"" + _dataDir + "\"")
                { UseShellExecute = false });
            // Polls every 200 ms until a connection succeeds. It gives up once more than 150 tries
            // have failed (about 30 seconds), or as soon as the process has exited.
            for (int i = 0; ; i++)
            {
                try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, port); break; } }
                catch (SocketException) { if (i > 150 || _server.HasExited) throw new InvalidOperationException("SQL Server stand-in did not start."); Thread.Sleep(200); }
            }
            _sqlServer = "127.0.0.1," + port;
            // The databases must exist before the installer scripts lay their tables into them.
            foreach (string db in new[] { "MELTEREN_DATA", "MELTEREN_SB_COMP", "MELTEREN_LOGGING" })
                Execute("master", "CREATE DATABASE " + db);
            // Lay is given this fixture's Execute as the way to run each script against a named
            // database.
            TestSupport.InstallerScripts.Lay(root, "SB", (database, sql) => Execute(database, sql));
            // The scale site knows SB as site type 4, while MakeBillingSite gives the host's SB
            // site type 1.
            Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DB, SY03_SITETYPE) VALUES ('SB', 'Scale house', 'MELTEREN_SB_COMP', 4)");
            // This 'B' row starts with no data types, and Transfer updates its DT01_CONFIGID
            // before each merge.
            Execute("MELTEREN_SB_COMP", "INSERT INTO DT01 (DT01_TYPE, DT01_CONFIGID) VALUES ('B', '')");
        }

        /// <summary>The scale client's merge of a master file from the billing site (online), on this site's databases.</summary>
        public bool Merge(TxTransferFile file)
        {
            // The merge takes its server, login and databases from static User fields. They are
            // set before every merge so that it runs against this site's databases.
            User.strServer = _sqlServer;
            User.strUserId = "sa";
            User.strPassWord = "stand-in";
            User.bUseSSPISecurity = false;
            User.strLoggedInCompanyCode = "SB";
            User.strDataBase_DATA = "MELTEREN_DATA";
            User.strDataBase_COMP = "MELTEREN_SB_COMP";
            Database.showErrorMessage = false;
            // A false result makes Transfer fail with this site's SB_LOG notes as the message.
            return new TxSiteDataMerge().MergeOnlineBillingData(file);
        }

        public void Execute(string database, string sql)
        {
            // Opens a new connection for each statement. There are no parameters, so callers pass
            // literal SQL.
            using (var conn = new SqlConnection("Data Source=" + _sqlServer + ";User ID=sa;Password=any;Initial Catalog=" + database))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SqlDataAdapter.Fill opens and closes the connection itself, so there is no Open call
        /// here.
        /// </summary>
        public DataTable Query(string database, string sql)
        {
            var dt = new DataTable();
            using (var conn = new SqlConnection("Data Source=" + _sqlServer + ";User ID=sa;Password=any;Initial Catalog=" + database))
                new SqlDataAdapter(sql, conn).Fill(dt);
            return dt;
        }

        public void Dispose()
        {
            // Each step swallows the exception it meets when the process has already gone or the
            // directory cannot be removed, so disposal never throws these.
            try { if (!_server.HasExited) _server.Kill(); _server.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(_dataDir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Site data transfer as the scale client runs it online: the billing site (company SB on the host, site type 1)
    /// builds the master file of its data types (CreateMasterFile), the scale site merges it into its own databases
    /// and reports the merge back (UpdateControlTable).
    /// </summary>
    [Collection("host")]
    public class SiteTransferTests : IClassFixture<ScaleSiteFixture>
    {
        private const string Asmx = "WSScaling_DownloadMaster/WSScaling_DownloadMaster.asmx";
        private const string Ns = "http://www.melteren.com/";
        private const string Billing = "MELTEREN_SB_COMP";
        /// <summary>
        /// Static, so the billing company is made once per process. xUnit creates a new test-class
        /// instance for every test.
        /// </summary>
        private static readonly object _companyLock = new object();
        private static bool _companyMade;
        private readonly HostFixture _host;
        private readonly ScaleSiteFixture _scale;

        public SiteTransferTests(HostFixture host, ScaleSiteFixture scale)
        {
            _host = host;
            _scale = scale;
            lock (_companyLock)
            {
                if (_companyMade)
                    return;
                MakeBillingSite("SB");
                // Facility F1 is the one that CreateMasterFile and UpdateControlTable name in
                // Transfer.
                _host.Execute(Billing, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('F1', 'North scale house', 1, '2')");
                _companyMade = true;
            }
        }

        /// <summary>A company made by the installer (with its procedures) that is the billing site of its scale sites.</summary>
        private void MakeBillingSite(string code)
        {
            _host.CreateCompany(code);
            // The company's stored-procedure script is split into batches by
            // InstallerScripts.Batches, and each batch is run on that company's database.
            foreach (string batch in TestSupport.InstallerScripts.Batches(File.ReadAllText(Path.Combine(_host.Root, "013_MelveZo/src/DBCreation/DB_Comp_SP.txt"))))
                _host.Execute("MELTEREN_" + code + "_COMP", batch);
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_SITETYPE = 1 WHERE SY03_CODE = @p0", code);
        }

        /// <summary>Both sites set to send and take the data types; one transfer from billing to scale site.</summary>
        private void Transfer(string dataTypes)
        {
            // Delete then insert leaves exactly one 'B' row on the host, whatever earlier tests
            // wrote.
            _host.Execute(Billing, "DELETE FROM DT01 WHERE DT01_TYPE = 'B'");
            _host.Execute(Billing, "INSERT INTO DT01 (DT01_TYPE, DT01_CONFIGID) VALUES ('B', @p0)", dataTypes);
            // The scale site's row was inserted once by the fixture, so it is updated here
            // instead.
            _scale.Execute("MELTEREN_SB_COMP", "UPDATE DT01 SET DT01_CONFIGID = '" + dataTypes + "' WHERE DT01_TYPE = 'B'");

            // CompList carries the company code already wrapped in single quotes.
            XElement result = _host.Call(Asmx, Ns, "CreateMasterFile", "CompCode", "SB", "facilities", "F1", "CompList", "'SB'");
            // The result element is CreateMasterFileResult in the service namespace. The
            // serializer is given that root so the element reads as a TxTransferFile.
            var file = (TxTransferFile)new XmlSerializer(typeof(TxTransferFile), new XmlRootAttribute("CreateMasterFileResult") { Namespace = Ns })
                .Deserialize(result.CreateReader());
            Assert.True(_scale.Merge(file), string.Join("\n", _scale.Query("MELTEREN_LOGGING", "SELECT LOG_NOTES FROM SB_LOG").Rows.Cast<DataRow>().Select(r => r[0])));
            // The merge reported back to the customer change table (which only a site that sends its customers has).
            if (dataTypes.Contains("1"))
                Assert.Equal("true", _host.Call(Asmx, Ns, "UpdateControlTable", "CompCode", "SB", "FacilityList", "F1", "CurrentUser", "sa", "Success", "true").Value);
        }

        /// <summary>
        /// Each row becomes its values joined by "|"; for example, 9101, 0, 250.00 gives
        /// "9101|0|250.00". A whole table can then be compared as one string array.
        /// </summary>
        private string[] Rows(string database, string sql)
        {
            return _scale.Query(database, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        [Fact]
        public void CustomersAddedChangedAndRemovedAtTheBillingSiteReachTheScaleSite()
        {
            _host.Execute(Billing, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9101, 'Acme Disposal'), (9102, 'Birch Bakery'), (9103, 'Cedar Cafe')");
            _host.Execute(Billing, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (9101, 1, 'Acme Yard'), (9102, 1, 'Birch Back Door')");
            // The 250 amount for customer 9101 is expected at the scale site as site 0's ACCTOTALS
            // credit.
            _host.Execute(Billing, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_AMOUNT) VALUES (9101, 0, '0000091001', 250)");
            _host.Execute(Billing, "INSERT INTO CC02 (CC02_CUST, CC02_SITE, CC02_TYPE, CC02_NUMBER) VALUES (9101, 0, 'V', 'card-9101')");
            Transfer("1");
            // Only 9101 has a card row, so only 9101 is expected.
            Assert.Equal(new[] { "9101|card-9101" }, Rows("MELTEREN_SB_COMP", "SELECT CC02_CUST, CC02_NUMBER FROM CC02 WHERE CC02_CUST > 9100"));
            Assert.Equal(new[] { "9101|Acme Disposal", "9102|Birch Bakery", "9103|Cedar Cafe" }, Rows("MELTEREN_SB_COMP", "SELECT CM03_CUST, CM03_NAME FROM CM03 WHERE CM03_CUST > 9100 ORDER BY CM03_CUST"));
            Assert.Equal(new[] { "9101|0|250.00" }, Rows("MELTEREN_SB_COMP", "SELECT ACCTOTALS_CUST, ACCTOTALS_SITE, ACCTOTALS_CREDIT FROM ACCTOTALS WHERE ACCTOTALS_CUST > 9100"));

            // The customer screen's saves: a name changed, a customer removed, one added; a site renamed, one removed, one added.
            _host.Execute(Billing, "UPDATE CM03 SET CM03_NAME = 'Birch Bakery & Deli' WHERE CM03_CUST = 9102");
            _host.Execute(Billing, "DELETE FROM CM03 WHERE CM03_CUST = 9103");
            _host.Execute(Billing, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9104, 'Dune Motel')");
            _host.Execute(Billing, "UPDATE CM04 SET CM04_NAME = 'Acme Main Yard' WHERE CM04_CUST = 9101");
            _host.Execute(Billing, "DELETE FROM CM04 WHERE CM04_CUST = 9102");
            _host.Execute(Billing, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (9104, 1, 'Dune Motel Lot')");
            Transfer("1");
            // After the second transfer: 9102 is renamed, 9103 is gone, 9104 is added and 9101 is
            // unchanged.
            Assert.Equal(new[] { "9101|Acme Disposal", "9102|Birch Bakery & Deli", "9104|Dune Motel" }, Rows("MELTEREN_SB_COMP", "SELECT CM03_CUST, CM03_NAME FROM CM03 WHERE CM03_CUST > 9100 ORDER BY CM03_CUST"));
            // 9102 lost its only site, so it has no CM04 row left.
            Assert.Equal(new[] { "9101|1|Acme Main Yard", "9104|1|Dune Motel Lot" }, Rows("MELTEREN_SB_COMP", "SELECT CM04_CUST, CM04_SITE, CM04_NAME FROM CM04 WHERE CM04_CUST > 9100 ORDER BY CM04_CUST"));
            // merged at the site's facility, the changes are done with
            Assert.Equal(0, _host.Query(Billing, "SELECT * FROM CM03TR").Rows.Count);
        }

        [Fact]
        public void MaterialsContainersAndFacilitiesOfTheBillingSiteReplaceTheScaleSites()
        {
            _host.Execute(Billing, "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('CONC', 'Concrete'), ('ASPH', 'Asphalt')");
            _host.Execute(Billing, "INSERT INTO CD04 (CD04_CODE, CD04_DESC) VALUES ('R30', '30 yard roll-off')");
            _host.Execute(Billing, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('F2', 'South transfer station', 1, '2')");
            // The scale site starts with rows that differ: CONC with another description, and
            // TIRE, R10 and an inactive F9 that the billing site lacks.
            _scale.Execute("MELTEREN_SB_COMP", "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('CONC', 'Concrete, clean'), ('TIRE', 'Tires')");
            _scale.Execute("MELTEREN_SB_COMP", "INSERT INTO CD04 (CD04_CODE, CD04_DESC) VALUES ('R30', '30 yd'), ('R10', '10 yd')");
            _scale.Execute("MELTEREN_SB_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('F2', 'South', 1, '2'), ('F9', 'Closed pit', 0, '2')");
            // Data types 2 and 3 cover these tables. Afterwards the scale site must hold exactly
            // the billing rows, with its own extra rows gone.
            Transfer("2,3");
            Assert.Equal(new[] { "ASPH|Asphalt", "CONC|Concrete" }, Rows("MELTEREN_SB_COMP", "SELECT LM04_CODE, LM04_DESC FROM LM04 ORDER BY LM04_CODE"));
            // LIKE 'R%' limits the check to container codes; R10 must no longer be there.
            Assert.Equal(new[] { "R30|30 yard roll-off" }, Rows("MELTEREN_SB_COMP", "SELECT CD04_CODE, CD04_DESC FROM CD04 WHERE CD04_CODE LIKE 'R%'"));
            // F1 comes from the constructor and F2 carries the billing site's name.
            Assert.Equal(new[] { "F1|North scale house", "F2|South transfer station" }, Rows("MELTEREN_SB_COMP", "SELECT LM01_DSTE, LM01_NAME FROM LM01 ORDER BY LM01_DSTE"));
        }

        [Fact]
        public void UsersAndTheirSecurityProfilesOfTheBillingSiteReachTheScaleSite()
        {
            _host.Execute("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_NAME) VALUES ('SCALE1', 'Pat Weigh')");
            // IDENTITY_INSERT lets the test choose PROFILE_ID 501, so the later checks can name
            // it.
            _host.Execute("MELTEREN_DATA", "SET IDENTITY_INSERT [PROFILE] ON INSERT INTO [PROFILE] (PROFILE_ID, PROFILE_NAME) VALUES (501, 'Scale clerks')");
            _host.Execute("MELTEREN_DATA", "INSERT INTO USERCOMP (USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE) VALUES ('SCALE1', 'SB', 501)");
            _host.Execute("MELTEREN_DATA", "INSERT INTO PGMACC (PGMACC_PROFILE, PGMACC_MENUID, PGMACC_LEVEL) VALUES (501, 3001, 1)");
            // The scale site holds SCALE1 under another name, plus a user GONE1 with profile 502
            // and access rows the billing site lacks.
            _scale.Execute("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_NAME) VALUES ('SCALE1', 'P. Weigh'), ('GONE1', 'Left in May')");
            _scale.Execute("MELTEREN_DATA", "SET IDENTITY_INSERT [PROFILE] ON INSERT INTO [PROFILE] (PROFILE_ID, PROFILE_NAME) VALUES (502, 'Old profile')");
            _scale.Execute("MELTEREN_DATA", "INSERT INTO USERCOMP (USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE) VALUES ('GONE1', 'SB', 502)");
            _scale.Execute("MELTEREN_DATA", "INSERT INTO PGMACC (PGMACC_PROFILE, PGMACC_MENUID, PGMACC_LEVEL) VALUES (502, 3002, 1)");
            // Data type 4 carries users, their company links, profiles and program access.
            Transfer("4");
            Assert.Equal(new[] { "SCALE1|Pat Weigh" }, Rows("MELTEREN_DATA", "SELECT USER_CODE, USER_NAME FROM [USER] WHERE USER_CODE IN ('SCALE1', 'GONE1')"));
            Assert.Equal(new[] { "501|Scale clerks" }, Rows("MELTEREN_DATA", "SELECT PROFILE_ID, PROFILE_NAME FROM [PROFILE] WHERE PROFILE_ID > 500"));
            // No filter is used: SCALE1's link must be the only USERCOMP row left at the scale
            // site.
            Assert.Equal(new[] { "SCALE1|SB|501" }, Rows("MELTEREN_DATA", "SELECT USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE FROM USERCOMP"));
            Assert.Equal(new[] { "501|3001" }, Rows("MELTEREN_DATA", "SELECT PGMACC_PROFILE, PGMACC_MENUID FROM PGMACC WHERE PGMACC_PROFILE > 500"));
        }

        [Fact]
        public void ScaleDownloadOfTheCustomersTableHoldsTheBillingSitesCustomers()
        {
            // W10: a scale site downloads the table of data type 1 (customers) from its billing site.
            lock (_companyLock)
                MakeBillingSite("SW");
            // This test configures SW on the host only and reads the table through GetDataTable,
            // with no merge.
            _host.Execute("MELTEREN_SW_COMP", "INSERT INTO DT01 (DT01_TYPE, DT01_CONFIGID) VALUES ('B', '1')");
            _host.Execute("MELTEREN_SW_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9201, 'Elm Street Grocers'), (9202, 'Fir Lumber')");

            DataTable customers = HostFixture.Table(_host.Call(Asmx, Ns, "GetDataTable", "CompCode", "SW", "tableName", "CM03"));
            // Every row also carries a dbAction column. The rows are sorted first, so the order
            // the service returns them in does not matter.
            Assert.Equal(new[] { "9201|Elm Street Grocers|I", "9202|Fir Lumber|I" },
                customers.Rows.Cast<DataRow>().Select(r => r["CM03_CUST"] + "|" + r["CM03_NAME"] + "|" + r["dbAction"]).OrderBy(r => r).ToArray());
        }
    }
}
