// Stands in for Microsoft SQL Server: its T-SQL dialect, read into tokens and statements and rewritten for SQLite
// (bracketed names, TOP, GETDATE, DATEDIFF, ISNULL, CONVERT/CAST, FOR XML PATH, string +, IDENTITY DDL, sys views).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum T { Word, Name, Str, Num, Var, Op, Blob, Raw }

    class Tok
    {
        public T K; public string S; public int Pos, End; public bool Sp = true;
        public Tok(T k, string s) { K = k; S = s; }
        public string U { get { return K == T.Word ? S.ToUpperInvariant() : ""; } }
        public bool Is(string w) { return K == T.Word && string.Equals(S, w, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string o) { return K == T.Op && S == o; }
        public bool IsName { get { return K == T.Word || K == T.Name; } }
        public override string ToString() { return S; }
    }

    // A statement, or IF/WHILE/BEGIN...END around statements.
    class Node { public string K; public List<Tok> T; public Node A, B; public List<Node> Body; }

    // What a rewrite needs to know of the session.
    class Ctx { public string Db, User; public Func<string, bool> StrVar = v => false; public bool SysDbs; }

    static class TSql
    {
        // ---------------- lexer ----------------
        static bool WordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@'; }

        public static List<Tok> Lex(string q)
        {
            var l = new List<Tok>(); int i = 0, n = q.Length; bool sp = false;
            while (i < n)
            {
                char c = q[i]; int st = i; Tok t;
                if (char.IsWhiteSpace(c)) { i++; sp = true; continue; }
                if (c == '-' && i + 1 < n && q[i + 1] == '-') { while (i < n && q[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && q[i + 1] == '*')
                {
                    int d = 0;
                    do
                    {
                        if (i + 1 < n && q[i] == '/' && q[i + 1] == '*') { d++; i += 2; }
                        else if (i + 1 < n && q[i] == '*' && q[i + 1] == '/') { d--; i += 2; }
                        else i++;
                    } while (d > 0 && i < n);
                    sp = true; continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && q[i + 1] == '\''))
                    t = new Tok(T.Str, Quoted(q, ref i, c == '\'' ? i : i + 1, '\''));
                else if (c == '[') t = new Tok(T.Name, Quoted(q, ref i, i, ']'));
                else if (c == '"') t = new Tok(T.Name, Quoted(q, ref i, i, '"'));
                else if (c == '0' && i + 1 < n && (q[i + 1] == 'x' || q[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(q[i])) i++;
                    var h = q.Substring(st + 2, i - st - 2); t = new Tok(T.Blob, h.Length % 2 == 1 ? "0" + h : h);
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(q[i + 1])))
                {
                    while (i < n && (char.IsDigit(q[i]) || q[i] == '.')) i++;
                    if (i < n && (q[i] == 'e' || q[i] == 'E') && i + 1 < n && (char.IsDigit(q[i + 1]) || q[i + 1] == '-' || q[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(q[i])) i++; }
                    t = new Tok(T.Num, q.Substring(st, i - st));
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++; while (i < n && WordChar(q[i])) i++;
                    t = new Tok(c == '@' ? T.Var : T.Word, q.Substring(st, i - st));
                }
                else
                {
                    var two = i + 1 < n ? q.Substring(i, 2) : "";
                    if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "||" || two == "+=" || two == "-=") i += 2; else i++;
                    t = new Tok(T.Op, q.Substring(st, i - st));
                }
                t.Pos = st; t.End = i; t.Sp = sp; sp = false; l.Add(t);
            }
            return l;
        }

        static string Quoted(string q, ref int i, int open, char close)
        {
            var sb = new StringBuilder(); i = open + 1;
            while (true)
            {
                if (i >= q.Length) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.", 15);
                if (q[i] == close) { if (i + 1 < q.Length && q[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; return sb.ToString(); }
                sb.Append(q[i++]);
            }
        }

        // ---------------- statements ----------------
        static readonly HashSet<string> Starters = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "ELSE", "WHILE",
            "BEGIN", "END", "RETURN", "EXEC", "EXECUTE", "USE", "CREATE", "ALTER", "DROP", "BACKUP", "PRINT", "TRUNCATE", "COMMIT", "ROLLBACK",
            "BREAK", "CONTINUE", "RAISERROR", "THROW", "GO", "WITH", "MERGE", "SAVE" };

        // Batches separated by GO lines.
        public static List<List<Tok>> Batches(List<Tok> t)
        {
            // Any GO word starts a new batch, even in the middle of a line. SQL Server itself does
            // not know GO, which is a separator of client tools such as sqlcmd, and rejects it as
            // a syntax error.
            var r = new List<List<Tok>> { new List<Tok>() };
            foreach (var k in t) if (k.Is("GO")) r.Add(new List<Tok>()); else r[r.Count - 1].Add(k);
            return r;
        }

        public static List<Node> Parse(List<Tok> t)
        {
            var ps = new Parser { t = t }; var l = new List<Node>();
            while (ps.Skip()) l.Add(ps.Stmt());
            return l;
        }

        class Parser
        {
            public List<Tok> t; int p;
            public bool Skip() { while (p < t.Count && t[p].IsOp(";")) p++; return p < t.Count; }
            string Up(int i) { return i < t.Count ? t[i].U : ""; }

            public Node Stmt()
            {
                string u = Up(p), u2 = Up(p + 1);
                if (u == "BEGIN" && u2 != "TRAN" && u2 != "TRANSACTION" && u2 != "DISTRIBUTED")
                {
                    p++; var b = new Node { K = "block", Body = new List<Node>() };
                    while (Skip() && !t[p].Is("END")) b.Body.Add(Stmt());
                    if (p >= t.Count) throw new SqlError(102, "Incorrect syntax near 'BEGIN': END is missing.", 15);
                    p++; return b;
                }
                if (u == "IF" || u == "WHILE")
                {
                    int s = ++p; Collect("");
                    var n = new Node { K = u, T = t.GetRange(s, p - s) };
                    if (!Skip() || n.T.Count == 0) throw new SqlError(102, "Incorrect syntax near '" + u + "'.", 15);
                    n.A = Stmt();
                    int q = p; while (q < t.Count && t[q].IsOp(";")) q++;
                    if (u == "IF" && q < t.Count && t[q].Is("ELSE")) { p = q + 1; Skip(); n.B = Stmt(); }
                    return n;
                }
                if (u == "ELSE" || u == "END") throw new SqlError(156, "Incorrect syntax near the keyword '" + u + "'.", 15);
                int st = p;
                if ((u == "CREATE" || u == "ALTER") && new[] { "PROC", "PROCEDURE", "VIEW", "FUNCTION", "TRIGGER", "OR" }.Contains(u2)) p = t.Count;
                else { p++; Collect(u); }
                return new Node { K = "stmt", T = t.GetRange(st, p - st) };
            }

            // Moves p to the end of the statement that starts with keyword first ("" for an IF/WHILE condition).
            void Collect(string first)
            {
                int depth = 0, cse = 0; bool seenSet = false, seenBody = false;
                for (; p < t.Count; p++)
                {
                    var k = t[p];
                    if (k.IsOp("(")) { depth++; continue; }
                    if (k.IsOp(")")) { depth--; continue; }
                    if (depth > 0) continue;
                    if (k.IsOp(";")) return;
                    if (k.K != T.Word) continue;
                    var u = k.U;
                    if (u == "CASE") { cse++; continue; }
                    if (u == "END" && cse > 0) { cse--; continue; }
                    if (cse > 0) continue;
                    if (u == "VALUES") { seenBody = true; continue; }
                    if (!Starters.Contains(u)) continue;
                    string prev = p > 0 ? t[p - 1].U : "";
                    if (first == "") return;
                    if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT")) continue;
                    if ((first == "INSERT" && u == "SELECT" || first == "WITH" && (u == "SELECT" || u == "INSERT" || u == "UPDATE" || u == "DELETE")) && !seenBody) { seenBody = true; continue; }
                    if (u == "SET" && first == "UPDATE" && !seenSet) { seenSet = true; continue; }
                    if (prev == "ON" && (u == "DELETE" || u == "UPDATE") || u == "SET" && (prev == "DELETE" || prev == "UPDATE")) continue;
                    if (u == "WITH" && !(p + 2 < t.Count && t[p + 1].IsName && (t[p + 2].Is("AS") || t[p + 2].IsOp("(")))) continue;
                    return;
                }
            }
        }

        // ---------------- token helpers ----------------
        public static Tok Raw(string s) { return new Tok(T.Raw, s); }
        public static Tok W(string s) { return new Tok(T.Word, s); }
        public static Tok Op(string s) { return new Tok(T.Op, s); }
        public static Tok Str(string s) { return new Tok(T.Str, s); }

        public static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++;
                else if (t[i].IsOp(")") && --d == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax near '('.", 15);
        }

        // The comma-separated parts of t[from..to) at paren depth 0.
        public static List<List<Tok>> Split(List<Tok> t, int from, int to)
        {
            var r = new List<List<Tok>> { new List<Tok>() }; int d = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                if (d == 0 && t[i].IsOp(",")) r.Add(new List<Tok>()); else r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        public static int Find(List<Tok> t, int from, params string[] words)
        {
            int d = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) { if (--d < 0) return -1; }
                else if (d == 0 && t[i].K == T.Word && words.Contains(t[i].U)) return i;
            }
            return -1;
        }

        public static string Text(List<Tok> t, Func<string, string> var = null)
        {
            var sb = new StringBuilder(); Tok prev = null;
            foreach (var k in t)
            {
                if (prev != null && (k.Sp || WordLike(prev) && WordLike(k))) sb.Append(' ');
                sb.Append(k.K == T.Str ? "'" + k.S.Replace("'", "''") + "'" : k.K == T.Name ? "\"" + k.S.Replace("\"", "\"\"") + "\""
                    : k.K == T.Blob ? "X'" + k.S + "'" : k.K == T.Var && var != null ? var(k.S) : k.S);
                prev = k;
            }
            return sb.ToString();
        }
        static bool WordLike(Tok k) { return k.K != T.Op || k.S == "@"; }

        // ---------------- rewrites ----------------
        const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        const string UtcNow = "strftime('%Y-%m-%d %H:%M:%f','now')";
        const string UserObjects = " and name not like 'sqlite%' and name <> '__procs'";

        static readonly Dictionary<string, string> SysViews = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            { "sys.tables", "(select name collate nocase as name, rowid as object_id, 'U' as type, 'USER_TABLE' as type_desc, 1 as schema_id from sqlite_master where type='table'" + UserObjects + ")" },
            { "sys.views", "(select name collate nocase as name, rowid as object_id, 'V' as type, 'VIEW' as type_desc, 1 as schema_id from sqlite_master where type='view')" },
            { "sys.procedures", "(select name collate nocase as name, -rowid as object_id, 'P' as type, 'SQL_STORED_PROCEDURE' as type_desc, 1 as schema_id from __procs)" },
            { "sys.objects", "(select name collate nocase as name, rowid as object_id, case type when 'view' then 'V' else 'U' end as type, 1 as schema_id from sqlite_master where type in ('table','view')" + UserObjects + " union all select name, -rowid, 'P', 1 from __procs)" },
            { "sys.columns", "(select p.name collate nocase as name, m.rowid as object_id, p.cid + 1 as column_id from sqlite_master m, pragma_table_info(m.name) p where m.type in ('table','view'))" },
            { "information_schema.tables", "(select 'dbo' as TABLE_SCHEMA, name collate nocase as TABLE_NAME, case type when 'view' then 'VIEW' else 'BASE TABLE' end as TABLE_TYPE from sqlite_master where type in ('table','view')" + UserObjects + ")" },
            { "information_schema.columns", "(select 'dbo' as TABLE_SCHEMA, m.name collate nocase as TABLE_NAME, p.name collate nocase as COLUMN_NAME, p.type as DATA_TYPE, p.cid + 1 as ORDINAL_POSITION from sqlite_master m, pragma_table_info(m.name) p where m.type in ('table','view'))" },
            { "information_schema.routines", "(select 'dbo' as ROUTINE_SCHEMA, name collate nocase as ROUTINE_NAME, 'PROCEDURE' as ROUTINE_TYPE from __procs)" },
        };

        static readonly HashSet<string> Hints = new HashSet<string> { "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST",
            "TABLOCK", "TABLOCKX", "XLOCK", "PAGLOCK", "NOWAIT", "INDEX", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD" };

        // Schema and database prefixes, sys views, table hints.
        public static void Names(List<Tok> t, Ctx c)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.K == T.Word && k.S.StartsWith("#")) k.K = T.Name;
                Func<int, bool> dot = j => j < t.Count && t[j].IsOp("."), name = j => j < t.Count && t[j].IsName;
                bool dot1 = dot(i + 1), first = !(i > 0 && t[i - 1].IsOp("."));
                if (k.IsName && dot1 && first && k.S.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { t.RemoveRange(i, 2); i--; continue; }
                // A database prefix is dropped here, and for db..object just below, so
                // otherdb.dbo.t reads t in the current database. SQL Server reads t in the named
                // database.
                if (k.IsName && dot1 && first && name(i + 2) && dot(i + 3) && name(i + 4))
                {   // database.schema.object
                    t.RemoveRange(i, t[i + 2].S.Equals("sys", StringComparison.OrdinalIgnoreCase) ? 2 : 4); i--; continue;
                }
                if (k.IsName && dot1 && first && dot(i + 2) && name(i + 3)) { t.RemoveRange(i, 3); i--; continue; }
                if (k.IsName && dot1 && i + 2 < t.Count && t[i + 2].IsName)
                {
                    var full = k.S + "." + t[i + 2].S; string sub;
                    if (full.Equals("sys.databases", StringComparison.OrdinalIgnoreCase)) { c.SysDbs = true; sub = "temp.sysdbs"; }
                    else if (!SysViews.TryGetValue(full, out sub)) continue;
                    t.RemoveRange(i, 3); t.Insert(i, Raw(sub)); continue;
                }
                // Table hints are removed and have no effect, since SQLite locks whole files; SQL
                // Server's NOLOCK, UPDLOCK and similar hints change how rows are locked or read.
                if (k.Is("WITH") && i + 2 < t.Count && t[i + 1].IsOp("(") && Hints.Contains(t[i + 2].U)) { t.RemoveRange(i, Close(t, i + 1) - i + 1); i--; continue; }
                if (k.IsOp("(") && i + 2 < t.Count && t[i + 1].Is("NOLOCK") && t[i + 2].IsOp(")") && i > 0 && t[i - 1].IsName) { t.RemoveRange(i, 3); i--; }
            }
        }

        // A query or DML statement whose names are done: FOR XML, TOP, then the expressions.
        public static List<Tok> Rewrite(List<Tok> t, Ctx c)
        {
            t = new List<Tok>(t);
            ForXml(t);
            Top(t);
            return Expr(t, c);
        }

        // SELECT TOP n / TOP (expr) ... -> ... LIMIT n, at the end of that SELECT.
        static void Top(List<Tok> t)
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!t[i].Is("SELECT")) continue;
                int j = i + 1; if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                List<Tok> n; int after;
                if (t[j + 1].IsOp("(")) { int c = Close(t, j + 1); n = t.GetRange(j + 1, c - j); after = c + 1; }
                else { n = new List<Tok> { t[j + 1] }; after = j + 2; }
                bool percent = after < t.Count && t[after].Is("PERCENT"); if (percent) after++;
                if (after + 1 < t.Count && t[after].Is("WITH") && t[after + 1].Is("TIES")) after += 2;
                t.RemoveRange(j, after - j);
                int e = j, d = 0;
                for (; e < t.Count; e++)
                {
                    if (t[e].IsOp("(")) d++;
                    else if (t[e].IsOp(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && t[e].IsOp(";")) break;
                }
                // TOP n PERCENT loses its limit and returns every row. WITH TIES is dropped, so
                // rows tied with the n-th row are cut off, unlike SQL Server.
                if (!percent) { t.Insert(e, W("LIMIT")); t.InsertRange(e + 1, n); }
            }
        }

        // SELECT items FROM ... FOR XML PATH('row') -> one row of concatenated elements.
        static void ForXml(List<Tok> t)
        {
            for (int f = 0; f + 3 < t.Count; f++)
            {
                if (!(t[f].Is("FOR") && t[f + 1].Is("XML") && t[f + 2].Is("PATH") && t[f + 3].IsOp("("))) continue;
                int pc = Close(t, f + 3); string row = pc == f + 5 && t[f + 4].K == T.Str ? t[f + 4].S : pc == f + 4 ? "row" : "";
                int s = f, d = 0;
                for (; s >= 0; s--)
                {
                    if (t[s].IsOp(")")) d++; else if (t[s].IsOp("(")) d--;
                    if (d == 0 && t[s].Is("SELECT")) break;
                }
                int first = s + 1;
                if (t[first].Is("DISTINCT")) first++;
                if (t[first].Is("TOP")) first += t[first + 1].IsOp("(") ? Close(t, first + 1) - first + 1 : 2;
                int from = Find(t, first, "FROM"); if (from < 0 || from > f) from = f;
                var items = Split(t, first, from); var x = new List<Tok>();
                foreach (var it in items)
                {
                    string name = null; var e = it;
                    if (it.Count > 2 && it[it.Count - 2].Is("AS")) { name = it[it.Count - 1].S; e = it.GetRange(0, it.Count - 2); }
                    else if (it.Count == 1 && it[0].IsName) name = it[0].S;
                    else if (it.Count == 3 && it[1].IsOp(".") && it[2].IsName) name = it[2].S;
                    if (name == "text()" || name == "data()" || name == "*") name = null;
                    if (x.Count > 0) x.Add(Op("||"));
                    x.Add(W("ifnull")); x.Add(Op("("));
                    if (name != null) { x.Add(Str("<" + name + ">")); x.Add(Op("||")); }
                    x.Add(W("t_xml")); x.Add(Op("(")); x.AddRange(e); x.Add(Op(")"));
                    if (name != null) { x.Add(Op("||")); x.Add(Str("</" + name + ">")); }
                    x.Add(Op(",")); x.Add(Str("")); x.Add(Op(")"));
                }
                if (row != "") { x.Insert(0, Op("||")); x.Insert(0, Str("<" + row + ">")); x.Add(Op("||")); x.Add(Str("</" + row + ">")); }
                var rest = t.GetRange(from, f - from);
                var head = t.GetRange(s, first - s);
                var o = new List<Tok> { W("SELECT"), W("group_concat"), Op("("), W("__x"), Op(","), Str(""), Op(")"), W("AS"),
                    new Tok(T.Name, "XML_F52E2B61-18A1-11d1-B105-00805F49916B"), W("FROM"), Op("(") };
                o.AddRange(head); o.AddRange(x); o.Add(W("AS")); o.Add(W("__x")); o.AddRange(rest); o.Add(Op(")"));
                t.RemoveRange(s, pc - s + 1); t.InsertRange(s, o);
                f = s + o.Count - 1;
            }
        }

        // Function calls, literals and operators.
        public static List<Tok> Expr(List<Tok> t, Ctx c)
        {
            var o = new List<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.K == T.Word && i + 1 < t.Count && t[i + 1].IsOp("(") && !(i > 0 && t[i - 1].IsOp(".")))
                {
                    int cl = Close(t, i + 1);
                    var rep = Call(k.U, Split(t, i + 2, cl), c);
                    if (rep != null) { rep[0].Sp = k.Sp; o.AddRange(rep); i = cl; continue; }
                }
                if (k.Is("CURRENT_TIMESTAMP")) { o.Add(Raw(Now)); continue; }
                o.Add(k);
            }
            for (int i = 0; i < o.Count; i++)
            {
                var k = o[i];
                if (k.K == T.Str)
                {
                    var prev = i > 0 ? o[i - 1].S : "";
                    var low = k.S.ToLowerInvariant();
                    if ((prev == "=" || prev == "<>" || prev == "!=") && (low == "true" || low == "false")) o[i] = new Tok(T.Num, low == "true" ? "1" : "0") { Sp = k.Sp };
                    else k.S = Funcs.NormDate(k.S);
                }
                if (k.IsOp("+") && i > 0 && i + 1 < o.Count && (IsStr(o[i - 1], c) || IsStr(o[i + 1], c) || i + 3 < o.Count && o[i + 1].S == "t_convert" && o[i + 3].S == "varchar"))
                    o[i] = Op("||");
            }
            return o;
        }
        static bool IsStr(Tok k, Ctx c) { return k.K == T.Str || k.K == T.Var && c.StrVar(k.S); }

        static List<Tok> Fn(string name, Ctx c, params List<Tok>[] args)
        {
            var o = new List<Tok> { W(name), Op("(") };
            for (int i = 0; i < args.Length; i++) { if (i > 0) o.Add(Op(",")); o.AddRange(Expr(args[i], c)); }
            o.Add(Op(")"));
            return o;
        }

        static string Lit(List<Tok> a)
        {
            if (a.Count != 1 || a[0].K != T.Str) throw new SqlError(102, "This server takes only a literal name here.", 15);
            var s = a[0].S.Replace("[", "").Replace("]", ""); int p = s.LastIndexOf('.');
            return "'" + (p >= 0 ? s.Substring(p + 1) : s).Replace("'", "''") + "'";
        }

        static List<Tok> Call(string u, List<List<Tok>> a, Ctx c)
        {
            switch (u)
            {
                case "GETDATE": case "SYSDATETIME": return new List<Tok> { Raw(Now) };
                case "GETUTCDATE": case "SYSUTCDATETIME": return new List<Tok> { Raw(UtcNow) };
                case "ISNULL": return Fn("ifnull", c, a.ToArray());
                case "SUBSTRING": return Fn("substr", c, a.ToArray());
                case "LEFT": return Fn("t_left", c, a.ToArray());
                case "RIGHT": return Fn("t_right", c, a.ToArray());
                case "SCOPE_IDENTITY": return new List<Tok> { Raw("last_insert_rowid()") };
                case "IDENT_CURRENT": return new List<Tok> { Raw("(select seq from sqlite_sequence where name = " + Lit(a[0]) + " collate nocase)") };
                case "DB_NAME": return new List<Tok> { Str(c.Db) };
                // All four give the login name. In SQL Server, USER_NAME gives the database user
                // instead, for example dbo for the database owner.
                case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": return new List<Tok> { Str(c.User) };
                case "OBJECT_ID":
                    var n = Lit(a[0]);
                    // A second argument, the object type, is ignored, and Lit strips any schema or
                    // database part of the name. SQL Server's OBJECT_ID filters by that type and
                    // resolves the full name.
                    return new List<Tok> { Raw("(select rowid from sqlite_master where name = " + n + " collate nocase and type in ('table','view') union all select -rowid from __procs where name = " + n + " limit 1)") };
                case "COL_LENGTH":
                    // Gives 1 for an existing column and null otherwise, instead of the column's
                    // defined length in bytes as in SQL Server, so only the null test is faithful.
                    return new List<Tok> { Raw("(select 1 from pragma_table_info(" + Lit(a[0]) + ") where name = " + Lit(a[1]) + " collate nocase)") };
                case "DATEDIFF": case "DATEADD": case "DATENAME": case "DATEPART":
                    if (a[0].Count == 1 && a[0][0].IsName) a[0] = new List<Tok> { Str(a[0][0].S) };
                    return Fn(u.ToLowerInvariant(), c, a.ToArray());
                case "CONVERT": return Conv(a[0], a[1], a.Count > 2 ? a[2] : null, c);
                case "CAST":
                    int i = a.Count == 1 ? Find(a[0], 0, "AS") : -1;
                    if (i < 0) throw new SqlError(102, "Incorrect syntax near 'CAST'.", 15);
                    return Conv(a[0].GetRange(i + 1, a[0].Count - i - 1), a[0].GetRange(0, i), null, c);
            }
            return null;
        }

        static List<Tok> Conv(List<Tok> type, List<Tok> e, List<Tok> style, Ctx c)
        {
            var name = type[0].S.ToLowerInvariant();
            var nums = type.Where(k => k.K == T.Num).Select(k => int.Parse(k.S)).ToList();
            switch (name)
            {
                case "int": case "bigint": case "smallint": case "tinyint":
                    return Cast(e, "integer", c);
                case "float": case "real":
                    return Cast(e, "real", c);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    // Decimal and money values are computed as floating point and rounded to the
                    // scale. For example, CAST(x AS decimal(10,2)) becomes round(cast(x as real),
                    // 2), a double, not SQL Server's exact decimal.
                    var r = Cast(e, "real", c); r.Insert(0, W("round")); r.Insert(1, Op("("));
                    r.Add(Op(",")); r.Add(new Tok(T.Num, (nums.Count > 1 ? nums[1] : name.EndsWith("money") ? 4 : 0).ToString())); r.Add(Op(")"));
                    return r;
            }
            string kind;
            if (name == "bit" || name == "time" || name == "date") kind = name;
            else if (name.Contains("date")) kind = "datetime";
            else if (name.Contains("char") || name.Contains("text") || name == "sysname" || name == "uniqueidentifier" || name == "xml") kind = "varchar";
            else throw new SqlError(243, "Type " + name + " is not a defined system type.");
            int len = kind == "varchar" ? (nums.Count > 0 ? nums[0] : type.Any(k => k.Is("MAX")) ? 0 : 30) : 0;
            return Fn("t_convert", c, new List<Tok> { Str(kind) }, e, style ?? new List<Tok> { new Tok(T.Num, "0") }, new List<Tok> { new Tok(T.Num, len.ToString()) });
        }

        static List<Tok> Cast(List<Tok> e, string type, Ctx c)
        {
            var o = new List<Tok> { W("cast"), Op("(") }; o.AddRange(Expr(e, c)); o.Add(W("as")); o.Add(W(type)); o.Add(Op(")"));
            return o;
        }

        // ---------------- DDL ----------------
        static bool IsTextType(string b) { return b.Contains("char") || b.Contains("text") || b == "sysname" || b == "xml" || b == "uniqueidentifier"; }

        // Drops what SQLite has no use for: CLUSTERED, storage clauses, index options.
        public static void Storage(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED") || k.Is("ROWGUIDCOL") || k.Is("SPARSE")) { t.RemoveAt(i--); continue; }
                if ((k.Is("ON") || k.Is("TEXTIMAGE_ON") || k.Is("FILESTREAM_ON")) && i + 1 < t.Count && (t[i + 1].Is("PRIMARY") && !(i + 2 < t.Count && t[i + 2].Is("KEY")) || t[i + 1].K == T.Name && t[i + 1].S.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))
                { t.RemoveRange(i, 2); i--; continue; }
                if ((k.Is("WITH") || k.Is("INCLUDE")) && i + 1 < t.Count && t[i + 1].IsOp("(")) { t.RemoveRange(i, Close(t, i + 1) - i + 1); i--; continue; }
                if (k.Is("NOT") && i + 2 < t.Count && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION")) { t.RemoveRange(i, 3); i--; }
            }
        }

        // One column definition: IDENTITY -> INTEGER PRIMARY KEY AUTOINCREMENT, text types compare without case.
        public static List<Tok> Column(List<Tok> it, bool dropPk)
        {
            var o = new List<Tok> { it[0] };
            int j = 1; var type = new StringBuilder(it[1].S.ToLowerInvariant()); j = 2;
            if (j < it.Count && it[j].IsOp("("))
            {
                int c = Close(it, j);
                if (!it[j + 1].Is("MAX")) type.Append("(" + string.Join(",", it.GetRange(j + 1, c - j - 1).Where(k => k.K == T.Num).Select(k => k.S)) + ")");
                j = c + 1;
            }
            var rest = it.GetRange(j, it.Count - j);
            int df = rest.FindIndex(k => k.Is("DEFAULT"));   // DEFAULT getdate() -> DEFAULT (getdate())
            if (df >= 0 && df + 2 < rest.Count && rest[df + 1].K == T.Word && rest[df + 2].IsOp("("))
            { rest.Insert(Close(rest, df + 2) + 1, Op(")")); rest.Insert(df + 1, Op("(")); }
            int id = rest.FindIndex(k => k.Is("IDENTITY"));
            if (id >= 0)
            {
                // The seed and increment of IDENTITY(seed, increment) are dropped, so
                // AUTOINCREMENT numbers from 1 in steps of 1, unlike SQL Server, which honours
                // both values.
                rest.RemoveRange(id, id + 1 < rest.Count && rest[id + 1].IsOp("(") ? Close(rest, id + 1) - id + 1 : 1);
                o.Add(Raw("INTEGER PRIMARY KEY AUTOINCREMENT")); dropPk = true;
            }
            else o.Add(Raw(type.ToString()));
            if (dropPk) for (int i = 0; i + 1 < rest.Count; i++) if (rest[i].Is("PRIMARY") && rest[i + 1].Is("KEY")) rest.RemoveRange(i, 2);
            int col = rest.FindIndex(k => k.Is("COLLATE"));
            if (col >= 0) { bool cs = rest[col + 1].S.ToUpperInvariant().Contains("_CS"); rest.RemoveRange(col, 2); if (cs) { o.Add(W("COLLATE")); o.Add(W("BINARY")); } }
            // NOCASE folds only ASCII letters, so 'é' and 'É' still differ. SQL Server's
            // case-insensitive collations fold those as well.
            if (id < 0 && IsTextType(Funcs.Base(type.ToString())) && !(col >= 0 && o.Count > 2)) { o.Add(W("COLLATE")); o.Add(W("NOCASE")); }
            o.AddRange(rest);
            return o;
        }

        // CREATE TABLE name ( columns and constraints ) [storage] in SQLite's form.
        public static List<Tok> CreateTable(List<Tok> t)
        {
            Storage(t);
            int open = t.FindIndex(k => k.IsOp("(")); int close = Close(t, open);
            var items = Split(t, open + 1, close);
            var ident = items.FirstOrDefault(it => it.Any(k => k.Is("IDENTITY")));
            var o = t.GetRange(0, open + 1);
            if (o[2].K == T.Name && o[2].S.StartsWith("#")) o.Insert(1, W("TEMP"));
            foreach (var it in items)
            {
                if (it.Count == 0) continue;
                var u = it[0].U;
                if (u == "CONSTRAINT" || u == "PRIMARY" || u == "UNIQUE" || u == "FOREIGN" || u == "CHECK" || u == "INDEX")
                {
                    // Inline INDEX definitions are dropped and no index is created, unlike SQL
                    // Server.
                    if (u == "INDEX") continue;
                    int pk = it.FindIndex(k => k.Is("PRIMARY"));
                    if (pk >= 0 && ident != null)
                    {
                        var cols = it.Where(k => k.IsName && !k.Is("PRIMARY") && !k.Is("KEY") && !k.Is("ASC") && !k.Is("DESC") && !k.Is("CONSTRAINT")).ToList();
                        if (it[0].Is("CONSTRAINT")) cols.RemoveAt(0);
                        if (cols.Count == 1 && cols[0].S.Equals(ident[0].S, StringComparison.OrdinalIgnoreCase)) continue;
                        // A table-level PRIMARY KEY on any columns other than the identity column
                        // alone becomes UNIQUE, since the identity column already holds SQLite's
                        // primary key. In SQL Server it would stay the primary key.
                        it[pk] = W("UNIQUE"); it.RemoveAt(pk + 1);
                    }
                    if (o.Count > open + 1) o.Add(Op(","));
                    o.AddRange(it);
                    continue;
                }
                if (o.Count > open + 1) o.Add(Op(","));
                o.AddRange(Column(it, false));
            }
            o.Add(Op(")"));
            return o;
        }
    }
}
