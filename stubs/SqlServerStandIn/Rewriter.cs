// Stand-in for SQL Server: rewrites one T-SQL statement into SQLite, only as far as the project's
// own SQL needs (names, TOP, ISNULL, GETDATE, DATEADD/DATEDIFF/DATEPART, CONVERT/CAST, string +,
// LEN, CHARINDEX, LEFT/RIGHT, IDENTITY, SCOPE_IDENTITY, sysobjects and INFORMATION_SCHEMA look-ups).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public partial class Engine
    {
        static readonly System.Text.RegularExpressions.Regex DateLiteral = new System.Text.RegularExpressions.Regex(
            @"^(\d{1,2}/\d{1,2}/\d{4}|\d{4}-\d{2}-\d{2})( \d{1,2}:\d{2}(:\d{2}(\.\d{1,7})?)?( ?[AaPp][Mm])?)?$");
        static readonly System.Text.RegularExpressions.Regex UnseparatedDate = new System.Text.RegularExpressions.Regex(@"^\d{8}( \d{2}:\d{2}(:\d{2})?)?$");
        static readonly HashSet<string> Comparisons = new HashSet<string> { "=", "<>", "!=", "<", ">", "<=", ">=" };
        static readonly HashSet<string> TextTypes = new HashSet<string> { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "xml" };
        static readonly HashSet<string> StringFuncs = new HashSet<string> { "LTRIM", "RTRIM", "TRIM", "UPPER", "LOWER", "SUBSTR", "SUBSTRING", "_LEFT", "_RIGHT",
            "REPLACE", "SPACE", "STR", "_DATENAME", "CHAR", "NCHAR", "_NEWID", "STUFF", "REPLICATE", "QUOTENAME", "REVERSE" };
        static readonly HashSet<string> NumericTypes = new HashSet<string> { "int", "integer", "bigint", "smallint", "tinyint", "bit", "decimal", "numeric",
            "money", "smallmoney", "float", "real" };
        static readonly HashSet<string> NumericFuncs = new HashSet<string> { "_LEN", "CHARINDEX", "COUNT", "SUM", "AVG", "_DATEDIFF", "_DATEPART", "ABS", "ROUND",
            "FLOOR", "CEILING", "YEAR", "MONTH", "DAY", "LAST_INSERT_ROWID", "POWER", "SQRT", "SIGN" };
        static readonly HashSet<string> Hints = new HashSet<string> { "NOLOCK", "UPDLOCK", "SERIALIZABLE", "HOLDLOCK", "ROWLOCK", "PAGLOCK", "TABLOCK",
            "TABLOCKX", "XLOCK", "READPAST", "READUNCOMMITTED", "READCOMMITTED", "REPEATABLEREAD", "NOWAIT", "," };
        static readonly HashSet<string> SetOps = new HashSet<string> { "UNION", "EXCEPT", "INTERSECT" };
        static readonly HashSet<string> NotAlias = new HashSet<string> { "WHERE", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "JOIN", "ON", "ORDER",
            "GROUP", "HAVING", "UNION", "OUTER", "SET", "WITH", "AS", "EXCEPT", "INTERSECT" };

        IEnumerable<string> RewriteStatement(List<Tok> s, out List<SqliteParameter> ps)
        {
            ps = new List<SqliteParameter>();
            if (!(s[0].Is("ALTER") && s.Count > 3 && s[1].Is("TABLE"))) return new[] { Rewrite(s, out ps) };
            int k = 2;
            while (k < s.Count && !(s[k].Is("ADD") || s[k].Is("DROP") || s[k].Is("ALTER") || s[k].Is("WITH") || s[k].Is("NOCHECK") || s[k].Is("CHECK"))) k++;
            var result = new List<string>();
            // An ALTER TABLE whose first action word is not ADD or DROP, such as ALTER COLUMN or
            // WITH CHECK ADD CONSTRAINT, yields no SQLite statement here, so nothing changes,
            // whereas SQL Server carries out the change.
            if (k + 1 >= s.Count || !(s[k].Is("ADD") || s[k].Is("DROP"))) return result;
            Tok what = s[k + 1];
            // Adding or dropping a constraint, primary key, foreign key, unique key, check or
            // default also yields no statement here, so the table keeps its old rules, whereas SQL
            // Server adds or removes them.
            if (what.Is("CONSTRAINT") || what.Is("PRIMARY") || what.Is("FOREIGN") || what.Is("UNIQUE") || what.Is("CHECK") || what.Is("DEFAULT")) return result;
            int from = what.Is("COLUMN") ? k + 2 : k + 1;
            foreach (List<Tok> item in SplitTop(s, from, s.Count))
            {
                if (item.Count == 0 || item[0].Is("CONSTRAINT")) continue;
                var one = s.GetRange(0, k + 1);
                one.Add(new Tok('w', "COLUMN"));
                one.AddRange(s[k].Is("ADD") ? ColumnDef(item, out _) : item);
                result.Add(Rewrite(one, out List<SqliteParameter> p1));
                ps = p1;
            }
            return result;
        }

        string Rewrite(List<Tok> input, out List<SqliteParameter> ps)
        {
            var t = input.Select(x => x.Kind == 'w' && _tableVars.Contains(x.Text) ? new Tok('q', "#" + x.Text) : x).ToList();
            ps = new List<SqliteParameter>();
            // Table hints such as NOLOCK or UPDLOCK, collations other than NOCASE, BINARY and
            // RTRIM, and OPTION (...) query hints are removed below and so have no effect here,
            // whereas SQL Server applies them to locking, comparison and the plan.
            for (int i = 0; i < t.Count; i++)
            {
                // Table hints and collations SQLite does not have.
                if (t[i].Is("(") && i + 2 < t.Count && Hints.Contains(t[i + 1].Up) && Match(t, i) is int m && Enumerable.Range(i + 1, m - i - 1).All(k => Hints.Contains(t[k].Up)))
                {
                    t.RemoveRange(i, m - i + 1);
                    if (i > 0 && t[i - 1].Is("WITH")) t.RemoveAt(--i);
                    i--;
                }
                // (SELECT ...) UNION (SELECT ...): SQLite takes the members without parentheses.
                else if (t[i].Is("(") && i + 1 < t.Count && t[i + 1].Is("SELECT") && Match(t, i) is int close
                    && (SetOps.Contains(i > 0 ? t[i - 1].Up : "") || (i > 1 && t[i - 1].Is("ALL") && SetOps.Contains(t[i - 2].Up))
                        || ((i == 0 || t[i - 1].Is("(")) && close + 1 < t.Count && SetOps.Contains(t[close + 1].Up))))
                {
                    t.RemoveAt(close);
                    t.RemoveAt(i--);
                }
                else if (t[i].Is("COLLATE") && i + 1 < t.Count && !(t[i + 1].Is("NOCASE") || t[i + 1].Is("BINARY") || t[i + 1].Is("RTRIM")))
                    t.RemoveRange(i--, 2);
                // Query hints (OPTION (MAXRECURSION n) ...): SQLite takes none.
                else if (t[i].Is("OPTION") && i + 1 < t.Count && t[i + 1].Is("("))
                    t.RemoveRange(i, Match(t, i + 1) - i + 1);
            }
            for (int i = 0; i < t.Count; i++)
            {
                // Date literals ('1/15/2024', '2024-01-15', '2024-01-15 10:00') compare as our datetime text.
                if (t[i].Kind == 's' && DateLiteral.IsMatch(t[i].Text) && ToDate(t[i].Text) is DateTime d) t[i] = new Tok('s', DateText(d));
                // 'yyyyMMdd' ('20240115', '20240115 23:59:59') compared with a date column (or as a bound of its BETWEEN) converts to a date, as SQL Server converts it.
                else if (t[i].Kind == 's' && UnseparatedDate.IsMatch(t[i].Text) && i > 1 && (Comparisons.Contains(t[i - 1].Up) || t[i - 1].Is("BETWEEN") || (i > 3 && t[i - 1].Is("AND") && t[i - 3].Is("BETWEEN")))
                    && t[i - (t[i - 1].Is("AND") ? 4 : 2)] is Tok col && col.IsName
                    && ColTypes().TryGetValue(col.Text, out string type) && type.ToLowerInvariant().Contains("date") && ToDate(t[i].Text) is DateTime u)
                    t[i] = new Tok('s', DateText(u));
            }
            // TRUNCATE becomes a plain DELETE, which leaves the table's AUTOINCREMENT counter in
            // sqlite_sequence as it was; SQL Server's TRUNCATE TABLE resets the identity to its
            // seed.
            if (t.Count > 1 && t[0].Is("TRUNCATE")) { t[0] = new Tok('w', "DELETE"); t[1] = new Tok('w', "FROM"); }
            else if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok('w', "INTO"));
            else if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok('w', "FROM"));
            TableFunctions(t);
            Pivot(t);
            Apply(t);
            JoinedUpdate(t);
            InsertColumns(t);
            Names(t);
            OnScope(t);
            NestedJoins(t);
            Functions(t);
            Statements(t);
            Concat(t);
            NumberCompare(t);
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != 'w' || t[i].Text[0] != '@') continue;
                string v = t[i].Text;
                if (v.StartsWith("@@"))
                {
                    switch (v.ToUpperInvariant())
                    {
                        case "@@IDENTITY": t[i] = new Tok('w', "last_insert_rowid()"); break;
                        // changes() counts only rows changed by the last INSERT, UPDATE or DELETE,
                        // whereas SQL Server's @@ROWCOUNT also counts the rows a SELECT returned.
                        case "@@ROWCOUNT": t[i] = new Tok('w', "changes()"); break;
                        // This is only 1 or 0 here, whereas SQL Server gives the nesting depth,
                        // which goes above 1 with nested BEGIN TRAN.
                        case "@@TRANCOUNT": t[i] = new Tok('n', _inTran ? "1" : "0"); break;
                        // @@ERROR is always 0 here, whereas SQL Server gives the number of the
                        // error the previous statement raised.
                        case "@@ERROR": t[i] = new Tok('n', "0"); break;
                        case "@@FETCH_STATUS": t[i] = new Tok('n', _fetchStatus.ToString(CultureInfo.InvariantCulture)); break;
                        // Every session gets the same fixed id here, whereas SQL Server gives each
                        // session its own.
                        case "@@SPID": t[i] = new Tok('n', "51"); break;
                        // This is a fixed name here, whereas SQL Server gives the instance's own
                        // name.
                        case "@@SERVERNAME": t[i] = new Tok('s', "SQLSTANDIN"); break;
                        // Every other @@ name, @@VERSION and numeric ones such as
                        // @@MAX_CONNECTIONS alike, gives this one text here, whereas SQL Server
                        // gives each its own value and type.
                        default: t[i] = new Tok('s', "Microsoft SQL Server stand-in (SQLite)"); break;
                    }
                    continue;
                }
                if (!_vars.TryGetValue(v, out object val)) throw new SqlError(137, "Must declare the scalar variable \"" + v + "\".", 15);
                // T-SQL names a variable in any case; SQLite binds a parameter by its exact spelling.
                SqliteParameter known = ps.FirstOrDefault(x => x.ParameterName.Equals(v, StringComparison.OrdinalIgnoreCase));
                // A date given as text ('1/15/2024') compares as our datetime text, as a date literal does.
                if (known == null) ps.Add(new SqliteParameter(v, ToSqlite(val is string text && DateLiteral.IsMatch(text) && ToDate(text) is DateTime date ? DateText(date) : val)));
                else t[i] = new Tok('w', known.ParameterName);
            }
            return Tok.Join(t);
        }

        static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case bool b: return b ? 1L : 0L;
                case Guid g: return g.ToString().ToUpperInvariant();
                // A decimal is bound as a double here, so digits beyond a double's precision are
                // lost, whereas SQL Server keeps a decimal value exact.
                case decimal m: return (double)m;
                case float f: return (double)f;
                case TimeSpan ts: return ts.ToString();
                case byte or short or int: return Convert.ToInt64(v);
                default: return v;
            }
        }

        static List<List<Tok>> SplitTop(List<Tok> t, int from, int to)
        {
            var r = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth == 0 && t[i].Is(",")) { r.Add(new List<Tok>()); continue; }
                r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        static int Match(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")") && --depth == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax: unbalanced parentheses.", 15);
        }

        /// <summary>Result types SQL Server gives expressions that SQLite types by value: SCOPE_IDENTITY()
        /// (numeric), CAST/CONVERT to a type, aggregates, ISNULL and CASE of a column (its declared
        /// type), arithmetic on decimal or money columns (decimal).</summary>
        List<string> ForcedTypes(List<Tok> s, Dictionary<string, string> aliases = null)
        {
            int from = 1, end = s.Count, depth = 0;
            while (from < s.Count && (s[from].Is("DISTINCT") || s[from].Is("ALL"))) from++;
            if (from < s.Count && s[from].Is("TOP")) from += s[from + 1].Is("(") ? Match(s, from + 1) - from + 1 : 2;
            for (int i = from; i < s.Count; i++)
            {
                if (s[i].Is("(")) depth++;
                if (s[i].Is(")")) depth--;
                if (depth == 0 && (s[i].Is("FROM") || s[i].Is("INTO") || s[i].Is("UNION") || s[i].Is("WHERE") || s[i].Is("ORDER") || s[i].Is("GROUP"))) { end = i; break; }
            }
            var types = new List<string>();
            foreach (List<Tok> it in SplitTop(s, from, end))
            {
                if (it.Count == 0 || it.Last().Is("*")) { if (aliases == null) return null; continue; }
                int n = it.Count;
                Tok alias = null;
                if (n > 2 && it[n - 2].Is("AS")) { alias = it[n - 1]; n -= 2; }
                else if (n > 1 && (it[n - 1].IsName || it[n - 1].Kind == 's') && (it[n - 2].Is(")") || it[n - 2].IsName || it[n - 2].Kind == 'n' || it[n - 2].Kind == 's')) alias = it[--n];
                else if (n > 2 && it[1].Is("=") && it[0].IsName) { alias = it[0]; it.RemoveRange(0, 2); }
                types.Add(Infer(it.GetRange(0, Math.Min(n, it.Count))));
                if (aliases != null && alias != null && types.Last() != null && !aliases.ContainsKey(alias.Text)) aliases[alias.Text] = types.Last();
            }
            return types;
        }

        /// <summary>The types the select lists of a statement (its derived tables, CTEs, UNION
        /// members too) give their named columns, by name.</summary>
        Dictionary<string, string> AliasTypes(List<Tok> s)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _aliasTypes = d;
            for (int k = 0; k < s.Count; k++)
            {
                if (!s[k].Is("SELECT")) continue;
                int end = k + 1;
                for (int depth = 0; end < s.Count; end++)
                {
                    if (s[end].Is("(")) depth++;
                    if (s[end].Is(")") && --depth < 0) break;
                }
                try { ForcedTypes(s.GetRange(k, end - k), d); }
                catch (Exception e) when (e is SqlError || e is ArgumentException || e is IndexOutOfRangeException) { }
            }
            return d;
        }

        string Infer(List<Tok> e)
        {
            if (e.Count == 0) return null;
            string u = e[0].Up;
            if (e.Count == 1 && e[0].Kind == 'n') return e[0].Text.Contains(".") && !e[0].Text.Contains("e") && !e[0].Text.Contains("E") ? "decimal" : null;
            // A name a select list gives an expression (a derived table's column) before a table column of that name.
            if (e.Count == 1) return u == "@@IDENTITY" ? "numeric(38,0)" : e[0].IsName && ((_aliasTypes != null && _aliasTypes.TryGetValue(e[0].Text, out string ty))
                || ColTypes().TryGetValue(e[0].Text, out ty)) ? ty : null;
            if (e.Count == 3 && e[1].Is(".")) return Infer(e.GetRange(2, 1));
            // A call of a user function ([dbo.]fn_X(...)) has the type its RETURNS names.
            int call = e.FindIndex(x => x.Is("("));
            if (call > 0 && Match(e, call) == e.Count - 1 && _fnReturns.TryGetValue(e[call - 1].Text, out string returns) && e.Take(call - 1).All(x => x.IsName || x.Is("."))) return returns;
            int close = e[0].Is("(") ? Match(e, 0) : e.Count > 1 && e[1].Is("(") ? Match(e, 1) : -1;
            if (close == e.Count - 1)
            {
                if (e[0].Is("(")) return Infer(e.GetRange(1, close - 1));
                if (u == "SCOPE_IDENTITY" || u == "IDENT_CURRENT") return "numeric(38,0)";
                if (u == "LEFT" || u == "RIGHT" || u == "STR" || u == "LTRIM" || u == "RTRIM" || u == "UPPER" || u == "LOWER" || u == "SUBSTRING" || u == "REPLACE") return "varchar";
                if (u == "CONVERT") return Tok.Join(e, 2, e.FindIndex(x => x.Is(",")));
                if (u == "CAST") return Tok.Join(e, e.FindLastIndex(close, x => x.Is("AS")) + 1, close);
                if (u == "SUM" || u == "MIN" || u == "MAX" || u == "AVG" || u == "ISNULL" || u == "COALESCE" || u == "ABS" || u == "ROUND" || u == "FLOOR" || u == "CEILING")
                {
                    var args = SplitTop(e, 2, close);
                    if (args[0].Count > 0 && args[0][0].Is("DISTINCT")) args[0].RemoveAt(0);
                    return Infer(args[0]);
                }
                return null;
            }
            if (u == "CASE" && e.Last().Is("END"))
            {
                // The type of the first branch (THEN or ELSE) that has one, as with THEN 0 ELSE ISNULL(deccol, 0).
                int start = -1, depth = 0;
                for (int stop = 1; stop < e.Count; stop++)
                {
                    if (e[stop].Is("(") || e[stop].Is("CASE")) depth++;
                    if (e[stop].Is(")") || (e[stop].Is("END") && depth > 0)) { depth--; continue; }
                    if (depth != 0 || !(e[stop].Is("WHEN") || e[stop].Is("ELSE") || e[stop].Is("END") || e[stop].Is("THEN"))) continue;
                    string ty = start > 0 ? Infer(e.GetRange(start, stop - start)) : null;
                    if (ty != null) return ty;
                    start = e[stop].Is("THEN") || e[stop].Is("ELSE") ? stop + 1 : -1;
                }
                return null;
            }
            // Arithmetic: decimal when a decimal or money operand takes part and no float does; else text joined by + is text.
            bool dec = false, flt = false, txt = false;
            var operand = new List<Tok>();
            int d = 0;
            for (int i = 0; i <= e.Count; i++)
            {
                if (i < e.Count && e[i].Is("(")) d++;
                if (i < e.Count && e[i].Is(")")) d--;
                if (i < e.Count && !(d == 0 && (e[i].Is("+") || e[i].Is("-") || e[i].Is("*") || e[i].Is("/")))) { operand.Add(e[i]); continue; }
                if (i < e.Count && (e[i].Is("=") || e[i].Is("<") || e[i].Is(">"))) return null;
                if (operand.Count == e.Count) return null;
                string b = operand.Count > 0 ? BaseType(Infer(operand) ?? "") : "";
                dec |= b == "decimal" || b == "numeric" || b == "money" || b == "smallmoney";
                flt |= b == "float" || b == "real" || (operand.Count == 1 && operand[0].Kind == 'n' && operand[0].Text.Contains("e"));
                txt |= TextTypes.Contains(b);
                operand.Clear();
            }
            return dec && !flt ? "decimal" : txt && !flt ? "varchar" : null;
        }

        /// <summary>OUTER/CROSS APPLY (SELECT [TOP n] expr AS name or column, ... FROM ...) alias of one row (an
        /// aggregate row with no GROUP BY, or the top row): SQLite has no lateral join, so each use of a name (or
        /// alias.name) in the query the APPLY belongs to takes the correlated subquery of its expression.</summary>
        static void Apply(List<Tok> t)
        {
            for (int i = 0; i + 2 < t.Count; i++)
            {
                if (!((t[i].Is("OUTER") || t[i].Is("CROSS")) && t[i + 1].Is("APPLY") && t[i + 2].Is("("))) continue;
                int close = Match(t, i + 2), from = -1, depth = 0;
                List<Tok> sub = t.GetRange(i + 3, close - i - 3);
                for (int k = 0; k < sub.Count; k++)
                {
                    if (sub[k].Is("(")) depth++;
                    if (sub[k].Is(")")) depth--;
                    if (depth == 0 && sub[k].Is("GROUP")) { from = -1; break; }
                    if (depth == 0 && sub[k].Is("FROM") && from < 0) from = k;
                }
                if (from < 0 || !sub[0].Is("SELECT")) continue;
                int head = sub[1].Is("TOP") ? 3 : 1;
                List<List<Tok>> items = SplitTop(sub, head, from);
                if (items.Any(it => !(it.Count >= 3 && it[it.Count - 2].Is("AS")) && !(it[it.Count - 1].IsName && (it.Count == 1 || it.Count == 3 && it[1].Is("."))))) continue;
                var names = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
                foreach (List<Tok> item in items)
                {
                    var scalar = new List<Tok> { new Tok('p', "(") };
                    scalar.AddRange(sub.GetRange(0, head));
                    scalar.AddRange(item.Count >= 3 && item[item.Count - 2].Is("AS") ? item.GetRange(0, item.Count - 2) : item);
                    scalar.AddRange(sub.Skip(from));
                    scalar.Add(new Tok('p', ")"));
                    names[item[item.Count - 1].Text] = scalar;
                }
                string alias = null;
                int end = close + 1;
                if (end < t.Count && t[end].Is("AS")) end++;
                if (end < t.Count && t[end].IsName && !new[] { "WHERE", "GROUP", "ORDER", "JOIN", "LEFT", "INNER", "CROSS", "OUTER", "UNION", "HAVING" }.Contains(t[end].Up)) alias = t[end++].Text;
                t.RemoveRange(i, end - i);
                int open = i - 1;
                for (int d = 0; open >= 0; open--) if (t[open].Is(")")) d++; else if (t[open].Is("(") && d-- == 0) break;
                int stop = open < 0 ? t.Count : Match(t, open);
                for (int j = open + 1; j < stop; j++)
                {
                    List<Tok> scalar = null;
                    int n = alias != null && j + 2 < t.Count && t[j].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && t[j + 1].Is(".") && names.TryGetValue(t[j + 2].Text, out scalar) ? 3
                        : t[j].IsName && names.TryGetValue(t[j].Text, out scalar) && !(j > 0 && t[j - 1].Is(".")) ? 1 : 0;
                    if (n == 0) continue;
                    string itemName = t[j + n - 1].Text;
                    bool wholeItem = j > 0 && (t[j - 1].Is("SELECT") || t[j - 1].Is("DISTINCT") || t[j - 1].Is(","))
                        && (j + n == t.Count || t[j + n].Is(",") || t[j + n].Is("FROM") || t[j + n].Is("INTO"));
                    t.RemoveRange(j, n);
                    if (wholeItem) t.InsertRange(j, new[] { new Tok('w', "AS"), new Tok('q', itemName) }); // the column keeps its name
                    t.InsertRange(j, scalar);
                    j += scalar.Count - 1 + (wholeItem ? 2 : 0);
                    stop += scalar.Count - n + (wholeItem ? 2 : 0);
                }
                i--;
            }
        }

        /// <summary>T-SQL UPDATE/DELETE ... FROM with joins: the rows are picked by rowid from the
        /// FROM clause, and each SET value is read from the same joined row.</summary>
        static void JoinedUpdate(List<Tok> t)
        {
            bool update = t[0].Is("UPDATE"), delete = t[0].Is("DELETE");
            if (!update && !delete) return;
            int set = -1, from = -1, where = -1, depth = 0;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth != 0) continue;
                if (update && set < 0 && t[i].Is("SET")) set = i;
                else if (t[i].Is("FROM") && (update ? set > 0 : i > 1) && from < 0) from = i;
                else if (t[i].Is("WHERE") && from > 0) where = i;
            }
            if (from < 0) return;
            int head = update ? set : from;
            int nameAt = head - 1;
            string x = t[nameAt].Text;
            var fromClause = t.GetRange(from + 1, (where < 0 ? t.Count : where) - from - 1);
            var cond = where < 0 ? new List<Tok>() : t.GetRange(where + 1, t.Count - where - 1);
            // The target is a table of the FROM clause, by name or by alias.
            List<Tok> table = t.GetRange(delete && t[1].Is("FROM") ? 2 : 1, nameAt - (delete && t[1].Is("FROM") ? 2 : 1) + 1);
            for (int i = 1; i < fromClause.Count; i++)
                if (fromClause[i].Text.Equals(x, StringComparison.OrdinalIgnoreCase) && fromClause[i].IsName && !fromClause[i - 1].Is("."))
                {
                    int e = fromClause[i - 1].Is("AS") ? i - 2 : i - 1;
                    if (!fromClause[e].IsName || fromClause[e].Is("JOIN") || fromClause[e].Is("FROM") || (i + 1 < fromClause.Count && fromClause[i + 1].Is("."))) continue;
                    int st = e;
                    while (st >= 2 && fromClause[st - 1].Is(".")) st -= 2;
                    table = fromClause.GetRange(st, e - st + 1);
                }
            string fromText = Tok.Join(fromClause), condText = cond.Count > 0 ? "(" + Tok.Join(cond) + ") AND " : "";
            string pick = "rowid IN (SELECT " + new Tok('q', x) + ".rowid FROM " + fromText + (cond.Count > 0 ? " WHERE " + Tok.Join(cond) : "") + ")";
            string sql;
            if (delete) sql = "DELETE FROM " + Tok.Join(table) + " WHERE " + pick;
            else
            {
                var sets = new List<string>();
                foreach (List<Tok> a in SplitTop(t, set + 1, from))
                {
                    int eq = a.FindIndex(k => k.Is("="));
                    sets.Add(a[eq - 1] + " = (SELECT " + Tok.Join(a, eq + 1) + " FROM " + fromText + " WHERE " + condText + new Tok('q', x) + ".rowid = __u.rowid)");
                }
                sql = "UPDATE " + Tok.Join(table) + " AS __u SET " + string.Join(", ", sets) + " WHERE __u." + pick;
            }
            t.Clear();
            t.AddRange(Lexer.Tokens(sql));
        }

        /// <summary>INSERT INTO table VALUES/SELECT without a column list: SQL Server leaves the table's
        /// IDENTITY column out, so the other columns are named.</summary>
        void InsertColumns(List<Tok> t)
        {
            if (t.Count < 4 || !t[0].Is("INSERT") || !t[1].Is("INTO")) return;
            var parts = new List<string> { t[2].Text };
            int at = 3;
            for (; at + 1 < t.Count && t[at].Is("."); at += t[at + 1].Is(".") ? 1 : 2)
                parts.Add(t[at + 1].Is(".") ? "" : t[at + 1].Text);
            if (at < t.Count && t[at].Is("("))
            {
                // INSERT t (a.col, ...): SQL Server takes a column named with a prefix and ignores it.
                for (int k = Match(t, at) - 1; k > at + 1; k--)
                    if (t[k].Is(".") && t[k - 1].IsName && t[k + 1].IsName) t.RemoveRange(k - 1, 2);
                // INSERT t (cols) (SELECT ...): SQLite takes the SELECT without its parentheses.
                int open = Match(t, at) + 1;
                if (open + 1 < t.Count && t[open].Is("(") && t[open + 1].Is("SELECT") && Match(t, open) == t.Count - 1)
                {
                    t.RemoveAt(t.Count - 1);
                    t.RemoveAt(open);
                }
                return;
            }
            if (at >= t.Count || !(t[at].Is("VALUES") || t[at].Is("SELECT"))) return;
            string table = parts[parts.Count - 1], schema = table.StartsWith("#") ? "temp"
                : parts.Count >= 3 && !parts[0].Equals(Database, StringComparison.OrdinalIgnoreCase) ? parts[0] : "main";
            var cols = new List<Tok>();
            using (var cmd = new SqliteCommand("SELECT name, pk FROM pragma_table_info(@t, @s) WHERE (SELECT sql FROM \"" + schema.Replace("\"", "") + "\".sqlite_master WHERE name = @t COLLATE NOCASE) LIKE '%AUTOINCREMENT%' ORDER BY cid", _conn))
            {
                cmd.Parameters.AddWithValue("@t", table);
                cmd.Parameters.AddWithValue("@s", schema);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (r.GetInt64(1) == 0) cols.AddRange(new[] { new Tok('p', cols.Count == 0 ? "(" : ","), new Tok('q', r.GetString(0)) });
            }
            if (cols.Count == 0) return;
            cols.Add(new Tok('p', ")"));
            t.InsertRange(at, cols);
        }

        #region names
        /// <summary>db.dbo.obj, db..obj and dbo.obj become SQLite schema.obj or obj; the server's
        /// catalog views become subqueries over sqlite_master.</summary>
        void Names(List<Tok> t)
        {
            var ctes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i + 2 < t.Count; i++)
                if ((t[i - 1].Is("WITH") || t[i - 1].Is(",")) && t[i].IsName && t[i + 1].Is("AS") && t[i + 2].Is("(")) ctes.Add(t[i].Text);
            var tables = new HashSet<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName || (i > 0 && t[i - 1].Is("."))) continue;
                if (TablePosition(t, i, tables) && !(i + 1 < t.Count && (t[i + 1].Is(".") || t[i + 1].Is("("))) && !t[i].Text.StartsWith("#")
                    && !ctes.Contains(t[i].Text) && Catalog("dbo", t[i].Text, "main") == null)
                {
                    // An unqualified table is the current database's, never an attached one's.
                    tables.Add(t[i]);
                    t.InsertRange(i, new[] { new Tok('w', "main"), new Tok('p', ".") });
                    i += 2;
                    continue;
                }
                var parts = new List<string> { t[i].Text };
                int j = i + 1;
                while (j + 1 < t.Count && t[j].Is("."))
                {
                    if (t[j + 1].Is(".")) { parts.Add(""); j++; continue; }
                    if (!t[j + 1].IsName) break;
                    parts.Add(t[j + 1].Text);
                    j += 2;
                }
                if (parts.Count == 4)
                {
                    // db.dbo.table.column: a column of a table named with its database
                    string db4 = parts[0] == "" || parts[0].Equals(Database, StringComparison.OrdinalIgnoreCase) ? "main" : parts[0];
                    t.RemoveRange(i, j - i);
                    t.InsertRange(i, new[] { new Tok('q', db4), new Tok('p', "."), new Tok('q', parts[2]), new Tok('p', "."), new Tok('q', parts[3]) });
                    i += 4;
                    continue;
                }
                string obj = parts[parts.Count - 1], mid = parts.Count > 1 ? parts[parts.Count - 2] : "dbo", schema = "main";
                if (parts.Count == 2 && !(mid.Equals("dbo", StringComparison.OrdinalIgnoreCase) || mid.Equals("sys", StringComparison.OrdinalIgnoreCase)
                    || mid.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))) continue;
                if (parts.Count >= 3)
                {
                    string db = parts[parts.Count - 3];
                    schema = db == "" || db.Equals(Database, StringComparison.OrdinalIgnoreCase) ? "main"
                        : db.Equals("tempdb", StringComparison.OrdinalIgnoreCase) ? "temp" : db;
                }
                string sub = Catalog(mid, obj, schema);
                var repl = new List<Tok>();
                if (sub != null)
                {
                    repl.Add(new Tok('p', "("));
                    repl.AddRange(Lexer.Tokens(sub));
                    repl.Add(new Tok('p', ")"));
                    Tok after = j < t.Count ? t[j] : null;
                    if (after == null || !(after.IsName && !NotAlias.Contains(after.Up))) repl.Add(new Tok('q', obj));
                }
                else if (parts.Count == 1) continue;
                else
                {
                    bool call = j < t.Count && t[j].Is("("); // [db.]dbo.fn_X( calls a function, which SQLite names bare
                    if ((schema != "main" && !call) || TablePosition(t, i, tables)) repl.AddRange(new[] { new Tok('q', schema), new Tok('p', ".") });
                    repl.Add(new Tok('q', obj));
                    if (!call) tables.Add(repl[repl.Count - 1]);
                }
                t.RemoveRange(i, j - i);
                t.InsertRange(i, repl);
                i += repl.Count - 1;
            }
        }

        static bool TablePosition(List<Tok> t, int i, HashSet<Tok> tables)
        {
            if (i == 0) return false;
            string p = t[i - 1].Up;
            if (p == "FROM" || p == "JOIN" || p == "UPDATE" || p == "INTO" || (p == "TABLE" && !t[i].Is("IF"))) return true;
            if (p == "EXISTS" && i > 2 && t[i - 3].Is("TABLE")) return true;
            if (p != ",") return false;
            for (int k = 2; k <= 4 && i - k >= 0; k++)
            {
                if (t[i - k + 1].Is("SELECT")) return false; // INSERT INTO t SELECT a, b: b is a column
                if (tables.Contains(t[i - k])) return true;
            }
            return false;
        }

        static string Objects(string s)
        {
            string sys = "SELECT name, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'trigger' THEN 'TR' ELSE 'K' END AS xtype, "
                + "CASE type WHEN 'trigger' THEN tbl_name END AS parent FROM \"" + s + "\".sqlite_master WHERE type <> 'index' AND name NOT LIKE 'sqlite%' AND name <> '_standin_objects'";
            // Foreign keys (as SQLite declares them) are objects of type F named FK_<table>_<n>.
            sys += " UNION ALL SELECT DISTINCT 'FK_' || m.name || '_' || f.id, 'F', m.name FROM \"" + s + "\".sqlite_master m JOIN pragma_foreign_key_list(m.name, '" + s + "') f WHERE m.type = 'table'";
            return s == "temp" ? sys : sys + " UNION ALL SELECT name, xtype, parent FROM \"" + s + "\"._standin_objects";
        }

        string Catalog(string mid, string obj, string s)
        {
            string o = obj.ToLowerInvariant(), m = mid.ToLowerInvariant();
            string cat = s == "main" ? Database : s;
            // The id columns are text of the form type:name here, and uid and category are fixed,
            // whereas SQL Server gives integer ids and each object's own values.
            if (o == "sysobjects" || (m == "sys" && (o == "objects" || o == "tables" || o == "procedures")))
                return "SELECT name COLLATE NOCASE AS name, xtype || ':' || name AS id, xtype || ':' || name AS object_id, xtype, xtype AS type, 0 AS category, "
                    + "'U:' || parent AS parent_obj, 'U:' || parent AS parent_object_id, 1 AS uid FROM (" + Objects(s) + ")"
                    + (o == "tables" ? " WHERE xtype = 'U'" : o == "procedures" ? " WHERE xtype = 'P'" : "");
            if (o == "sysdatabases" || (m == "sys" && o == "databases"))
                return "SELECT CASE name WHEN 'main' THEN '" + Database + "' ELSE name END COLLATE NOCASE AS name, seq AS dbid, seq AS database_id, file AS filename "
                    + "FROM pragma_database_list WHERE name <> 'temp'";
            if (o == "syscolumns" || (m == "sys" && o == "columns"))
                return "SELECT p.name COLLATE NOCASE AS name, 'U:' || m.name AS id, 'U:' || m.name AS object_id, p.cid + 1 AS colid, p.cid + 1 AS column_id, p.type AS type, _typelen(p.type) AS length, 0 AS status "
                    + "FROM \"" + s + "\".sqlite_master m JOIN pragma_table_info(m.name, '" + s + "') p WHERE m.type = 'table'";
            if (o == "sysforeignkeys")
            {
                // Without a foreign key the subquery is empty to the planner, which then skips the other catalog joins.
                bool any;
                using (var cmd = new SqliteCommand("SELECT 1 FROM \"" + s + "\".sqlite_master m JOIN pragma_foreign_key_list(m.name, '" + s + "') WHERE m.type = 'table' LIMIT 1", _conn))
                    any = cmd.ExecuteScalar() != null;
                return "SELECT 'F:FK_' || m.name || '_' || f.id AS constid, 'U:' || m.name AS fkeyid, 'U:' || f.\"table\" AS rkeyid, f.seq + 1 AS keyno, "
                    + "(SELECT cid + 1 FROM pragma_table_info(m.name, '" + s + "') WHERE name = f.\"from\" COLLATE NOCASE) AS fkey, "
                    + "(SELECT cid + 1 FROM pragma_table_info(f.\"table\", '" + s + "') WHERE name = f.\"to\" COLLATE NOCASE OR (f.\"to\" IS NULL AND pk = f.seq + 1)) AS rkey "
                    + "FROM \"" + s + "\".sqlite_master m JOIN pragma_foreign_key_list(m.name, '" + s + "') f WHERE m.type = 'table'" + (any ? "" : " AND 0");
            }
            // Only primary keys are listed here, each named PK_ plus the table name, whereas SQL
            // Server also lists foreign key, unique and check constraints under their declared
            // names.
            if (m == "information_schema" && (o == "table_constraints" || o == "key_column_usage"))
                return "SELECT '" + cat + "' AS CONSTRAINT_CATALOG, 'dbo' AS CONSTRAINT_SCHEMA, 'PK_' || m.name COLLATE NOCASE AS CONSTRAINT_NAME, '" + cat + "' AS TABLE_CATALOG, "
                    + "'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, "
                    + (o == "table_constraints" ? "'PRIMARY KEY' AS CONSTRAINT_TYPE " : "p.name COLLATE NOCASE AS COLUMN_NAME, p.pk AS ORDINAL_POSITION ")
                    + "FROM \"" + s + "\".sqlite_master m JOIN pragma_table_info(m.name, '" + s + "') p WHERE m.type = 'table' AND p.pk > 0"
                    + (o == "table_constraints" ? " AND p.pk = 1" : "");
            // TABLE_SCHEMA is always dbo here, whereas SQL Server gives each table's own schema.
            if (m == "information_schema" && o == "tables")
                return "SELECT '" + cat + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, "
                    + "CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END COLLATE NOCASE AS TABLE_TYPE FROM \"" + s + "\".sqlite_master "
                    + "WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' AND name <> '_standin_objects'";
            if (m == "information_schema" && o == "columns")
                return "SELECT '" + cat + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, "
                    + "p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE p.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, "
                    + "_typebase(p.type) AS DATA_TYPE, _typelen(p.type) AS CHARACTER_MAXIMUM_LENGTH, _typeprec(p.type) AS NUMERIC_PRECISION, "
                    + "_typescale(p.type) AS NUMERIC_SCALE FROM \"" + s + "\".sqlite_master m JOIN pragma_table_info(m.name, '" + s + "') p "
                    + "WHERE m.type = 'table' AND m.name <> '_standin_objects'";
            // Any other sys or INFORMATION_SCHEMA view raises error 208 here, whereas SQL Server
            // has it.
            if (m == "information_schema" || m == "sys")
                throw new SqlError(208, "Invalid object name '" + mid + "." + obj + "' (not kept by this server).");
            return null;
        }
        #endregion

        #region functions
        /// <summary>(SELECT x FROM ... [ORDER BY o] FOR XML PATH('')) joins the x of all rows:
        /// (SELECT group_concat(x, '' ORDER BY o) FROM ...).</summary>
        static void ForXml(List<Tok> t)
        {
            for (int f = 0; f + 1 < t.Count; f++)
            {
                if (!t[f].Is("FOR") || !t[f + 1].Is("XML")) continue;
                int open = f, depth = 0;
                for (; open >= 0; open--)
                {
                    if (t[open].Is(")")) depth++;
                    if (t[open].Is("(") && --depth < 0) break;
                }
                int end = open >= 0 ? Match(t, open) : t.Count;
                int sel = open + 1, from = -1, order = -1;
                depth = 0;
                for (int i = sel + 1; i < f; i++)
                {
                    if (t[i].Is("(")) depth++;
                    if (t[i].Is(")")) depth--;
                    if (depth != 0) continue;
                    if (t[i].Is("FROM") && from < 0) from = i;
                    if (t[i].Is("ORDER") && t[i + 1].Is("BY")) order = i;
                }
                var orderBy = order > 0 ? t.GetRange(order, f - order) : new List<Tok>();
                t.RemoveRange(order > 0 ? order : f, end - (order > 0 ? order : f));
                if (from < 0) from = order > 0 ? order : f;
                var agg = new List<Tok> { new Tok('w', "group_concat"), new Tok('p', "(") };
                var x = t.GetRange(sel + 1, from - sel - 1);
                if (x.Count > 2 && x[x.Count - 2].Is("AS")) x.RemoveRange(x.Count - 2, 2); // x AS [text()]
                agg.AddRange(x);
                agg.Add(new Tok('p', ","));
                agg.Add(new Tok('s', ""));
                agg.AddRange(orderBy);
                agg.Add(new Tok('p', ")"));
                t.RemoveRange(sel + 1, from - sel - 1);
                t.InsertRange(sel + 1, agg);
            }
        }

        void Functions(List<Tok> t)
        {
            ForXml(t);
            for (int i = 0; i < t.Count; i++)
            {
                string u = t[i].Up;
                if (u == "CURRENT_TIMESTAMP") { t[i] = new Tok('w', "strftime('%Y-%m-%d %H:%M:%f','now','localtime')"); continue; }
                if (u == "TOP" && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL"))) { Top(t, i--); continue; }
                // TOP in UPDATE, DELETE or INSERT raises error 156 here, whereas SQL Server
                // accepts TOP (n) in those statements.
                if (u == "TOP") throw new SqlError(156, "TOP in UPDATE or DELETE is not supported by this server.", 15);
                if (t[i].Kind != 'w' || i + 1 >= t.Count || !t[i + 1].Is("(") || (i > 0 && t[i - 1].Is("."))) continue;
                int close = Match(t, i + 1);
                switch (u)
                {
                    case "ISNULL": t[i] = new Tok('w', "ifnull"); break;
                    case "LEN": case "LEFT": case "RIGHT": case "NEWID": t[i] = new Tok('w', "_" + u); break;
                    case "GETDATE": case "SYSDATETIME":
                        t.RemoveRange(i, close - i + 1);
                        // SYSDATETIME gives the same millisecond text as GETDATE here, whereas SQL
                        // Server gives it 100-nanosecond precision.
                        t.Insert(i, new Tok('w', "strftime('%Y-%m-%d %H:%M:%f','now','localtime')"));
                        break;
                    case "GETUTCDATE":
                        t.RemoveRange(i, close - i + 1);
                        t.Insert(i, new Tok('w', "strftime('%Y-%m-%d %H:%M:%f','now')"));
                        break;
                    case "SCOPE_IDENTITY": t[i] = new Tok('w', "last_insert_rowid"); break;
                    case "IDENT_CURRENT":
                        string table = t[i + 2].Text.StartsWith("@") && _vars.TryGetValue(t[i + 2].Text, out object tv) ? Convert.ToString(tv, CultureInfo.InvariantCulture) : t[i + 2].Text;
                        var name = new Tok('s', table.Replace("[", "").Replace("]", "").Split('.').Last());
                        t.RemoveRange(i, close - i + 1);
                        // sqlite_sequence has no row for a table until its first insert, so
                        // IDENT_CURRENT gives NULL for such a table here, whereas SQL Server gives
                        // the identity seed.
                        t.InsertRange(i, Lexer.Tokens("(SELECT seq FROM sqlite_sequence WHERE name = " + name + " COLLATE NOCASE)"));
                        break;
                    case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                        t[i] = new Tok('w', "_" + u);
                        if (t[i + 2].Kind == 'w') t[i + 2] = new Tok('s', t[i + 2].Text);
                        break;
                    case "CONVERT":
                        {
                            int depth = 0, comma = i + 2;
                            for (; comma < close; comma++)
                            {
                                if (t[comma].Is("(")) depth++;
                                if (t[comma].Is(")")) depth--;
                                if (depth == 0 && t[comma].Is(",")) break;
                            }
                            string type = Tok.Join(t, i + 2, comma);
                            t.RemoveRange(i + 2, comma - i - 2);
                            t.Insert(i + 2, new Tok('s', type));
                            t[i] = new Tok('w', "_convert");
                            break;
                        }
                    case "CAST":
                        {
                            int depth = 0, asAt = -1;
                            for (int k = i + 1; k < close; k++)
                            {
                                if (t[k].Is("(")) depth++;
                                if (t[k].Is(")")) depth--;
                                if (depth == 1 && t[k].Is("AS")) asAt = k;
                            }
                            string type = Tok.Join(t, asAt + 1, close);
                            t.RemoveRange(asAt, close - asAt);
                            t.InsertRange(i + 2, new[] { new Tok('s', type), new Tok('p', ",") });
                            t[i] = new Tok('w', "_convert");
                            break;
                        }
                    case "OBJECT_ID":
                        {
                            string[] p = t[i + 2].Text.Replace("[", "").Replace("]", "").Split('.');
                            string s = p.Length >= 3 ? (p[0].Equals("tempdb", StringComparison.OrdinalIgnoreCase) ? "temp" : p[0].Equals(Database, StringComparison.OrdinalIgnoreCase) ? "main" : p[0]) : "main";
                            t.RemoveRange(i, close - i + 1);
                            // This gives text of the form type:name and ignores any second
                            // argument, the object type, whereas SQL Server gives an integer id
                            // and filters by that type.
                            t.InsertRange(i, Lexer.Tokens("(SELECT xtype || ':' || name FROM (" + Objects(s) + ") WHERE name = " + new Tok('s', p.Last()) + " COLLATE NOCASE)"));
                            break;
                        }
                    case "COLUMNPROPERTY":
                        {
                            // Only IsIdentity: an INTEGER PRIMARY KEY of an AUTOINCREMENT table (IDENTITY columns become those).
                            List<List<Tok>> a = SplitTop(t, i + 2, close);
                            var sub = Lexer.Tokens("(SELECT COUNT(*) FROM sqlite_master _m JOIN pragma_table_info(_m.name) _p WHERE _m.type = 'table' AND _m.sql LIKE '%AUTOINCREMENT%' AND _p.pk > 0 AND 'U:' || _m.name = (");
                            sub.AddRange(a[0]);
                            sub.AddRange(Lexer.Tokens(") AND _p.name = ("));
                            sub.AddRange(a[1]);
                            sub.AddRange(Lexer.Tokens(") COLLATE NOCASE)"));
                            // Any property other than IsIdentity gives NULL here, whereas SQL
                            // Server also answers properties such as AllowsNull or Precision.
                            if (!(a.Count == 3 && a[2].Count == 1 && a[2][0].Text.Equals("IsIdentity", StringComparison.OrdinalIgnoreCase))) sub = Lexer.Tokens("NULL");
                            t.RemoveRange(i, close - i + 1);
                            t.InsertRange(i, sub);
                            break;
                        }
                    // With no error kept, these give an empty string or 0 here, whereas SQL Server
                    // gives NULL outside a CATCH block; ERROR_STATE is 1 for every error here
                    // rather than the error's own state.
                    case "ERROR_MESSAGE": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('s', _lastError?.Message ?? "")); break;
                    case "ERROR_NUMBER": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('n', (_lastError?.Number ?? 0).ToString(CultureInfo.InvariantCulture))); break;
                    case "ERROR_SEVERITY": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('n', (_lastError?.Class ?? 0).ToString(CultureInfo.InvariantCulture))); break;
                    case "ERROR_STATE": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('n', _lastError == null ? "0" : "1")); break;
                    // An argument (a database id) is dropped here, so DB_NAME(n) always names the
                    // current database, whereas SQL Server names the database with that id.
                    case "DB_NAME": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('s', Database)); break;
                    // All three give the same connection user name and drop any argument, whereas
                    // SQL Server distinguishes login names from database user names and looks up
                    // the id it is given.
                    case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('s', _user)); break;
                    // Membership is always 1 here, whereas SQL Server gives 1, 0 or NULL according
                    // to the actual role or group membership.
                    case "IS_MEMBER": case "IS_SRVROLEMEMBER": t.RemoveRange(i, close - i + 1); t.Insert(i, new Tok('n', "1")); break;
                }
            }
        }

        /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n at the end of that SELECT.</summary>
        static void Top(List<Tok> t, int i)
        {
            int endN = t[i + 1].Is("(") ? Match(t, i + 1) : i + 1;
            var n = t.GetRange(i + 1, endN - i);
            int removed = endN - i + 1;
            if (endN + 1 < t.Count && t[endN + 1].Is("PERCENT"))
            {
                TopPercent(t, i, n, removed + 1);
                return;
            }
            t.RemoveRange(i, removed);
            int depth = 0, end = i;
            for (; end < t.Count; end++)
            {
                if (t[end].Is("(")) depth++;
                if (t[end].Is(")") && --depth < 0) break;
                if (depth == 0 && t[end].Is(";")) break;
            }
            t.Insert(end, new Tok('w', "LIMIT"));
            t.InsertRange(end + 1, n);
        }

        /// <summary>
        /// SELECT TOP n PERCENT cols FROM ... ORDER BY o: the rows numbered by o up to n percent of
        /// them (rounded up), through ROW_NUMBER and COUNT over the select. Its columns must be
        /// names or aliased.
        /// </summary>
        static void TopPercent(List<Tok> t, int i, List<Tok> n, int removed)
        {
            t.RemoveRange(i, removed);
            int depth = 0, end = i, from = -1, order = -1;
            for (; end < t.Count; end++)
            {
                if (t[end].Is("(")) depth++;
                if (t[end].Is(")") && --depth < 0) break;
                if (depth != 0) continue;
                if (t[end].Is(";")) break;
                if (from < 0 && t[end].Is("FROM")) from = end;
                if (end + 1 < t.Count && t[end].Is("ORDER") && t[end + 1].Is("BY")) order = end;
            }
            // TOP ... PERCENT raises error 156 here without a FROM or with an unnamed column,
            // whereas SQL Server accepts both.
            if (from < 0) throw new SqlError(156, "TOP ... PERCENT needs a FROM here.", 15);
            var names = new List<Tok>();
            foreach (List<Tok> item in SplitTop(t, i, from))
            {
                Tok last = item[item.Count - 1];
                if (!last.IsName || (item.Count > 1 && !item[item.Count - 2].Is("AS")) || (item.Count > 1 && item.Count < 3))
                    throw new SqlError(156, "TOP ... PERCENT of an unnamed column is not supported by this server.", 15);
                if (names.Count > 0) names.Add(new Tok('p', ","));
                names.Add(last);
            }
            List<Tok> orderBy = order >= 0 ? t.GetRange(order + 2, end - order - 2) : Lexer.Tokens("(SELECT NULL)");
            var repl = new List<Tok>(names);
            repl.AddRange(Lexer.Tokens("FROM ( SELECT"));
            repl.AddRange(t.GetRange(i, from - i));
            repl.AddRange(Lexer.Tokens(", ROW_NUMBER() OVER (ORDER BY"));
            repl.AddRange(orderBy);
            repl.AddRange(Lexer.Tokens(") AS _toprn, COUNT(*) OVER () AS _topcnt"));
            repl.AddRange(t.GetRange(from, (order >= 0 ? order : end) - from));
            repl.AddRange(Lexer.Tokens(") WHERE _toprn <= (_topcnt * ("));
            repl.AddRange(n);
            repl.AddRange(Lexer.Tokens(") + 99) / 100 ORDER BY _toprn"));
            t.RemoveRange(i, end - i);
            t.InsertRange(i, repl);
        }
        #endregion

        #region statements
        void Statements(List<Tok> t)
        {
            if (t.Count < 2) return;
            if (t.Any(x => x.Is("SELECT")))
            {
                // T-SQL's "SELECT alias = expr" becomes "expr AS alias", in every select list (subqueries, UNION members too).
                string[] ends = { ",", "FROM", "INTO", "WHERE", "UNION", "EXCEPT", "INTERSECT", "ORDER", "GROUP", "HAVING", "LIMIT", ";" };
                for (int s = 0; s < t.Count; s++)
                {
                    if (!t[s].Is("SELECT")) continue;
                    int depth = 0, start = s + 1;
                    if (start < t.Count && (t[start].Is("DISTINCT") || t[start].Is("ALL"))) start++;
                    for (int i = start; i < t.Count; i++)
                    {
                        if (t[i].Is("(")) depth++;
                        if (t[i].Is(")") && --depth < 0) break;
                        if (depth != 0 || !(t[i].Is(",") || i == start)) { if (depth == 0 && ends.Any(t[i].Is)) break; continue; }
                        int at = i == start ? i : i + 1;
                        if (at + 2 >= t.Count || !t[at].IsName || !t[at + 1].Is("=")) continue;
                        Tok alias = t[at];
                        t.RemoveRange(at, 2);
                        int e = at, d = 0;
                        for (; e < t.Count; e++)
                        {
                            if (t[e].Is("(")) d++;
                            if (t[e].Is(")") && --d < 0) break;
                            if (d == 0 && ends.Any(t[e].Is)) break;
                        }
                        t.InsertRange(e, new[] { new Tok('w', "AS"), alias });
                        i = e + 1;
                    }
                }
            }
            if (t[0].Is("CREATE"))
            {
                // CLUSTERED, NONCLUSTERED, ON [PRIMARY], TEXTIMAGE_ON and index WITH (...) options
                // are dropped here, whereas SQL Server uses them for storage and index layout.
                t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
                for (int i = 1; i + 1 < t.Count; i++)
                    if ((t[i].Is("ON") && (t[i + 1].Is("PRIMARY") || (t[i + 1].Kind == 'q' && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))) || t[i].Is("TEXTIMAGE_ON"))
                        t.RemoveRange(i--, 2);
                if (t[1].Is("TABLE")) CreateTable(t);
                else if (t.Count > 2 && t[t.Count - 1].Is(")") && t.FindLastIndex(x => x.Is("WITH")) is int w && w > 0 && t[w + 1].Is("("))
                    t.RemoveRange(w, t.Count - w);
            }
        }

        /// <summary>Index of INTO in SELECT ... INTO target FROM, or -1; target ends at next.</summary>
        static int SelectInto(List<Tok> t, out int next)
        {
            next = -1;
            int depth = 0;
            for (int i = 1; t[0].Is("SELECT") && i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth != 0 || !t[i].Is("INTO")) continue;
                next = i + 2;
                while (next < t.Count && t[next].Is(".")) next += t[next + 1].Is(".") ? 1 : 2;
                return i;
            }
            return -1;
        }

        void CreateTable(List<Tok> t)
        {
            if (t[2].Kind == 'q' && t[2].Text.StartsWith("#")) t.Insert(1, new Tok('w', "TEMP"));
            int open = t.FindIndex(x => x.Is("("));
            if (open < 0) return;
            int close = Match(t, open);
            string idCol = null;
            var items = new List<List<Tok>>();
            List<Tok> key = null;
            foreach (List<Tok> item in SplitTop(t, open + 1, close))
            {
                List<Tok> it = item;
                // T-SQL takes a table's PRIMARY KEY (cols) after the last column without a comma.
                int tpk = it.FindIndex(x => x.Is("PRIMARY"));
                if (tpk > 1 && tpk + 2 < it.Count && it[tpk + 2].Is("(") && !it[0].Is("CONSTRAINT"))
                {
                    key = it.GetRange(tpk, it.Count - tpk);
                    it = it.GetRange(0, tpk);
                }
                items.Add(ColumnDef(it, out string id));
                if (id != null) idCol = id;
            }
            if (key != null) items.Add(key);
            var body = new List<Tok>();
            foreach (List<Tok> it in items)
            {
                int pk = it.FindIndex(x => x.Is("PRIMARY"));
                bool constraint = it.Count > 0 && (it[0].Is("CONSTRAINT") || it[0].Is("PRIMARY") || it[0].Is("UNIQUE") || it[0].Is("FOREIGN") || it[0].Is("CHECK"));
                if (constraint && pk >= 0 && idCol != null)
                {
                    var cols = it.Skip(pk + 2).Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.Text).ToList();
                    if (cols.Count == 1 && cols[0].Equals(idCol, StringComparison.OrdinalIgnoreCase)) continue;
                    // Where the table has an IDENTITY column, that column becomes SQLite's primary
                    // key, so any other PRIMARY KEY is kept only as UNIQUE here, whereas SQL
                    // Server keeps it as the primary key.
                    it[pk] = new Tok('w', "UNIQUE");
                    it.RemoveAt(pk + 1);
                }
                if (constraint) { int w = it.FindIndex(x => x.Is("WITH")); if (w > 0) it.RemoveRange(w, it.Count - w); }
                if (body.Count > 0) body.Add(new Tok('p', ","));
                body.AddRange(it);
            }
            t.RemoveRange(open + 1, t.Count - open - 1);
            t.AddRange(body);
            t.Add(new Tok('p', ")"));
        }

        /// <summary>A column definition: IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT, text
        /// columns compare without case as SQL Server's default collation does, (max) becomes (-1).</summary>
        static List<Tok> ColumnDef(List<Tok> it, out string idCol)
        {
            idCol = null;
            if (it.Count < 2 || it[0].Is("CONSTRAINT") || it[0].Is("PRIMARY") || it[0].Is("UNIQUE") || it[0].Is("FOREIGN") || it[0].Is("CHECK")) return it;
            it = new List<Tok>(it);
            for (int i = 0; i + 2 < it.Count; i++)
                if (it[i].Is("(") && it[i + 1].Is("MAX") && it[i + 2].Is(")")) it[i + 1] = new Tok('n', "-1");
            it.RemoveAll(x => x.Is("ROWGUIDCOL"));
            int nfr = it.FindIndex(x => x.Is("FOR"));
            // NOT FOR REPLICATION is dropped here.
            if (nfr > 0 && it[nfr - 1].Is("NOT")) it.RemoveRange(nfr - 1, 3);
            int id = it.FindIndex(x => x.Is("IDENTITY"));
            if (id > 0)
            {
                idCol = it[0].Text;
                // IDENTITY's seed and increment are dropped, so AUTOINCREMENT numbers from 1 in
                // steps of 1 whatever SQL Server would start from and add.
                it.RemoveRange(id, id + 1 < it.Count && it[id + 1].Is("(") ? Match(it, id + 1) - id + 1 : 1);
                int typeEnd = it.Count > 2 && it[2].Is("(") ? Match(it, 2) + 1 : 2;
                it.RemoveRange(1, typeEnd - 1);
                int pk = it.FindIndex(x => x.Is("PRIMARY"));
                if (pk > 0) it.RemoveRange(pk, 2);
                it.InsertRange(1, Lexer.Tokens("INTEGER PRIMARY KEY AUTOINCREMENT"));
            }
            else if (TextTypes.Contains(it[1].Text.ToLowerInvariant()) && !it.Any(x => x.Is("COLLATE")))
                it.AddRange(new[] { new Tok('w', "COLLATE"), new Tok('w', "NOCASE") });
            return it;
        }
        #endregion

        #region joins
        static readonly HashSet<string> JoinWords = new HashSet<string> { "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER",
            "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "LIMIT", ";" };

        /// <summary>T-SQL resolves an unqualified column of an ON clause against the tables joined
        /// so far only: such a name a table (or an aliased derived table) before it has gets that
        /// table's name.</summary>
        void OnScope(List<Tok> t)
        {
            var cols = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            for (int f = 0; f < t.Count; f++)
            {
                if (!t[f].Is("FROM")) continue;
                var tables = new List<Tuple<string, string, Tok>>(); // schema, table, name to qualify with
                int depth = 0;
                for (int i = f + 1; i < t.Count; i++)
                {
                    if (depth == 0 && t[i].Is("(") && i + 1 < t.Count && t[i + 1].Is("SELECT") && (t[i - 1].Is("FROM") || t[i - 1].Is("JOIN") || t[i - 1].Is(",")))
                    {
                        int close = Match(t, i), a = close + 1 < t.Count && t[close + 1].Is("AS") ? close + 2 : close + 1, sel = i + 2;
                        for (int d = 0; sel < close && !(d == 0 && t[sel].Is("FROM")); sel++) d += t[sel].Is("(") ? 1 : t[sel].Is(")") ? -1 : 0;
                        var items = SplitTop(t, i + 2, sel);
                        if (a < t.Count && t[a].IsName && !NotAlias.Contains(t[a].Up) && !JoinWords.Contains(t[a].Up))
                        {
                            bool schema = sel + 2 < t.Count && t[sel + 2].Is("."); // (a derived table without FROM has sel at its end)
                            if (items.Count == 1 && items[0].Count == 1 && items[0][0].Is("*") && t[sel + 1].IsName) // SELECT * FROM one table: its columns
                                tables.Add(Tuple.Create(schema ? t[sel + 1].Text : null, t[sel + (schema ? 3 : 1)].Text, t[a]));
                            else
                            {
                                string key = "(" + cols.Count + ")";
                                cols[key] = new HashSet<string>(items.Select(it => it.Last().Text), StringComparer.OrdinalIgnoreCase);
                                tables.Add(Tuple.Create((string)null, key, t[a]));
                            }
                        }
                        i = close;
                        continue;
                    }
                    if (t[i].Is("(")) { depth++; continue; }
                    if (t[i].Is(")") && --depth < 0) break;
                    if (depth > 0) continue;
                    if (JoinWords.Contains(t[i].Up) && !(t[i].Is("JOIN") || t[i].Is("INNER") || t[i].Is("LEFT") || t[i].Is("RIGHT") || t[i].Is("FULL") || t[i].Is("CROSS") || t[i].Is("OUTER"))) break;
                    bool source = t[i - 1].Is("FROM") || t[i - 1].Is("JOIN") || t[i - 1].Is(",");
                    if (source && t[i].IsName)
                    {
                        int j = i;
                        string schema = null;
                        if (j + 2 < t.Count && t[j + 1].Is(".")) { schema = t[j].Text; j += 2; }
                        Tok name = t[j];
                        int a = j + 1 < t.Count && t[j + 1].Is("AS") ? j + 2 : j + 1;
                        if (a < t.Count && t[a].IsName && !NotAlias.Contains(t[a].Up) && !JoinWords.Contains(t[a].Up)) name = t[a];
                        tables.Add(Tuple.Create(schema, t[j].Text, name));
                        i = j;
                        continue;
                    }
                    if (!t[i].Is("ON")) continue;
                    for (int k = i + 1, d = 0; k < t.Count; k++)
                    {
                        if (t[k].Is("(")) { if (k + 1 < t.Count && t[k + 1].Is("SELECT")) k = Match(t, k); else d++; continue; }
                        if (t[k].Is(")") && --d < 0) break;
                        if (d == 0 && JoinWords.Contains(t[k].Up)) break;
                        if (!t[k].IsName || t[k - 1].Is(".") || (k + 1 < t.Count && (t[k + 1].Is(".") || t[k + 1].Is("(")))) continue;
                        Tok star = null; // the one derived table so far whose columns include a *: the name is one of those
                        int stars = 0, at = k;
                        foreach (var tb in tables)
                        {
                            string key = tb.Item1 == null && tb.Item2.StartsWith("(") ? tb.Item2 : tb.Item1 + "." + tb.Item2;
                            if (!cols.TryGetValue(key, out HashSet<string> have))
                            {
                                have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                                using (var cmd = new SqliteCommand("SELECT name FROM pragma_table_info(@t" + (tb.Item1 != null ? ", @s" : "") + ")", _conn))
                                {
                                    cmd.Parameters.AddWithValue("@t", tb.Item2);
                                    if (tb.Item1 != null) cmd.Parameters.AddWithValue("@s", tb.Item1);
                                    using (var r = cmd.ExecuteReader()) while (r.Read()) have.Add(r.GetString(0));
                                }
                                cols[key] = have;
                            }
                            if (have.Contains("*")) { star = tb.Item3; stars++; }
                            if (!have.Contains(t[k].Text)) continue;
                            t.InsertRange(k, new[] { new Tok('q', tb.Item3.Text), new Tok('p', ".") });
                            k += 2;
                            break;
                        }
                        if (k == at && stars == 1 && (t[k].Kind == 'q' || t[k].Text.Contains("_")))
                        {
                            t.InsertRange(k, new[] { new Tok('q', star.Text), new Tok('p', ".") });
                            k += 2;
                        }
                    }
                }
            }
        }

        /// <summary>FROM [dbo.]fn(args) [alias], an inline table-valued function: its RETURN's SELECT as a
        /// derived table (named as the function unless aliased), each parameter replaced by its
        /// argument.</summary>
        void TableFunctions(List<Tok> t)
        {
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!t[i].IsName || !t[i + 1].Is("(") || !_tableFns.TryGetValue(t[i].Text, out List<Tok> fn)) continue;
                int start = i;
                while (start > 1 && t[start - 1].Is(".") && t[start - 2].IsName) start -= 2;
                if (start > 0 && t[start - 1].Is(".")) start--;
                if (start == 0 || !(t[start - 1].Is("FROM") || t[start - 1].Is("JOIN") || t[start - 1].Is(","))) continue;
                int close = Match(t, i + 1), open = fn.FindIndex(x => x.Is("(")), ret = fn.FindIndex(x => x.Is("RETURN"));
                List<List<Tok>> args = SplitTop(t, i + 2, close);
                var names = SplitTop(fn, open + 1, Match(fn, open)).Where(d => d.Count > 0).Select(d => d[0].Text).ToList();
                int bodyFrom = ret + 1, bodyTo = fn.Count;
                if (fn[bodyFrom].Is("(")) { bodyTo = Match(fn, bodyFrom); bodyFrom++; }
                var body = new List<Tok> { new Tok('p', "(") };
                for (int k = bodyFrom; k < bodyTo; k++)
                {
                    int n = fn[k].Kind == 'w' ? names.FindIndex(x => x.Equals(fn[k].Text, StringComparison.OrdinalIgnoreCase)) : -1;
                    if (n < 0) { body.Add(fn[k]); continue; }
                    body.Add(new Tok('p', "("));
                    body.AddRange(n < args.Count ? args[n] : new List<Tok> { new Tok('w', "NULL") });
                    body.Add(new Tok('p', ")"));
                }
                body.Add(new Tok('p', ")"));
                bool aliased = close + 1 < t.Count && (t[close + 1].Is("AS") || (t[close + 1].IsName && !NotAlias.Contains(t[close + 1].Up) && !JoinWords.Contains(t[close + 1].Up)));
                if (!aliased) body.Add(new Tok('q', t[i].Text));
                t.RemoveRange(start, close - start + 1);
                t.InsertRange(start, body);
                i = start + body.Count - 1;
            }
        }

        /// <summary>T-SQL nests a join in another without parentheses (A JOIN B JOIN C ON x ON y: B's ON
        /// follows C's); SQLite takes the nested join in parentheses: A JOIN (B JOIN C ON x) ON y.</summary>
        static void NestedJoins(List<Tok> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].Is("JOIN")) continue;
                int s = i + 1, j = s;
                if (t[j].Is("(")) j = Match(t, j) + 1;
                else { while (j + 2 < t.Count && t[j + 1].Is(".")) j += 2; j++; }
                if (j < t.Count && t[j].Is("AS")) j++;
                if (j < t.Count && t[j].IsName && !NotAlias.Contains(t[j].Up) && !JoinWords.Contains(t[j].Up)) j++;
                if (j >= t.Count || !(t[j].Is("JOIN") || t[j].Is("INNER") || t[j].Is("LEFT") || t[j].Is("RIGHT") || t[j].Is("FULL"))) continue;
                int pending = 1, depth = 0, k = j;
                for (; k < t.Count; k++)
                {
                    if (t[k].Is("(")) { depth++; continue; }
                    if (t[k].Is(")") && --depth < 0) break;
                    if (depth > 0) continue;
                    if (t[k].Is("JOIN")) { if (!t[k - 1].Is("CROSS")) pending++; }
                    else if (t[k].Is("ON")) { if (--pending == 0) break; }
                    else if (JoinWords.Contains(t[k].Up) && !(t[k].Is("INNER") || t[k].Is("LEFT") || t[k].Is("RIGHT") || t[k].Is("FULL") || t[k].Is("CROSS") || t[k].Is("OUTER"))) break;
                }
                if (k >= t.Count || !t[k].Is("ON") || pending != 0) continue;
                t.Insert(k, new Tok('p', ")"));
                t.Insert(s, new Tok('p', "("));
            }
        }

        /// <summary>FROM src [AS] a PIVOT (AGG(v) FOR c IN ([x], ...)) [AS] p becomes a grouped derived
        /// table with one AGG(CASE WHEN c = x THEN v END) column per value; src is a derived table.</summary>
        static void Pivot(List<Tok> t)
        {
            int pv = t.FindIndex(x => x.Is("PIVOT"));
            if (pv < 0) return;
            int srcEnd = t[pv - 1].Is(")") ? pv - 1 : t[pv - 2].Is(")") ? pv - 2 : t[pv - 3].Is(")") ? pv - 3 : -1, srcOpen = -1;
            for (int i = srcEnd, depth = 0; i >= 0; i--)
            {
                if (t[i].Is(")")) depth++;
                if (t[i].Is("(") && --depth == 0) { srcOpen = i; break; }
            }
            // PIVOT raises error 156 here unless its source is a derived table, whereas SQL Server
            // also pivots a table directly.
            if (srcOpen < 0 || !t[srcOpen + 1].Is("SELECT")) throw new SqlError(156, "PIVOT over a table other than a derived table is not supported by this server.", 15);
            int close = Match(t, pv + 1), agg = pv + 2, forAt = t.FindIndex(pv, x => x.Is("FOR")), inAt = forAt + 2;
            Tok value = t[Match(t, agg + 1) - 1], col = t[forAt + 1];
            var names = new List<Tok>();
            int from = srcOpen + 2, depth2 = 0, selEnd = from;
            for (; selEnd < srcEnd; selEnd++)
            {
                if (t[selEnd].Is("(")) depth2++;
                if (t[selEnd].Is(")")) depth2--;
                if (depth2 == 0 && t[selEnd].Is("FROM")) break;
            }
            foreach (List<Tok> it in SplitTop(t, from, selEnd))
            {
                Tok n = it.Last();
                // A SELECT * source also raises error 156 here, whereas SQL Server accepts it.
                if (n.Is("*")) throw new SqlError(156, "PIVOT over SELECT * is not supported by this server.", 15);
                if (!n.Text.Equals(value.Text, StringComparison.OrdinalIgnoreCase) && !n.Text.Equals(col.Text, StringComparison.OrdinalIgnoreCase)) names.Add(new Tok('q', n.Text));
            }
            var sel = new List<Tok> { new Tok('p', "("), new Tok('w', "SELECT") };
            foreach (Tok n in names) { sel.Add(n); sel.Add(new Tok('p', ",")); }
            foreach (List<Tok> v in SplitTop(t, inAt + 2, Match(t, inAt + 1)))
            {
                string x = v[0].Text;
                sel.AddRange(new[] { t[agg], new Tok('p', "("), new Tok('w', "CASE"), new Tok('w', "WHEN"), col, new Tok('p', "="),
                    double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? new Tok('n', x) : new Tok('s', x),
                    new Tok('w', "THEN"), value, new Tok('w', "END"), new Tok('p', ")"), new Tok('w', "AS"), new Tok('q', x), new Tok('p', ",") });
            }
            sel.RemoveAt(sel.Count - 1);
            sel.Add(new Tok('w', "FROM"));
            sel.AddRange(t.GetRange(srcOpen, pv - srcOpen));
            if (names.Count > 0)
            {
                sel.AddRange(new[] { new Tok('w', "GROUP"), new Tok('w', "BY") });
                foreach (Tok n in names) { sel.Add(n); sel.Add(new Tok('p', ",")); }
                sel.RemoveAt(sel.Count - 1);
            }
            sel.Add(new Tok('p', ")"));
            t.RemoveRange(srcOpen, close - srcOpen + 1);
            t.InsertRange(srcOpen, sel);
        }
        #endregion

        #region string +
        /// <summary>'+' joins strings in T-SQL: where an operand next to '+' is a string (a literal,
        /// a text column, a string function, a string variable), that '+' and the others of its chain
        /// become '||'.</summary>
        void Concat(List<Tok> t)
        {
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int i = 1; i + 1 < t.Count; i++)
                {
                    if (!t[i].Is("+")) continue;
                    int ls = OperandStart(t, i - 1);
                    if (ls < 0) continue;
                    int re = OperandEnd(t, i + 1);
                    if (re < 0) continue;
                    bool leftS = Stringy(t, ls, i - 1), rightS = Stringy(t, i + 1, re);
                    if (!((leftS && !Numeric(t, i + 1, re)) || (rightS && !Numeric(t, ls, i - 1)))) continue;
                    t[i] = new Tok('p', "||");
                    changed = true;
                    for (int k = ls - 1; k > 0 && t[k].Is("+"); )
                    {
                        int st = OperandStart(t, k - 1);
                        if (st < 0 || Numeric(t, st, k - 1)) break;
                        t[k] = new Tok('p', "||");
                        k = st - 1;
                    }
                    for (int k = re + 1; k + 1 < t.Count && t[k].Is("+"); )
                    {
                        int en = OperandEnd(t, k + 1);
                        if (en < 0 || Numeric(t, k + 1, en)) break;
                        t[k] = new Tok('p', "||");
                        k = en + 1;
                    }
                }
            }
        }

        /// <summary>A number: literal, numeric column or variable, numeric function; SQL Server adds
        /// a string to it as a number.</summary>
        bool Numeric(List<Tok> t, int s, int e)
        {
            Tok a = t[s];
            if (s == e)
            {
                if (a.Kind == 'n') return true;
                if (a.Kind == 'w' && a.Text.StartsWith("@"))
                    return (_vars.TryGetValue(a.Text, out object v) && (v is long || v is int || v is short || v is byte || v is double || v is decimal || v is float))
                        || (_varTypes.TryGetValue(a.Text, out string vt) && NumericTypes.Contains(BaseType(vt)));
                return a.IsName && ColTypes().TryGetValue(a.Text, out string ty) && NumericTypes.Contains(BaseType(ty));
            }
            if (t[e].Is(")") && NumericFuncs.Contains(a.Up)) return true;
            if (t[e].Is(")") && a.Is("_convert")) return NumericTypes.Contains(BaseType(t[s + 2].Text));
            if (t[e].IsName && s + 2 == e) return Numeric(t, e, e);
            return false;
        }

        static int OperandStart(List<Tok> t, int end)
        {
            if (end < 0) return -1;
            int i = end;
            if (t[i].Is(")"))
            {
                int depth = 0;
                for (; i >= 0; i--)
                {
                    if (t[i].Is(")")) depth++;
                    if (t[i].Is("(") && --depth == 0) break;
                }
                if (i > 0 && t[i - 1].Kind == 'w' && !StatementStarts.Contains(t[i - 1].Up) && !t[i - 1].Is("IN") && !t[i - 1].Is("EXISTS")) i--;
            }
            else if (t[i].Is("END"))
            {
                for (int depth = 0; i >= 0; i--)
                {
                    if (t[i].Is("END")) depth++;
                    if (t[i].Is("CASE") && --depth == 0) return i;
                }
            }
            else if (t[i].Kind == 'p') return -1;
            while (i >= 2 && t[i - 1].Is(".")) i -= 2;
            return i;
        }

        static int OperandEnd(List<Tok> t, int start)
        {
            if (start >= t.Count) return -1;
            int i = start;
            if (t[i].Is("(")) return Match(t, i);
            if (t[i].Is("CASE"))
                for (int depth = 0; i < t.Count; i++)
                {
                    if (t[i].Is("CASE")) depth++;
                    if (t[i].Is("END") && --depth == 0) return i;
                }
            if (t[i].Kind == 'p') return -1;
            while (i + 2 < t.Count && t[i + 1].Is(".")) i += 2;
            if (i + 1 < t.Count && t[i + 1].Is("(") && t[i].Kind == 'w') return Match(t, i + 1);
            return i;
        }

        bool Stringy(List<Tok> t, int s, int e)
        {
            Tok a = t[s];
            if (s == e)
            {
                if (a.Kind == 's') return true;
                if (a.Kind == 'w' && a.Text.StartsWith("@"))
                    return (_vars.TryGetValue(a.Text, out object v) && v is string) || (_varTypes.TryGetValue(a.Text, out string vt) && TextTypes.Contains(BaseType(vt)));
                return a.IsName && (ColTypes().TryGetValue(a.Text, out string ty) || (_aliasTypes != null && _aliasTypes.TryGetValue(a.Text, out ty))) && TextTypes.Contains(BaseType(ty));
            }
            if (a.Is("CASE") && t[e].Is("END")) return Enumerable.Range(s, e - s).Any(k => (t[k].Is("THEN") || t[k].Is("ELSE")) && t[k + 1].Kind == 's');
            if (t[e].Is(")") && (a.Is("(") || StringFuncs.Contains(a.Up))) return a.Is("(") ? Enumerable.Range(s, e - s).Any(k => t[k].Is("||")) : true;
            if (t[e].Is(")") && a.Is("_convert")) return TextTypes.Contains(BaseType(t[s + 2].Text));
            if (t[e].Is(")") && (a.Is("ifnull") || a.Is("coalesce")))
            {
                // Only the arguments' own tokens count, not those nested in a subquery or call.
                for (int k = s + 2, depth = 0; k < e; k++)
                {
                    if (t[k].Is("(")) depth++;
                    else if (t[k].Is(")")) depth--;
                    else if (depth == 0 && (t[k].Kind == 's' || (t[k].IsName && Stringy(t, k, k)))) return true;
                }
                return false;
            }
            if (t[e].IsName && s + 2 == e) return Stringy(t, e, e);
            return false;
        }

        /// <summary>T-SQL compares a string with a number as numbers: a string expression (not a
        /// table column, whose affinity SQLite applies itself, unless a select list of the statement
        /// names an item so; a derived table's text column is one) next to a number literal is cast
        /// to one.</summary>
        void NumberCompare(List<Tok> t)
        {
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!(t[i].Is("=") || t[i].Is("IN") || t[i].Is("<>") || t[i].Is("!=") || t[i].Is("<") || t[i].Is(">") || t[i].Is("<=") || t[i].Is(">="))) continue;
                int s = -1, e = -1;
                if (t[i + 1].Kind == 'n') { s = OperandStart(t, i - 1); e = i - 1; }
                else if (t[i - 1].Kind == 'n') { s = i + 1; e = OperandEnd(t, i + 1); }
                else if (t[i].Is("IN") && NumberList(t, i + 1)) { e = t[i - 1].Is("NOT") ? i - 2 : i - 1; s = OperandStart(t, e); }
                if (s < 0 || e < 0 || (t[e].IsName && (s + 2 == e || (s == e && ColTypes().ContainsKey(t[e].Text) && (_aliasTypes == null || !_aliasTypes.ContainsKey(t[e].Text))))) || !Stringy(t, s, e)) continue;
                t.Insert(e + 1, new Tok('p', ")"));
                t.InsertRange(e + 1, new[] { new Tok('w', "AS"), new Tok('w', "NUMERIC") });
                t.InsertRange(s, new[] { new Tok('w', "CAST"), new Tok('p', "(") });
                i += 5;
            }
        }

        /// <summary>( n , n , ... ): a list of number literals only.</summary>
        static bool NumberList(List<Tok> t, int i)
        {
            if (!t[i].Is("(")) return false;
            for (int k = i + 1; k < t.Count; k += 2)
            {
                if (t[k].Kind != 'n') return false;
                if (k + 1 < t.Count && t[k + 1].Is(")")) return true;
                if (k + 1 >= t.Count || !t[k + 1].Is(",")) return false;
            }
            return false;
        }

        static string BaseType(string ty)
        {
            ty = ty.ToLowerInvariant();
            int p = ty.IndexOf('(');
            return (p < 0 ? ty : ty.Substring(0, p)).Trim();
        }
        #endregion
    }
}
