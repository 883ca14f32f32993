/*
 * Starts a SQL Server process on a free port with its own temporary data folder, plus a card
 * gateway service and a billing service on further free ports. It then creates two databases, lays
 * the installer scripts embedded in MelveZo.dll into them, and seeds the companies, merchants and
 * gateway rows that point at those services' URLs. The static User fields are set before any SQL
 * runs, because Execute and Scalar build every connection from them. Dispose stops the services,
 * kills the server process and removes its data folder.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelveZo;
using TxObjects.Cryptography;

namespace Payments.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in with the installer's tables, and the card/e-check gateway and
    /// billing service stand-ins on free ports. Company PT charges through merchant 1 (gateway 23,
    /// the card gateway stand-in); company GP pays through merchant 2 (gateway 9999, the billing
    /// service stand-in). The program's User is logged on to company PT.
    /// </summary>
    public class PaymentsFixture : IDisposable
    {
        private readonly Process _server;
        /// <summary>
        /// Named with a fresh Guid, so each fixture's server writes to a folder of its own; Dispose
        /// deletes it.
        /// </summary>
        private readonly string _dataFolder;
        public readonly CardGatewayStandIn.CardGateway CardGateway;
        public readonly HeartlandStandIn.BillingService BillingService;
        /// <summary>
        /// The same amount goes to both service constructors, so tests can refer to the figure the
        /// services were given.
        /// </summary>
        public const decimal Limit = 1000m;

        public PaymentsFixture()
        {
            string host = ConfigurationManager.AppSettings["SqlServerHost"];
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SqlServerStandIn"]));
            string dataFolder = _dataFolder = Path.Combine(Path.GetTempPath(), "payments_tests_" + Guid.NewGuid().ToString("N"));
            int port = FreePort(host);
            // The paths are quoted so that folders with spaces reach the server as single
            // arguments.
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + standIn + "\" --port " + port + " --data \"" + dataFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Polls until the server accepts a TCP connection. It sleeps 100 ms after each refused
            // attempt and rethrows once i passes 100, so 101 sleeps, about 10 seconds, before
            // setup fails.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient(host, port)) break; }
                catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
            }
            // The services must be created here, before the inserts below, because the GATEWAY
            // rows store their Url values.
            CardGateway = new CardGatewayStandIn.CardGateway(FreePort(host), Limit);
            CardGateway.Start();
            BillingService = new HeartlandStandIn.BillingService(FreePort(host), Limit, 0m);
            BillingService.Start();

            // "host,port" is SqlClient's form for a server on a given TCP port.
            User.strServer = host + "," + port;
            User.strUserId = "ptuser";
            User.strPassWord = "ptpass";
            User.strDataBase_COMP = "MELTEREN_PT_COMP";
            User.strLoggedInCompanyCode = "PT";
            User.OnLineStatus = true;
            Database.showErrorMessage = false;

            // Both databases are created from master before any script or seed row is run into
            // them.
            Execute("master", "CREATE DATABASE MELTEREN_DATA");
            Execute("master", "CREATE DATABASE MELTEREN_PT_COMP");
            // The installer's tables (013_MelveZo's DBCreation scripts, embedded in MelveZo.dll).
            foreach (string[] script in new[] { new[] { "MELTEREN_DATA", "DB_Data.txt" }, new[] { "MELTEREN_PT_COMP", "DB_Comp.txt" } })
                using (var reader = new StreamReader(typeof(Database).Assembly.GetManifestResourceStream("MelveZo.DBCreation." + script[1])))
                    foreach (string batch in TestSupport.InstallerScripts.Batches(reader.ReadToEnd()))
                        Execute(script[0], batch);
            // Each SY03 row ties a company code to a merchant id: PT to merchant 1 and GP to
            // merchant 2.
            Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_MERCHID, SY03_COUN, SY03_CURR) VALUES ('PT', 'Pay Test Hauling', 1, 1, 1)");
            Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_MERCHID, SY03_COUN, SY03_CURR) VALUES ('GP', 'Global Pay Hauling', 2, 1, 1)");
            // The password is stored in its encoded form and passed as the @p0 parameter rather
            // than spliced into the SQL.
            Execute("MELTEREN_DATA", "INSERT INTO MERCHANT (MERCHANT_ID, MERCHANT_GTW, MERCHANT_LOGIN, MERCHANT_PASS, MERCHANT_NAME, MERCHANT_ALIAS) VALUES (1, 23, 'ptmerchant', @p0, 'Pay Test', '')", UserPassword.EncodeUserPassword("cardsecret"));
            Execute("MELTEREN_DATA", "INSERT INTO MERCHANT (MERCHANT_ID, MERCHANT_GTW, MERCHANT_LOGIN, MERCHANT_PASS, MERCHANT_NAME, MERCHANT_ALIAS) VALUES (2, 9999, 'gpmerchant', @p0, 'GlobalPayTest', '')", UserPassword.EncodeUserPassword("billsecret"));
            // These inserts give no column list, so the values must follow the GATEWAY column
            // order laid by the installer script.
            Execute("MELTEREN_DATA", "INSERT INTO GATEWAY VALUES (23, 'Card gateway', @p0, 'D', '1')", CardGateway.Url);
            Execute("MELTEREN_DATA", "INSERT INTO GATEWAY VALUES (9999, 'GlobalPayment', @p0, 'D', '')", BillingService.Url);
            Execute("MELTEREN_DATA", "INSERT INTO CCCODES (CCCODES_TYPE, CCCODES_CODE, CCCODES_DESC) VALUES ('P', 'PP', 'Pre-authorized payment')");
            // The customer goes into PT's company database, the one Scalar reads from.
            Execute("MELTEREN_PT_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_APPLYCCPROCFEE) VALUES (42, 'Green Acres Farm', 0)");
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free port, and stopping the probe releases it for
        /// the caller. host must be an IP literal, since IPAddress.Parse throws on a name.
        /// </summary>
        internal static int FreePort(string host)
        {
            TcpListener probe = new TcpListener(IPAddress.Parse(host), 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Execute(string database, string sql, params object[] values)
        {
            using (SqlConnection conn = new Database(User.strServer, User.strUserId, User.strPassWord, database).GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Always runs against User.strDataBase_COMP. Returns the first column of the first row, or
        /// null when there are no rows.
        /// </summary>
        public object Scalar(string sql, params object[] values)
        {
            using (SqlConnection conn = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP).GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            CardGateway.Dispose();
            BillingService.Dispose();
            // Kill is skipped if the process has already exited, since Kill throws in that case.
            // The wait is then capped at five seconds.
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit(5000);
            _server.Dispose();
            // An IOException while deleting the folder is swallowed, so a file still held open
            // does not fail teardown.
            try { Directory.Delete(_dataFolder, true); } catch (IOException) { }
        }
    }
}
