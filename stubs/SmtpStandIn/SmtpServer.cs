// Stand-in for the outside SMTP server that TxSendSMTP/MailTask send through (the MailServer row
// or User.strSMTP point at it). Listens on 127.0.0.1 only and speaks plain SMTP (EHLO/HELO,
// AUTH PLAIN/LOGIN, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no TLS). When started with
// --user/--pass only those credentials are accepted. Each accepted message is written as an .eml
// file (envelope in X-Envelope-From/X-Envelope-To headers) to the --out folder.
// Usage: SmtpStandIn.exe --port 2525 --out /tmp/mail [--user U --pass P]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpStandIn
{
    /// <summary>
    /// Each accepted client gets a background thread of its own. A message is only written to disk,
    /// never relayed or delivered. The counter, raised atomically across sessions, numbers both the
    /// file name and the queued-as reply.
    /// </summary>
    public class SmtpServer : IDisposable
    {
        readonly TcpListener listener;
        readonly string outDir;
        readonly string user;
        readonly string pass;
        int count;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpServer(int port, string outDir, string user, string pass)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.outDir = outDir;
            this.user = user;
            this.pass = pass;
            Directory.CreateDirectory(outDir);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        void Loop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Session(client)) { IsBackground = true }.Start();
            }
        }

        void Session(TcpClient client)
        {
            using (client)
            using (NetworkStream ns = client.GetStream())
            using (StreamReader reader = new StreamReader(ns, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(ns, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
                string from = null;
                List<string> to = new List<string>();
                // With no --user given, every session counts as authenticated from the start and
                // any AUTH succeeds, so no credentials are checked at all.
                bool authed = user == null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Commands are told apart by their first four characters only, so a line such
                    // as EHLOX or MAILING passes for EHLO or MAIL, where a real SMTP server parses
                    // the whole verb.
                    string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (cmd == "EHLO")
                    {
                        writer.WriteLine("250-127.0.0.1");
                        writer.WriteLine("250-AUTH PLAIN LOGIN");
                        writer.WriteLine("250 OK");
                    }
                    else if (cmd == "HELO") writer.WriteLine("250 127.0.0.1");
                    else if (cmd == "AUTH")
                    {
                        string[] parts = line.Split(' ');
                        string u, p;
                        if (parts.Length > 1 && parts[1].ToUpperInvariant() == "PLAIN")
                        {
                            string b64 = parts.Length > 2 ? parts[2] : Ask(writer, reader, "334 ");
                            string[] fields = Decode(b64).Split('\0');
                            u = fields.Length > 1 ? fields[1] : "";
                            p = fields.Length > 2 ? fields[2] : "";
                        }
                        else
                        {
                            u = parts.Length > 2 ? Decode(parts[2]) : Decode(Ask(writer, reader, "334 VXNlcm5hbWU6"));
                            p = Decode(Ask(writer, reader, "334 UGFzc3dvcmQ6"));
                        }
                        authed = user == null || (u == user && p == pass);
                        writer.WriteLine(authed ? "235 Authentication successful" : "535 Authentication failed");
                    }
                    else if (cmd == "MAIL")
                    {
                        if (!authed) { writer.WriteLine("530 Authentication required"); continue; }
                        from = Address(line);
                        to.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (cmd == "RCPT")
                    {
                        if (from == null) { writer.WriteLine("503 MAIL first"); continue; }
                        string rcpt = Address(line);
                        if (rcpt.IndexOf('@') < 1) { writer.WriteLine("550 Bad recipient"); continue; }
                        to.Add(rcpt);
                        writer.WriteLine("250 OK");
                    }
                    else if (cmd == "DATA")
                    {
                        if (to.Count == 0) { writer.WriteLine("503 RCPT first"); continue; }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder sb = new StringBuilder();
                        sb.Append("X-Envelope-From: " + from + "\r\n");
                        sb.Append("X-Envelope-To: " + string.Join(", ", to) + "\r\n");
                        string data;
                        while ((data = reader.ReadLine()) != null && data != ".")
                            sb.Append(data.StartsWith("..") ? data.Substring(1) : data).Append("\r\n");
                        int n = Interlocked.Increment(ref count);
                        File.WriteAllText(Path.Combine(outDir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + n + ".eml"), sb.ToString());
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK queued as " + n);
                    }
                    else if (cmd == "RSET") { from = null; to.Clear(); writer.WriteLine("250 OK"); }
                    else if (cmd == "NOOP") writer.WriteLine("250 OK");
                    else if (cmd == "QUIT") { writer.WriteLine("221 Bye"); return; }
                    else writer.WriteLine("502 Command not implemented");
                }
            }
        }

        static string Ask(StreamWriter writer, StreamReader reader, string prompt)
        {
            writer.WriteLine(prompt);
            return reader.ReadLine() ?? "";
        }

        static string Decode(string b64)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(b64.Trim())); }
            catch (FormatException) { return ""; }
        }

        static string Address(string line)
        {
            int a = line.IndexOf('<'), b = line.IndexOf('>');
            if (a >= 0 && b > a) return line.Substring(a + 1, b - a - 1);
            int c = line.IndexOf(':');
            return c >= 0 ? line.Substring(c + 1).Trim() : "";
        }

        public static void Main(string[] args)
        {
            int port = 2525;
            string outDir = "mail", user = null, pass = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--out") outDir = args[i + 1];
                else if (args[i] == "--user") user = args[i + 1];
                else if (args[i] == "--pass") pass = args[i + 1];
            }
            using (SmtpServer server = new SmtpServer(port, outDir, user, pass))
            {
                server.Start();
                Console.WriteLine("SMTP stand-in on 127.0.0.1:" + server.Port + ", mail to " + Path.GetFullPath(outDir));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
