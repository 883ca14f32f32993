// Stand-in for SQL Server: T-SQL built-in functions that SQLite lacks, registered on each SQLite
// connection. Datetimes are kept as text "yyyy-MM-dd HH:mm:ss.fff".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public partial class Engine
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<int, string> Styles = new Dictionary<int, string> {
            { 1, "MM/dd/yy" }, { 101, "MM/dd/yyyy" }, { 2, "yy.MM.dd" }, { 102, "yyyy.MM.dd" }, { 3, "dd/MM/yy" }, { 103, "dd/MM/yyyy" },
            { 4, "dd.MM.yy" }, { 104, "dd.MM.yyyy" }, { 5, "dd-MM-yy" }, { 105, "dd-MM-yyyy" }, { 6, "dd MMM yy" }, { 106, "dd MMM yyyy" },
            { 7, "MMM dd, yy" }, { 107, "MMM dd, yyyy" }, { 8, "HH:mm:ss" }, { 108, "HH:mm:ss" }, { 10, "MM-dd-yy" }, { 110, "MM-dd-yyyy" },
            { 11, "yy/MM/dd" }, { 111, "yyyy/MM/dd" }, { 12, "yyMMdd" }, { 112, "yyyyMMdd" }, { 14, "HH:mm:ss:fff" }, { 114, "HH:mm:ss:fff" },
            { 20, "yyyy-MM-dd HH:mm:ss" }, { 120, "yyyy-MM-dd HH:mm:ss" }, { 21, "yyyy-MM-dd HH:mm:ss.fff" }, { 121, "yyyy-MM-dd HH:mm:ss.fff" },
            { 23, "yyyy-MM-dd" }, { 126, "yyyy-MM-ddTHH:mm:ss.fff" } };

        static bool IsNull(object v) { return v == null || v is DBNull; }

        static bool IsCanonicalDate(string s)
        {
            return s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[16] == ':' && s[19] == '.';
        }

        static DateTime? ToDate(object v)
        {
            if (IsNull(v)) return null;
            if (v is long || v is double) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv));
            string s = Convert.ToString(v, Inv).Trim();
            if (DateTime.TryParseExact(s, new[] { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss.FFFFFFF" },
                Inv, DateTimeStyles.None, out DateTime d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            return null;
        }

        static string DateText(DateTime? d) { return d?.ToString(DateFormat, Inv); }

        static DateTime Date(object v)
        {
            DateTime? d = ToDate(v);
            if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            return d.Value;
        }

        static string Part(object p)
        {
            switch (Convert.ToString(p, Inv).ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new SqlError(155, "'" + p + "' is not a recognized datepart option.", 15);
            }
        }

        static long DatePart(string part, DateTime d)
        {
            switch (part)
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }

        static DateTime DateAdd(string part, long n, DateTime d)
        {
            switch (part)
            {
                case "year": return d.AddYears((int)n);
                case "quarter": return d.AddMonths((int)n * 3);
                case "month": return d.AddMonths((int)n);
                case "week": return d.AddDays(n * 7);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                case "millisecond": return d.AddMilliseconds(n);
                default: return d.AddDays(n);
            }
        }

        /// <summary>DATEDIFF counts the boundaries of the part crossed between a and b.</summary>
        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (part)
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return (long)(b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7;
                case "hour": return (Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        static long Trunc(DateTime d, long unit) { return d.Ticks / unit * unit; }

        static string Num(object v)
        {
            return v is double d ? d.ToString("G15", Inv) : Convert.ToString(v, Inv);
        }

        /// <summary>CONVERT(type, value [, style]) and CAST(value AS type).</summary>
        static object ConvertTo(string type, object v, object style)
        {
            if (IsNull(v)) return null;
            string b = BaseType(type);
            string arg = type.Contains("(") ? type.Substring(type.IndexOf('(') + 1).TrimEnd(')', ' ') : null;
            switch (b)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "integer":
                    if (v is long) return v;
                    if (v is double dv) return (long)Math.Truncate(dv);
                    if (v is byte[] hex) return hex.Aggregate(0L, (n, x) => n << 8 | x);
                    // Any text that parses as a double is truncated here, so '1.5' converts to 1;
                    // SQL Server instead raises error 245 when converting a varchar such as '1.5'
                    // to int.
                    if (double.TryParse(Convert.ToString(v, Inv).Trim(), NumberStyles.Float, Inv, out double pv)) return (long)Math.Truncate(pv);
                    throw new SqlError(245, "Conversion failed when converting the varchar value '" + v + "' to data type int.");
                case "bit":
                    if (v is string bs && (bs.Equals("true", StringComparison.OrdinalIgnoreCase) || bs.Equals("false", StringComparison.OrdinalIgnoreCase))) return bs.Length == 4 ? 1L : 0L;
                    return Convert.ToDouble(v, Inv) != 0 ? 1L : 0L;
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    double x = v is string xs ? double.Parse(xs.Trim(), NumberStyles.Float, Inv) : Convert.ToDouble(v, Inv);
                    // The result stays a double rounded to the scale. Precision is never checked,
                    // so a value too large for decimal(p,s) passes, where SQL Server raises an
                    // arithmetic overflow error.
                    int scale = b == "money" || b == "smallmoney" ? 4 : arg != null && arg.Contains(",") ? int.Parse(arg.Split(',')[1].Trim()) : b == "float" || b == "real" ? -1 : 0;
                    return scale < 0 ? x : Math.Round(x, scale, MidpointRounding.AwayFromZero);
                case "datetime": case "smalldatetime": case "date": case "datetime2":
                    DateTime d = Date(v);
                    // The full time is kept to the millisecond. SQL Server rounds smalldatetime to
                    // the minute and datetime to steps of about 3 milliseconds; this stub does
                    // neither.
                    return DateText(b == "date" ? d.Date : d);
                case "uniqueidentifier":
                    return Convert.ToString(v, Inv).ToUpperInvariant();
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname":
                    string s;
                    if (v is string sv && IsCanonicalDate(sv))
                    {
                        DateTime t = Date(sv);
                        int st = IsNull(style) ? 0 : Convert.ToInt32(style, Inv);
                        s = Styles.TryGetValue(st, out string f) ? t.ToString(f, Inv)
                            : t.ToString("MMM", Inv) + " " + t.Day.ToString(Inv).PadLeft(2) + " " + t.Year + " " + t.ToString("h:mm", Inv).PadLeft(5) + t.ToString("tt", Inv);
                    }
                    else s = v is byte[] bytes ? System.Text.Encoding.UTF8.GetString(bytes) : Num(v);
                    int len = arg == null ? 30 : int.TryParse(arg, out int l) && l > 0 ? l : int.MaxValue;
                    return s.Length > len ? s.Substring(0, len) : s;
                default:
                    return v;
            }
        }

        static long? TypeArg(object type, int which)
        {
            string s = Convert.ToString(type, Inv);
            int p = s.IndexOf('(');
            if (p < 0) return null;
            string[] a = s.Substring(p + 1).TrimEnd(')', ' ').Split(',');
            return which < a.Length && long.TryParse(a[which].Trim(), out long v) ? v : (long?)null;
        }

        static void F(SqliteConnection c, string name, Func<object[], object> f)
        {
            c.CreateFunction<object>(name, a => { try { return f(a); } catch (SqlError) { throw; } catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException) { throw new SqlError(245, "Conversion failed in " + name + ": " + e.Message); } });
        }

        static string Str(object v) { return IsNull(v) ? null : v is string s ? s : Num(v); }

        static void RegisterFunctions(SqliteConnection c)
        {
            // This returns the character count for text, while SQL Server's DATALENGTH counts
            // bytes, which is two per character for nvarchar values.
            F(c, "datalength", a => IsNull(a[0]) ? null : (object)(long)(a[0] is byte[] b ? b.Length : Str(a[0]).Length));
            F(c, "_len", a => IsNull(a[0]) ? null : (object)(long)Str(a[0]).TrimEnd(' ').Length);
            // A negative count gives an empty string in this stub, unlike SQL Server, where LEFT
            // raises an invalid length error.
            F(c, "_left", a => IsNull(a[0]) || IsNull(a[1]) ? null : new string(Str(a[0]).Take((int)Convert.ToInt64(a[1], Inv)).ToArray()));
            F(c, "_right", a => { if (IsNull(a[0]) || IsNull(a[1])) return null; string s = Str(a[0]); int n = (int)Math.Min(s.Length, Convert.ToInt64(a[1], Inv)); return s.Substring(s.Length - n); });
            F(c, "charindex", a =>
            {
                if (IsNull(a[0]) || IsNull(a[1])) return null;
                int start = a.Length > 2 && !IsNull(a[2]) ? Math.Max(0, (int)Convert.ToInt64(a[2], Inv) - 1) : 0;
                string hay = Str(a[1]);
                return start > hay.Length ? 0L : (long)(hay.IndexOf(Str(a[0]), start, StringComparison.OrdinalIgnoreCase) + 1);
            });
            F(c, "_dateadd", a => IsNull(a[1]) || IsNull(a[2]) ? null : DateText(DateAdd(Part(a[0]), Convert.ToInt64(a[1], Inv), Date(a[2]))));
            F(c, "_datediff", a => IsNull(a[1]) || IsNull(a[2]) ? null : (object)DateDiff(Part(a[0]), Date(a[1]), Date(a[2])));
            F(c, "_datepart", a => IsNull(a[1]) ? null : (object)DatePart(Part(a[0]), Date(a[1])));
            F(c, "_datename", a =>
            {
                if (IsNull(a[1])) return null;
                string p = Part(a[0]);
                DateTime d = Date(a[1]);
                return p == "month" ? d.ToString("MMMM", Inv) : p == "weekday" ? d.ToString("dddd", Inv) : DatePart(p, d).ToString(Inv);
            });
            F(c, "year", a => IsNull(a[0]) ? null : (object)(long)Date(a[0]).Year);
            F(c, "month", a => IsNull(a[0]) ? null : (object)(long)Date(a[0]).Month);
            F(c, "day", a => IsNull(a[0]) ? null : (object)(long)Date(a[0]).Day);
            F(c, "_convert", a => ConvertTo(Convert.ToString(a[0], Inv), a[1], a.Length > 2 ? a[2] : null));
            F(c, "_newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            F(c, "objectproperty", a =>
            {
                string id = Str(a[0]);
                if (id == null) return null;
                string want;
                switch (Convert.ToString(a[1], Inv).ToLowerInvariant())
                {
                    case "isusertable": case "istable": want = "U:"; break;
                    case "isprocedure": want = "P:"; break;
                    case "isview": want = "V:"; break;
                    case "istrigger": want = "TR:"; break;
                    case "isscalarfunction": case "istablefunction": want = "FN:"; break;
                    default: return 0L;
                }
                return id.StartsWith(want, StringComparison.Ordinal) ? 1L : 0L;
            });
            // A negative count throws here and becomes error 245. SQL Server's SPACE and REPLICATE
            // return NULL for a negative count.
            F(c, "space", a => IsNull(a[0]) ? null : new string(' ', (int)Convert.ToInt64(a[0], Inv)));
            F(c, "reverse", a => IsNull(a[0]) ? null : new string(Str(a[0]).Reverse().ToArray()));
            F(c, "replicate", a => IsNull(a[0]) || IsNull(a[1]) ? null : string.Concat(Enumerable.Repeat(Str(a[0]), (int)Convert.ToInt64(a[1], Inv))));
            F(c, "stuff", a =>
            {
                if (IsNull(a[0])) return null;
                string s = Str(a[0]);
                int st = (int)Convert.ToInt64(a[1], Inv) - 1, n = (int)Convert.ToInt64(a[2], Inv);
                // A start one past the end (for example, start 4 on 'abc') appends the insert
                // here. SQL Server's STUFF returns NULL once start exceeds the string length.
                if (st < 0 || st > s.Length) return null;
                return s.Substring(0, st) + Str(a[3]) + s.Substring(Math.Min(s.Length, st + n));
            });
            F(c, "str", a =>
            {
                if (IsNull(a[0])) return null;
                int len = a.Length > 1 ? (int)Convert.ToInt64(a[1], Inv) : 10, dec = a.Length > 2 ? (int)Convert.ToInt64(a[2], Inv) : 0;
                string s = Math.Round(Convert.ToDouble(a[0], Inv), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            F(c, "floor", a => IsNull(a[0]) ? null : a[0] is long ? a[0] : Math.Floor(Convert.ToDouble(a[0], Inv)));
            F(c, "ceiling", a => IsNull(a[0]) ? null : a[0] is long ? a[0] : Math.Ceiling(Convert.ToDouble(a[0], Inv)));
            F(c, "power", a => IsNull(a[0]) || IsNull(a[1]) ? null : (object)Math.Pow(Convert.ToDouble(a[0], Inv), Convert.ToDouble(a[1], Inv)));
            F(c, "sqrt", a => IsNull(a[0]) ? null : (object)Math.Sqrt(Convert.ToDouble(a[0], Inv)));
            F(c, "sign", a => IsNull(a[0]) ? null : (object)(long)Math.Sign(Convert.ToDouble(a[0], Inv)));
            // Only text that double parsing accepts counts as numeric, so '$' or '$5' gives 0,
            // while SQL Server's ISNUMERIC returns 1 for currency symbols.
            F(c, "isnumeric", a => !IsNull(a[0]) && double.TryParse(Str(a[0]), NumberStyles.Float | NumberStyles.AllowThousands, Inv, out _) ? 1L : 0L);
            F(c, "isdate", a => ToDate(a[0]) != null && !(a[0] is long) && !(a[0] is double) ? 1L : 0L);
            F(c, "serverproperty", a =>
            {
                switch (Convert.ToString(a[0], Inv).ToLowerInvariant())
                {
                    case "machinename": return Environment.MachineName;
                    case "servername": return Environment.MachineName;
                    // The version and edition are fixed strings whatever the host, and servername
                    // is just the machine name with no instance part.
                    case "productversion": return "14.0.3100.0";
                    case "edition": return "Stand-in (SQLite)";
                    default: return null;
                }
            });
            F(c, "_typebase", a => BaseType(Str(a[0]) ?? "") is "integer" ? "int" : BaseType(Str(a[0]) ?? "")); // IDENTITY columns are INTEGER here
            F(c, "_typelen", a => TextTypes.Contains(BaseType(Str(a[0]) ?? "")) || BaseType(Str(a[0]) ?? "") is "binary" or "varbinary" ? TypeArg(a[0], 0) : null);
            F(c, "_typeprec", a => BaseType(Str(a[0]) ?? "") is "decimal" or "numeric" ? TypeArg(a[0], 0) : null);
            F(c, "_typescale", a => BaseType(Str(a[0]) ?? "") is "decimal" or "numeric" ? TypeArg(a[0], 1) : null);
        }
    }
}
