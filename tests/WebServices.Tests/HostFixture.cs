/*
 * Starts the services host once per xUnit collection by running the start script with free
 * loopback ports and fresh keys in its environment, and takes the last line the script prints as
 * the base URL. It then creates the three databases and fills them with the installer's tables and
 * the test company's rows. Tests seed rows through Execute, read them with Query, and call web
 * methods through Call or CallAs. These wrap the arguments in a SOAP envelope with a Credentials
 * header and return the method's Result element. Table turns a serialized DataTable result back
 * into a table, and Seal and AndroidToken give the tablet's encrypted key and its token. Dispose
 * runs the stop script on the same work folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Brings up the web services host with web/start-webservices.sh (SQL Server stand-in,
    /// fastcgi-mono-server4, nginx) on free ports of 127.0.0.1, lays the installer's tables and calls the
    /// services over SOAP through nginx. Company WT is the test company.
    /// </summary>
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// Read from the last line the start script prints; Call, CallAs and Get each append "/"
        /// and a relative path to it.
        /// </summary>
        public readonly string BaseUrl;
        /// <summary>
        /// A fresh random key per fixture, passed to the script in WS_PUBLIC_AUTH_KEY and sent in
        /// the header of every Call, so the host and the calls share one key.
        /// </summary>
        public readonly string PublicAuthKey;
        /// <summary>The site's Android settings (Value1, Value2) that the tablet app shares.</summary>
        public readonly string AndroidMobileKey = "tablet-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The "N" format gives 32 hex characters, so its UTF-8 bytes are 32 bytes long and Seal
        /// can use them directly as a 256-bit AES key.
        /// </summary>
        public readonly string AndroidAesKey = Guid.NewGuid().ToString("N");
        /// <summary>
        /// A per-fixture folder under the system temp path; the start and stop scripts both get it
        /// in WS_WORK, which is how Dispose reaches the same host.
        /// </summary>
        private readonly string _work;
        /// <summary>
        /// Data source in "host,port" form, built after the script has started the database on the
        /// chosen port.
        /// </summary>
        private readonly string _sqlServer;
        private readonly string _root;
        public string Root { get { return _root; } }
        public string SqlServer { get { return _sqlServer; } }
        /// <summary>The services' own folder on the server (their application root).</summary>
        public string Site { get { return Path.Combine(_work, "site"); } }

        /// <summary>A vendor's authentication code, sent in the header when set (vendor mode).</summary>
        public string AuthCode;

        /// <summary>
        /// xUnit builds the fixture through this parameterless constructor, so the shared host runs
        /// in portal mode.
        /// </summary>
        public HostFixture() : this(true)
        {
        }

        /// <param name="portalMode">true: the site's BlackBerry setting (header key only); false: vendor auth codes metered per method group.</param>
        protected HostFixture(bool portalMode)
        {
            // WS_REPO_ROOT overrides the repository root; otherwise the root is taken as four
            // folder levels above the test binaries' folder.
            string root = Environment.GetEnvironmentVariable("WS_REPO_ROOT") ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            _root = root;
            // A new GUID-named folder per fixture keeps the portal host and the metered host apart
            // on disk.
            _work = Path.Combine(Path.GetTempPath(), "ws_tests_" + Guid.NewGuid().ToString("N"));
            PublicAuthKey = Guid.NewGuid().ToString("N");
            // The SQL port is kept in a variable because the connection string needs it later; the
            // HTTP and FastCGI ports are only handed to the script.
            int sqlPort = FreePort();
            // The script path is quoted so that a repository root containing spaces stays a single
            // argument to bash.
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "web/start-webservices.sh") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            psi.EnvironmentVariables["WS_WORK"] = _work;
            psi.EnvironmentVariables["WS_HTTP_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["WS_FASTCGI_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["WS_SQL_PORT"] = sqlPort.ToString();
            psi.EnvironmentVariables["WS_PUBLIC_AUTH_KEY"] = PublicAuthKey;
            psi.EnvironmentVariables["WS_ANDROID_MOBILE_KEY"] = AndroidMobileKey;
            psi.EnvironmentVariables["WS_ANDROID_AES_KEY"] = AndroidAesKey;
            psi.EnvironmentVariables["WS_BLACKBERRY"] = portalMode ? "true" : "false";
            // The constructor blocks until the script exits, and a non-zero exit code throws with
            // the script's error output, so no test runs against a host whose start failed.
            using (Process start = Process.Start(psi))
            {
                string output = start.StandardOutput.ReadToEnd();
                string error = start.StandardError.ReadToEnd();
                start.WaitForExit();
                if (start.ExitCode != 0)
                    throw new InvalidOperationException("web/start-webservices.sh failed: " + error);
                // Only the last line counts, so the script can print progress first; for example,
                // three lines of output give the trimmed third line as the base URL.
                BaseUrl = output.Trim().Split('\n').Last().Trim();
            }

            // The comma before the port is the SqlClient form for naming a TCP port in Data
            // Source.
            _sqlServer = "127.0.0.1," + sqlPort;
            // The three databases are created before the installer scripts run, because Lay's
            // batches are executed against them by name.
            foreach (string db in new[] { "MELTEREN_DATA", "MELTEREN_WT_COMP", "MELTEREN_LOGGING" })
                Execute("master", "CREATE DATABASE " + db);
            // The installer's tables (company TX there is the test company WT here), then WT's rows.
            TestSupport.InstallerScripts.Lay(_root, "WT", (database, sql) => Execute(database, sql));
            // Bill-to types 0 and 1 and a user flagged in USER_WEBSERVUSER are seeded in the
            // shared data database.
            Execute("MELTEREN_DATA", "INSERT INTO BILLTOTYPES VALUES (0, 'Consolidated', 'Consolidated'), (1, 'AR Customer', 'AR Customer')");
            Execute("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_NAME, USER_EMAIL, USER_WEBSERVUSER) VALUES ('WEB_USER', 'Web services', 'web@hauler.test', 1)");
            // Registers WT in SY03 against its company database; SY03_HWR '100' holds the
            // company's flags, where the report tests set '101' for their own companies.
            Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DB, SY03_HWR, SY03_COUN) VALUES ('WT', 'Web Test Hauling', 'MELTEREN_WT_COMP', '100', 0)");
            // WT's system counters as the desktop start's /install gives its company them (SY03_COUN 0: Canadian).
            TxObjects.TxSystemParameters.AddDefaultParameters(new MelveZo.Database(_sqlServer, "sa", "any", "MELTEREN_WT_COMP"), "Canadian");
        }

        /// <summary>A company (SY03 row) and its database made as the installer makes one: DB_Comp.txt, then
        /// DB_Comp_Fn.txt, batch by batch, a failed batch skipped; tables matching skipTables are left out.</summary>
        public void CreateCompany(string code, string skipTables = "-")
        {
            // The database name is built around the code, and the scripts path ends with a slash
            // so that file names can be appended to it.
            string db = "MELTEREN_" + code + "_COMP", scripts = Path.Combine(_root, "013_MelveZo/src/DBCreation/");
            Execute("master", "CREATE DATABASE " + db);
            // Code, name and database bind to @p0, @p1 and @p2 through Execute.
            Execute("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DB) VALUES (@p0, @p1, @p2)", code, code + " Test Hauling", db);
            // The two scripts are joined with a GO line so that the last batch of the first file
            // and the first batch of the second stay separate. skipTables is a regex alternation:
            // "CM03|DM01" skips both tables but not CM03A, because of the \b that follows. The
            // default "-" matches no table name.
            foreach (string batch in TestSupport.InstallerScripts.Batches(File.ReadAllText(scripts + "DB_Comp.txt") + "\nGO\n" + File.ReadAllText(scripts + "DB_Comp_Fn.txt")))
                if (!Regex.IsMatch(batch, @"^\s*CREATE TABLE (" + skipTables + @")\b", RegexOptions.Multiline))
                    try { Execute(db, batch); } catch (SqlException) { }
        }

        /// <summary>
        /// Binds port 0 so the OS picks a free loopback port, reads that port back, and releases it
        /// for the script to bind.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Execute(string database, string sql, params object[] values)
        {
            using (var conn = new SqlConnection("Data Source=" + _sqlServer + ";User ID=sa;Password=any;Initial Catalog=" + database))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds parameters the same way as Execute; the adapter opens and closes the connection
        /// itself during Fill, and the table holds the rows of the first result set.
        /// </summary>
        public DataTable Query(string database, string sql, params object[] values)
        {
            using (var conn = new SqlConnection("Data Source=" + _sqlServer + ";User ID=sa;Password=any;Initial Catalog=" + database))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                var dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Calls a web method (document/literal) with the portal's Credentials header and gives back
        /// its result element.
        /// </summary>
        public XElement Call(string asmx, string ns, string method, params object[] nameValues)
        {
            return CallAs(PublicAuthKey, asmx, ns, method, nameValues);
        }

        /// <summary>
        /// nameValues alternates parameter name and value, so its length must be even; for example,
        /// ("truck", "42", "route", "1043") gives truck and route elements holding 42 and 1043 in
        /// the target namespace.
        /// </summary>
        public XElement CallAs(string publicAuthKey, string asmx, string ns, string method, params object[] nameValues)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace t = ns;
            var body = new XElement(t + method);
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                var arg = new XElement(t + (string)nameValues[i]);
                // An array becomes one child per item: an XElement is added as it is, an int
                // becomes an int element and anything else a string element, and an empty array
                // leaves the argument empty. A Dictionary becomes one child per key. Any other
                // value is written as invariant-culture text, so decimals use a dot.
                if (nameValues[i + 1] is Array items)
                    arg.Add(items.Cast<object>().Select(n => n as XElement ?? new XElement(t + (n is int ? "int" : "string"), n)));
                else if (nameValues[i + 1] is Dictionary<string, string> fields)
                    arg.Add(fields.Select(f => new XElement(t + f.Key, f.Value)));
                else
                    arg.Value = Convert.ToString(nameValues[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                body.Add(arg);
            }
            // The Credentials header always carries the given key. sAuthCode is added only when
            // AuthCode is set, and XElement ignores a null child, so portal mode sends the key
            // alone.
            var envelope = new XDocument(new XElement(soap + "Envelope",
                new XElement(soap + "Header", new XElement(t + "Credentials", new XElement(t + "publicAuthKey", publicAuthKey),
                    AuthCode == null ? null : new XElement(t + "sAuthCode", AuthCode))),
                new XElement(soap + "Body", body)));

            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + "/" + asmx);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // SOAPAction is the namespace and the method joined by exactly one slash, in quotes: a
            // namespace already ending in "/" gets none added, and one without a slash gets one
            // inserted.
            request.Headers["SOAPAction"] = "\"" + ns + (ns.EndsWith("/") ? "" : "/") + method + "\"";
            // 300000 ms is five minutes.
            request.Timeout = 300000;
            byte[] data = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            string text;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    text = reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An HTTP error that still has a body, such as a SOAP fault, is rethrown as
                // InvalidOperationException carrying the body text, which tests match with
                // Assert.Throws and Contains. A WebException with no response is not caught here.
                using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                    throw new InvalidOperationException(method + " failed: " + reader.ReadToEnd());
            }
            // The result is the single element named after the method plus "Result" in the target
            // namespace; Single throws if the response has none or more than one.
            return XDocument.Parse(text).Descendants(t + method + "Result").Single();
        }

        /// <summary>The tablet's form of a secret: AES under the site key, "cipher_iv" in Base 64.</summary>
        public string Seal(string value)
        {
            // Each call generates a fresh random IV, so sealing the same value twice gives
            // different text. With 32 key bytes, Aes.Create's defaults give AES-256 in CBC mode
            // with PKCS7 padding.
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(AndroidAesKey);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(value);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(cipher) + "_" + Convert.ToBase64String(aes.IV);
            }
        }

        /// <summary>The token WS_AUTH issues to a tablet that shows the site's mobile key.</summary>
        public string AndroidToken()
        {
            // The sealed mobile key goes where the public key normally goes in the Credentials
            // header, and the token comes back as the Result element's text. The Android tests
            // pass that token to CallAs in the same place.
            return CallAs(Seal(AndroidMobileKey), "WSRouting/WS_Android.asmx", "http://www.routing.example", "WS_AUTH").Value;
        }

        /// <summary>
        /// A DataTable result (schema and diffgram) read back into a DataTable.
        /// </summary>
        public static DataTable Table(XElement result)
        {
            // The result holds an XML Schema element followed by a diffgram. The schema is read
            // first so the diffgram's rows load into typed columns, and only the first table is
            // returned.
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            XNamespace diffgr = "urn:schemas-microsoft-com:xml-diffgram-v1";
            var ds = new DataSet();
            using (XmlReader reader = result.Element(xs + "schema").CreateReader())
                ds.ReadXmlSchema(reader);
            using (XmlReader reader = result.Element(diffgr + "diffgram").CreateReader())
                ds.ReadXml(reader, XmlReadMode.DiffGram);
            return ds.Tables[0];
        }

        /// <summary>
        /// A plain HTTP GET relative to the base URL, with no SOAP envelope and no credentials.
        /// </summary>
        public string Get(string relativeUrl)
        {
            using (var client = new WebClient())
                return client.DownloadString(BaseUrl + "/" + relativeUrl);
        }

        /// <summary>
        /// Runs the stop script with the same WS_WORK folder as the start and waits for it to exit;
        /// its exit code and output are not read.
        /// </summary>
        public void Dispose()
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(_root, "web/stop-webservices.sh") + "\"")
            { UseShellExecute = false };
            psi.EnvironmentVariables["WS_WORK"] = _work;
            using (Process stop = Process.Start(psi))
                stop.WaitForExit();
        }
    }

    /// <summary>
    /// Test classes marked Collection("host") share one HostFixture, so a single host serves all of
    /// them and their tests run one after another.
    /// </summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture> { }

    /// <summary>The host in vendor mode: every call spends a transaction of its method group.</summary>
    public class MeteredHostFixture : HostFixture
    {
        /// <summary>
        /// false sends WS_BLACKBERRY=false to the script, and the auth code set here goes into the
        /// header of every call.
        /// </summary>
        public MeteredHostFixture() : base(false)
        {
            AuthCode = "VENDOR-7";
        }
    }

    /// <summary>
    /// Metered tests get their own collection and therefore their own host, separate from the
    /// portal-mode host.
    /// </summary>
    [CollectionDefinition("metered host")]
    public class MeteredHostCollection : ICollectionFixture<MeteredHostFixture> { }
}
