// Stands in for Microsoft SQL Server: its built-in functions (DATEDIFF, DATEADD, DATENAME, CONVERT, CHARINDEX...)
// as SQLite functions, and the conversions between SQL Server types, SQLite values and the wire.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    abstract class Fn : SqliteFunction
    {
        string name;
        public override object Invoke(object[] a)
        {
            name = name ?? ((SqliteFunctionAttribute)GetType().GetCustomAttributes(typeof(SqliteFunctionAttribute), false)[0]).Name;
            // Any error, including the conversion failure that Date raises, is caught below and
            // returned as NULL. SQL Server raises these errors instead.
            try
            {
                for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null;
                return Funcs.Call(name, a) ?? DBNull.Value;
            }
            catch (Exception) { return DBNull.Value; }
        }
    }
    [SqliteFunction(Name = "datediff", Arguments = 3)] class F1 : Fn { }
    [SqliteFunction(Name = "dateadd", Arguments = 3)] class F2 : Fn { }
    [SqliteFunction(Name = "datename", Arguments = 2)] class F3 : Fn { }
    [SqliteFunction(Name = "datepart", Arguments = 2)] class F4 : Fn { }
    [SqliteFunction(Name = "year", Arguments = 1)] class F5 : Fn { }
    [SqliteFunction(Name = "month", Arguments = 1)] class F6 : Fn { }
    [SqliteFunction(Name = "day", Arguments = 1)] class F7 : Fn { }
    [SqliteFunction(Name = "charindex", Arguments = -1)] class F8 : Fn { }
    [SqliteFunction(Name = "len", Arguments = 1)] class F9 : Fn { }
    [SqliteFunction(Name = "t_left", Arguments = 2)] class F10 : Fn { }
    [SqliteFunction(Name = "t_right", Arguments = 2)] class F11 : Fn { }
    [SqliteFunction(Name = "stuff", Arguments = 4)] class F12 : Fn { }
    [SqliteFunction(Name = "replicate", Arguments = 2)] class F13 : Fn { }
    [SqliteFunction(Name = "space", Arguments = 1)] class F14 : Fn { }
    [SqliteFunction(Name = "newid", Arguments = 0)] class F15 : Fn { }
    [SqliteFunction(Name = "t_convert", Arguments = 4)] class F16 : Fn { }
    [SqliteFunction(Name = "t_xml", Arguments = 1)] class F17 : Fn { }
    [SqliteFunction(Name = "concat", Arguments = -1)] class F18 : Fn { }
    [SqliteFunction(Name = "isnumeric", Arguments = 1)] class F19 : Fn { }

    static class Funcs
    {
        public static void Register()
        {
            foreach (var t in typeof(Fn).Assembly.GetTypes()) if (t.IsSubclassOf(typeof(Fn))) SqliteFunction.RegisterFunction(t);
        }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static object Call(string name, object[] a)
        {
            switch (name)
            {
                case "datediff": return DateDiff(Unit(a[0]), Date(a[1]), Date(a[2]));
                case "dateadd":
                    var d = Date(a[2]); if (d == null || a[1] == null) return null;
                    return Canon(DateAdd(Unit(a[0]), (int)Convert.ToDouble(a[1], Inv), d.Value));
                case "datename": return DateName(Unit(a[0]), Date(a[1]));
                case "datepart": return DatePart(Unit(a[0]), Date(a[1]));
                case "year": return DatePart("year", Date(a[0]));
                case "month": return DatePart("month", Date(a[0]));
                case "day": return DatePart("day", Date(a[0]));
                case "charindex":
                    if (a[0] == null || a[1] == null) return null;
                    int from = a.Length > 2 && a[2] != null ? Math.Max((int)Convert.ToInt64(a[2]) - 1, 0) : 0;
                    // Matching here always ignores case. SQL Server follows the collation, so it
                    // is case-sensitive under a case-sensitive collation.
                    var hay = Str(a[1]); return from > hay.Length ? 0L : hay.IndexOf(Str(a[0]), from, StringComparison.OrdinalIgnoreCase) + 1L;
                case "len": return a[0] == null ? (object)null : (long)Str(a[0]).TrimEnd(' ').Length;
                // A negative length is clamped to zero and gives an empty string. SQL Server's
                // LEFT raises an invalid length error.
                case "t_left": { var s = Str(a[0]); if (s == null || a[1] == null) return null; return s.Substring(0, Math.Min(s.Length, Math.Max(0, (int)Convert.ToInt64(a[1])))); }
                // A negative length is clamped to zero and gives an empty string. SQL Server's
                // RIGHT raises an invalid length error.
                case "t_right": { var s = Str(a[0]); if (s == null || a[1] == null) return null; int n = Math.Min(s.Length, Math.Max(0, (int)Convert.ToInt64(a[1]))); return s.Substring(s.Length - n); }
                case "stuff":
                    {
                        var s = Str(a[0]); if (s == null || a[1] == null || a[2] == null) return null;
                        int st = (int)Convert.ToInt64(a[1]), n = (int)Convert.ToInt64(a[2]);
                        if (st < 1 || st > s.Length || n < 0) return null;
                        return s.Remove(st - 1, Math.Min(n, s.Length - st + 1)).Insert(st - 1, Str(a[3]) ?? "");
                    }
                // A negative count gives an empty string here. SQL Server's REPLICATE returns NULL
                // for it.
                case "replicate": return a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Str(a[0]), Math.Max(0, (int)Convert.ToInt64(a[1]))));
                // A negative count gives an empty string here. SQL Server's SPACE returns NULL for
                // it.
                case "space": return a[0] == null ? null : new string(' ', Math.Max(0, (int)Convert.ToInt64(a[0])));
                case "newid": return Guid.NewGuid().ToString().ToUpperInvariant();
                case "t_convert": return ConvertTo(Str(a[0]), a[1], a[2] == null ? 0 : (int)Convert.ToInt64(a[2]), a[3] == null ? 0 : (int)Convert.ToInt64(a[3]));
                case "t_xml":
                    if (a[0] == null) return null;
                    var x = Str(a[0]); if (IsCanon(x)) x = x.Replace(' ', 'T');
                    return x.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                case "concat": return string.Concat(a.Select(v => Str(v) ?? ""));
                case "isnumeric": double dd; return a[0] is long || a[0] is double || double.TryParse(Str(a[0]), NumberStyles.Any, Inv, out dd) ? 1L : 0L;
            }
            return null;
        }

        public static string Str(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is double) return ((double)v).ToString("R", Inv);
            if (v is DateTime) return Canon((DateTime)v);
            if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, Inv);
        }

        static string Unit(object u)
        {
            switch ((Str(u) ?? "").ToLowerInvariant())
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
            }
            throw new ArgumentException("unit");
        }

        static object DateDiff(string u, DateTime? a0, DateTime? b0)
        {
            if (a0 == null || b0 == null) return null;
            DateTime a = a0.Value, b = b0.Value;
            switch (u)
            {
                case "year": return (long)(b.Year - a.Year);
                case "quarter": return (long)(b.Year * 4 + (b.Month - 1) / 3 - a.Year * 4 - (a.Month - 1) / 3);
                case "month": return (long)(b.Year * 12 + b.Month - a.Year * 12 - a.Month);
                case "week": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7);
                case "hour": return Ticks(b, a, TimeSpan.TicksPerHour);
                case "minute": return Ticks(b, a, TimeSpan.TicksPerMinute);
                case "second": return Ticks(b, a, TimeSpan.TicksPerSecond);
                case "millisecond": return Ticks(b, a, TimeSpan.TicksPerMillisecond);
                default: return (long)(b.Date - a.Date).Days;
            }
        }
        static long Ticks(DateTime b, DateTime a, long unit) { return b.Ticks / unit - a.Ticks / unit; }

        static DateTime DateAdd(string u, int n, DateTime d)
        {
            switch (u)
            {
                case "year": return d.AddYears(n);
                case "quarter": return d.AddMonths(3 * n);
                case "month": return d.AddMonths(n);
                case "week": return d.AddDays(7 * n);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                case "millisecond": return d.AddMilliseconds(n);
                default: return d.AddDays(n);
            }
        }

        static object DatePart(string u, DateTime? d0)
        {
            if (d0 == null) return null;
            var d = d0.Value;
            switch (u)
            {
                case "year": return (long)d.Year;
                case "quarter": return (long)((d.Month - 1) / 3 + 1);
                case "month": return (long)d.Month;
                case "dayofyear": return (long)d.DayOfYear;
                case "week": return (long)((d.DayOfYear - 1 + (int)new DateTime(d.Year, 1, 1).DayOfWeek) / 7 + 1);
                // Sunday is always 1. SQL Server numbers weekdays from the SET DATEFIRST setting,
                // so another setting shifts them.
                case "weekday": return (long)d.DayOfWeek + 1;
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                case "millisecond": return (long)d.Millisecond;
                default: return (long)d.Day;
            }
        }

        static object DateName(string u, DateTime? d)
        {
            if (d == null) return null;
            // Month and weekday names always come from the invariant culture, in English. SQL
            // Server gives them in the session language.
            if (u == "month") return d.Value.ToString("MMMM", Inv);
            if (u == "weekday") return d.Value.DayOfWeek.ToString();
            return Convert.ToString(DatePart(u, d), Inv);
        }

        // ---- dates as SQLite stores them: text 'yyyy-MM-dd HH:mm:ss.fff' ----
        public static string Canon(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv); }
        static readonly Regex CanonRx = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
        public static bool IsCanon(string s) { return s != null && s.Length == 23 && CanonRx.IsMatch(s); }

        static readonly Regex YmdRx = new Regex(@"^(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(?:[ T](\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
        static readonly Regex MdyRx = new Regex(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?: (\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:\.(\d{1,7}))?)?\s*([AaPp][Mm])?)?$");

        // A date written in another common form becomes the stored form (date only: 'yyyy-MM-dd'); other text stays.
        public static string NormDate(string s)
        {
            if (s == null || s.Length < 8 || s.Length > 30 || !char.IsDigit(s[0]) || IsCanon(s)) return s;
            var m = YmdRx.Match(s); int y = 1, mo = 2, d = 3;
            if (!m.Success) { m = MdyRx.Match(s); y = 3; mo = 1; d = 2; if (!m.Success) return s; }
            try
            {
                var dt = new DateTime(int.Parse(m.Groups[y].Value), int.Parse(m.Groups[mo].Value), int.Parse(m.Groups[d].Value));
                if (!m.Groups[4].Success) return dt.ToString("yyyy-MM-dd", Inv);
                int h = int.Parse(m.Groups[4].Value);
                var ampm = m.Groups[8].Value.ToUpperInvariant();
                if (ampm == "PM" && h < 12) h += 12; else if (ampm == "AM" && h == 12) h = 0;
                dt = dt.AddHours(h).AddMinutes(int.Parse(m.Groups[5].Value));
                if (m.Groups[6].Success) dt = dt.AddSeconds(int.Parse(m.Groups[6].Value));
                if (m.Groups[7].Success) dt = dt.AddTicks((long)(double.Parse("0." + m.Groups[7].Value, Inv) * TimeSpan.TicksPerSecond));
                return Canon(dt);
            }
            catch (ArgumentException) { return s; }
        }

        public static DateTime? Date(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return (DateTime)v;
            if (v is long || v is double || v is int) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv));
            var s = NormDate(Str(v).Trim()); DateTime d;
            if (DateTime.TryParseExact(s, new[] { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm" }, Inv, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d) || DateTime.TryParse(s, out d))
                return d;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        static readonly Dictionary<int, string> Styles = new Dictionary<int, string> {
            {1,"MM/dd/yy"},{101,"MM/dd/yyyy"},{2,"yy.MM.dd"},{102,"yyyy.MM.dd"},{3,"dd/MM/yy"},{103,"dd/MM/yyyy"},
            {4,"dd.MM.yy"},{104,"dd.MM.yyyy"},{5,"dd-MM-yy"},{105,"dd-MM-yyyy"},{8,"HH:mm:ss"},{24,"HH:mm:ss"},{108,"HH:mm:ss"},
            {10,"MM-dd-yy"},{110,"MM-dd-yyyy"},{11,"yy/MM/dd"},{111,"yyyy/MM/dd"},{12,"yyMMdd"},{112,"yyyyMMdd"},
            {20,"yyyy-MM-dd HH:mm:ss"},{120,"yyyy-MM-dd HH:mm:ss"},{21,"yyyy-MM-dd HH:mm:ss.fff"},{25,"yyyy-MM-dd HH:mm:ss.fff"},
            {121,"yyyy-MM-dd HH:mm:ss.fff"},{23,"yyyy-MM-dd"},{126,"yyyy-MM-ddTHH:mm:ss.fff"},{127,"yyyy-MM-ddTHH:mm:ss.fff"}};

        // CONVERT/CAST to the SQL Server types that have no SQLite cast.
        static object ConvertTo(string type, object v, int style, int len)
        {
            if (v == null) return null;
            switch (type)
            {
                case "datetime": return Canon(Date(v).Value);
                case "date": return Canon(Date(v).Value.Date);
                case "time": return Date(v).Value.ToString("HH:mm:ss.fffffff", Inv);
                case "bit":
                    var s0 = Str(v).Trim().ToLowerInvariant();
                    return s0 == "true" ? 1L : s0 == "false" ? 0L : Convert.ToDouble(s0, Inv) != 0 ? 1L : 0L;
            }
            var s = Str(v);
            if (IsCanon(s))
            {
                var d = Date(s).Value; string f;
                // A style missing from the table, such as 106, falls back to the default 'Mon dd
                // yyyy hh:miAM' layout. SQL Server formats those styles its own way.
                if (Styles.TryGetValue(style, out f)) s = d.ToString(f, Inv);
                else s = string.Format(Inv, "{0:MMM} {1,2} {0:yyyy} {2,2}:{0:mm}{0:tt}", d, d.Day, d.ToString("%h", Inv));
            }
            return len > 0 && s.Length > len ? s.Substring(0, len) : s;
        }

        // ---- values between SQLite and the wire ----
        public static object ToDb(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return Canon((DateTime)v);
            if (v is decimal || v is float) return Convert.ToDouble(v, Inv);
            if (v is byte || v is short || v is int) return Convert.ToInt64(v);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            if (v is TimeSpan) return ((TimeSpan)v).ToString("c", Inv);
            if (v is string) return NormDate((string)v);
            return v;
        }

        // A value as a variable of the declared SQL Server type holds it.
        public static object Coerce(string type, object v)
        {
            if (v == null || v is DBNull) return null;
            switch (Base(type))
            {
                // Convert.ToInt64 rounds a fractional double to the nearest integer, with halves
                // going to even, so 1.5 becomes 2. SQL Server truncates it to 1, and it rejects a
                // string such as '1.5' outright instead of parsing it.
                case "int": case "smallint": case "tinyint": case "bigint": return v is bool ? ((bool)v ? 1L : 0L) : Convert.ToInt64(v is string ? double.Parse((string)v, Inv) : v, Inv);
                case "bit": return v is string ? ((string)v).Trim() == "1" || ((string)v).Trim().ToLowerInvariant() == "true" : Convert.ToDouble(v, Inv) != 0;
                case "float": case "real": return Convert.ToDouble(v, Inv);
                case "decimal": case "numeric": case "money": case "smallmoney": return Convert.ToDecimal(v, Inv);
                case "datetime": case "smalldatetime": case "date": case "datetime2": return Date(v).Value;
                case "varbinary": case "binary": case "image": return v as byte[] ?? v;
                case "": return v;
                default: return Str(v);
            }
        }

        public static string Base(string type)
        {
            type = (type ?? "").Trim().ToLowerInvariant(); int p = type.IndexOf('(');
            return (p >= 0 ? type.Substring(0, p) : type).Trim();
        }

        // The kind of a result column: from its declared type when there is one, else from its values.
        public static Kind Infer(string decl, List<object> vals, out int scale)
        {
            scale = 0; Kind k; var b = Base(decl);
            switch (b)
            {
                case "int": case "integer": case "smallint": case "tinyint": k = Kind.Int; break;
                case "bigint": k = Kind.BigInt; break;
                case "bit": case "boolean": k = Kind.Bit; break;
                case "float": case "real": case "double": k = Kind.Float; break;
                case "datetime": case "smalldatetime": case "date": case "datetime2": k = Kind.DateTime; break;
                case "decimal": case "numeric": case "money": case "smallmoney":
                    k = Kind.Decimal; var m = Regex.Match(decl, @",\s*(\d+)"); scale = m.Success ? int.Parse(m.Groups[1].Value) : b.EndsWith("money") ? 4 : 0; break;
                case "image": case "varbinary": case "binary": case "blob": k = Kind.Bin; break;
                case "": k = ByValues(vals, ref scale); break;
                default: k = Kind.Text; break;
            }
            if (k == Kind.Int && vals.Any(v => v is long && ((long)v > int.MaxValue || (long)v < int.MinValue))) k = Kind.BigInt;
            try { foreach (var v in vals) To(k, v); }
            catch (Exception) { scale = 0; k = ByValues(vals, ref scale); }
            if (k == Kind.Text && vals.Any(v => v is string && ((string)v).Length > 4000)) k = Kind.TextMax;
            return k;
        }

        static Kind ByValues(List<object> vals, ref int scale)
        {
            var nn = vals.Where(v => v != null).ToList(); long l; double dd;
            if (nn.Count == 0) return Kind.Text;
            if (nn.All(v => v is long || v is int || v is short || v is byte || (v is string && long.TryParse((string)v, out l))) && nn.Any(v => !(v is string)))
                return nn.All(v => Convert.ToInt64(v, Inv) >= int.MinValue && Convert.ToInt64(v, Inv) <= int.MaxValue) ? Kind.Int : Kind.BigInt;
            if (nn.All(v => v is long || v is double || v is int)) return Kind.Float;
            if (nn.All(v => v is bool)) return Kind.Bit;
            if (nn.All(v => v is DateTime)) return Kind.DateTime;
            if (nn.All(v => v is decimal)) { scale = Math.Min(38, nn.Max(v => (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF)); return Kind.Decimal; }
            if (nn.All(v => v is byte[])) return Kind.Bin;
            if (nn.All(v => v is string && IsCanon((string)v))) return Kind.DateTime;
            return Kind.Text;
        }

        // v in the CLR type that Resp writes for kind k.
        public static object To(Kind k, object v)
        {
            if (v == null || v is DBNull) return null;
            switch (k)
            {
                case Kind.Int: return v is bool ? ((bool)v ? 1 : 0) : Convert.ToInt32(v, Inv);
                case Kind.BigInt: return v is bool ? ((bool)v ? 1L : 0L) : Convert.ToInt64(v, Inv);
                case Kind.Bit: return v is string ? (bool)Coerce("bit", v) : Convert.ToBoolean(v, Inv);
                case Kind.Float: return Convert.ToDouble(v, Inv);
                case Kind.Decimal: return v is string ? decimal.Parse((string)v, NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv);
                case Kind.DateTime: return v is DateTime ? v : Date(v).Value;
                case Kind.Guid: return v is Guid ? v : new Guid(Str(v));
                case Kind.Bin: return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Str(v));
                default: return v is bool ? ((bool)v ? "1" : "0") : Str(v);
            }
        }
    }
}
