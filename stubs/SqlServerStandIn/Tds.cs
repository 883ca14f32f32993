// Stand-in for SQL Server: the TDS side (packets, PRELOGIN, LOGIN7, SQL batch, RPC, transaction
// manager requests, attention) and the result encoding (COLMETADATA, ROW, DONE, ERROR, ENVCHANGE, RETURNVALUE).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL error that goes back to the client as an ERROR token.</summary>
    public class SqlError : Exception
    {
        public int Number;
        public byte Class;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    /// <summary>Column of a result set: kind is the TDS type we send it as.</summary>
    public class Col
    {
        public string Name;
        public ColKind Kind;
        public byte Prec = 38, Scale;
    }

    public enum ColKind { Int1, Int2, Int4, Int8, Bit, Dec, Money, Flt4, Flt8, DateTime, Guid, Str, Bin }

    public class TdsSession
    {
        const byte TokColMeta = 0x81, TokRow = 0xD1, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF,
            TokError = 0xAA, TokInfo = 0xAB, TokLoginAck = 0xAD, TokEnv = 0xE3, TokReturnStatus = 0x79, TokReturnValue = 0xAC;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpClient _client;
        readonly Stream _net;
        readonly Engine _engine;
        int _packetSize = 4096;
        byte _packetId;
        MemoryStream _out = new MemoryStream();
        long _tranId;
        bool _inProc;

        public TdsSession(TcpClient client, string dataDir)
        {
            _client = client;
            _client.NoDelay = true;
            _net = client.GetStream();
            _engine = new Engine(dataDir, this);
        }

        /// <summary>A session with no client, SQL Server Agent's: what it would send is dropped.</summary>
        public TdsSession(string dataDir)
        {
            _net = Stream.Null;
            _engine = new Engine(dataDir, this);
        }

        /// <summary>Runs a job step's T-SQL from master, as SQL Server Agent does.</summary>
        public void RunAgentStep(string sql)
        {
            _engine.Login("SQLAgent", "master");
            try { _engine.Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)); }
            finally { _engine.Close(); _out = new MemoryStream(); }
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = ReadMessage(out type, out status);
                    if (msg == null) break;
                    if ((status & 0x18) != 0) _engine.Reset((status & 0x10) != 0);
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(); break;
                            case 0x10: Login(msg); break;
                            case 0x01: Batch(msg); break;
                            case 0x03: Rpc(msg); break;
                            case 0x0E: TransactionRequest(msg); break;
                            // The session reads one message at a time, so an attention is seen
                            // only after the request it was meant to stop has finished. It is then
                            // acknowledged with nothing cancelled, whereas SQL Server halts the
                            // running batch first.
                            case 0x06: Done(TokDone, 0x20, 0, 0); break;
                            default: throw new SqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.", 20);
                        }
                    }
                    catch (SqlError e) { Error(e); Done(TokDone, 0x02, 0, 0); }
                    catch (Exception e) when (!(e is IOException))
                    {
                        Error(new SqlError(50000, "The SQL Server stand-in could not read this request: " + e.Message));
                        Done(TokDone, 0x02, 0, 0);
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally { _engine.Close(); _client.Close(); }
        }

        #region packets
        byte[] ReadMessage(out byte type, out byte status)
        {
            var msg = new MemoryStream();
            type = 0; status = 0;
            byte[] head = new byte[8];
            do
            {
                if (!ReadFull(head, 8)) return null;
                type = head[0];
                status |= head[1];
                int len = (head[2] << 8) | head[3];
                byte[] body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                msg.Write(body, 0, body.Length);
                if ((head[1] & 1) != 0) break;
            } while (true);
            return msg.ToArray();
        }

        bool ReadFull(byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = _net.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        void Flush()
        {
            byte[] data = _out.ToArray();
            _out = new MemoryStream();
            int max = _packetSize - 8, pos = 0;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                bool last = pos + n >= data.Length;
                byte[] pkt = new byte[n + 8];
                pkt[0] = 4; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                // Bytes 4 and 5 of each header stay 0, where SQL Server puts the session's SPID.
                pkt[6] = ++_packetId;
                Array.Copy(data, pos, pkt, 8, n);
                _net.Write(pkt, 0, pkt.Length);
                pos += n;
            } while (pos < data.Length);
        }
        #endregion

        #region writing
        void B(int b) { _out.WriteByte((byte)b); }
        void U16(int v) { B(v); B(v >> 8); }
        void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        void U64(long v) { U32(v & 0xFFFFFFFF); U32(v >> 32); }
        void Bytes(byte[] b) { _out.Write(b, 0, b.Length); }
        void BVarChar(string s) { s = s ?? ""; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        void UsVarChar(string s) { s = s ?? ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Writes a token whose body has a two-byte length in front.</summary>
        void Token(byte token, Action body)
        {
            var outer = _out;
            _out = new MemoryStream();
            body();
            byte[] b = _out.ToArray();
            _out = outer;
            B(token); U16(b.Length); Bytes(b);
        }

        void Done(byte token, int status, int curCmd, long count) { B(token); U16(status); U16(curCmd); U64(count); }

        void Error(SqlError e)
        {
            Token(e.Class > 10 ? TokError : TokInfo, () =>
            {
                U32(e.Number); B(1); B(e.Class); UsVarChar(e.Message); BVarChar("SQLSTANDIN"); BVarChar(""); U32(1);
            });
        }

        /// <summary>
        /// Every informational message goes out as number 5701 whatever raised it, while SQL Server
        /// numbers each message by its cause.
        /// </summary>
        public void Info(string message) { Error(new SqlError(5701, message, 0)); }

        public void EnvDatabase(string newDb, string oldDb)
        {
            Token(TokEnv, () => { B(1); BVarChar(newDb); BVarChar(oldDb); });
        }

        /// <summary>ENVCHANGE 8 (begin), 9 (commit) or 10 (rollback) with the transaction descriptor.</summary>
        public void EnvTransaction(int kind)
        {
            if (kind == 8) _tranId++;
            byte[] id = BitConverter.GetBytes(_tranId);
            Token(TokEnv, () =>
            {
                B(kind);
                if (kind == 8) { B(8); Bytes(id); B(0); }
                else { B(0); B(8); Bytes(id); }
            });
        }

        /// <summary>One statement's end: DONE (DONEINPROC inside an RPC) with the row count if any.</summary>
        public void StatementDone(long count, bool select = false)
        {
            // SqlClient adds the count to RecordsAffected unless the command is a SELECT (0xC1).
            Done(_inProc ? TokDoneInProc : TokDone, 0x01 | (count >= 0 ? 0x10 : 0), select ? 0xC1 : 0xC3, Math.Max(count, 0));
        }

        public void Result(List<Col> cols, List<object[]> rows)
        {
            B(TokColMeta); U16(cols.Count);
            foreach (Col c in cols)
            {
                // Every column is declared nullable with user type 0, whatever the underlying
                // table says.
                U32(0); U16(0x0001 | 0x0008);
                TypeInfo(c);
                BVarChar(c.Name);
            }
            foreach (object[] row in rows)
            {
                B(TokRow);
                for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
            }
        }

        void TypeInfo(Col c)
        {
            switch (c.Kind)
            {
                case ColKind.Int1: B(0x26); B(1); break;
                case ColKind.Int2: B(0x26); B(2); break;
                case ColKind.Int4: B(0x26); B(4); break;
                case ColKind.Int8: B(0x26); B(8); break;
                case ColKind.Bit: B(0x68); B(1); break;
                case ColKind.Dec: B(0x6A); B(17); B(c.Prec); B(c.Scale); break;
                case ColKind.Money: B(0x6E); B(8); break;
                case ColKind.Flt4: B(0x6D); B(4); break;
                case ColKind.Flt8: B(0x6D); B(8); break;
                case ColKind.DateTime: B(0x6F); B(8); break;
                case ColKind.Guid: B(0x24); B(16); break;
                // Each text column is described as nvarchar(max) and each binary one as
                // varbinary(max), where SQL Server sends the declared type and length.
                case ColKind.Str: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
                case ColKind.Bin: B(0xA5); U16(0xFFFF); break;
            }
        }

        void Value(Col c, object v)
        {
            if (v == null)
            {
                if (c.Kind == ColKind.Str || c.Kind == ColKind.Bin) U64(-1); else B(0);
                return;
            }
            switch (c.Kind)
            {
                case ColKind.Int1: B(1); B((int)(long)v); break;
                case ColKind.Int2: B(2); U16((int)(long)v); break;
                case ColKind.Int4: B(4); U32((long)v); break;
                case ColKind.Int8: B(8); U64((long)v); break;
                case ColKind.Bit: B(1); B((bool)v ? 1 : 0); break;
                case ColKind.Flt4: B(4); Bytes(BitConverter.GetBytes((float)(double)v)); break;
                case ColKind.Flt8: B(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case ColKind.Money:
                    long m = (long)Math.Round((decimal)v * 10000m);
                    B(8); U32(m >> 32); U32(m & 0xFFFFFFFF); break;
                case ColKind.Dec:
                    decimal d = Math.Round((decimal)v, c.Scale, MidpointRounding.AwayFromZero);
                    BigInteger mag = BigInteger.Parse(Math.Abs(d).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""));
                    byte[] mb = mag.ToByteArray();
                    B(17); B(d < 0 ? 0 : 1);
                    for (int i = 0; i < 16; i++) B(i < mb.Length ? mb[i] : 0);
                    break;
                case ColKind.DateTime:
                    DateTime t = (DateTime)v;
                    B(8); U32((t.Date - new DateTime(1900, 1, 1)).Days);
                    U32((long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)); break;
                case ColKind.Guid: B(16); Bytes(((Guid)v).ToByteArray()); break;
                case ColKind.Str:
                case ColKind.Bin:
                    byte[] b = v is byte[] bb ? bb : Encoding.Unicode.GetBytes((string)v);
                    U64(b.Length);
                    if (b.Length > 0) { U32(b.Length); Bytes(b); }
                    U32(0); break;
            }
        }
        #endregion

        #region requests
        /// <summary>
        /// The client's PRELOGIN options are not read: the same fixed reply goes back whatever the
        /// client asked, so no TLS is ever negotiated.
        /// </summary>
        void PreLogin()
        {
            // Options VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, then the data.
            byte[][] data = { new byte[] { 14, 0, 0x0C, 0x1C, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                B(i); B(offset >> 8); B(offset); B(0); B(data[i].Length);
                offset += data[i].Length;
            }
            B(0xFF);
            foreach (byte[] d in data) Bytes(d);
        }

        static string LoginString(byte[] msg, int at)
        {
            int ib = BitConverter.ToUInt16(msg, at), cch = BitConverter.ToUInt16(msg, at + 2);
            return Encoding.Unicode.GetString(msg, ib, cch * 2);
        }

        void Login(byte[] msg)
        {
            int requested = BitConverter.ToInt32(msg, 8);
            // Only the user name and database are taken from LOGIN7, and no password is read or
            // checked, unlike SQL Server, which authenticates the login.
            string user = LoginString(msg, 40), db = LoginString(msg, 68);
            _engine.Login(user, db == "" ? "master" : db);
            EnvDatabase(_engine.Database, "master");
            Token(TokEnv, () => { B(7); B(5); Bytes(Collation); B(0); });
            Token(TokEnv, () => { B(2); BVarChar("us_english"); BVarChar(""); });
            Token(TokLoginAck, () =>
            {
                B(1); B(0x74); B(0); B(0); B(4); BVarChar("Microsoft SQL Server"); B(14); B(0); B(0x0C); B(0x1C);
            });
            if (requested >= 512 && requested <= 32767) _packetSize = requested;
            string ps = _packetSize.ToString(CultureInfo.InvariantCulture);
            Token(TokEnv, () => { B(4); BVarChar(ps); BVarChar(ps); });
            Done(TokDone, 0, 0, 0);
        }

        static int SkipHeaders(byte[] msg)
        {
            // ALL_HEADERS starts with its own total length.
            return msg.Length >= 4 ? BitConverter.ToInt32(msg, 0) : 0;
        }

        void Batch(byte[] msg)
        {
            int at = SkipHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, at, msg.Length - at);
            _inProc = false;
            RunSql(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            Done(TokDone, 0, 0, 0);
        }

        void RunSql(string sql, Dictionary<string, object> vars)
        {
            try { _engine.Execute(sql, vars); }
            catch (SqlError e) { Error(e); Done(_inProc ? TokDoneInProc : TokDone, 0x03, 0xC1, 0); }
        }

        void Rpc(byte[] msg)
        {
            var r = new Reader(msg, SkipHeaders(msg));
            while (r.Pos < msg.Length)
            {
                int nameLen = r.U16();
                // Only the procedure-id form mapped to sp_executesql is known here; any other id
                // becomes a call to a procedure named "?", while SQL Server accepts each of its
                // numbered system procedures.
                string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Chars(nameLen);
                r.U16();
                var args = new List<KeyValuePair<string, object>>();
                var outputs = new List<KeyValuePair<int, Col>>();
                while (r.Pos < msg.Length && msg[r.Pos] != 0xFF && msg[r.Pos] != 0x80)
                {
                    string name = r.Chars(r.Byte());
                    bool output = (r.Byte() & 0x01) != 0;
                    args.Add(new KeyValuePair<string, object>(name, r.Param()));
                    if (output) outputs.Add(new KeyValuePair<int, Col>(args.Count - 1, r.Type));
                }
                _inProc = true;
                var returned = new List<object>();
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // The parameter definitions in args[1] are skipped, so each variable keeps the
                    // type the client sent it with, instead of being converted to its declared
                    // type as SQL Server does.
                    for (int i = 2; i < args.Count; i++) vars[args[i].Key] = args[i].Value;
                    RunSql((string)args[0].Value, vars);
                    // The statement's OUTPUT parameters go back with the values the batch left in them.
                    foreach (var o in outputs) returned.Add(_engine.ToNet(o.Value, vars[args[o.Key].Key]));
                }
                else
                {
                    // A stored procedure called by name: run it as EXEC with its arguments bound.
                    var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    var text = new StringBuilder("EXEC " + proc);
                    for (int i = 0; i < args.Count; i++)
                    {
                        string n = args[i].Key == "" ? "@__p" + i : args[i].Key;
                        vars[n] = args[i].Value;
                        text.Append(i == 0 ? " " : ", ").Append(args[i].Key == "" ? n : n + " = " + n);
                    }
                    RunSql(text.ToString(), vars);
                }
                _inProc = false;
                // The return status is always 0, where SQL Server sends the value the procedure
                // returned.
                B(TokReturnStatus); U32(0);
                // Only sp_executesql fills returned, so a procedure called by name sends back none
                // of its OUTPUT parameters, unlike SQL Server.
                for (int i = 0; i < returned.Count; i++)
                {
                    Col type = outputs[i].Value;
                    B(TokReturnValue); U16(outputs[i].Key); BVarChar(args[outputs[i].Key].Key); B(0x01); U32(0); U16(0x0001);
                    TypeInfo(type);
                    Value(type, returned[i]);
                }
                Done(TokDoneProc, r.Pos < msg.Length ? 0x01 : 0, 0xE0, 0);
                if (r.Pos < msg.Length) r.Byte();
            }
        }

        void TransactionRequest(byte[] msg)
        {
            var r = new Reader(msg, SkipHeaders(msg));
            int request = r.U16();
            switch (request)
            {
                case 5: // begin
                    _engine.Begin();
                    EnvTransaction(8);
                    break;
                case 7: // commit
                    r.Chars(r.Byte());
                    _engine.Commit();
                    EnvTransaction(9);
                    break;
                case 8: // rollback, whole or to a savepoint
                    {
                        string name = r.Chars(r.Byte());
                        if (_engine.Rollback(name)) EnvTransaction(10);
                        break;
                    }
                case 9: // save
                    _engine.Save(r.Chars(r.Byte()));
                    break;
                default:
                    throw new SqlError(8509, "Distributed transactions are not supported by this server.");
            }
            Done(TokDone, 0, 0, 0);
        }
        #endregion

        /// <summary>Reads RPC parameters: TYPE_INFO then the value.</summary>
        class Reader
        {
            readonly byte[] _b;
            public int Pos;
            /// <summary>The type of the parameter read last, as a result column of that type is sent.</summary>
            public Col Type;
            public Reader(byte[] b, int pos) { _b = b; Pos = pos; }
            public int Byte() { return _b[Pos++]; }
            public int U16() { int v = BitConverter.ToUInt16(_b, Pos); Pos += 2; return v; }
            public byte[] Take(int n) { byte[] r = new byte[n]; Array.Copy(_b, Pos, r, 0, n); Pos += n; return r; }
            public string Chars(int n) { string s = Encoding.Unicode.GetString(_b, Pos, n * 2); Pos += n * 2; return s; }

            byte[] Plp()
            {
                ulong total = BitConverter.ToUInt64(_b, Pos); Pos += 8;
                if (total == ulong.MaxValue) return null;
                var ms = new MemoryStream();
                while (true)
                {
                    int n = BitConverter.ToInt32(_b, Pos); Pos += 4;
                    if (n == 0) break;
                    ms.Write(_b, Pos, n); Pos += n;
                }
                return ms.ToArray();
            }

            static DateTime Date3(byte[] b, int at) { return new DateTime(1, 1, 1).AddDays(b[at] | (b[at + 1] << 8) | (b[at + 2] << 16)); }

            static long Time(byte[] b, int n, int scale)
            {
                long t = 0;
                for (int i = n - 1; i >= 0; i--) t = (t << 8) | b[i];
                for (int i = scale; i < 7; i++) t *= 10;
                return t;
            }

            public object Param()
            {
                int type = Byte();
                int len;
                Type = new Col { Kind = type == 0x68 ? ColKind.Bit : type == 0x6E ? ColKind.Money : type == 0x24 ? ColKind.Guid
                    : type == 0xA5 || type == 0xAD || type == 0x22 ? ColKind.Bin : type >= 0x28 && type <= 0x2B || type == 0x6F ? ColKind.DateTime : ColKind.Str };
                switch (type)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        len = Byte();
                        if (type == 0x26) Type.Kind = len == 1 ? ColKind.Int1 : len == 2 ? ColKind.Int2 : len == 4 ? ColKind.Int4 : ColKind.Int8;
                        if (type == 0x6D) Type.Kind = len == 4 ? ColKind.Flt4 : ColKind.Flt8;
                        len = Byte();
                        if (len == 0) return null;
                        byte[] v = Take(len);
                        if (type == 0x26) return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v, 0) : len == 4 ? BitConverter.ToInt32(v, 0) : BitConverter.ToInt64(v, 0);
                        if (type == 0x68) return v[0] != 0;
                        if (type == 0x6D) return len == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                        if (type == 0x24) return new Guid(v);
                        if (type == 0x6E) return (len == 4 ? BitConverter.ToInt32(v, 0) : ((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
                        if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2));
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
                    case 0x6A: case 0x6C:
                        {
                            Byte(); Type.Kind = ColKind.Dec; Type.Prec = (byte)Byte(); Type.Scale = (byte)Byte();
                            int scale = Type.Scale;
                            len = Byte();
                            if (len == 0) return null;
                            bool pos = Byte() == 1;
                            byte[] mag = Take(len - 1);
                            var bi = new BigInteger(mag, isUnsigned: true);
                            decimal d = (decimal)bi;
                            for (int i = 0; i < scale; i++) d /= 10;
                            return pos ? d : -d;
                        }
                    case 0x28:
                        len = Byte();
                        return len == 0 ? (object)null : Date3(Take(3), 0);
                    case 0x29: case 0x2A: case 0x2B:
                        {
                            int scale = Byte();
                            len = Byte();
                            if (len == 0) return null;
                            byte[] b = Take(len);
                            int tl = type == 0x29 ? len : type == 0x2A ? len - 3 : len - 5;
                            long ticks = Time(b, tl, scale);
                            if (type == 0x29) return new TimeSpan(ticks);
                            // A datetimeoffset loses its offset: the UTC date and time come back
                            // as a DateTime, and the last two bytes are never read.
                            return Date3(b, tl).AddTicks(ticks);
                        }
                    case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                        {
                            bool text = type != 0xA5 && type != 0xAD;
                            int max = U16();
                            if (text) Take(5);
                            byte[] b;
                            if (max == 0xFFFF) b = Plp();
                            else { len = U16(); b = len == 0xFFFF ? null : Take(len); }
                            if (b == null || !text) return b;
                            // varchar and char values are decoded as Latin1 whatever the five
                            // collation bytes skipped above say, where SQL Server uses the
                            // collation's code page.
                            return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                        }
                    case 0x23: case 0x63: case 0x22:
                        {
                            Take(4);
                            if (type != 0x22) Take(5);
                            len = BitConverter.ToInt32(_b, Pos); Pos += 4;
                            if (len == -1) return null;
                            byte[] b = Take(len);
                            return type == 0x22 ? b : type == 0x63 ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b);
                        }
                    default:
                        // Types not handled above, such as xml, sql_variant or table-valued
                        // parameters, are refused here, though SQL Server accepts them.
                        throw new SqlError(8016, "The parameter type 0x" + type.ToString("X2") + " is not supported by this server.");
                }
            }
        }
    }
}
