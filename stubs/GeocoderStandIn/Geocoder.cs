// Stand-in for the outside geocoding service (Google geocoding JSON) that TxBinOrder.Geocode calls
// through appSettings "GeocodeUrl". Listens on 127.0.0.1 only. GET /maps/api/geocode/json?address=..&key=..
// looks the address up in an address table (--data file, one "address|latitude|longitude" per
// line; addresses are compared without case, punctuation or repeated blanks) and answers
// {"status":"OK","results":[{"formatted_address":..,"geometry":{"location":{"lat":..,"lng":..}}}]},
// "ZERO_RESULTS" for an unknown address, "INVALID_REQUEST" without address and "REQUEST_DENIED"
// without key.
// Usage: GeocoderStandIn.exe --port 8082 --data addresses.txt
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GeocoderStandIn
{
    public class Geocoder : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, KeyValuePair<string, double[]>> addresses = new Dictionary<string, KeyValuePair<string, double[]>>();

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/maps/api/geocode/json"; } }

        public Geocoder(int port)
        {
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Add(string address, double latitude, double longitude)
        {
            addresses[Normalize(address)] = new KeyValuePair<string, double[]>(address, new[] { latitude, longitude });
        }

        public void Load(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('|');
                if (f.Length == 3)
                    Add(f[0], double.Parse(f[1], CultureInfo.InvariantCulture), double.Parse(f[2], CultureInfo.InvariantCulture));
            }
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

        static string Normalize(string address)
        {
            return Regex.Replace(Regex.Replace(address.ToLowerInvariant(), @"[^a-z0-9 ]", " "), @"\s+", " ").Trim();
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

                var query = ParseQuery(ctx.Request.Url.Query.TrimStart('?'));
                string json;
                int status = 200;
                if (!ctx.Request.Url.AbsolutePath.EndsWith("/geocode/json")) { status = 404; json = "{\"status\":\"NOT_FOUND\"}"; }
                else if (string.IsNullOrEmpty(query["key"])) json = "{\"status\":\"REQUEST_DENIED\",\"results\":[]}";
                else if (string.IsNullOrWhiteSpace(query["address"])) json = "{\"status\":\"INVALID_REQUEST\",\"results\":[]}";
                else
                {
                    KeyValuePair<string, double[]> hit;
                    lock (addresses)
                    {
                        // Only an exact match on the normalized address counts, whereas the real
                        // service also resolves partial or differently written addresses.
                        if (!addresses.TryGetValue(Normalize(query["address"]), out hit))
                            hit = new KeyValuePair<string, double[]>(null, null);
                    }
                    json = hit.Value == null ? "{\"status\":\"ZERO_RESULTS\",\"results\":[]}" :
                        "{\"status\":\"OK\",\"results\":[{\"formatted_address\":\"" + hit.Key.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",\"geometry\":{\"location\":{\"lat\":" +
                        hit.Value[0].ToString("R", CultureInfo.InvariantCulture) + ",\"lng\":" + hit.Value[1].ToString("R", CultureInfo.InvariantCulture) + "}}}]}";
                }
                byte[] body = Encoding.UTF8.GetBytes(json);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        // The query string (System.Web is left out: under Mono it takes over the configuration of
        // the process that hosts this stand-in).
        static System.Collections.Specialized.NameValueCollection ParseQuery(string text)
        {
            var query = new System.Collections.Specialized.NameValueCollection();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    query[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return query;
        }

        public static void Main(string[] args)
        {
            int port = 8082;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
            }
            using (Geocoder geocoder = new Geocoder(port))
            {
                if (data != null) geocoder.Load(data);
                geocoder.Start();
                Console.WriteLine("Geocoder stand-in on " + geocoder.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
