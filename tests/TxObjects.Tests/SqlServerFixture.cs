/*
 * Starts SqlServerStandIn on a free loopback port with a new data folder and points the static
 * User settings at it as company T7. It then creates the data database and the T7 company
 * database. SqlCollection ties this fixture to the sql collection, so test classes in that
 * collection share one server and one set of User settings. The process is stopped and its folder
 * removed once they have all run.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelveZo;
using Xunit;

namespace TxObjects.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServerStandIn) on a free port with an empty data
    /// folder, points MelveZo.User at it (MELTEREN_DATA and company T7) and stops it afterwards.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        private readonly Process _server;
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "txobjects_tests_" + Guid.NewGuid().ToString("N"));

        public SqlServerFixture()
        {
            // When set, the SQLSERVER_STANDIN_DLL environment variable takes precedence over
            // searching the folders above the test binaries.
            string dll = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_DLL") ?? FindStandIn();
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + _dataDir + "\"") { UseShellExecute = false });
            // Waits for the server to accept connections. After more than 150 failed attempts 200
            // ms apart (roughly 30 s), or as soon as the process has exited, the constructor
            // throws.
            for (int i = 0; ; i++)
            {
                try { using (TcpClient c = new TcpClient()) { c.Connect(IPAddress.Loopback, port); break; } }
                catch (SocketException) { if (i > 150 || _server.HasExited) throw new InvalidOperationException("SQL Server stand-in did not start."); Thread.Sleep(200); }
            }

            // These fields are static, so they set the connection target for any code in the test
            // process that reads User.
            User.strServer = "127.0.0.1," + port;
            User.strUserId = "sa";
            User.strPassWord = "stand-in";
            User.bUseSSPISecurity = false;
            User.strLoggedInCompanyCode = "T7";
            User.strDataBase_DATA = "MELTEREN_DATA";
            User.strDataBase_COMP = "MELTEREN_T7_COMP";
            User.sTerminalID = "1";
            Exec("master", "CREATE DATABASE MELTEREN_DATA");
            Exec("master", "CREATE DATABASE MELTEREN_T7_COMP");
        }

        public void Exec(string db, string sql)
        {
            // The connection string is built through Database from the User settings, so Exec
            // connects the same way the code under test does, only to the database named db.
            using (SqlConnection conn = new SqlConnection(new Database(User.strServer, User.strUserId, User.strPassWord, db).strConnect))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string FindStandIn()
        {
            // Walks from the test binary folder up to the file system root and takes the first
            // ancestor that holds a built stubs/SqlServerStandIn Debug output.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "stubs", "SqlServerStandIn", "bin", "Debug", "SqlServerStandIn.dll");
                if (File.Exists(path))
                    return path;
            }
            throw new FileNotFoundException("SqlServerStandIn.dll not found; build stubs/SqlServerStandIn first.");
        }

        public void Dispose()
        {
            // InvalidOperationException from the process calls and IOException from deleting the
            // folder are both swallowed, so teardown does not fail the run.
            try { if (!_server.HasExited) _server.Kill(); _server.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(_dataDir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
