using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelveZo;

namespace JalreRa.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with an empty data folder, with the data
    /// database and company "JT"'s database, and points MelveZo.User at them.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        private readonly Process _server;
        private readonly string _folder;
        public readonly string Server;

        public SqlServerFixture() : this(true)
        {
        }

        /// <param name="createDatabases">false: no databases; the caller installs them.</param>
        protected SqlServerFixture(bool createDatabases)
        {
            string host = ConfigurationManager.AppSettings["SqlServerHost"];
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SqlServerStandIn"]));
            TcpListener probe = new TcpListener(IPAddress.Parse(host), 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _folder = Path.Combine(Path.GetTempPath(), "jalrera_tests_" + Guid.NewGuid().ToString("N"));
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + standIn + "\" --port " + port + " --data \"" + _folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient(host, port)) break; }
                catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
            }
            Server = host + "," + port;
            User.strServer = Server;
            User.strUserId = "jtuser";
            User.strPassWord = "jtpass";
            User.strDataBase_COMP = "MELTEREN_JT_COMP";
            User.strLoggedInCompanyCode = "JT";
            Database.showErrorMessage = false;
            if (!createDatabases)
                return;
            Run("master", "CREATE DATABASE MELTEREN_DATA");
            Run("master", "CREATE DATABASE MELTEREN_JT_COMP");
        }

        /// <summary>Runs a statement in a database, with @p0, @p1 … as the values.</summary>
        public void Run(string db, string sql, params object[] values)
        {
            using (SqlConnection conn = new Database(Server, "jtuser", "jtpass", db).GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Comp(string sql, params object[] values)
        {
            Run("MELTEREN_JT_COMP", sql, values);
        }

        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
            _server.WaitForExit();
            _server.Dispose();
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }
    }

    /// <summary>
    /// The stand-in with the databases MelveZo's installer creates from its scripts (company TX),
    /// as the desktop start's "/install" does.
    /// </summary>
    public class InstalledFixture : SqlServerFixture
    {
        public InstalledFixture() : base(false)
        {
            JalreRaHost.Program.InstallDatabases(new System.Collections.Specialized.NameValueCollection { { "SqlServer", Server }, { "UserId", "jtuser" }, { "Password", "jtpass" } });
        }

        /// <summary>
        /// Logs user jtuser in to company TX as the start does; disposing it gives MelveZo.User back
        /// its server, company database and company code.
        /// </summary>
        public IDisposable Login()
        {
            LoggedIn session = new LoggedIn();
            try { JalreRaHost.Program.Login(new System.Collections.Specialized.NameValueCollection { { "SqlServer", Server }, { "UserId", "jtuser" }, { "Password", "jtpass" }, { "CompanyCode", "TX" } }); }
            catch { session.Dispose(); throw; }
            return session;
        }

        private sealed class LoggedIn : IDisposable
        {
            private readonly string _server = User.strServer, _comp = User.strDataBase_COMP, _code = User.strLoggedInCompanyCode;

            public void Dispose()
            {
                User.strServer = _server;
                User.strDataBase_COMP = _comp;
                User.strLoggedInCompanyCode = _code;
            }
        }
    }
}
