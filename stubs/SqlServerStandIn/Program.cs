// Stand-in for SQL Server: a small TDS 7.4 server on 127.0.0.1 that Mono's System.Data.SqlClient
// talks to unchanged. Each statement is rewritten from T-SQL as far as the project's SQL needs and
// handed on to SQLite (Microsoft.Data.Sqlite), one SQLite file per database in the data folder.
// Usage: dotnet SqlServerStandIn.dll --port 14330 --data <folder>  (defaults: 14330, ./_data/sqlserver)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330;
            string data = Path.Combine(Directory.GetCurrentDirectory(), "_data", "sqlserver");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
            }
            Directory.CreateDirectory(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", data in " + Path.GetFullPath(data));
            new Thread(() => Engine.RunAgent(Path.GetFullPath(data))) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client, Path.GetFullPath(data));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
