// Stand-in for the outside licence server that TxLicense talks to. Listens on 127.0.0.1 only.
// GET /URL.html and /TestURL.html (the pages appSettings LicenseUrlPage / LicenseTestUrlPage name)
// give the address of the licence service; every SOAP call to that service (UpdateLicense,
// RequestNewLicense, GetDatabaseQueries, DeactivateLicense) is refused with a SOAP fault. It
// never issues, extends or confirms a licence key.
// Usage: LicenseServerStandIn.exe --port 8083
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServerStandIn
{
    public class LicenseServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public int Port { get; private set; }
        public string ServiceUrl { get { return "http://127.0.0.1:" + Port + "/LicenseService.svc"; } }

        public LicenseServer(int port)
        {
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }

                string path = ctx.Request.Url.AbsolutePath;
                if (ctx.Request.HttpMethod == "GET" && (path.EndsWith("/URL.html") || path.EndsWith("/TestURL.html")))
                {
                    Reply(ctx, 200, "text/html", ServiceUrl);
                    continue;
                }
                if (ctx.Request.HttpMethod == "POST" && path.EndsWith("/LicenseService.svc"))
                {
                    string action = ctx.Request.Headers["SOAPAction"] ?? "";
                    using (StreamReader sr = new StreamReader(ctx.Request.InputStream)) sr.ReadToEnd();
                    Reply(ctx, 500, "text/xml; charset=utf-8",
                        "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>" +
                        "<faultcode>s:Client</faultcode><faultstring xml:lang=\"en-US\">Licence request refused " +
                        System.Security.SecurityElement.Escape(action.Trim('"')) + "</faultstring></s:Fault></s:Body></s:Envelope>");
                    continue;
                }
                Reply(ctx, 404, "text/plain", "Not found");
            }
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        public static void Main(string[] args)
        {
            int port = 8083;
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using (LicenseServer server = new LicenseServer(port))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in (always refuses) on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
