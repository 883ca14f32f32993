/*
 * Starts a separate database server process on a free local port with its own temporary data
 * folder, points the static User connection settings at it, then creates the company database with
 * invoice (DM01), payment (DM01P), cash log (CASH), counter (SY00) and CM11 tables. It seeds two
 * invoices of customer 42 site 3 and a POSTCASH counter of 31. The test builds the invoice list
 * with an APPLIED amount per row, posts it through CashLogBase.SaveCashWS and reads the tables
 * back with Scalar. xUnit makes a new instance for each test, so each test gets its own server,
 * folder and database, and Dispose stops the server and removes the folder.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JalreRa.PostPayments;
using MelveZo;
using Xunit;

namespace JalreRa.PostPayments.Tests
{
    /// <summary>
    /// The web payment posting (CashLogBase.SaveCashWS, as 015's payment web methods call it)
    /// against the SQL Server stand-in with company PP's invoice, payment and cash log tables.
    /// </summary>
    public class CashLogTests : IDisposable
    {
        /// <summary>
        /// Owned by this instance from construction to Dispose, which kills it if it is still
        /// running.
        /// </summary>
        private readonly Process _server;
        /// <summary>
        /// Unique per instance through the GUID; it is both the server's --data folder and
        /// User.MelterenWorkingDir, and Dispose deletes it.
        /// </summary>
        private readonly string _folder;

        public CashLogTests()
        {
            string host = ConfigurationManager.AppSettings["SqlServerHost"];
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SqlServerStandIn"]));
            // Port 0 makes the OS choose a free port; the listener is stopped right after the port
            // is read so the server process can bind the same port.
            TcpListener probe = new TcpListener(IPAddress.Parse(host), 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _folder = Path.Combine(Path.GetTempPath(), "postpayments_tests_" + Guid.NewGuid().ToString("N"));
            // Output and error are redirected so the server's console text does not mix into the
            // test runner's output.
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + standIn + "\" --port " + port + " --data \"" + _folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Retries a TCP connect every 100 ms until the server accepts; when i reaches 101 the
            // SocketException is rethrown, so startup waits roughly ten seconds at most.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient(host, port)) break; }
                catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
            }
            // These static fields are read by CashLogBase and by Run and Scalar alike; "host,port"
            // is the SQL Server form for a non-default port.
            User.strServer = host + "," + port;
            User.strUserId = "ppuser";
            User.strPassWord = "pppass";
            User.strDataBase_COMP = "MELTEREN_PP_COMP";
            User.strLoggedInCompanyCode = "PP";
            User.MelterenWorkingDir = _folder;
            Database.showErrorMessage = false;
            // Goes through master because the one-argument Run targets MELTEREN_PP_COMP, which
            // does not exist until this statement runs.
            Run("master", "CREATE DATABASE MELTEREN_PP_COMP");
            Run("CREATE TABLE DM01 (DM01_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, DM01_CUST int NOT NULL, DM01_SITE int NOT NULL DEFAULT 0, DM01_INVC varchar(13) NULL, DM01_DATE datetime NULL, DM01_AMOUNT decimal(18,2) NULL, DM01_PBLE varchar(1) NULL)");
            Run("CREATE TABLE DM01P (DM01P_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, DM01P_LINK int NOT NULL, DM01P_TYPE varchar(2) NULL, DM01P_DATE datetime NULL, DM01P_REFN varchar(50) NULL, DM01P_AMNT decimal(18,2) NULL, DM01P_ADJR varchar(10) NULL, DM01P_USER varchar(20) NULL, DM01P_RDATE datetime NULL, DM01P_PERIODCLOSEID int NULL)");
            Run("CREATE TABLE CASH (CASH_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, CASH_TERMID varchar(10) NULL, CASH_LOGNUM int NULL, CASH_CUST int NULL, CASH_SITE int NULL, CASH_CHEK varchar(40) NULL, CASH_DATE datetime NULL, CASH_INVC varchar(13) NULL, CASH_AMNT decimal(18,2) NULL, CASH_TYPE varchar(10) NULL, CASH_EXC1 int NULL, CASH_EXC2 decimal(18,2) NULL, CASH_USERID varchar(20) NULL)");
            Run("CREATE TABLE SY00 (SY00_TYPE varchar(20) NOT NULL PRIMARY KEY, SY00_DESC varchar(50) NULL, SY00_LAST int NULL)");
            Run("CREATE TABLE CM11 (CM11_CUST int NULL, CM11_SITE int NULL, CM11_DATE datetime NULL, CM11_CHEQ varchar(255) NULL, CM11_CAMT decimal(12,2) NULL)");
            // SaveCashWS is expected to take 31 as the new log number and leave 32 in SY00_LAST.
            Run("INSERT INTO SY00 (SY00_TYPE, SY00_LAST) VALUES ('POSTCASH', 31)");
            // Identity order gives this invoice DM01_ID 1 and the next one DM01_ID 2, the IDs the
            // test's DataTable refers to.
            Run("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (42, 3, '0000001001', '2026-11-01', 250.00)");
            Run("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (42, 3, '0000001002', '2026-11-15', 80.00)");
        }

        [Fact]
        public void SaveCashWS_PaysTheAppliedInvoiceAndLogsItInTheCashLog()
        {
            // The outstanding invoice list as the web method builds it: only the first invoice gets an amount.
            DataTable dtInvoices = new DataTable("INVOICES");
            dtInvoices.Columns.Add("DM01_ID", typeof(int));
            dtInvoices.Columns.Add("dm01_cust", typeof(int));
            dtInvoices.Columns.Add("dm01_site", typeof(int));
            dtInvoices.Columns.Add("dm01_invc", typeof(string));
            dtInvoices.Columns.Add("APPLIED", typeof(decimal));
            // Only invoice 1 carries a nonzero APPLIED amount, so one payment row of 100.00 is
            // expected and the 80.00 invoice gets none.
            dtInvoices.Rows.Add(1, 42, 3, "0000001001", 100.00m);
            dtInvoices.Rows.Add(2, 42, 3, "0000001002", 0.00m);

            // The asserts tie the arguments to columns: "VI" ends up in DM01P_ADJR and CASH_TYPE,
            // the masked reference in DM01P_REFN and "7" in DM01P_PERIODCLOSEID; the return value
            // is expected to equal the one row posted.
            int iRows = new CashLogBase().SaveCashWS("R", dtInvoices, new DateTime(2026, 12, 1), "VI", "************4242:A1B2", 0.00m, "7");

            Assert.Equal(1, iRows);
            // One concatenated column checks link, type, code, period and reference of the payment
            // row at once; ExecuteScalar reads only the first row, which is why the row count is
            // checked separately.
            Assert.Equal("1|P|VI|7|************4242:A1B2", Scalar("SELECT CAST(DM01P_LINK AS varchar) + '|' + DM01P_TYPE + '|' + DM01P_ADJR + '|' + CAST(DM01P_PERIODCLOSEID AS varchar) + '|' + DM01P_REFN FROM DM01P"));
            Assert.Equal(100.00m, Convert.ToDecimal(Scalar("SELECT SUM(DM01P_AMNT) FROM DM01P")));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM DM01P")));
            // The user's new cash log (number 31 from POSTCASH) holds its '~' header and the receipt line.
            Assert.Equal(32, Convert.ToInt32(Scalar("SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'POSTCASH'")));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM CASH WHERE CASH_LOGNUM = 31 AND CASH_USERID = 'ppuser' AND CASH_CHEK = '~'")));
            Assert.Equal(100.00m, Convert.ToDecimal(Scalar("SELECT CASH_AMNT FROM CASH WHERE CASH_LOGNUM = 31 AND CASH_CUST = 42 AND CASH_SITE = 3 AND CASH_INVC = '0000001001' AND CASH_TYPE = 'VI'")));
            Assert.Equal(100.00m, Convert.ToDecimal(Scalar("SELECT CM11_CAMT FROM CM11 WHERE CM11_CUST = 42 AND CM11_SITE = 3")));
        }

        private void Run(string sql) { Run("MELTEREN_PP_COMP", sql); }

        private void Run(string db, string sql)
        {
            // Each call opens and disposes its own connection, so no connection stays open between
            // statements.
            using (SqlConnection conn = new Database(User.strServer, User.strUserId, User.strPassWord, db).GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row; no row yields null, which Convert turns into
        /// 0, while a NULL value yields DBNull, which the Convert calls in the test reject with an
        /// exception.
        /// </summary>
        private object Scalar(string sql)
        {
            using (SqlConnection conn = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP).GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Waiting up to five seconds after Kill lets the process release its files before the
        /// folder is deleted; an IOException from the delete is ignored so teardown does not fail
        /// the test.
        /// </summary>
        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit(5000);
            _server.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }
}
