using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Brings up the web services and the portal (at the root) with web/start-webservices.sh on free ports
    /// of 127.0.0.1 (with a display of its own, Xvfb, unless DISPLAY is set), lays the installer's tables with PortalTables.sql's rows (company WT), mails through the SMTP stand-in
    /// and charges cards through the card gateway stand-in (declining over GatewayLimit).
    /// </summary>
    public class PortalHost : IDisposable
    {
        public readonly string PortalUrl;
        /// <summary>The portal's site folder as served (a copy of 011_DrataBex/site with its bin).</summary>
        public string PortalPath { get { return Path.Combine(_work, "portal"); } }
        private readonly string _work;
        private readonly string _root;
        private readonly string _sqlServer;
        private readonly SmtpStandIn.SmtpServer _smtp;
        private readonly Process _gateway;
        private readonly string _gatewayUrl;
        public const decimal GatewayLimit = 1000m;
        private readonly Process _xvfb;

        public PortalHost()
        {
            _root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // The work folder lies under a private directory (as one under a home would): the host opens the way to nginx's workers.
            string privateFolder = Path.Combine(Path.GetTempPath(), "portal_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(privateFolder);
            using (Process chmod = Process.Start("chmod", "700 \"" + privateFolder + "\""))
                chmod.WaitForExit();
            _work = Path.Combine(privateFolder, "ws");
            _smtp = new SmtpStandIn.SmtpServer(0, Path.Combine(_work, "mail"), null, null);
            _smtp.Start();
            // The gateway runs as its own process, as the services' other outside servers do (its listener's
            // connections then end with it, not with the test domain).
            _gateway = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CardGatewayStandIn.exe")
                + "\" --port " + FreePort() + " --limit " + GatewayLimit.ToString(System.Globalization.CultureInfo.InvariantCulture)) { UseShellExecute = false, RedirectStandardOutput = true });
            _gatewayUrl = _gateway.StandardOutput.ReadLine().Split(' ').Last();

            // The services' reports open a status window (Windows Forms) while they build: the host gets a display.
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            if (string.IsNullOrEmpty(display))
            {
                _xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true });
                display = ":" + _xvfb.StandardOutput.ReadLine();
            }

            int sqlPort = FreePort();
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(_root, "web/start-webservices.sh") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            psi.EnvironmentVariables["WS_WORK"] = _work;
            psi.EnvironmentVariables["WS_HTTP_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["WS_FASTCGI_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["WS_SQL_PORT"] = sqlPort.ToString();
            psi.EnvironmentVariables["DISPLAY"] = display;
            using (Process start = Process.Start(psi))
            {
                string output = start.StandardOutput.ReadToEnd();
                string error = start.StandardError.ReadToEnd();
                start.WaitForExit();
                if (start.ExitCode != 0)
                    throw new InvalidOperationException("web/start-webservices.sh failed: " + error);
                PortalUrl = Regex.Replace(output.Trim().Split('\n').Last().Trim(), "/[^/]*$", "/");
            }

            _sqlServer = "127.0.0.1," + sqlPort;
            foreach (string db in new[] { "MELTEREN_DATA", "MELTEREN_WT_COMP", "MELTEREN_LOGGING" })
                Execute("master", "CREATE DATABASE " + db);
            // The installer's tables (company TX there is the test company WT here), then the test's seed rows.
            TestSupport.InstallerScripts.Lay(_root, "WT", (database, sql) => Execute(database, sql));
            string current = "master";
            foreach (string batch in TestSupport.InstallerScripts.Batches(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PortalTables.sql"))
                .Replace("@SMTP_PORT@", _smtp.Port.ToString()).Replace("@GATEWAY_URL@", _gatewayUrl)))
            {
                Match use = Regex.Match(batch, @"^\s*USE\s+(\w+)\s*$", RegexOptions.Multiline);
                if (use.Success) current = use.Groups[1].Value;
                else Execute(current, batch);
            }
            // The portal pages' parameters (DISPATCH) as the desktop start's /install writes them.
            MelveZo.User.strServer = _sqlServer;
            MelveZo.User.strUserId = "sa";
            MelveZo.User.strPassWord = "any";
            MelveZo.User.strDataBase_DATA = "MELTEREN_DATA";
            TxObjects.TxProgramSetup.AddDefaultPortalParameters();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Runs the SQL; the first column of its first row, if it has one.</summary>
        public object Execute(string database, string sql, params object[] values)
        {
            using (var conn = new SqlConnection("Data Source=" + _sqlServer + ";User ID=sa;Password=any;Initial Catalog=" + database))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(_root, "web/stop-webservices.sh") + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["WS_WORK"] = _work;
            using (Process stop = Process.Start(psi))
                stop.WaitForExit();
            _smtp.Dispose();
            _gateway.Kill();
            _gateway.Dispose();
            if (_xvfb != null)
            {
                _xvfb.Kill();
                _xvfb.Dispose();
            }
        }
    }

    /// <summary>
    /// A customer's browser without script: keeps the cookies, and posts a page's form back with its
    /// hidden fields, the current values of its inputs and lists, the values the caller sets and the
    /// button pressed.
    /// </summary>
    public class Browser
    {
        private readonly CookieContainer _cookies = new CookieContainer();
        private readonly string _root;
        public string Url { get; private set; }
        public string Html { get; private set; }
        public string Title { get { return Regex.Match(Html, @"<title>\s*(.*?)\s*</title>", RegexOptions.Singleline).Groups[1].Value; } }

        public Browser(string root)
        {
            _root = root;
        }

        public string Get(string page)
        {
            return Send(new Uri(new Uri(Url ?? _root), page).ToString(), null);
        }

        /// <summary>Posts the current page's form; a null value leaves a checkbox unchecked.</summary>
        public string Post(string button, params string[] nameValues)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attribute(input.Value, "name"), type = (Attribute(input.Value, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "image" || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")))
                    continue;
                fields[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(Html, @"<select\b[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                MatchCollection options = Regex.Matches(select.Groups[1].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase);
                Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Value.Contains("selected")) ?? options.Cast<Match>().FirstOrDefault();
                if (chosen != null)
                    fields[Attribute(select.Value, "name")] = HttpUtility.HtmlDecode(Attribute(chosen.Value, "value"));
            }
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                if (nameValues[i + 1] == null) fields.Remove(nameValues[i]);
                else fields[nameValues[i]] = nameValues[i + 1];
            }
            if (button != null)
                fields[button] = "x";
            string action = HttpUtility.HtmlDecode(Attribute(Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase).Value, "action"));
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return Send(new Uri(new Uri(Url), action).ToString(), body);
        }

        private static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\b" + name + @"=""([^""]*)""", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }

        private string Send(string url, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = _cookies;
            request.Timeout = 300000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    Url = response.ResponseUri.ToString();
                    return Html = reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                {
                    string text = Regex.Replace(Regex.Replace(reader.ReadToEnd(), @"<style.*?</style>|<script.*?</script>", "", RegexOptions.Singleline), "<[^>]*>", " ");
                    throw new InvalidOperationException(url + " failed: " + Regex.Replace(text.Substring(Math.Max(0, text.IndexOf("Exception"))), @"\s+", " "));
                }
            }
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalHost> { }
}
