/*
 * Starts SqlServerStandIn on a free port of the configured host and fills the static User settings
 * as a logged-in session would. It then creates the data and RT company databases, plus the SY03
 * companies table in the data database. The host and the server path come from the appSettings
 * keys SqlServerHost and SqlServerStandIn, the path relative to the test binaries. Company and
 * Data build a Database from User on each read. DataFolder holds both the server's files and the
 * report output and is removed on Dispose.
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

namespace TxReport.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with an empty data folder and logs the
    /// program's User on to it, the way the desktop program does after its login.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        private readonly Process _server;
        public readonly string DataFolder;
        public const string CompanyDb = "MELTEREN_RT_COMP";

        public SqlServerFixture()
        {
            string host = ConfigurationManager.AppSettings["SqlServerHost"];
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SqlServerStandIn"]));
            // The probe binds the configured host at port 0 to obtain a free port, then releases
            // it for the server to bind.
            TcpListener probe = new TcpListener(IPAddress.Parse(host), 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            DataFolder = Path.Combine(Path.GetTempPath(), "txreport_tests_" + Guid.NewGuid().ToString("N"));
            // Created here because it also serves as the temp and working folder for reports; the
            // server's own files go in its sql subfolder.
            Directory.CreateDirectory(DataFolder);
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + standIn + "\" --port " + port + " --data \"" + Path.Combine(DataFolder, "sql") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Retries the connection every 100 ms. After more than 100 failures the last
            // SocketException is rethrown, which fails the fixture.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient(host, port))
                        break;
                }
                catch (SocketException)
                {
                    if (i > 100)
                        throw;
                    Thread.Sleep(100);
                }
            }

            User.strServer = host + "," + port;
            User.strUserId = "rtuser";
            User.strPassWord = "rtpass";
            User.strDataBase_COMP = CompanyDb;
            User.strLoggedInCompanyCode = "RT";
            User.strLoggedInCompanyName = "Report Test Hauling";
            User.strTempFolder = DataFolder;
            User.MelterenWorkingDir = DataFolder;
            Database.showErrorMessage = false;
            using (SqlConnection conn = new Database(User.strServer, User.strUserId, User.strPassWord, "master").GetConnection())
            {
                conn.Open();
                // User.strDataBase_DATA is not assigned in this fixture, so the data database gets
                // whatever name User already holds. Both databases are created on the master
                // connection.
                foreach (string db in new[] { User.strDataBase_DATA, CompanyDb })
                    using (SqlCommand cmd = new SqlCommand("CREATE DATABASE " + db, conn))
                        cmd.ExecuteNonQuery();
            }
            // the companies, which several reports read
            using (SqlConnection conn = Data.GetConnection())
            using (SqlCommand cmd = new SqlCommand("CREATE TABLE SY03 (SY03_CODE varchar(4), SY03_NAME varchar(40), SY03_ADD1 varchar(40), SY03_ADD2 varchar(40), SY03_CITY varchar(30), SY03_STAT varchar(4), SY03_PZIP varchar(10), SY03_PHON varchar(14))", conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public Database Company
        {
            // A new Database is built on each read, so it always follows the current User values.
            get { return new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP); }
        }

        public Database Data
        {
            get { return new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA); }
        }

        public void Dispose()
        {
            // The process is waited for after Kill so that it has ended before its folder under
            // DataFolder is deleted.
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit();
            _server.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }
}
