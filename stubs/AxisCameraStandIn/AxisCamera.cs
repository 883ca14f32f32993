// Stand-in for the Axis network camera that Scaling/Hardware/Cameras/Axis posts to (LF01_CAMURL
// points at http://127.0.0.1:<port>/). Listens on 127.0.0.1 only and answers
// POST axis-cgi/jpg/image.cgi with a JPEG snapshot drawn from the form fields: resolution (WxH,
// default 640x480), compression (0-100, JPEG quality = 100 - compression), rotation, and, when
// text=1, the textstring stamped on the image with the time. With --user/--pass the camera wants
// Basic authentication (401 otherwise); camera=N picks a camera of 1..--cameras (404 beyond).
// Usage: AxisCameraStandIn.exe --port 8081 [--user U --pass P] [--cameras 4]
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace AxisCameraStandIn
{
    public class AxisCamera : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string user;
        readonly string pass;
        readonly int cameras;

        public int Port { get; private set; }

        public AxisCamera(int port, string user, string pass, int cameras)
        {
            Port = port;
            this.user = user;
            this.pass = pass;
            this.cameras = cameras;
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
                try { Handle(ctx); }
                catch (Exception e) { Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.Url.AbsolutePath.TrimEnd('/') != "/axis-cgi/jpg/image.cgi")
            {
                Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                return;
            }
            if (user != null && !Authorized(ctx.Request.Headers["Authorization"]))
            {
                ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"AXIS\"");
                Reply(ctx, 401, "text/plain", Encoding.UTF8.GetBytes("Unauthorized"));
                return;
            }

            NameValueCollection form = ParseForm(ctx.Request.Url.Query.TrimStart('?'));
            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                form.Add(ParseForm(sr.ReadToEnd()));

            int camera = form["camera"] != null ? int.Parse(form["camera"]) : 1;
            if (camera < 1 || camera > cameras)
            {
                Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Camera " + camera + " not found"));
                return;
            }

            int width = 640, height = 480;
            if (form["resolution"] != null)
            {
                string[] wh = form["resolution"].ToLowerInvariant().Split('x');
                width = int.Parse(wh[0]);
                height = int.Parse(wh[1]);
            }
            long quality = 100 - (form["compression"] != null ? Math.Max(0, Math.Min(100, int.Parse(form["compression"]))) : 30);

            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(40 * camera % 256, 90, 120));
                    if (form["text"] == "1")
                    {
                        string stamp = (form["textstring"] ?? "") + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        g.FillRectangle(Brushes.Black, 0, 0, width, 20);
                        g.DrawString(stamp, SystemFonts.DefaultFont, Brushes.White, 2, 2);
                    }
                }
                if (form["rotation"] == "90") bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                else if (form["rotation"] == "180") bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                else if (form["rotation"] == "270") bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);

                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters ep = new EncoderParameters(1))
                using (MemoryStream ms = new MemoryStream())
                {
                    ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    bmp.Save(ms, jpeg, ep);
                    Reply(ctx, 200, "image/jpeg", ms.ToArray());
                }
            }
        }

        // application/x-www-form-urlencoded (System.Web is left out: under Mono it takes over the
        // configuration of the process that hosts this stand-in).
        static NameValueCollection ParseForm(string text)
        {
            NameValueCollection form = new NameValueCollection();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                form.Add(Uri.UnescapeDataString(key.Replace('+', ' ')), Uri.UnescapeDataString(value.Replace('+', ' ')));
            }
            return form;
        }

        bool Authorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ")) return false;
            try
            {
                string pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6)));
                return pair == user + ":" + pass;
            }
            catch (FormatException) { return false; }
        }

        static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        public static void Main(string[] args)
        {
            int port = 8081, cameras = 1;
            string user = null, pass = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--user") user = args[i + 1];
                else if (args[i] == "--pass") pass = args[i + 1];
                else if (args[i] == "--cameras") cameras = int.Parse(args[i + 1]);
            }
            using (AxisCamera cam = new AxisCamera(port, user, pass, cameras))
            {
                cam.Start();
                Console.WriteLine("Axis camera stand-in on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
