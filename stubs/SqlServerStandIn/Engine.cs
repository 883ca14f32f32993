// Stand-in for SQL Server: one session's databases (one SQLite file each, the others attached),
// the T-SQL control flow of a batch (IF/ELSE, BEGIN/END, DECLARE/SET, USE, CREATE DATABASE,
// transactions, EXEC of the server's own procedures) and the typing of result columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public partial class Engine
    {
        /// <summary>
        /// A batch is split into statements by keywords and run one statement at a time in SQLite,
        /// so statements before one that SQLite rejects as a syntax error have already run. SQL
        /// Server compiles the whole batch first and runs none of it on a syntax error. Procedures
        /// and functions are kept as text and interpreted on each call. Result column types come
        /// from declared types or, for expressions, from the values returned.
        /// </summary>
        static readonly HashSet<string> StatementStarts = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "BEGIN", "END", "DECLARE", "SET",
            "EXEC", "EXECUTE", "PRINT", "RETURN", "TRUNCATE", "USE", "WHILE", "ELSE", "COMMIT", "ROLLBACK", "GRANT",
            "DENY", "REVOKE", "RAISERROR", "SAVE", "OPEN", "FETCH", "CLOSE", "DEALLOCATE", "BREAK", "CONTINUE", "GOTO", "THROW" };
        /// <summary>
        /// These procedures only report completion here, where SQL Server would change logins,
        /// users, roles, options or statistics with them.
        /// </summary>
        static readonly HashSet<string> NoOpProcs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "sp_addlogin", "sp_addsrvrolemember", "sp_changedbowner", "sp_grantdbaccess", "sp_adduser", "sp_addrolemember",
            "sp_droplogin", "sp_dropuser", "sp_dboption", "sp_configure", "sp_defaultdb", "sp_password", "sp_updatestats",
            "sp_recompile", "sp_refreshview" };

        readonly string _dir;
        readonly TdsSession _tds;
        SqliteConnection _conn;
        public string Database;
        string _loginDb, _user;
        bool _inTran, _noCount;
        string _tranName;
        Dictionary<string, object> _vars;
        Dictionary<string, string> _colTypes, _aliasTypes;
        readonly Dictionary<string, string> _fnReturns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<Tok>> _tableFns = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
        List<string> _forced;
        object _returnValue;

        class ReturnSignal : Exception { }
        class BreakSignal : Exception { }
        class ContinueSignal : Exception { }
        class GotoSignal : Exception { public string Label; }

        /// <summary>A T-SQL cursor: its SELECT, and once opened its rows and position.</summary>
        class Cursor { public List<Tok> Select; public List<object[]> Rows; public int Pos; }
        readonly Dictionary<string, Cursor> _cursors = new Dictionary<string, Cursor>(StringComparer.OrdinalIgnoreCase);
        int _fetchStatus = -1;
        SqlError _lastError;
        readonly Dictionary<string, string> _varTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The batch's table variables: each is a temporary table named # and the variable's name.</summary>
        readonly HashSet<string> _tableVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public Engine(string dir, TdsSession tds) { _dir = dir; _tds = tds; }

        #region databases
        string FileOf(string db) { return Path.Combine(_dir, db.ToUpperInvariant() + ".sqlite"); }

        static string CheckName(string db)
        {
            // Only letters, digits and underscores pass, where SQL Server accepts other characters
            // in a delimited database name.
            if (db.Length == 0 || !db.All(c => char.IsLetterOrDigit(c) || c == '_'))
                throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            return db;
        }

        bool Exists(string db)
        {
            return File.Exists(FileOf(CheckName(db))) || db.Equals("master", StringComparison.OrdinalIgnoreCase) || db.Equals("tempdb", StringComparison.OrdinalIgnoreCase)
                || db.Equals("msdb", StringComparison.OrdinalIgnoreCase);
        }

        public void Login(string user, string db)
        {
            _user = user;
            if (!Exists(db)) throw new SqlError(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.", 11);
            Open(db);
            _loginDb = Database;
        }

        void Open(string db)
        {
            if (_inTran) throw new SqlError(3902, "USE cannot switch the database inside a transaction in this server.");
            Close();
            string name = Path.GetFileNameWithoutExtension(FileOf(db));
            _conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileOf(db), Pooling = false, DefaultTimeout = 30 }.ToString());
            _conn.Open();
            RegisterFunctions(_conn);
            Database = db.Equals("master", StringComparison.OrdinalIgnoreCase) ? "master" : db;
            Run("PRAGMA journal_mode=WAL");
            Run("CREATE TABLE IF NOT EXISTS _standin_objects (name TEXT COLLATE NOCASE PRIMARY KEY, xtype TEXT, parent TEXT, body TEXT)");
            if (db.Equals("msdb", StringComparison.OrdinalIgnoreCase)) OpenAgent();
            _colTypes = null;
            AttachOthers();
            RegisterUserFunctions();
        }

        /// <summary>Attaches each database file not attached yet, so three-part names reach it.</summary>
        void AttachOthers()
        {
            if (_inTran) return;
            var have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = new SqliteCommand("PRAGMA database_list", _conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) have.Add(r.GetString(1));
            foreach (string f in Directory.GetFiles(_dir, "*.sqlite"))
            {
                string name = Path.GetFileNameWithoutExtension(f);
                if (name == "MASTER") name = "master";
                if (name.Equals(Database, StringComparison.OrdinalIgnoreCase) || have.Contains(name)) continue;
                // Once an ATTACH fails, the remaining files are not attached either, so their
                // databases stay out of reach of three-part names, whereas SQL Server reaches
                // every database on the instance.
                try { Run("ATTACH DATABASE '" + f.Replace("'", "''") + "' AS \"" + name + "\""); }
                catch (SqliteException) { return; } // SQLite attaches at most 10 databases to one connection.
                Run("CREATE TABLE IF NOT EXISTS \"" + name + "\"._standin_objects (name TEXT COLLATE NOCASE PRIMARY KEY, xtype TEXT, parent TEXT, body TEXT)");
            }
        }

        public void Close()
        {
            if (_conn != null) { _conn.Dispose(); _conn = null; }
        }

        /// <summary>Pooled connection reuse: back to the login database, no open transaction.</summary>
        public void Reset(bool keepTransaction)
        {
            if (_inTran && !keepTransaction) { Run("ROLLBACK"); _inTran = false; }
            _noCount = false;
            _cursors.Clear();
            // Like sp_reset_connection, the session's temporary tables go.
            var temps = new List<string>();
            using (var cmd = new SqliteCommand("SELECT name FROM temp.sqlite_master WHERE type = 'table'", _conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) temps.Add(r.GetString(0));
            foreach (string name in temps) Run("DROP TABLE temp." + new Tok('q', name));
            if (!_inTran && !Database.Equals(_loginDb, StringComparison.OrdinalIgnoreCase)) Open(_loginDb);
        }

        void Run(string sql)
        {
            using (var cmd = new SqliteCommand(sql, _conn)) cmd.ExecuteNonQuery();
        }
        #endregion

        #region transactions
        public void Begin()
        {
            // SQL Server allows nested BEGIN TRANSACTION, counting it in @@TRANCOUNT until
            // matching COMMITs; here a second BEGIN is an error.
            if (_inTran) throw new SqlError(3902, "Nested transactions are not supported by this server.");
            AttachOthers();
            Run("BEGIN");
            _inTran = true;
        }

        public void Commit()
        {
            if (!_inTran) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            Run("COMMIT");
            _inTran = false;
        }

        /// <summary>Rolls back all, or to a savepoint; true when the whole transaction ended.</summary>
        public bool Rollback(string savepoint)
        {
            if (!_inTran) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (!string.IsNullOrEmpty(savepoint))
            {
                Run("ROLLBACK TO \"" + savepoint.Replace("\"", "") + "\"");
                return false;
            }
            Run("ROLLBACK");
            _inTran = false;
            return true;
        }

        public void Save(string name)
        {
            Run("SAVEPOINT \"" + name.Replace("\"", "") + "\"");
        }
        #endregion

        #region batch
        public void Execute(string sql, Dictionary<string, object> vars)
        {
            _vars = vars;
            _varTypes.Clear();
            _tableVars.Clear();
            _colTypes = null;
            AttachOthers();
            RegisterUserFunctions();
            bool wasInTran = _inTran;
            try { RunBatch(Lexer.Tokens(sql), 0); }
            catch (Exception e)
            {
                // SQL Server would not have started a batch it cannot compile: no transaction of it stays open.
                if (!wasInTran && _inTran) { _inTran = false; try { Run("ROLLBACK"); } catch (SqliteException) { } _tds.EnvTransaction(10); }
                if (e is SqliteException se) throw Translate(se);
                if (e is SqlError) throw;
                throw new SqlError(50000, "The SQL Server stand-in could not run this: " + e.Message);
            }
        }

        /// <summary>A batch (or procedure body) from p on, with its GOTO labels and RETURN.</summary>
        void RunBatch(List<Tok> t, int p)
        {
            while (true)
            {
                try { RunBlock(t, ref p, false, true); return; }
                catch (ReturnSignal) { return; }
                catch (GotoSignal g)
                {
                    p = -1;
                    for (int i = 0; i + 1 < t.Count && p < 0; i++)
                        if (t[i].Kind == 'w' && t[i + 1].Is(":") && t[i].Text.Equals(g.Label, StringComparison.OrdinalIgnoreCase)) p = i + 2;
                    if (p < 0) throw new SqlError(133, "A GOTO statement references the label '" + g.Label + "' but the label has not been declared.", 15);
                }
            }
        }

        void RunBlock(List<Tok> t, ref int p, bool untilEnd, bool exec)
        {
            while (p < t.Count)
            {
                if (t[p].Is(";")) { p++; continue; }
                if (untilEnd && t[p].Is("END")) { p++; return; }
                if (t[p].Kind == 'w' && p + 1 < t.Count && t[p + 1].Is(":")) { p += 2; continue; } // a GOTO label
                RunStatement(t, ref p, exec);
            }
            if (untilEnd) throw new SqlError(102, "Incorrect syntax near the end of the batch: BEGIN without END.", 15);
        }

        void RunStatement(List<Tok> t, ref int p, bool exec)
        {
            string k = t[p].Up;
            Tok next = p + 1 < t.Count ? t[p + 1] : null;
            if (k == "BEGIN" && next != null && next.Is("TRY"))
            {
                // BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH: the CATCH block runs after an error.
                p += 2;
                int start = p;
                bool failed = false;
                // Only SqlError and SqliteException reach the CATCH block. Any other exception,
                // such as a failed number parse, leaves the batch as error 50000, where SQL
                // Server's CATCH takes every error above severity 10.
                try { RunBlock(t, ref p, true, exec); }
                catch (Exception ex) when (exec && (ex is SqlError || ex is SqliteException))
                {
                    failed = true;
                    _lastError = ex is SqliteException se ? Translate(se) : (SqlError)ex;
                    p = start;
                    RunBlock(t, ref p, true, false);
                }
                if (p < t.Count && t[p].Is("TRY")) p++;
                if (p + 1 < t.Count && t[p].Is("BEGIN") && t[p + 1].Is("CATCH"))
                {
                    p += 2;
                    RunBlock(t, ref p, true, exec && failed);
                    if (p < t.Count && t[p].Is("CATCH")) p++;
                }
                return;
            }
            if (k == "BEGIN" && !(next != null && (next.Is("TRAN") || next.Is("TRANSACTION"))))
            {
                p++;
                RunBlock(t, ref p, true, exec);
                return;
            }
            if (k == "IF")
            {
                int end = StatementEnd(t, p + 1, true);
                bool c = exec && Condition(t.GetRange(p + 1, end - p - 1));
                p = end;
                if (p >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the batch: IF without a statement.", 15);
                RunStatement(t, ref p, exec && c);
                while (p < t.Count && t[p].Is(";")) p++;
                if (p < t.Count && t[p].Is("ELSE"))
                {
                    p++;
                    RunStatement(t, ref p, exec && !c);
                }
                return;
            }
            if (k == "WHILE")
            {
                int body = StatementEnd(t, p + 1, true);
                var cond = t.GetRange(p + 1, body - p - 1);
                for (int n = 0; exec && Condition(cond); n++)
                {
                    // SQL Server puts no cap on the rounds of a WHILE loop.
                    if (n > 1000000) throw new SqlError(50000, "WHILE loop stopped after 1000000 rounds.");
                    int q = body;
                    try { RunStatement(t, ref q, true); }
                    catch (BreakSignal) { break; }
                    catch (ContinueSignal) { }
                }
                p = body;
                RunStatement(t, ref p, false);
                return;
            }
            int e = StatementEnd(t, p + 1, false, k, next != null ? next.Up : "");
            var stmt = t.GetRange(p, e - p);
            p = e;
            if (exec) Simple(stmt);
        }

        /// <summary>Where the statement (or IF condition) starting at p ends: at the next statement
        /// keyword outside parentheses and CASE, as far as T-SQL without semicolons allows.</summary>
        int StatementEnd(List<Tok> t, int p, bool condition, string first = "IF", string second = "")
        {
            if ((first == "CREATE" || first == "ALTER") && (second == "PROC" || second == "PROCEDURE" || second == "FUNCTION" || second == "TRIGGER" || second == "VIEW"))
                return t.Count;
            if (first == "WITH")
            {
                // WITH x AS (...) [, y AS (...)] then one SELECT/INSERT/UPDATE/DELETE that ends as such.
                int d = 0;
                for (int i = p; i < t.Count; i++)
                {
                    if (t[i].Is("(")) d++;
                    else if (t[i].Is(")")) d--;
                    else if (d == 0 && (t[i].Is("SELECT") || t[i].Is("INSERT") || t[i].Is("UPDATE") || t[i].Is("DELETE")))
                        return StatementEnd(t, i + 1, false, t[i].Up, i + 1 < t.Count ? t[i + 1].Up : "");
                }
                return t.Count;
            }
            int depth = 0, caseDepth = 0;
            bool seenSelect = false, seenSet = false;
            for (int i = p; i < t.Count; i++)
            {
                Tok tk = t[i];
                if (tk.Is("(")) { depth++; continue; }
                if (tk.Is(")")) { depth--; if (depth < 0) return i; continue; }
                if (depth > 0) continue;
                if (tk.Is(";")) return i;
                string u = tk.Up;
                if (u == "CASE") { caseDepth++; continue; }
                if (u == "END" && caseDepth > 0) { caseDepth--; continue; }
                if (caseDepth > 0) continue;
                if (tk.Kind == 'w' && i + 1 < t.Count && t[i + 1].Is(":")) return i;
                if (u == "VALUES") seenSelect = true;
                if (!StatementStarts.Contains(u)) continue;
                string prev = i > 0 ? t[i - 1].Up : "";
                if (!condition)
                {
                    if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT" || prev == "AS" || prev == "FOR")) continue;
                    if (u == "SELECT" && first == "INSERT" && !seenSelect) { seenSelect = true; continue; }
                    if (u == "SET" && first == "UPDATE" && !seenSet) { seenSet = true; continue; }
                    if (u == "SET" && (prev == "DELETE" || prev == "UPDATE")) continue;
                    if ((u == "DELETE" || u == "UPDATE") && prev == "ON") continue;
                    if (u == "DROP" && first == "ALTER") continue;
                    if (u == "IF" && (prev == "TABLE" || prev == "VIEW" || prev == "INDEX" || prev == "PROCEDURE" || prev == "PROC" || prev == "FUNCTION")) continue;
                    if (u == "EXEC" && first == "INSERT") continue;
                }
                return i;
            }
            return t.Count;
        }

        bool Condition(List<Tok> cond)
        {
            var sel = new List<Tok> { new Tok('w', "SELECT"), new Tok('w', "CASE"), new Tok('w', "WHEN") };
            sel.AddRange(cond);
            sel.AddRange(new[] { new Tok('w', "THEN"), new Tok('n', "1"), new Tok('w', "ELSE"), new Tok('n', "0"), new Tok('w', "END") });
            object v = Scalar(sel);
            return v is long l && l == 1;
        }

        object Scalar(List<Tok> select)
        {
            List<SqliteParameter> ps;
            string sql = Rewrite(select, out ps);
            using (var cmd = new SqliteCommand(sql, _conn))
            {
                cmd.Parameters.AddRange(ps);
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        void Simple(List<Tok> s)
        {
            string k = s[0].Up, k2 = s.Count > 1 ? s[1].Up : "";
            switch (k)
            {
                case "USE":
                    string db = s[1].Text;
                    if (!Exists(db)) throw new SqlError(911, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
                    string old = Database;
                    Open(db);
                    _tds.EnvDatabase(Database, old);
                    _tds.Info("Changed database context to '" + Database + "'.");
                    return;
                case "CREATE":
                    if (k2 == "DATABASE")
                    {
                        // Only the name is read: file, size and COLLATE options of CREATE DATABASE
                        // are ignored, where SQL Server applies them.
                        string name = CheckName(s[2].Text);
                        if (Exists(name)) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                        using (var c = new SqliteConnection("Data Source=" + FileOf(name) + ";Pooling=False"))
                        {
                            c.Open();
                            using (var cmd = new SqliteCommand("PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS _standin_objects (name TEXT COLLATE NOCASE PRIMARY KEY, xtype TEXT, parent TEXT, body TEXT)", c)) cmd.ExecuteNonQuery();
                        }
                        AttachOthers();
                        _tds.StatementDone(-1);
                        return;
                    }
                    if (k2 == "TRIGGER")
                    {
                        CreateTrigger(s);
                        _tds.StatementDone(-1);
                        return;
                    }
                    if (k2 == "PROC" || k2 == "PROCEDURE" || k2 == "FUNCTION")
                    {
                        // Procedures keep their text and run on EXEC, scalar functions when a statement
                        // calls them.
                        string obj = s[2].Text;
                        // The schema is dropped and the object is kept under the last part of its
                        // name, so dbo.p and x.p are one object here, where SQL Server keeps them
                        // apart.
                        for (int i = 3; i + 1 < s.Count && s[i].Is("."); i += 2) obj = s[i + 1].Text;
                        // With INSERT OR REPLACE, CREATE over an existing name replaces it, and
                        // ALTER of a name that does not exist creates it; SQL Server raises an
                        // error in both cases.
                        using (var cmd = new SqliteCommand("INSERT OR REPLACE INTO _standin_objects (name, xtype, parent, body) VALUES (@n, @x, @p, @b)", _conn))
                        {
                            cmd.Parameters.AddWithValue("@n", obj);
                            cmd.Parameters.AddWithValue("@x", k2 == "FUNCTION" ? "FN" : "P");
                            cmd.Parameters.AddWithValue("@p", DBNull.Value);
                            cmd.Parameters.AddWithValue("@b", Tok.Join(s));
                            cmd.ExecuteNonQuery();
                        }
                        if (k2 == "FUNCTION") RegisterUserFunctions();
                        _tds.StatementDone(-1);
                        return;
                    }
                    break;
                case "ALTER":
                    if (k2 == "PROC" || k2 == "PROCEDURE" || k2 == "FUNCTION" || k2 == "TRIGGER")
                    {
                        s[0] = new Tok('w', "CREATE");
                        Simple(s);
                        return;
                    }
                    break;
                case "DROP":
                    if (k2 == "DATABASE") throw new SqlError(3702, "DROP DATABASE is not supported by this server.");
                    if (k2 == "PROC" || k2 == "PROCEDURE" || k2 == "FUNCTION" || k2 == "TRIGGER")
                    {
                        using (var cmd = new SqliteCommand("DELETE FROM _standin_objects WHERE name = @n", _conn))
                        {
                            // Only the last token is taken as the name, so DROP PROCEDURE a, b
                            // removes only b, where SQL Server drops each listed object.
                            cmd.Parameters.AddWithValue("@n", s[s.Count - 1].Text);
                            cmd.ExecuteNonQuery();
                        }
                        if (k2 == "TRIGGER") foreach (string ev in new[] { "", "$INSERT", "$UPDATE", "$DELETE" }) Run("DROP TRIGGER IF EXISTS " + new Tok('q', s[s.Count - 1].Text + ev));
                        _tds.StatementDone(-1);
                        return;
                    }
                    break;
                case "DECLARE":
                    Declare(s);
                    return;
                case "UPDATE":
                case "DELETE":
                    if (OutputInto(s)) return;
                    break;
                case "SET":
                    if (s[1].Text.StartsWith("@") && !s[1].Text.StartsWith("@@"))
                    {
                        var sel = new List<Tok> { new Tok('w', "SELECT") };
                        sel.AddRange(s.GetRange(3, s.Count - 3));
                        if (s[2].Text == "+=" || s[2].Text == "-=")
                            sel.InsertRange(1, new[] { s[1], new Tok('p', s[2].Text.Substring(0, 1)), new Tok('p', "(") });
                        if (s[2].Text.Length == 2) sel.Add(new Tok('p', ")"));
                        _vars[s[1].Text] = Declared(s[1].Text, Scalar(sel));
                        return;
                    }
                    // Every other SET option, such as XACT_ABORT, DATEFORMAT or ROWCOUNT, is
                    // ignored, where SQL Server applies it to the session.
                    if (k2 == "NOCOUNT") _noCount = s[2].Is("ON");
                    return;
                case "EXEC":
                case "EXECUTE":
                    Exec(s);
                    return;
                case "BEGIN":
                    Begin();
                    _tranName = s.Count > 2 ? s[2].Text : null;
                    _tds.EnvTransaction(8);
                    return;
                case "COMMIT":
                    Commit();
                    _tds.EnvTransaction(9);
                    return;
                case "ROLLBACK":
                    string sp = s.Count > 2 && !s[2].Text.Equals(_tranName, StringComparison.OrdinalIgnoreCase) ? s[2].Text : null;
                    if (Rollback(sp)) _tds.EnvTransaction(10);
                    return;
                case "SAVE":
                    Save(s[2].Text);
                    return;
                case "PRINT":
                    s[0] = new Tok('w', "SELECT");
                    _tds.Info(Convert.ToString(Scalar(s), CultureInfo.InvariantCulture));
                    return;
                case "RAISERROR":
                    {
                        var sel = new List<Tok> { new Tok('w', "SELECT") };
                        int comma = s.FindIndex(x => x.Is(","));
                        // Only the message argument is used: severity, state and printf-style
                        // arguments are ignored, and every RAISERROR raises error 50000. SQL
                        // Server substitutes the arguments and treats severity 10 or below as an
                        // informational message that does not stop the batch.
                        sel.AddRange(s.GetRange(2, (comma < 0 ? s.Count - 1 : comma) - 2));
                        throw new SqlError(50000, Convert.ToString(Scalar(sel), CultureInfo.InvariantCulture));
                    }
                case "THROW":
                    {
                        // THROW; re-raises the error the CATCH block caught; THROW number, message, state raises a new one.
                        List<Tok> args = s.Skip(1).Where(x => !x.Is(";")).ToList();
                        if (args.Count == 0) throw _lastError ?? new SqlError(10704, "THROW without parameters is allowed only inside a CATCH block.", 15);
                        int c1 = args.FindIndex(x => x.Is(",")), c2 = args.FindIndex(c1 + 1, x => x.Is(","));
                        var number = new List<Tok> { new Tok('w', "SELECT") };
                        number.AddRange(args.Take(c1));
                        var message = new List<Tok> { new Tok('w', "SELECT") };
                        message.AddRange(args.GetRange(c1 + 1, (c2 < 0 ? args.Count : c2) - c1 - 1));
                        throw new SqlError(Convert.ToInt32(Scalar(number), CultureInfo.InvariantCulture), Convert.ToString(Scalar(message), CultureInfo.InvariantCulture));
                    }
                case "RETURN":
                    if (s.Count > 1) { s[0] = new Tok('w', "SELECT"); _returnValue = Scalar(s); }
                    throw new ReturnSignal();
                case "GOTO":
                    throw new GotoSignal { Label = s[1].Text };
                case "GRANT":
                case "DENY":
                // GRANT, DENY and REVOKE do nothing here, where SQL Server changes permissions
                // with them.
                case "REVOKE":
                    return;
                case "BREAK":
                    throw new BreakSignal();
                case "CONTINUE":
                    throw new ContinueSignal();
                case "OPEN":
                    {
                        Cursor c = FindCursor(s[1].Text);
                        // All rows are read when the cursor opens, so FETCH does not see later
                        // changes to the underlying tables. SQL Server's default cursor is dynamic
                        // and can see them.
                        string sql = Rewrite(c.Select, out List<SqliteParameter> ps);
                        c.Rows = new List<object[]>();
                        c.Pos = 0;
                        using (var cmd = new SqliteCommand(sql, _conn))
                        {
                            cmd.Parameters.AddRange(ps);
                            using (var r = cmd.ExecuteReader())
                                while (r.Read())
                                {
                                    var row = new object[r.FieldCount];
                                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                                    c.Rows.Add(row);
                                }
                        }
                        return;
                    }
                case "FETCH":
                    {
                        // FROM is required here, and every FETCH takes the next row. FETCH PRIOR,
                        // FIRST, LAST or ABSOLUTE therefore behave as NEXT, and FETCH c INTO
                        // without FROM finds no cursor; SQL Server accepts both forms.
                        int from = s.FindIndex(x => x.Is("FROM")), intoAt = s.FindIndex(x => x.Is("INTO"));
                        Cursor c = FindCursor(s[from + 1].Text);
                        if (c.Rows == null) throw new SqlError(16917, "Cursor is not open.");
                        _fetchStatus = c.Pos < c.Rows.Count ? 0 : -1;
                        if (_fetchStatus == 0)
                        {
                            var names = s.Skip(intoAt + 1).Where(x => !x.Is(",")).ToList();
                            for (int i = 0; i < names.Count; i++) _vars[names[i].Text] = c.Rows[c.Pos][i];
                            c.Pos++;
                        }
                        return;
                    }
                case "CLOSE":
                    FindCursor(s[1].Text).Rows = null;
                    return;
                case "DEALLOCATE":
                    _cursors.Remove(s[1].Text);
                    return;
                case "SELECT":
                case "WITH":
                    // WITH x AS (...) SELECT @a = ...: the SELECT after the common table expressions.
                    int select = 0;
                    for (int d = 0; k == "WITH" && select < s.Count - 2 && !(d == 0 && s[select].Is("SELECT")); select++) d += s[select].Is("(") ? 1 : s[select].Is(")") ? -1 : 0;
                    int first = s[select + 1].Is("DISTINCT") ? select + 2 : select + 1;
                    if (s[first].Is("TOP")) first = s[first + 1].Is("(") ? Match(s, first + 1) + 1 : first + 2;
                    if (s.Count > first + 1 && s[first].Text.StartsWith("@") && !s[first].Text.StartsWith("@@") && s[first + 1].Is("="))
                    {
                        AssignFromSelect(s);
                        return;
                    }
                    if (k == "WITH") break;
                    int into = SelectInto(s, out int next);
                    if (into > 0)
                    {
                        CreateFromSelect(s.GetRange(into + 1, next - into - 1), s.Take(into).Concat(s.Skip(next)).ToList());
                        return;
                    }
                    break;
            }
            _aliasTypes = k == "SELECT" || k == "WITH" ? AliasTypes(s) : null;
            try { _forced = k == "SELECT" ? ForcedTypes(s) : null; }
            catch (SqlError) { _forced = null; }
            catch (ArgumentException) { _forced = null; }
            foreach (string sql in RewriteStatement(s, out List<SqliteParameter> ps))
                Query(k == "CREATE" && k2 == "VIEW" ? Unqualified(sql) : sql, ps, k == "INSERT" || k == "UPDATE" || k == "DELETE" || k == "MERGE");
            if (k == "CREATE" || k == "ALTER" || k == "DROP") _colTypes = null;
        }

        /// <summary>A view or trigger names its own database's tables unqualified: its database is main only
        /// where it was opened, and attached under its name elsewhere.</summary>
        static string Unqualified(string sql)
        {
            return System.Text.RegularExpressions.Regex.Replace(sql, @"\bmain \. ", "");
        }

        /// <summary>CREATE TRIGGER name ON table FOR|AFTER INSERT[, UPDATE][, DELETE] AS [BEGIN] statements [END]
        /// becomes a SQLite row trigger for each event (the second and third named name$EVENT); inserted and
        /// deleted are the row's NEW and OLD values (no rows where the event has none).</summary>
        void CreateTrigger(List<Tok> s)
        {
            int on = s.FindIndex(x => x.Is("ON")), forAt = s.FindIndex(on, x => x.Is("FOR") || x.Is("AFTER")), asAt = s.FindIndex(forAt, x => x.Is("AS"));
            if (on < 0 || forAt < 0 || asAt < 0) throw new SqlError(102, "Incorrect syntax in CREATE TRIGGER: only FOR/AFTER triggers are supported by this server.", 15);
            string name = s[on - 1].Text, table = s[forAt - 1].Text;
            var events = s.GetRange(forAt + 1, asAt - forAt - 1).Where(x => !x.Is(",")).Select(x => x.Up).ToList();
            var body = s.Skip(asAt + 1).ToList();
            if (body.Count > 1 && body[0].Is("BEGIN") && body[body.Count - 1].Is("END")) body = body.GetRange(1, body.Count - 2);
            var cols = new List<string>();
            using (var cmd = new SqliteCommand("SELECT name FROM pragma_table_info(@t) ORDER BY cid", _conn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (var r = cmd.ExecuteReader()) while (r.Read()) cols.Add(r.GetString(0));
            }
            foreach (string ev in events)
            {
                var sql = new List<string>();
                for (int p = 0; p < body.Count;)
                {
                    if (body[p].Is(";")) { p++; continue; }
                    int e = StatementEnd(body, p + 1, false, body[p].Up, p + 1 < body.Count ? body[p + 1].Up : "");
                    var stmt = body.GetRange(p, e - p);
                    p = e;
                    // SET statements in a trigger body are dropped, so SET NOCOUNT ON or variable
                    // assignments there have no effect.
                    if (stmt[0].Is("SET")) continue;
                    for (int i = stmt.Count - 1; i > 0; i--)
                    {
                        if (!(stmt[i].Is("INSERTED") || stmt[i].Is("DELETED")) || !(stmt[i - 1].Is("FROM") || stmt[i - 1].Is("JOIN"))) continue;
                        string row = stmt[i].Is("INSERTED") ? (ev == "DELETE" ? null : "NEW") : (ev == "INSERT" ? null : "OLD");
                        string sub = "(SELECT " + string.Join(", ", cols.Select(c => (row == null ? "NULL" : row + "." + new Tok('q', c)) + " AS " + new Tok('q', c)))
                            + (row == null ? " LIMIT 0)" : ")");
                        bool alias = i + 1 < stmt.Count && stmt[i + 1].IsName && !NotAlias.Contains(stmt[i + 1].Up);
                        var repl = Lexer.Tokens(sub);
                        if (!alias) repl.Add(new Tok('q', stmt[i].Text));
                        stmt.RemoveAt(i);
                        stmt.InsertRange(i, repl);
                    }
                    sql.Add(Unqualified(Rewrite(stmt, out _)));
                }
                var native = new Tok('q', ev == events[0] ? name : name + "$" + ev);
                Run("DROP TRIGGER IF EXISTS " + native);
                // A FOR EACH ROW trigger runs once per changed row, each run seeing one row as
                // inserted or deleted. SQL Server runs a trigger once per statement over all
                // changed rows, even when none changed.
                Run("CREATE TRIGGER " + native + " AFTER " + ev + " ON " + new Tok('q', table) + " FOR EACH ROW BEGIN " + string.Join("; ", sql) + "; END");
            }
        }

        /// <summary>SELECT ... INTO target: the table gets the declared types of the selected columns.</summary>
        void CreateFromSelect(List<Tok> target, List<Tok> select)
        {
            string sql = Rewrite(select, out List<SqliteParameter> ps);
            var create = new List<Tok> { new Tok('w', "CREATE"), new Tok('w', "TABLE") };
            create.AddRange(target);
            create.Add(new Tok('p', "("));
            using (var cmd = new SqliteCommand(sql, _conn))
            {
                cmd.Parameters.AddRange(ps);
                using (var r = cmd.ExecuteReader())
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string decl;
                        try { decl = r.GetDataTypeName(i); } catch (InvalidOperationException) { decl = ""; }
                        if (ColTypes().TryGetValue(r.GetName(i), out string full) && full.StartsWith(decl, StringComparison.OrdinalIgnoreCase)) decl = full;
                        if (i > 0) create.Add(new Tok('p', ","));
                        create.Add(new Tok('q', r.GetName(i)));
                        create.AddRange(Lexer.Tokens(decl));
                    }
            }
            create.Add(new Tok('p', ")"));
            Run(Rewrite(create, out _));
            var insert = new List<Tok> { new Tok('w', "INSERT"), new Tok('w', "INTO") };
            insert.AddRange(target);
            insert.AddRange(select);
            Query(Rewrite(insert, out ps), ps, true);
            _colTypes = null;
        }

        /// <summary>UPDATE/DELETE ... OUTPUT deleted.x, ... INTO target WHERE ...: the rows' values from
        /// before the statement go into target, then the statement runs without its OUTPUT clause.</summary>
        bool OutputInto(List<Tok> s)
        {
            int output = -1, into = -1, where = -1, depth = 0;
            for (int i = 1; i < s.Count; i++)
            {
                if (s[i].Is("(")) depth++;
                if (s[i].Is(")")) depth--;
                if (depth != 0) continue;
                if (s[i].Is("OUTPUT")) output = i;
                else if (output > 0 && into < 0 && s[i].Is("INTO")) into = i;
                else if (s[i].Is("WHERE")) where = i;
            }
            if (output < 0 || into < 0) return false;
            var list = s.GetRange(output + 1, into - output - 1);
            if (list.Any(x => x.Is("INSERTED"))) throw new SqlError(156, "OUTPUT inserted.* is not supported by this server.", 15);
            for (int i = list.Count - 2; i >= 0; i--) if (list[i].Is("DELETED") && list[i + 1].Is(".")) list.RemoveRange(i, 2);
            int end = where < 0 ? s.Count : where, table = s[0].Is("DELETE") && s[1].Is("FROM") ? 2 : 1;
            var insert = Lexer.Tokens("INSERT INTO").Concat(s.GetRange(into + 1, end - into - 1)).Concat(Lexer.Tokens("SELECT")).Concat(list)
                .Concat(Lexer.Tokens("FROM")).Concat(s.GetRange(table, s.FindIndex(table, x => x.Is("SET") || x.Is("OUTPUT")) - table)).Concat(s.Skip(end)).ToList();
            Query(Rewrite(insert, out List<SqliteParameter> ps), ps, false);
            Simple(s.Take(output).Concat(s.Skip(end)).ToList());
            return true;
        }

        Cursor FindCursor(string name)
        {
            if (!_cursors.TryGetValue(name, out Cursor c)) throw new SqlError(16916, "A cursor with the name '" + name + "' does not exist.");
            return c;
        }

        void Declare(List<Tok> s)
        {
            int i = 1;
            if (s.Count > 3 && s.Take(4).Any(x => x.Is("CURSOR")))
            {
                int f = s.FindIndex(x => x.Is("FOR"));
                int upd = s.FindLastIndex(x => x.Is("FOR"));
                _cursors[s[1].Text] = new Cursor { Select = s.GetRange(f + 1, (upd > f ? upd : s.Count) - f - 1) };
                return;
            }
            while (i < s.Count)
            {
                string name = s[i].Text;
                int depth = 0, eq = -1, j = i + 1;
                for (; j < s.Count; j++)
                {
                    if (s[j].Is("(")) depth++;
                    else if (s[j].Is(")")) depth--;
                    else if (depth == 0 && s[j].Is(",")) break;
                    else if (depth == 0 && s[j].Is("=") && eq < 0) eq = j;
                    else if (depth == 0 && s[j].Is("TABLE"))
                    {
                        // The table variable is a SQLite temporary table, so a ROLLBACK undoes
                        // changes made to it, whereas SQL Server table variables keep their rows
                        // through a rollback.
                        var table = new Tok('q', "#" + name);
                        Run("DROP TABLE IF EXISTS temp." + table);
                        _tableVars.Add(name);
                        Simple(Lexer.Tokens("CREATE TABLE " + table).Concat(s.Skip(j + 1)).ToList());
                        return;
                    }
                }
                object v = null;
                if (eq > 0)
                {
                    var sel = new List<Tok> { new Tok('w', "SELECT") };
                    sel.AddRange(s.GetRange(eq + 1, j - eq - 1));
                    v = Scalar(sel);
                }
                _varTypes[name] = s[i + (s[i + 1].Is("AS") ? 2 : 1)].Text;
                _vars[name] = Declared(name, v);
                i = j + 1;
            }
        }

        /// <summary>Text given a date variable (as '20240115' or '2024-01-15T10:00:00') holds as our datetime text;
        /// a variable of type date keeps the date only.</summary>
        object Declared(string name, object v)
        {
            // Only date types convert the value. An int or decimal variable given text keeps the
            // text, where SQL Server converts the value to the declared type or raises a
            // conversion error.
            return v is string text && _varTypes.TryGetValue(name, out string type) && type.ToLowerInvariant().Contains("date") && ToDate(text) is DateTime d
                ? DateText(type.Equals("date", StringComparison.OrdinalIgnoreCase) ? d.Date : d) : v;
        }

        /// <summary>SELECT @a = x, @b = y FROM ...: the variables take the last row's values.</summary>
        void AssignFromSelect(List<Tok> s)
        {
            var names = new List<string>();
            var sel = new List<Tok>();
            int depth = 0;
            bool from = false;
            for (int i = 0; i < s.Count; i++)
            {
                if (s[i].Is("(")) depth++;
                if (s[i].Is(")")) depth--;
                if (depth == 0 && s[i].Is("FROM")) from = true;
                if (!from && depth == 0 && i + 1 < s.Count && s[i].Kind == 'w' && s[i].Text.StartsWith("@") && !s[i].Text.StartsWith("@@") && s[i + 1].Is("=")
                    && (s[i - 1].Is("SELECT") || s[i - 1].Is(",") || s[i - 1].Up == "DISTINCT" || s[i - 1].Kind == 'n' || s[i - 1].Is(")")))
                {
                    names.Add(s[i].Text);
                    i++;
                    continue;
                }
                sel.Add(s[i]);
            }
            // SELECT @s = @s + x FROM ...: each row sees the value the row before left, so rows run one by one.
            bool self = sel.Any(x => names.Contains(x.Text, StringComparer.OrdinalIgnoreCase));
            for (int row = 0, read = 1; read > 0; row++)
            {
                read = 0;
                string sql = Rewrite(self ? sel.Concat(Lexer.Tokens("LIMIT 1 OFFSET " + row)).ToList() : sel, out List<SqliteParameter> ps);
                using (var cmd = new SqliteCommand(sql, _conn))
                {
                    cmd.Parameters.AddRange(ps);
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            read++;
                            for (int i = 0; i < names.Count && i < r.FieldCount; i++)
                                _vars[names[i]] = r.IsDBNull(i) ? null : r.GetValue(i);
                        }
                }
                if (!self) break;
            }
        }

        void Exec(List<Tok> s)
        {
            if (s[1].Is("("))
            {
                // EXEC (string expression): dynamic SQL.
                RunBatch(Lexer.Tokens(Convert.ToString(Scalar(Select(s.GetRange(2, Match(s, 1) - 2))), CultureInfo.InvariantCulture)), 0);
                return;
            }
            int i = 1;
            // In EXEC @r = proc, @r is skipped: the procedure runs but @r keeps its value, where
            // SQL Server assigns it the procedure's RETURN value.
            if (s.Count > 3 && s[1].Text.StartsWith("@") && s[2].Is("=")) i = 3;
            string proc = s[i].Text;
            while (i + 2 < s.Count && s[i + 1].Is(".")) { i += 2; proc = s[i].Text; }
            if (NoOpProcs.Contains(proc)) { _tds.StatementDone(-1); return; }
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // The parameter definition string is not read. Values are taken as literal
                // strings, numbers (always as double) or the caller's variables, and OUTPUT
                // parameters give nothing back; SQL Server types each parameter from its
                // definition.
                object text = s[i + 1].Kind == 's' ? s[i + 1].Text : _vars[s[i + 1].Text];
                var saved = _vars;
                var inner = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int j = i + 2; j < s.Count; j++)
                    if (s[j].Kind == 'w' && s[j].Text.StartsWith("@") && j + 2 < s.Count && s[j + 1].Is("="))
                        inner[s[j].Text] = s[j + 2].Kind == 's' ? s[j + 2].Text : s[j + 2].Kind == 'n' ? (object)double.Parse(s[j + 2].Text, CultureInfo.InvariantCulture) : saved[s[j + 2].Text];
                _vars = inner;
                try { RunBatch(Lexer.Tokens((string)text), 0); }
                finally { _vars = saved; }
                return;
            }
            string body = null, schema = i >= 5 && s[i - 4].IsName ? (s[i - 4].Text.Equals(Database, StringComparison.OrdinalIgnoreCase) ? "main" : s[i - 4].Text) : "main";
            using (var cmd = new SqliteCommand("SELECT body FROM \"" + schema + "\"._standin_objects WHERE name = @n AND xtype = 'P'", _conn))
            {
                cmd.Parameters.AddWithValue("@n", proc);
                body = cmd.ExecuteScalar() as string;
            }
            if (body == null) throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
            RunProcedure(Lexer.Tokens(body), s, i + 1);
        }

        /// <summary>EXEC of a procedure kept by CREATE PROCEDURE: its parameters take the arguments
        /// (by position or by @name =), then its body runs as a batch of its own.</summary>
        void RunProcedure(List<Tok> proc, List<Tok> call, int argsAt)
        {
            int asAt = proc.FindIndex(x => x.Is("AS")), from = 3;
            while (from + 1 < proc.Count && proc[from].Is(".")) from += 2;
            int to = asAt;
            if (proc[to - 1].Is("ENCRYPTION") || proc[to - 1].Is("RECOMPILE")) to -= 2;
            if (proc[from].Is("(") && proc[to - 1].Is(")")) { from++; to--; }
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var names = new List<string>();
            foreach (List<Tok> d in SplitTop(proc, from, to))
            {
                if (d.Count == 0) continue;
                names.Add(d[0].Text);
                int eq = d.FindIndex(x => x.Is("="));
                // A parameter without a default starts as NULL, so a call that leaves it out still
                // runs, where SQL Server raises an error that the parameter was not supplied.
                // Parameter types are not applied to arguments either.
                vars[d[0].Text] = eq > 0 ? Scalar(Select(d.Skip(eq + 1).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")))) : null;
            }
            int pos = 0;
            foreach (List<Tok> a in SplitTop(call, argsAt, call.Count))
            {
                if (a.Count == 0) continue;
                bool named = a.Count > 2 && a[1].Is("=") && a[0].Text.StartsWith("@");
                var value = a.Skip(named ? 2 : 0).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList();
                string name = named ? a[0].Text : pos < names.Count ? names[pos] : null;
                pos++;
                if (name == null) throw new SqlError(8144, "Procedure has too many arguments specified.");
                if (!(value.Count == 1 && value[0].Is("DEFAULT"))) vars[name] = Scalar(Select(value));
            }
            var saved = _vars;
            bool noCount = _noCount;
            // Values given to OUTPUT parameters are not copied back to the caller's variables when
            // the procedure ends, where SQL Server returns them.
            _vars = vars;
            try { RunBatch(proc, asAt + 1); }
            finally { _vars = saved; _noCount = noCount; }
        }

        /// <summary>Each scalar function kept by CREATE FUNCTION (here or in an attached database, this
        /// one's winning) becomes a SQLite function of its name: a call binds the arguments to its
        /// parameters by position and runs its body here. An inline table-valued one is kept for
        /// the rewriter.</summary>
        void RegisterUserFunctions()
        {
            var schemas = new List<string>();
            using (var cmd = new SqliteCommand("PRAGMA database_list", _conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) if (r.GetString(1) != "temp") schemas.Insert(0, r.GetString(1));
            var fns = new List<string[]>();
            foreach (string schema in schemas)
                using (var cmd = new SqliteCommand("SELECT name, body FROM \"" + schema + "\"._standin_objects WHERE xtype = 'FN'", _conn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) fns.Add(new[] { r.GetString(0), r.GetString(1) });
            foreach (string[] f in fns)
            {
                List<Tok> fn = Lexer.Tokens(f[1]);
                int returns = fn.FindIndex(x => x.Is("RETURNS"));
                // An inline table-valued function (RETURNS TABLE AS RETURN (SELECT ...)) is read in
                // place of its call in a FROM clause.
                if (returns > 0 && fn[returns + 1].Is("TABLE")) { _tableFns[f[0]] = fn; continue; }
                F(_conn, f[0], a => CallFunction(fn, a));
                if (returns > 0) _fnReturns[f[0]] = Tok.Join(fn, returns + 1, fn.FindIndex(returns, x => x.Is("AS")));
            }
        }

        object CallFunction(List<Tok> fn, object[] args)
        {
            int open = fn.FindIndex(x => x.Is("(")), asAt = fn.FindIndex(x => x.Is("AS"));
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int n = 0;
            foreach (List<Tok> d in SplitTop(fn, open + 1, Match(fn, open)))
                if (d.Count > 0) vars[d[0].Text] = n < args.Length ? args[n++] : null;
            var saved = _vars;
            var savedTypes = new Dictionary<string, string>(_varTypes, StringComparer.OrdinalIgnoreCase);
            _vars = vars;
            _returnValue = null;
            try { RunBatch(fn, asAt + 1); return _returnValue; }
            finally
            {
                _vars = saved;
                _varTypes.Clear();
                foreach (var kv in savedTypes) _varTypes[kv.Key] = kv.Value;
            }
        }

        static List<Tok> Select(IEnumerable<Tok> expr)
        {
            var sel = new List<Tok> { new Tok('w', "SELECT") };
            sel.AddRange(expr);
            return sel;
        }
        #endregion

        #region results
        void Query(string sql, List<SqliteParameter> ps, bool counts)
        {
            using (var cmd = new SqliteCommand(sql, _conn))
            {
                cmd.Parameters.AddRange(ps);
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount == 0)
                    {
                        r.Dispose();
                        using (var ch = new SqliteCommand("SELECT changes()", _conn))
                            _tds.StatementDone(counts && !_noCount ? (long)ch.ExecuteScalar() : -1);
                        return;
                    }
                    var raw = new List<object[]>();
                    string[] decl = new string[r.FieldCount];
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                            if (decl[i] == null && raw.Count == 0) decl[i] = r.GetDataTypeName(i);
                        }
                        raw.Add(row);
                    }
                    var cols = new List<Col>();
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        // No row read: the declared type still types the column (an empty result keeps its types).
                        if (raw.Count == 0) try { decl[i] = r.GetDataTypeName(i); } catch (InvalidOperationException) { }
                        bool forced = _forced != null && _forced.Count == r.FieldCount && _forced[i] != null;
                        cols.Add(Type(r.GetName(i), forced ? _forced[i] : decl[i], raw, i, forced));
                    }
                    var rows = new List<object[]>();
                    foreach (object[] row in raw)
                    {
                        var conv = new object[row.Length];
                        for (int i = 0; i < row.Length; i++) conv[i] = ToNet(cols[i], row[i]);
                        rows.Add(conv);
                    }
                    _tds.Result(cols, rows);
                    _tds.StatementDone(rows.Count, true);
                }
            }
        }

        /// <summary>The column's type from its declared type; columns of expressions (no declared
        /// type) from their values, where our own datetime text stands for a datetime.</summary>
        Col Type(string name, string decl, List<object[]> rows, int i, bool forced)
        {
            var c = new Col { Name = name.Contains("(") ? "" : name };
            string full = null;
            if (!forced && (decl == null || decl == "INTEGER" || decl == "REAL" || decl == "TEXT" || decl == "BLOB") && _aliasTypes != null && _aliasTypes.TryGetValue(name, out string alias))
            {
                // A column of a derived table, CTE or UNION takes the type its expression has there.
                decl = alias;
                forced = true;
            }
            if (!forced && (decl == null || decl == "INTEGER" || decl == "REAL" || decl == "TEXT" || decl == "BLOB"))
            {
                bool any = false, allLong = true, allNum = true, allDate = true, fits = true, bin = false;
                foreach (object[] row in rows)
                {
                    object v = row[i];
                    if (v == null) continue;
                    any = true;
                    if (!(v is long)) allLong = false; else if ((long)v > int.MaxValue || (long)v < int.MinValue) fits = false;
                    if (!(v is long) && !(v is double)) allNum = false;
                    if (!(v is string) || !IsCanonicalDate((string)v)) allDate = false;
                    if (v is byte[]) bin = true;
                }
                // Integer expression columns are typed from their values, so the same query can
                // come back as int or bigint depending on the rows. SQL Server types an expression
                // the same way whatever its values.
                c.Kind = !any ? (decl == "INTEGER" ? ColKind.Int4 : ColKind.Str) : allLong ? (fits ? ColKind.Int4 : ColKind.Int8)
                    : allNum ? ColKind.Flt8 : allDate ? ColKind.DateTime : bin ? ColKind.Bin : ColKind.Str;
                return c;
            }
            if (!forced && (decl.Equals("decimal", StringComparison.OrdinalIgnoreCase) || decl.Equals("numeric", StringComparison.OrdinalIgnoreCase)) && ColTypes().TryGetValue(name, out full) && full.StartsWith(decl, StringComparison.OrdinalIgnoreCase)) decl = full;
            string b = decl.ToLowerInvariant();
            int paren = b.IndexOf('(');
            string baseName = (paren < 0 ? b : b.Substring(0, paren)).Trim();
            switch (baseName)
            {
                case "int": case "integer": c.Kind = ColKind.Int4; break;
                case "bigint": c.Kind = ColKind.Int8; break;
                case "smallint": c.Kind = ColKind.Int2; break;
                case "tinyint": c.Kind = ColKind.Int1; break;
                case "bit": c.Kind = ColKind.Bit; break;
                case "money": case "smallmoney": c.Kind = ColKind.Money; break;
                case "float": case "double": c.Kind = ColKind.Flt8; break;
                case "real": c.Kind = ColKind.Flt4; break;
                // date, smalldatetime and datetime2 all go out as one datetime kind, where SQL
                // Server sends each as a type of its own.
                case "datetime": case "smalldatetime": case "date": case "datetime2": c.Kind = ColKind.DateTime; break;
                case "uniqueidentifier": c.Kind = ColKind.Guid; break;
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": case "blob": c.Kind = ColKind.Bin; break;
                case "decimal": case "numeric":
                    c.Kind = ColKind.Dec;
                    c.Prec = 18; c.Scale = 0;
                    if (paren > 0)
                    {
                        string[] a = b.Substring(paren + 1).TrimEnd(')', ' ').Split(',');
                        c.Prec = byte.Parse(a[0].Trim());
                        if (a.Length > 1) c.Scale = byte.Parse(a[1].Trim());
                    }
                    else
                    {
                        // Declared type not found: take the scale the values need.
                        c.Prec = 38;
                        foreach (object[] row in rows)
                            if (row[i] != null) c.Scale = Math.Max(c.Scale, (byte)((decimal.GetBits(Convert.ToDecimal(row[i], CultureInfo.InvariantCulture))[3] >> 16) & 0xFF));
                    }
                    break;
                // Any type not listed, such as time, datetimeoffset or xml, goes out as text
                // rather than as its SQL Server type.
                default: c.Kind = ColKind.Str; break;
            }
            return c;
        }

        /// <summary>Declared types by column name, over all tables of all open databases.</summary>
        Dictionary<string, string> ColTypes()
        {
            if (_colTypes != null) return _colTypes;
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var schemas = new List<string>();
            using (var cmd = new SqliteCommand("PRAGMA database_list", _conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) schemas.Add(r.GetString(1));
            foreach (string s in schemas)
                using (var cmd = new SqliteCommand("SELECT p.name, p.type FROM \"" + s + "\".sqlite_master m JOIN pragma_table_info(m.name, '" + s + "') p WHERE m.type = 'table'", _conn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (!d.ContainsKey(r.GetString(0))) d[r.GetString(0)] = r.GetString(1);
            return _colTypes = d;
        }

        public object ToNet(Col c, object v)
        {
            if (v == null) return null;
            try
            {
                switch (c.Kind)
                {
                    case ColKind.Int1: case ColKind.Int2: case ColKind.Int4: case ColKind.Int8:
                        // SQL Server converts '' (as from ISNULL(intcol, '')) to 0.
                        return v is long ? v : v is double ? (long)(double)v : v is string e && e.Trim().Length == 0 ? 0L : (long)double.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    case ColKind.Bit:
                        return v is string sb ? (sb == "1" || sb.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
                    case ColKind.Dec: case ColKind.Money:
                        return v is string sd ? decimal.Parse(sd, NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    case ColKind.Flt4: case ColKind.Flt8:
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case ColKind.DateTime:
                        // SQL Server converts '' (as from a UNION branch's '' AS date) to 1900-01-01.
                        if (v is string ed && ed.Trim().Length == 0) return new DateTime(1900, 1, 1);
                        DateTime? t = ToDate(v);
                        if (t == null) throw new FormatException();
                        return t.Value;
                    case ColKind.Guid:
                        return v is byte[] g ? new Guid(g) : Guid.Parse((string)v);
                    case ColKind.Bin:
                        return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                    default:
                        return v is byte[] bs ? System.Text.Encoding.UTF8.GetString(bs) : v is double dd ? dd.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (!(e is SqlError))
            {
                throw new SqlError(245, "Conversion failed when converting the value '" + v + "' of column '" + c.Name + "' to " + c.Kind + ".");
            }
        }

        static SqlError Translate(SqliteException e)
        {
            string m = e.Message;
            int at = m.IndexOf("SQLite Error ");
            if (at >= 0) { int colon = m.IndexOf(": ", at); if (colon > 0) m = m.Substring(colon + 2).Trim('\'', ' ', '.'); }
            if (m.StartsWith("no such table: ")) return new SqlError(208, "Invalid object name '" + m.Substring(15).Replace("main.", "") + "'.");
            if (m.StartsWith("no such column: ")) return new SqlError(207, "Invalid column name '" + m.Substring(16) + "'.");
            // Every UNIQUE failure becomes 2627, where SQL Server raises 2601 for a duplicate in a
            // unique index that is not a constraint.
            if (m.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint: " + m + ".", 14);
            if (m.StartsWith("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column: " + m + ".");
            if (m.StartsWith("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
            if (m.Contains("already exists")) return new SqlError(2714, "There is already an object named in the database: " + m + ".");
            if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m + ".", 15);
            // SQLite's busy and locked errors become error 1222. SQL Server raises that error only
            // when a LOCK_TIMEOUT has been set, since by default it waits for a lock without
            // limit.
            if (m.Contains("database is locked") || m.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded: " + m + ".");
            return new SqlError(50000, m);
        }
        #endregion
    }
}
