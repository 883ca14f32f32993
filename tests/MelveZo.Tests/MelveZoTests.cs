/*
 * Integration tests against the SQL Server that SqlServerFixture starts. They run DBInstaller the
 * way installutil would, then check the created databases, the Database helper's statements and
 * queries, TxLog's entries, and the licence calls of a fresh install. Tests that need the
 * installed databases call EnsureInstalled first. Because a static lock and flag guard it, the
 * install runs once per test process, whichever class calls it. Several tests set the static User
 * fields before calling program code, so values one test leaves there remain for the next.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using MelveZo.DBCreation;
using MelveZo.TxLogging;
using Xunit;

namespace MelveZo.Tests
{
    [Collection("sql")]
    public class MelveZoTests
    {
        private const string SqlUser = "sa";
        private const string SqlPassword = "stand-in";
        /// <summary>
        /// These are static so the once-only install holds across the instances xUnit creates per
        /// test, and across the other classes that build a MelveZoTests to reach EnsureInstalled.
        /// </summary>
        private static readonly object _installLock = new object();
        private static bool _installed;
        private readonly SqlServerFixture _sql;

        public MelveZoTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Runs the database installer once, as installutil would, with no date key given.
        /// </summary>
        internal void EnsureInstalled()
        {
            lock (_installLock)
            {
                if (_installed)
                    return;
                DBInstaller installer = new DBInstaller();
                // The arguments take the key=value form of installutil's command line. A null log
                // file path means no install log file is written.
                installer.Context = new InstallContext(null, new[] { "dbserver=" + _sql.Server, "dbuser=" + SqlUser, "dbpassword=" + SqlPassword });
                // The empty Hashtable is the saved-state dictionary that Install fills; it is not
                // kept because nothing here rolls back or uninstalls.
                installer.Install(new Hashtable());
                // The flag is set only after Install returns, so a failed install is retried by
                // the next caller instead of being marked done.
                _installed = true;
            }
        }

        [Fact]
        public void DBInstaller_creates_the_data_company_and_logging_databases()
        {
            EnsureInstalled();

            Database data = new Database(_sql.Server, SqlUser, SqlPassword, "MELTEREN_DATA");
            Assert.Equal("MELTEREN_TX_COMP", data.ExecuteScalar("SELECT SY03_DB FROM SY03 WHERE SY03_CODE = 'TX'"));
            Assert.Equal(0, data.GetRecordCount("TRUXSYS WHERE TRUXSYS_KEY = 'DATEKEY'"));   // no date key given
            // GetRecordCount takes a table name followed by an optional WHERE clause. [USER] is
            // bracketed because USER is a reserved word in SQL Server.
            Assert.Equal(1, data.GetRecordCount("[USER] WHERE USER_WEBSERVUSER = 1"));
            Assert.Equal(0, new Database(_sql.Server, SqlUser, SqlPassword, "MELTEREN_TX_COMP").GetRecordCount("SY00"));
            Assert.Equal(0, new Database(_sql.Server, SqlUser, SqlPassword, "MELTEREN_LOGGING").GetRecordCount("SYSFIELDS"));
        }

        [Fact]
        public void Database_runs_statements_and_queries()
        {
            Database master = new Database(_sql.Server, SqlUser, SqlPassword, "master");
            // This builds its own database from master instead of using the installer's, so the
            // test does not depend on EnsureInstalled. The fixture's fresh data folder lets CREATE
            // DATABASE succeed on each run.
            master.ExcuteSqlNonQuery("CREATE DATABASE MZ_DBTEST");
            Database db = new Database(_sql.Server, SqlUser, SqlPassword, "MZ_DBTEST");
            db.ExcuteSqlNonQuery("CREATE TABLE SY00 (SY00_TYPE varchar(20) NOT NULL PRIMARY KEY, SY00_DESC varchar(50) NULL, SY00_LAST int NULL)");
            // The ? placeholders take the three values as parameters, so the apostrophe in the
            // description needs no quoting. The expected 1 is the affected-row count.
            Assert.Equal(1, db.ExecuteSqlNonQuery("INSERT INTO SY00 (SY00_TYPE, SY00_DESC, SY00_LAST) VALUES (?, ?, ?)", "WO", "It's a work order", 41));
            // InsertRecord takes a column list and a literal values list, so a string value
            // carries its own quotes.
            db.InsertRecord("SY00", "SY00_TYPE, SY00_LAST", "'INV', 7");
            // This raises WO's SY00_LAST from 41 to 42.
            db.UpdateRecord("SY00", "SY00_LAST = SY00_LAST + 1", "SY00_TYPE = 'WO'");

            DataView dv = db.GetDataView("SELECT SY00_TYPE, SY00_DESC, SY00_LAST FROM SY00 ORDER BY SY00_TYPE", "SY00");
            Assert.Equal(2, dv.Count);
            // Ordered by type, INV comes first and WO second, so dv[1] is the WO row.
            Assert.Equal("It's a work order", dv[1]["SY00_DESC"]);
            Assert.Equal(42, Convert.ToInt32(dv[1]["SY00_LAST"]));
            // Only WO (42) is above 10; INV holds 7.
            Assert.Equal(1, db.GetRecordCount("SY00 WHERE SY00_LAST > 10"));

            // A refused statement reaches the caller; off the UI thread no dialog waits for a user.
            Assert.ThrowsAny<SqlException>(() => db.ExecuteScalar("SELECT NO_SUCH_COLUMN FROM SY00"));
        }

        [Fact]
        public void TxLog_writes_an_entry_with_unknown_site_and_service_as_null()
        {
            EnsureInstalled();
            User.strServer = _sql.Server;
            User.strUserId = SqlUser;
            User.strPassWord = SqlPassword;
            User.strLoggedInCompanyCode = "TX";
            User.sTerminalID = "T1";

            // Site and service are passed as -1, and the test expects them stored as NULL. The 116
            // is expected back unchanged in LOG_FNUM.
            TxLog.WriteEventLog(TxLog.LogTypes.CUST, "Suspended", 1001, -1, -1, 116, "R1", "", "2026-12-01");

            DataView dv = new Database(_sql.Server, SqlUser, SqlPassword, "MELTEREN_LOGGING")
                .GetDataView("SELECT LOG_TYPE, LOG_CUST, LOG_SITE, LOG_SERV, LOG_FNUM, LOG_USER, LOG_AVAL FROM TX_LOG WHERE LOG_CUST = 1001", "LOG");
            Assert.Equal(1, dv.Count);
            // LogTypes.CUST is expected to be stored as the number 12.
            Assert.Equal(12, Convert.ToInt32(dv[0]["LOG_TYPE"]));
            Assert.Equal(DBNull.Value, dv[0]["LOG_SITE"]);
            Assert.Equal(DBNull.Value, dv[0]["LOG_SERV"]);
            Assert.Equal(116, Convert.ToInt32(dv[0]["LOG_FNUM"]));
            Assert.Equal(SqlUser, dv[0]["LOG_USER"]);
        }
    }

    [Collection("sql")]
    public class LicenceRequestTests
    {
        private readonly SqlServerFixture _sql;

        public LicenceRequestTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        [Fact]
        public void Licence_requests_of_a_fresh_install_reach_the_licence_server_and_are_refused()
        {
            new MelveZoTests(_sql).EnsureInstalled();
            User.strServer = _sql.Server;
            User.strUserId = "sa";
            User.strPassWord = "stand-in";
            User.strDataBase_DATA = "MELTEREN_DATA";
            User.strDataBase_COMP = "MELTEREN_TX_COMP";
            User.strLoggedInCompanyCode = "TX";
            Database data = new Database(_sql.Server, "sa", "stand-in", "MELTEREN_DATA");
            // The site's id, as the licence service issues it with the program.
            data.ExcuteSqlNonQuery("INSERT INTO TRUXSYS VALUES ('ITRUXID', '" + TxObjects.Cryptography.Cryptography.Encode("4711") + "')");

            // This is a local licence server on port 38083. The nested usings dispose the
            // TxLicense client before the server stops.
            using (var server = new LicenseServerStandIn.LicenseServer(38083))
            {
                server.Start();
                using (var licence = new TxObjects.TxLicense())
                {
                    // Both requests reach the server and come back as service faults, which the
                    // client raises as FaultException.
                    Assert.Throws<FaultException>(() => licence.UpdateLicense());
                    Assert.Throws<FaultException>(() => licence.RequestNewDatekey(1, "Renewal"));
                }
            }
            // A refused request leaves TRUXSYS with no DATEKEY row, just as after the install.
            Assert.Equal(0, data.GetRecordCount("TRUXSYS WHERE TRUXSYS_KEY = 'DATEKEY'"));
        }
    }

    public class LicenceTests
    {
        [Fact]
        public void CheckExpirationDate_refuses_today_when_no_date_key_was_loaded()
        {
            // Nothing stored and loaded: the expiration date stays at its start value.
            Assert.False(CommonUtility.CheckExpirationDate(DateTime.Today));
            // The second form passes false explicitly, and both forms are expected to refuse.
            Assert.False(CommonUtility.CheckExpirationDate(DateTime.Today, false));
        }
    }
}
