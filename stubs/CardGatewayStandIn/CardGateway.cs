// Stand-in for the outside card and e-check gateway (an outside billing service that cannot be
// had here). It listens on 127.0.0.1 only and answers the form posts of the nsoftware.InPay
// stand-in (stubs/InPay): type=sale|void|echeck_debit|echeck_credit. Rules on the request:
// a sale is approved only for a card number that passes the Luhn check and has not expired; an
// e-check debit only for a routing number with a valid ABA check digit and an account number;
// either is declined when the amount is over the limit (--limit, default 1000.00); a void or
// credit is approved only for an approved, not yet voided transaction id of this run. Every
// request needs a merchant login and password. The reply is form-encoded:
// code (1 approved, 2 declined, 3 error), text, approval_code, transaction_id, approved (1/0).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace CardGatewayStandIn
{
    public class CardGateway : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly decimal limit;
        readonly Dictionary<string, bool> transactions = new Dictionary<string, bool>(); // id -> still open
        int nextId = 1000;
        Thread thread;

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/gateway"; } }

        public CardGateway(int port, decimal limit)
        {
            Port = port;
            this.limit = limit;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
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
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(body)));
                ctx.Response.ContentType = "application/x-www-form-urlencoded";
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        public string Answer(NameValueCollection form)
        {
            lock (transactions)
            {
                if (string.IsNullOrEmpty(form["login"]) || string.IsNullOrEmpty(form["password"]))
                    return Reply("3", "Merchant authentication failed.", "", "");
                decimal amount;
                bool hasAmount = decimal.TryParse(form["amount"], NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
                switch (form["type"])
                {
                    case "sale":
                        if (!Luhn(form["card_number"]))
                            return Reply("2", "This transaction has been declined: card number check digit.", "", "");
                        if (Expired(form["card_exp"]))
                            return Reply("2", "This transaction has been declined: card expired.", "", "");
                        return Charge(hasAmount, amount);
                    case "echeck_debit":
                        if (!AbaRouting(form["routing_number"]) || string.IsNullOrEmpty(form["account_number"]))
                            return Reply("2", "This transaction has been declined: bank account.", "", "");
                        return Charge(hasAmount, amount);
                    case "void":
                    case "echeck_credit":
                        bool open;
                        string id = form["transaction_id"] ?? "";
                        if (!transactions.TryGetValue(id, out open) || !open)
                            return Reply("2", "This transaction has been declined: unknown transaction.", "", id);
                        transactions[id] = false;
                        string voidId = (nextId++).ToString();
                        return Reply("1", "This transaction has been approved.", "V" + voidId, voidId);
                    default:
                        return Reply("3", "Unknown request type.", "", "");
                }
            }
        }

        string Charge(bool hasAmount, decimal amount)
        {
            if (!hasAmount || amount <= 0)
                return Reply("3", "A valid amount is required.", "", "");
            if (amount > limit)
                return Reply("2", "This transaction has been declined: amount over limit.", "", "");
            string id = (nextId++).ToString();
            transactions[id] = true;
            return Reply("1", "This transaction has been approved.", "A" + id, id);
        }

        static string Reply(string code, string text, string approval, string transactionId)
        {
            return "code=" + code + "&text=" + HttpUtility.UrlEncode(text) + "&approval_code=" + HttpUtility.UrlEncode(approval)
                + "&transaction_id=" + HttpUtility.UrlEncode(transactionId) + "&approved=" + (code == "1" ? "1" : "0");
        }

        static bool Luhn(string number)
        {
            if (string.IsNullOrEmpty(number) || number.Length < 12) return false;
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                char c = number[number.Length - 1 - i];
                if (c < '0' || c > '9') return false;
                int d = c - '0';
                if (i % 2 == 1) { d *= 2; if (d > 9) d -= 9; }
                sum += d;
            }
            return sum % 10 == 0;
        }

        static bool Expired(string mmyy)
        {
            int month, year;
            if (mmyy == null || mmyy.Length != 4 || !int.TryParse(mmyy.Substring(0, 2), out month) || !int.TryParse(mmyy.Substring(2), out year) || month < 1 || month > 12)
                return true;
            return new DateTime(2000 + year, month, 1).AddMonths(1) <= DateTime.Today;
        }

        static bool AbaRouting(string routing)
        {
            if (routing == null || routing.Length != 9) return false;
            int[] weights = { 3, 7, 1 };
            int sum = 0;
            for (int i = 0; i < 9; i++)
            {
                if (routing[i] < '0' || routing[i] > '9') return false;
                sum += (routing[i] - '0') * weights[i % 3];
            }
            return sum % 10 == 0;
        }

        /// <summary>CardGatewayStandIn.exe --port N [--limit 1000.00]</summary>
        public static void Main(string[] args)
        {
            int port = 0;
            decimal limit = 1000m;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--limit") limit = decimal.Parse(args[i + 1], CultureInfo.InvariantCulture);
            }
            if (port <= 0)
            {
                Console.Error.WriteLine("usage: CardGatewayStandIn.exe --port N [--limit 1000.00]");
                Environment.Exit(2);
            }
            var gateway = new CardGateway(port, limit);
            gateway.Start();
            Console.WriteLine("card gateway stand-in on " + gateway.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
