/*
 * Starts a separate SQL Server process for the "sql" test collection. It finds the server's DLL,
 * picks a free loopback port, gives the server a new temporary data folder, and waits until the
 * port accepts connections before any test runs. Server holds the host,port string that tests pass
 * as the server name. Dispose kills the process and deletes the folder, ignoring the expected
 * failures of either.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace MelveZo.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServerStandIn) on a free port with an empty data
    /// folder, and stops it after the tests.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        private readonly Process _server;
        public readonly string DataDir;
        public readonly string Server;

        public SqlServerFixture()
        {
            // When the SQLSERVER_STANDIN_DLL environment variable is set, its path replaces the
            // search below.
            string dll = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_DLL") ?? FindStandIn();
            int port = FreePort();
            // A GUID-named folder keeps each run's database files apart from any earlier run's.
            DataDir = Path.Combine(Path.GetTempPath(), "melvezo_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + DataDir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Standard output is redirected, so it must be drained or a full pipe buffer could
            // block the child process. Its lines are discarded, while error lines are echoed with
            // a prefix.
            _server.OutputDataReceived += (s, e) => { };
            _server.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[sql stand-in] " + e.Data); };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            // host,port is the SQL Server connection-string form for a server on a non-default
            // port.
            Server = "127.0.0.1," + port;
            WaitForPort(port);
        }

        private static string FindStandIn()
        {
            // The search walks up from the test binaries' folder, trying Debug before Release at
            // each level, so the nearest ancestor that has either build wins.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null)
            {
                foreach (string config in new[] { "Debug", "Release" })
                {
                    string path = Path.Combine(dir.FullName, "stubs", "SqlServerStandIn", "bin", config, "SqlServerStandIn.dll");
                    if (File.Exists(path))
                        return path;
                }
                dir = dir.Parent;
            }
            throw new FileNotFoundException("SqlServerStandIn.dll not found; build stubs/SqlServerStandIn first.");
        }

        private static int FreePort()
        {
            // Port 0 asks the OS for any free port. The listener is stopped at once so the server
            // process can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void WaitForPort(int port)
        {
            // 150 tries 200 ms apart give the server about 30 seconds. A process that has already
            // exited fails fast with its exit code.
            for (int i = 0; i < 150; i++)
            {
                if (_server.HasExited)
                    throw new InvalidOperationException("The SQL Server stand-in stopped at start (exit code " + _server.ExitCode + ").");
                try
                {
                    using (TcpClient c = new TcpClient())
                    {
                        // A successful connect is the readiness signal, and the using closes the
                        // connection straight away.
                        c.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("The SQL Server stand-in did not open port " + port + ".");
        }

        public void Dispose()
        {
            try
            {
                // HasExited, Kill and WaitForExit throw InvalidOperationException when there is no
                // process to act on, and deleting files still held throws IOException. Both are
                // ignored so these cases do not fail the test run.
                if (!_server.HasExited)
                    _server.Kill();
                _server.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Classes marked [Collection("sql")] share one SqlServerFixture and, as one xUnit collection,
    /// do not run in parallel with each other.
    /// </summary>
    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
