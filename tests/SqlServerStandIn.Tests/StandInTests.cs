/*
 * Runs SqlServerStandIn as a child process and checks, through the ordinary SqlClient classes,
 * that it answers the way SQL Server does: typed parameter round trips, transactions, error
 * numbers, T-SQL functions and expressions, control flow, and cross-database names. One
 * ServerFixture is built for the StandInTests class, so every test in it shares one server and its
 * STANDIN_TEST and STANDIN_LOG databases. Each test therefore creates its own, differently named
 * table instead of cleaning up. Exec runs one-off statements on a throwaway connection, while a
 * test calls Open when it needs a session that outlives one command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SqlServerStandIn.Tests
{
    /// <summary>Starts the stand-in on a free port with an empty data folder; stops it afterwards.</summary>
    public class ServerFixture : IDisposable
    {
        readonly Process _server;
        /// <summary>
        /// A new folder under the temp path for each fixture, so the server starts with no
        /// databases and separate runs never see each other's files; Dispose deletes it.
        /// </summary>
        readonly string _data = Path.Combine(Path.GetTempPath(), "sqlstandin_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Connection string to master. Open swaps its only occurrence of master, the Initial
        /// Catalog value, for another database name. Pooling is off, so each SqlConnection is its
        /// own session and closing it ends that session.
        /// </summary>
        public readonly string Master;

        public ServerFixture()
        {
            string dll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.dll"));
            // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
            // the server process can bind that port itself.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + _data + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Master = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=pw;Initial Catalog=master;Pooling=false";
            // Polls until the server accepts a TCP connection. The exception filter lets the
            // SocketException escape and fail the constructor after 100 retries of 100 ms (about
            // 10 s), or at once if the process has already exited.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) when (i < 100 && !_server.HasExited) { Thread.Sleep(100); }
            }
            // The two databases the tests rely on: STANDIN_TEST is Open's default, and STANDIN_LOG
            // is reached by a database switch and by three-part names.
            Exec("CREATE DATABASE STANDIN_TEST");
            Exec("CREATE DATABASE STANDIN_LOG");
        }

        public SqlConnection Open(string db = "STANDIN_TEST")
        {
            var c = new SqlConnection(Master.Replace("master", db));
            c.Open();
            return c;
        }

        public int Exec(string sql, string db = "master")
        {
            // Runs sql on its own connection to db, by default master, which is where CREATE
            // DATABASE must go, and returns ExecuteNonQuery's affected-row count.
            using (SqlConnection c = Open(db)) return new SqlCommand(sql, c).ExecuteNonQuery();
        }

        public void Dispose()
        {
            // The process is killed and waited for, up to 5 s, before its data folder is removed,
            // because the folder holds the files that process writes.
            _server.Kill();
            _server.WaitForExit(5000);
            Directory.Delete(_data, true);
        }
    }

    /// <summary>
    /// Tables made by one test stay in the shared STANDIN_TEST for the rest of the class, so each
    /// test uses table names that no other test uses.
    /// </summary>
    public class StandInTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture _f;
        public StandInTests(ServerFixture f) { _f = f; }

        [Fact]
        public void ParameterizedInsertAndSelectRoundTripWithDeclaredTypes()
        {
            _f.Exec("CREATE TABLE CM01 (CM01_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, CM01_NAME varchar(40), CM01_BAL money, CM01_RATE decimal(10,2), CM01_OPEN datetime, CM01_ACTIVE bit, CM01_KEY uniqueidentifier)", "STANDIN_TEST");
            var key = Guid.NewGuid();
            using (SqlConnection c = _f.Open())
            {
                var ins = new SqlCommand("INSERT INTO CM01 (CM01_NAME, CM01_BAL, CM01_RATE, CM01_OPEN, CM01_ACTIVE, CM01_KEY) VALUES (@n, @b, @r, @o, @a, @k)", c);
                ins.Parameters.AddWithValue("@n", "O'Hara");
                ins.Parameters.AddWithValue("@b", 1234.5m);
                ins.Parameters.AddWithValue("@r", 7.25m);
                ins.Parameters.AddWithValue("@o", new DateTime(2024, 2, 29, 13, 45, 10));
                ins.Parameters.AddWithValue("@a", true);
                ins.Parameters.AddWithValue("@k", key);
                Assert.Equal(1, ins.ExecuteNonQuery());
                // The name is looked up in a different letter case and through a dbo-qualified
                // table name, so the match depends on varchar comparison ignoring case and on dbo
                // resolving to the same table.
                var sel = new SqlCommand("SELECT * FROM dbo.CM01 WHERE CM01_NAME = @n", c);
                sel.Parameters.AddWithValue("@n", "o'hara");
                var dt = new DataTable();
                new SqlDataAdapter(sel).Fill(dt);
                DataRow r = dt.Rows[0];
                // CM01_ID is IDENTITY(1,1) on a table created just above, so the first insert must
                // get 1.
                Assert.Equal(1, (int)r["CM01_ID"]);
                Assert.Equal("O'Hara", (string)r["CM01_NAME"]);
                // Decimal equality ignores scale, so the money value is compared as a number. The
                // rate is compared as invariant text so that its scale is checked too:
                // decimal(10,2) must come back as 7.25, and a wrong scale would print as, say,
                // 7.2500.
                Assert.Equal(1234.5m, (decimal)r["CM01_BAL"]);
                Assert.Equal("7.25", ((decimal)r["CM01_RATE"]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), (DateTime)r["CM01_OPEN"]);
                Assert.True((bool)r["CM01_ACTIVE"]);
                Assert.Equal(key, (Guid)r["CM01_KEY"]);
            }
        }

        [Fact]
        public void TransactionRollsBack()
        {
            _f.Exec("CREATE TABLE TX01 (TX01_ID int NOT NULL, TX01_TEXT varchar(10))", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
            {
                new SqlCommand("INSERT INTO TX01 VALUES (1, 'kept')", c).ExecuteNonQuery();
                // Commands run while this transaction is pending must be given tx explicitly.
                // After Rollback, the adapter's plain command is allowed again.
                SqlTransaction tx = c.BeginTransaction();
                Assert.Equal(1, new SqlCommand("UPDATE TX01 SET TX01_TEXT = 'changed'", c, tx).ExecuteNonQuery());
                new SqlCommand("INSERT INTO TX01 VALUES (2, 'gone')", c, tx).ExecuteNonQuery();
                tx.Rollback();
                var dt = new DataTable();
                new SqlDataAdapter("SELECT TX01_TEXT FROM TX01", c).Fill(dt);
                // Only row 1 survives, because it was inserted before BeginTransaction, and its
                // text is back to kept: the rollback undoes both the update and the second insert.
                Assert.Single(dt.Rows);
                Assert.Equal("kept", dt.Rows[0][0]);
            }
        }

        [Fact]
        public void TSqlErrorComesBackAsSqlException()
        {
            using (SqlConnection c = _f.Open())
            {
                SqlException e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NO_SUCH_TABLE", c).ExecuteReader());
                // 208 is SQL Server's error number for an invalid object name. The SELECT 1 that
                // follows checks that the connection is still usable after the error.
                Assert.Equal(208, e.Number);
                Assert.Equal(1, new SqlCommand("SELECT 1", c).ExecuteScalar());
            }
        }

        [Fact]
        public void TopIsNullDateAddAndStringPlusAnswerAsSqlServer()
        {
            _f.Exec("CREATE TABLE DM01 (DM01_ID int NOT NULL, DM01_FIRST varchar(20), DM01_LAST varchar(20) NULL, DM01_DUE datetime)", "STANDIN_TEST");
            // One batch of three INSERT statements with no separators between them.
            _f.Exec("INSERT INTO DM01 VALUES (1, 'Ann', 'Lee', '2024-01-31 08:00:00.000') INSERT INTO DM01 VALUES (2, 'Bo', NULL, '2024-03-01 00:00:00.000') INSERT INTO DM01 VALUES (3, 'Cy', 'Ng', '2024-05-01 00:00:00.000')", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
            {
                var dt = new DataTable();
                // TOP 2 with ORDER BY keeps IDs 1 and 2. Bo's NULL last name becomes ? through
                // ISNULL, since + with NULL would give NULL. One month added to the last day of a
                // 31-day month clamps to the last day of a leap February. DATEDIFF counts day
                // boundaries crossed, so the 08:00 start time does not cut the 31 days to 30.
                // DM01_ID + 10 stays an int, 11 for row 1.
                new SqlDataAdapter("SELECT TOP 2 DM01_ID, DM01_FIRST + ' ' + ISNULL(DM01_LAST, '?') AS NAME, DATEADD(month, 1, DM01_DUE) AS NEXT_DUE, "
                    + "DATEDIFF(day, DM01_DUE, '2024-03-02') AS DAYS, DM01_ID + 10 AS ID10 FROM DM01 ORDER BY DM01_ID", c).Fill(dt);
                Assert.Equal(2, dt.Rows.Count);
                Assert.Equal("Ann Lee", dt.Rows[0]["NAME"]);
                Assert.Equal("Bo ?", dt.Rows[1]["NAME"]);
                Assert.Equal(new DateTime(2024, 2, 29, 8, 0, 0), dt.Rows[0]["NEXT_DUE"]);
                Assert.Equal(31, dt.Rows[0]["DAYS"]);
                Assert.Equal(11, dt.Rows[0]["ID10"]);
            }
        }

        [Fact]
        public void CteUnionOfParenthesizedMembersKeepsBitTypeAndComparesStringWithNumberAsNumber()
        {
            _f.Exec("CREATE TABLE SY03 (SY03_CODE varchar(4), SY03_HWR varchar(3)) INSERT INTO SY03 VALUES ('WT', '101')", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
            {
                // SY03_HWR holds the varchar 101. Dividing it by the int 100 converts it to int
                // and gives 1 by integer division; 1 & 1 is 1, so the bit HAUL equals 1 and the
                // count is 1.
                Assert.Equal(1, new SqlCommand("with ct as ( select SY03_CODE, CAST((SY03_HWR/100)&1 as BIT) as HAUL from sy03 ) select count(*) from ct where sy03_code = 'WT' and HAUL = 1", c).ExecuteScalar());
                // LEFT gives the string 1, and comparing it with the number 1 converts it to int,
                // so the CASE picks Mon. The query also uses the alias = expression form of a
                // select column.
                Assert.Equal("Mon", new SqlCommand("SELECT D FROM (SELECT D = CASE WHEN F = 1 THEN 'Mon' ELSE '' END FROM (SELECT LEFT(SY03_HWR, 1) AS F FROM SY03) x) y", c).ExecuteScalar());
                var dt = new DataTable();
                // substring gives 1, which equals the number 1, so the first member yields WT with
                // (101/10)&1 = 10&1 = 0, which is false. The second member adds true. Rows keep
                // member order and the column stays bit, so both values come back as bool.
                new SqlDataAdapter("SELECT * FROM ( ( SELECT SY03_CODE, CAST((SY03_HWR/10)&1 as BIT) AS WEIGH FROM SY03 WHERE substring(SY03_HWR,1,1) = 1 ) UNION ALL( SELECT 'XX', CAST(1 AS BIT) ) ) t", c).Fill(dt);
                Assert.Equal(2, dt.Rows.Count);
                Assert.Equal(false, dt.Rows[0]["WEIGH"]);
                Assert.Equal(true, dt.Rows[1]["WEIGH"]);
            }
        }

        [Fact]
        public void GotoRollsBackNamedTransactionAndFailedBatchLeavesNoneOpen()
        {
            _f.Exec("CREATE TABLE OP01 (OP01_ID int IDENTITY(1,1) NOT NULL, OP01_NAME varchar(10))", "STANDIN_TEST");
            using (SqlConnection c = _f.Open())
            {
                // Row a was just inserted, so IF EXISTS always jumps to UNDO and the named
                // transaction is rolled back; COMMIT is never reached.
                new SqlCommand("BEGIN TRANSACTION T1 INSERT INTO OP01 (OP01_NAME) VALUES ('a'); IF EXISTS(SELECT * FROM OP01 WITH (UPDLOCK, SERIALIZABLE) WHERE OP01_NAME = 'a') GOTO UNDO; "
                    + "COMMIT TRANSACTION T1; RETURN; UNDO: ROLLBACK TRANSACTION T1; RETURN;", c).ExecuteScalar();
                // The missing table fails this batch after its BEGIN TRAN and insert have already
                // run.
                Assert.Throws<SqlException>(() => new SqlCommand("BEGIN TRAN INSERT INTO OP01 (OP01_NAME) VALUES ('b') SELECT * FROM NO_SUCH_TABLE", c).ExecuteNonQuery());
                // The result is 0 only if neither a nor b is in OP01 and @@TRANCOUNT is 0, so the
                // failed batch must leave no open transaction and no row behind.
                Assert.Equal(0, new SqlCommand("SELECT COUNT(*) + @@TRANCOUNT FROM OP01", c).ExecuteScalar());
            }
        }

        [Fact]
        public void DatabasesSwitchAndThreePartNamesReachEachOther()
        {
            using (SqlConnection c = _f.Open("master"))
            {
                c.ChangeDatabase("STANDIN_LOG");
                // The sysobjects, object_id and OBJECTPROPERTY existence check and the ON
                // [PRIMARY] clauses must parse. The table does not exist yet, so it is created.
                new SqlCommand("if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[LG01]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) "
                    + "CREATE TABLE LG01 (LG01_ID int IDENTITY(1,1) NOT NULL, LG01_TEXT nvarchar(50), CONSTRAINT PK_LG01 PRIMARY KEY CLUSTERED (LG01_ID) ON [PRIMARY]) ON [PRIMARY]", c).ExecuteNonQuery();
                // The two inserts take identities 1 and 2. SCOPE_IDENTITY returns a numeric value,
                // which SqlClient hands back as a decimal, hence 2m.
                Assert.Equal(2m, new SqlCommand("INSERT INTO LG01 (LG01_TEXT) VALUES ('a') INSERT INTO LG01 (LG01_TEXT) VALUES ('b') SELECT SCOPE_IDENTITY()", c).ExecuteScalar());
                // USE inside a command must change the connection's current database just as
                // ChangeDatabase did, which shows in c.Database.
                new SqlCommand("USE STANDIN_TEST", c).ExecuteNonQuery();
                Assert.Equal("STANDIN_TEST", c.Database);
                Assert.Equal("b", new SqlCommand("SELECT LG01_TEXT FROM STANDIN_LOG.dbo.LG01 WHERE LG01_ID = 2", c).ExecuteScalar());
                // LG01 exists only in STANDIN_LOG. The three-part name above found row 2 with text
                // b, while the one-part name must now fail in STANDIN_TEST.
                Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM LG01", c).ExecuteScalar());
            }
        }
    }
}
