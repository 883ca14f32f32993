// Stand-in for the outside billing data management service (SOAP 1.1, gateway 9999) that the
// generated client in 007_TxObjects/src/Heartland calls through TxGlobalPayment. It listens on
// 127.0.0.1 only and answers the operations that TxGlobalPayment uses: GetTokenInformation,
// GetConvenienceFee, MakePayment/MakeBlindPayment and ReversePayment, in the data contract
// layout the client reads. Rules on the request: the credentials need a user name and password;
// a payment is declined (message 1001) when its amount is over the limit (--limit, default
// 1000.00), or (message 1013) when the expected fee differs from the fee this service computes
// (--fee-percent of the amount, default 0); a reversal needs a payment of this run and is
// refused with message 1028 when it would return more than is left of that payment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace HeartlandStandIn
{
    public class BillingService : IDisposable
    {
        const string ServiceNs = "https://test.heartlandpaymentservices.net/BillingDataManagement/v3/BillingDataManagementService";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Svc = ServiceNs;
        static readonly XNamespace Dc = "http://schemas.datacontract.org/2004/07/BDMS.NewModel";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        readonly HttpListener listener = new HttpListener();
        readonly decimal limit;
        readonly decimal feePercent;
        readonly Dictionary<int, decimal> payments = new Dictionary<int, decimal>(); // id -> amount not yet reversed
        int nextId = 5000;

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/BillingDataManagement/v3/BillingDataManagementService.svc"; } }

        public BillingService(int port, decimal limit, decimal feePercent)
        {
            Port = port;
            this.limit = limit;
            this.feePercent = feePercent;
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
                string reply;
                int status = 200;
                try
                {
                    string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
                    XDocument request = XDocument.Load(ctx.Request.InputStream);
                    reply = Answer(action.Substring(action.LastIndexOf('/') + 1), request);
                }
                catch (Exception ex)
                {
                    status = 500;
                    reply = new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                        new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message))))).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Answers one SOAP request; operation is the last part of the SOAPAction. The reply
        /// wrapper is named after the request wrapper (.NET names both after the operation, Mono's
        /// client after the method, e.g. MakeBlindPaymentAsync), so either client reads it.
        /// </summary>
        public string Answer(string operation, XDocument request)
        {
            XElement body = request.Root.Element(Soap + "Body");
            XElement wrapper = body.Elements().First();
            XElement argument = wrapper.Elements().First();
            List<object> result;
            lock (payments)
            {
                if (!Authenticated(argument))
                    result = Failure(4, "Invalid credentials.");
                else if (operation == "GetTokenInformation")
                    result = GetTokenInformation(argument);
                else if (operation == "GetConvenienceFee")
                    result = Success(new XElement(Dc + "ConvenienceFee", Fee(Decimal(argument, "BaseAmount"))),
                        new XElement(Dc + "PaymentMethod", Text(argument, "PaymentMethod") ?? "Unassigned"));
                else if (operation == "MakePayment" || operation == "MakeBlindPayment")
                    result = MakePayment(argument);
                else if (operation == "ReversePayment")
                    result = ReversePayment(argument);
                else
                    throw new InvalidOperationException("The stand-in does not serve " + operation + ".");
            }
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body",
                    new XElement(Svc + (wrapper.Name.LocalName + "Response"),
                        new XElement(Svc + (wrapper.Name.LocalName + "Result"), new XAttribute(XNamespace.Xmlns + "a", Dc), new XAttribute(XNamespace.Xmlns + "i", Xsi), result))))).ToString();
        }

        static bool Authenticated(XElement argument)
        {
            XElement credential = Child(argument, "Credential");
            return credential != null && !string.IsNullOrEmpty(Text(credential, "UserName")) && !string.IsNullOrEmpty(Text(credential, "Password"));
        }

        List<object> GetTokenInformation(XElement argument)
        {
            string token = Text(argument, "Token");
            if (string.IsNullOrEmpty(token))
                return Failure(1020, "Token not found.");
            return Success(new XElement(Dc + "TokenDetails",
                new XElement(Dc + "IsExpired", "false"),
                new XElement(Dc + "PaymentMethod", "VisaCredit")));
        }

        List<object> MakePayment(XElement argument)
        {
            var tokens = (Child(argument, "TokensToCharge") ?? new XElement("none")).Elements().ToList();
            if (tokens.Count == 0 || tokens.Any(t => string.IsNullOrEmpty(Text(t, "Token"))))
                return Failure(1020, "Token not found.");
            decimal amount = tokens.Sum(t => Decimal(t, "Amount"));
            decimal expectedFee = tokens.Sum(t => Decimal(t, "ExpectedFeeAmount"));
            if (amount <= 0 || amount > limit)
                return Failure(1001, "Payment declined: the amount is over the merchant limit.");
            decimal fee = Fee(amount);
            if (expectedFee != fee)
                return Failure(1013, "The expected fee amount does not match the convenience fee.");
            int id = nextId++;
            payments[id] = amount;
            var result = Success();
            result.Add(new XElement(Dc + "Authorizations",
                new XElement(Dc + "Authorization",
                    new XElement(Dc + "Amount", Money(amount)),
                    new XElement(Dc + "AuthCode", "HL" + id),
                    new XElement(Dc + "AuthorizationType", "Base"))));
            result.Add(new XElement(Dc + "IssuerResponseCode", "00"));
            result.Add(new XElement(Dc + "Transaction",
                new XElement(Dc + "Amount", Money(amount)),
                new XElement(Dc + "FeeAmount", Money(fee))));
            result.Add(new XElement(Dc + "Transaction_ID", id));
            return result;
        }

        List<object> ReversePayment(XElement argument)
        {
            int id;
            decimal left;
            if (!int.TryParse(Text(argument, "Transaction_ID"), out id) || !payments.TryGetValue(id, out left))
                return Failure(1027, "Transaction not found.");
            decimal amount = Child(argument, "BaseAmountToRefund") != null && Text(argument, "BaseAmountToRefund") != "" ? Decimal(argument, "BaseAmountToRefund") : left;
            if (left <= 0 || amount > left)
                return Failure(1028, "Reversal amount exceeds original charge amount.");
            payments[id] = left - amount;
            int reversalId = nextId++;
            var result = Success();
            result.Add(new XElement(Dc + "IssuerResponseCode", "00"));
            result.Add(new XElement(Dc + "ReversalTransactionWithReversalAuthorizations",
                new XElement(Dc + "Amount", Money(amount)),
                new XElement(Dc + "FeeAmount", Money(0)),
                new XElement(Dc + "TransactionID", reversalId),
                new XElement(Dc + "ReversalAuthorizations",
                    new XElement(Dc + "ReversalAuthorizationRecord",
                        new XElement(Dc + "Amount", Money(amount)),
                        new XElement(Dc + "AuthCode", "RV" + reversalId),
                        new XElement(Dc + "AuthorizationType", "Base")))));
            return result;
        }

        decimal Fee(decimal amount)
        {
            return Math.Round(amount * feePercent / 100m, 2, MidpointRounding.AwayFromZero);
        }

        // Response members come in data contract order: Messages, ResponseCode, isSuccessful, then
        // the members of the derived reply.
        static List<object> Success(params object[] members)
        {
            var list = new List<object> { new XElement(Dc + "Messages"), new XElement(Dc + "ResponseCode", "00"), new XElement(Dc + "isSuccessful", "true") };
            list.AddRange(members);
            return list;
        }

        static List<object> Failure(int code, string description)
        {
            return new List<object> {
                new XElement(Dc + "Messages", new XElement(Dc + "Message",
                    new XElement(Dc + "Code", code), new XElement(Dc + "Level", "Error"), new XElement(Dc + "MessageDescription", description))),
                new XElement(Dc + "ResponseCode", code.ToString()),
                new XElement(Dc + "isSuccessful", "false") };
        }

        static XElement Child(XElement parent, string name)
        {
            return parent.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        static string Text(XElement parent, string name)
        {
            XElement child = Child(parent, name);
            return child == null ? null : child.Value;
        }

        static decimal Decimal(XElement parent, string name)
        {
            decimal value;
            return decimal.TryParse(Text(parent, name), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
        }

        static string Money(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>HeartlandStandIn.exe --port N [--limit 1000.00] [--fee-percent 0]</summary>
        public static void Main(string[] args)
        {
            int port = 0;
            decimal limit = 1000m, feePercent = 0m;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--limit") limit = decimal.Parse(args[i + 1], CultureInfo.InvariantCulture);
                if (args[i] == "--fee-percent") feePercent = decimal.Parse(args[i + 1], CultureInfo.InvariantCulture);
            }
            if (port <= 0)
            {
                Console.Error.WriteLine("usage: HeartlandStandIn.exe --port N [--limit 1000.00] [--fee-percent 0]");
                Environment.Exit(2);
            }
            var service = new BillingService(port, limit, feePercent);
            service.Start();
            Console.WriteLine("billing service stand-in on " + service.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
