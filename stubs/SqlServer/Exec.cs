// Stands in for Microsoft SQL Server: the T-SQL statements themselves (queries, DML through tables and views, DDL,
// variables, IF/WHILE, CREATE PROCEDURE kept as text and run with its parameters bound, BACKUP, transactions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    partial class Session
    {
        void RunText(string text, Frame f)
        {
            var old = src; src = text;
            foreach (var b in TSql.Batches(TSql.Lex(text)))
                foreach (var n in TSql.Parse(b)) { Exec(n, f); if (f.Returned) break; }
            src = old;
        }

        void Exec(Node n, Frame f)
        {
            if (f.Stop) return;
            switch (n.K)
            {
                case "block": foreach (var s in n.Body) { Exec(s, f); if (f.Stop) return; } break;
                case "IF": if (Truth(n.T, f)) Exec(n.A, f); else if (n.B != null) Exec(n.B, f); break;
                case "WHILE":
                    for (int i = 0; Truth(n.T, f); i++)
                    {
                        // The loop stops with error 50000 after about a million passes; SQL Server
                        // puts no limit on WHILE iterations.
                        if (i > 1000000) throw new SqlError(50000, "WHILE ran a million times.");
                        Exec(n.A, f); f.Cont = false;
                        if (f.Brk) { f.Brk = false; break; }
                        if (f.Returned) break;
                    }
                    break;
                default: Stmt(n.T, f); break;
            }
        }

        void Stmt(List<Tok> t, Frame f)
        {
            string u2 = t.Count > 1 ? t[1].U : "";
            switch (t[0].U)
            {
                case "SELECT": Select(t, f); break;
                case "INSERT": case "UPDATE": case "DELETE": case "WITH": case "MERGE": Dml(t, f); break;
                case "DECLARE": Declare(t, f); break;
                // Apart from NOCOUNT, SET options such as XACT_ABORT or ANSI_NULLS are accepted
                // and silently ignored here, while SQL Server applies them to the session.
                case "SET":
                    if (t.Count > 2 && t[1].K == T.Var) SetVar(t, f);
                    else if (u2 == "NOCOUNT") nocount = t.Count > 2 && t[2].Is("ON");
                    break;
                case "USE": Use(t[1].S, true); break;
                case "CREATE": case "ALTER": Create(t, f); break;
                case "DROP": Drop(t, f); break;
                case "EXEC": case "EXECUTE": ExecStmt(t, f); break;
                case "BACKUP": Backup(t, f); break;
                case "BEGIN": Begin(); break;
                case "COMMIT": Commit(); break;
                case "ROLLBACK": Rollback(); break;
                // SAVE TRANSACTION does nothing here, so there is no savepoint to roll back to,
                // unlike SQL Server.
                case "SAVE": break;
                case "RETURN":
                    f.Ret = t.Count > 1 ? Convert.ToInt32(Scalar(t.GetRange(1, t.Count - 1), f) ?? 0L) : 0; f.Returned = true; break;
                case "PRINT": r.Error(0, Funcs.Str(Scalar(t.GetRange(1, t.Count - 1), f)) ?? "", 0); break;
                case "RAISERROR": case "THROW":
                    var a = TSql.Split(t, t[0].Is("THROW") ? 1 : 2, t[0].Is("THROW") ? t.Count : TSql.Close(t, 1));
                    // Only the message and the severity are read, so RAISERROR's substitution
                    // arguments are never applied and placeholders such as %s or %d stay in the
                    // text, whereas SQL Server fills them in.
                    var msg = Funcs.Str(Scalar(a[t[0].Is("THROW") ? 1 : 0], f)) ?? "";
                    int sev = t[0].Is("THROW") ? 16 : Convert.ToInt32(Scalar(a[1], f));
                    if (sev <= 10) { r.Error(50000, msg, 0); break; }
                    // A severity above 16 is lowered to 16 here, while SQL Server raises RAISERROR
                    // at the severity given, up to 18, or higher WITH LOG.
                    throw new SqlError(t[0].Is("THROW") ? Convert.ToInt32(Scalar(a[0], f)) : 50000, msg, (byte)Math.Min(sev, 16));
                case "TRUNCATE":
                    var tt = new List<Tok>(t); TSql.Names(tt, NewCtx(f));
                    Run("DELETE FROM " + TSql.Text(tt.GetRange(2, tt.Count - 2)));
                    using (var c = conn.CreateCommand())
                    {
                        c.CommandText = "DELETE FROM sqlite_sequence WHERE name = @n"; c.Parameters.AddWithValue("@n", tt[2].S);
                        try { c.ExecuteNonQuery(); } catch (SqliteException) { }
                    }
                    break;
                case "BREAK": f.Brk = true; break;
                case "CONTINUE": f.Cont = true; break;
                default: throw new SqlError(102, "Incorrect syntax near '" + t[0].S + "'.", 15);
            }
        }

        void Select(List<Tok> t, Frame f)
        {
            int j = 1;
            if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
            if (j + 1 < t.Count && t[j].Is("TOP")) j += t[j + 1].IsOp("(") ? TSql.Close(t, j + 1) - j + 1 : 2;
            List<string> into = null;
            if (j + 1 < t.Count && t[j].K == T.Var && t[j + 1].IsOp("="))
            {
                int end = TSql.Find(t, j, "FROM", "WHERE", "GROUP", "ORDER", "UNION", "HAVING"); if (end < 0) end = t.Count;
                var items = TSql.Split(t, j, end); into = items.Select(it => it[0].S).ToList();
                var nt = t.GetRange(0, j);
                foreach (var it in items) { if (nt.Count > j) nt.Add(TSql.Op(",")); nt.AddRange(it.Skip(2)); }
                nt.AddRange(t.Skip(end)); t = nt;
            }
            else t = new List<Tok>(t);
            var c = NewCtx(f); TSql.Names(t, c);
            Query(Cmd(TSql.Rewrite(t, c), f, c), f, 0xC1, into);
        }

        void Dml(List<Tok> t, Frame f)
        {
            t = new List<Tok>(t); var c = NewCtx(f); TSql.Names(t, c);
            var u = t[0].U;
            if (u == "WITH") { int k = TSql.Find(t, 1, "SELECT", "INSERT", "UPDATE", "DELETE"); while (k > 0 && t[k - 1].IsOp("(")) k = TSql.Find(t, k + 1, "SELECT", "INSERT", "UPDATE", "DELETE"); u = k > 0 ? t[k].U : "SELECT"; }
            else if (u == "INSERT") FixInsert(t);
            else if (u == "DELETE") FixDelete(t);
            Query(Cmd(TSql.Rewrite(t, c), f, c), f, u == "INSERT" ? (ushort)0xC3 : u == "DELETE" ? (ushort)0xC4 : u == "UPDATE" ? (ushort)0xC5 : (ushort)0xC1);
        }

        void Declare(List<Tok> t, Frame f)
        {
            foreach (var d in TSql.Split(t, 1, t.Count))
            {
                if (d.Count < 2 || d[0].K != T.Var) throw new SqlError(102, "Incorrect syntax near 'DECLARE'.", 15);
                int eq = d.FindIndex(k => k.IsOp("="));
                var type = d.Skip(d[1].Is("AS") ? 2 : 1).Take((eq < 0 ? d.Count : eq) - (d[1].Is("AS") ? 2 : 1)).ToList();
                if (type.Count == 0 || type[0].Is("TABLE") || type[0].Is("CURSOR")) throw new SqlError(50000, "This server has no table or cursor variables.");
                var v = new Var { Type = TSql.Text(type) };
                f.Vars[d[0].S] = v;
                if (eq > 0) v.Val = Funcs.Coerce(v.Type, Scalar(d.Skip(eq + 1).ToList(), f));
            }
        }

        void SetVar(List<Tok> t, Frame f)
        {
            var e = t.Skip(3).ToList();
            if (t[2].S == "+=" || t[2].S == "-=") { e.Insert(0, TSql.Op("(")); e.Add(TSql.Op(")")); e.Insert(0, TSql.Op(t[2].S.Substring(0, 1))); e.Insert(0, t[1]); }
            else if (!t[2].IsOp("=")) throw new SqlError(102, "Incorrect syntax near '" + t[2].S + "'.", 15);
            Assign(f, t[1].S, Scalar(e, f));
        }

        // ---------------- DDL ----------------
        void Create(List<Tok> t, Frame f)
        {
            var orig = t; t = new List<Tok>(t); TSql.Names(t, NewCtx(f));
            bool alter = t[0].Is("ALTER"); int i = 1;
            if (t[1].Is("OR") && t[2].Is("ALTER")) { alter = true; i = 3; }
            switch (t[i].U)
            {
                case "DATABASE":
                    // ALTER DATABASE is accepted and does nothing here; SQL Server would apply its
                    // changes.
                    if (!alter) Server.CreateDb(t[i + 1].S);
                    break;
                case "PROC": case "PROCEDURE":
                    var def = src.Substring(orig[0].Pos, orig[orig.Count - 1].End - orig[0].Pos);
                    var name = ParseProc(def).Item1;
                    bool exists = Convert.ToInt64(Scalar(new List<Tok> { TSql.Raw("(select count(*) from __procs where name = " + Q(name) + ")") }, f)) > 0;
                    if (exists && !alter) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
                    if (!exists && t[0].Is("ALTER")) throw new SqlError(208, "Invalid object name '" + name + "'.");
                    using (var c = conn.CreateCommand())
                    {
                        c.CommandText = "INSERT OR REPLACE INTO __procs VALUES(@n, @d)";
                        c.Parameters.AddWithValue("@n", name); c.Parameters.AddWithValue("@d", def); c.ExecuteNonQuery();
                    }
                    break;
                case "VIEW":
                    if (alter) Run("DROP VIEW IF EXISTS " + TSql.Text(t.GetRange(i + 1, 1)));
                    int w = TSql.Find(t, i + 1, "WITH", "AS");
                    // WITH options written before AS, such as SCHEMABINDING, are removed and have
                    // no effect here, unlike SQL Server.
                    while (w > 0 && t[w].Is("WITH")) { t.RemoveRange(w, 2); while (t[w].IsOp(",")) t.RemoveRange(w, 2); w = TSql.Find(t, i + 1, "AS"); }
                    var head = new List<Tok> { TSql.W("CREATE"), TSql.W("VIEW") }; head.AddRange(t.GetRange(i + 1, w - i));
                    var c2 = NewCtx(f);
                    head.AddRange(TSql.Rewrite(t.GetRange(w + 1, t.Count - w - 1), c2));
                    NonQuery(head, f, c2);
                    break;
                case "TABLE":
                    if (!alter) { NonQuery(TSql.Expr(TSql.CreateTable(t), NewCtx(f)), f, NewCtx(f)); break; }
                    AlterTable(t, f);
                    break;
                case "UNIQUE": case "INDEX": case "CLUSTERED": case "NONCLUSTERED":
                    TSql.Storage(t); NonQuery(TSql.Expr(t, NewCtx(f)), f, NewCtx(f));
                    break;
                default: throw new SqlError(50000, "This server does not create " + t[i].S + " objects.");
            }
        }

        void AlterTable(List<Tok> t, Frame f)
        {
            // ALTER TABLE name ADD col type..., col type... | DROP COLUMN c | constraints (which SQLite keeps only in CREATE TABLE)
            if (t.Count > 4 && t[3].Is("ADD") && !t[4].Is("CONSTRAINT") && !t[4].Is("PRIMARY") && !t[4].Is("FOREIGN") && !t[4].Is("UNIQUE") && !t[4].Is("CHECK"))
            {
                TSql.Storage(t);
                foreach (var col in TSql.Split(t, 4, t.Count))
                {
                    var s = new List<Tok> { TSql.W("ALTER"), TSql.W("TABLE"), t[2], TSql.W("ADD"), TSql.W("COLUMN") };
                    s.AddRange(TSql.Column(col, false));
                    NonQuery(TSql.Expr(s, NewCtx(f)), f, NewCtx(f));
                }
            }
            else if (t.Count > 4 && t[3].Is("DROP") && t[4].Is("COLUMN")) NonQuery(t, f, NewCtx(f));
            else if (t.Any(k => k.Is("CONSTRAINT")) && !t.Any(k => k.Is("DEFAULT"))) { }
            else throw new SqlError(50000, "This server alters tables only by ADD column and DROP COLUMN; put defaults and constraints in CREATE TABLE.");
        }

        void Drop(List<Tok> t, Frame f)
        {
            t = new List<Tok>(t); TSql.Names(t, NewCtx(f));
            if (t[1].Is("PROC") || t[1].Is("PROCEDURE"))
            {
                bool ifExists = t[2].Is("IF");
                foreach (var n in TSql.Split(t, ifExists ? 4 : 2, t.Count))
                    using (var c = conn.CreateCommand())
                    {
                        c.CommandText = "DELETE FROM __procs WHERE name = @n"; c.Parameters.AddWithValue("@n", n[0].S);
                        if (c.ExecuteNonQuery() == 0 && !ifExists) throw new SqlError(3701, "Cannot drop the procedure '" + n[0].S + "', because it does not exist or you do not have permission.", 11);
                    }
                return;
            }
            if (t[1].Is("DATABASE")) throw new SqlError(50000, "This server does not drop databases.");
            if (t[1].Is("INDEX") && t.Count > 4 && t[3].IsOp(".")) t.RemoveRange(2, 2);
            NonQuery(TSql.Expr(t, NewCtx(f)), f, NewCtx(f));
        }

        static string Q(string s) { return "'" + s.Replace("'", "''") + "'"; }

        // ---------------- procedures ----------------
        // CREATE PROCEDURE name [(] @p type [= default] [OUTPUT], ... [)] [WITH ...] AS body
        Tuple<string, List<ProcParam>, List<Node>> ParseProc(string def)
        {
            var t = TSql.Lex(def);
            int i = t.FindIndex(k => k.Is("PROC") || k.Is("PROCEDURE")) + 1;
            if (t[i].S.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".")) i += 2;
            var name = t[i++].S; var ps = new List<ProcParam>();
            bool paren = t[i].IsOp("("); if (paren) i++;
            while (t[i].K == T.Var)
            {
                var p = new ProcParam { Name = t[i++].S }; if (t[i].Is("AS")) i++;
                int s = i++; if (t[i].IsOp("(")) i = TSql.Close(t, i) + 1;
                p.Type = TSql.Text(t.GetRange(s, i - s));
                if (t[i].IsOp("="))
                {
                    i++; p.HasDefault = true; bool neg = t[i].IsOp("-"); if (neg) i++;
                    p.Default = t[i].K == T.Num ? (object)double.Parse((neg ? "-" : "") + t[i].S, CultureInfo.InvariantCulture) : t[i].Is("NULL") ? null : t[i].S; i++;
                }
                while (t[i].Is("OUT") || t[i].Is("OUTPUT") || t[i].Is("READONLY")) { p.Out |= !t[i].Is("READONLY"); i++; }
                ps.Add(p);
                if (t[i].IsOp(",")) i++;
            }
            if (paren && t[i].IsOp(")")) i++;
            while (!t[i].Is("AS")) i++;
            return Tuple.Create(name, ps, TSql.Parse(t.GetRange(i + 1, t.Count - i - 1)));
        }

        // Runs a stored procedure; OUTPUT values go back into args.
        int Call(string name, List<Param> args)
        {
            string def;
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "SELECT def FROM __procs WHERE name = @n"; c.Parameters.AddWithValue("@n", name);
                def = c.ExecuteScalar() as string;
            }
            if (def == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var p = ParseProc(def); var pf = new Frame(); int pos = 0;
            // Arguments that match no parameter by name or by position are dropped here, while SQL
            // Server rejects a call with an unknown parameter name or too many arguments.
            foreach (var hp in p.Item2)
            {
                var a = args.FirstOrDefault(x => string.Equals(x.Name, hp.Name, StringComparison.OrdinalIgnoreCase))
                    ?? (pos < args.Count && string.IsNullOrEmpty(args[pos].Name) ? args[pos] : null);
                pos++;
                if (a == null && !hp.HasDefault) throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + hp.Name + "', which was not supplied.");
                pf.Vars[hp.Name] = new Var { Type = hp.Type, Val = Funcs.Coerce(hp.Type, a != null ? Norm(a.Value) : hp.Default) };
            }
            var old = src; bool nc = nocount; src = def;
            foreach (var n in p.Item3) { Exec(n, pf); if (pf.Returned) break; }
            src = old; nocount = nc;
            // The value is copied back even when the procedure did not declare that parameter
            // OUTPUT; SQL Server fails such a call.
            foreach (var a in args.Where(x => x.Out))
            {
                var hp = p.Item2.FirstOrDefault(x => string.Equals(x.Name, a.Name, StringComparison.OrdinalIgnoreCase));
                if (hp != null) a.Value = pf.Vars[hp.Name].Val;
            }
            return pf.Ret ?? 0;
        }

        // EXEC [@rc =] name [@p =] value [OUTPUT], ... | EXEC ('text')
        void ExecStmt(List<Tok> t, Frame f)
        {
            int i = 1; string rc = null;
            if (t[i].K == T.Var && t[i + 1].IsOp("=")) { rc = t[i].S; i += 2; }
            if (t[i].IsOp("(")) { RunText(Funcs.Str(Scalar(t.GetRange(i, t.Count - i), f)), new Frame()); return; }
            var nt = new List<Tok>(t); TSql.Names(nt, NewCtx(f)); t = nt;
            var name = ProcName(t[i].S); i++;
            var args = new List<Param>(); var outs = new Dictionary<Param, string>();
            if (i < t.Count)
                foreach (var a in TSql.Split(t, i, t.Count))
                {
                    var e = a; var p = new Param();
                    if (e.Count > 2 && e[0].K == T.Var && e[1].IsOp("=")) { p.Name = e[0].S; e = e.Skip(2).ToList(); }
                    if (e.Count > 1 && (e[e.Count - 1].Is("OUTPUT") || e[e.Count - 1].Is("OUT"))) { p.Out = true; e = e.Take(e.Count - 1).ToList(); if (e[0].K == T.Var) outs[p] = e[0].S; }
                    p.Value = e.Count == 1 && e[0].K == T.Var ? Value(e[0], f) : e.Count == 1 && e[0].K == T.Word && !e[0].Is("NULL") ? e[0].S : Scalar(e, f);
                    args.Add(p);
                }
            int ret;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var a in args.Take(2)) a.Name = "";
                ret = ExecuteSql(args);
            }
            else ret = Call(name, args);
            foreach (var o in outs) Assign(f, o.Value, o.Key.Value);
            if (rc != null) Assign(f, rc, (long)ret);
        }

        // ---------------- DML through views, IDENTITY tables ----------------
        class View { public string Name, First; public Dictionary<string, string[]> Cols = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase); }

        static readonly HashSet<string> NotAlias = new HashSet<string> { "ON", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "WHERE", "GROUP", "ORDER", "HAVING", "LIMIT", "UNION", "AS", "NATURAL" };

        // A view's columns as (base table, column), read from its SQLite definition.
        View ViewOf(string name)
        {
            string sql;
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "SELECT name, sql FROM sqlite_master WHERE type = 'view' AND name = @n COLLATE NOCASE"; c.Parameters.AddWithValue("@n", name);
                using (var rd = c.ExecuteReader()) { if (!rd.Read()) return null; name = rd.GetString(0); sql = rd.GetString(1); }
            }
            var t = TSql.Lex(sql); var v = new View { Name = name };
            int s = TSql.Find(t, 0, "SELECT"), from = TSql.Find(t, s + 1, "FROM");
            int end = TSql.Find(t, from + 1, "WHERE", "GROUP", "ORDER", "HAVING", "LIMIT", "UNION"); if (end < 0) end = t.Count;
            var tables = new List<string[]>(); int d = 0;
            for (int k = from; k < end - 1; k++)
            {
                if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
                if (d != 0 || !(t[k].Is("FROM") || t[k].Is("JOIN") || t[k].IsOp(",")) || !t[k + 1].IsName) continue;
                string tb = t[k + 1].S, al = tb;
                if (k + 3 < end && t[k + 2].Is("AS")) al = t[k + 3].S;
                else if (k + 2 < end && t[k + 2].IsName && !NotAlias.Contains(t[k + 2].U)) al = t[k + 2].S;
                tables.Add(new[] { al, tb });
            }
            if (tables.Count == 0) return v;
            v.First = tables[0][1];
            var cols = tables.ToDictionary(x => x[1], x => Columns(x[1]).Select(y => y[0]).ToList(), StringComparer.OrdinalIgnoreCase);
            Func<string, string> tableOf = q => tables.Where(x => x[0].Equals(q, StringComparison.OrdinalIgnoreCase)).Select(x => x[1]).FirstOrDefault();
            int first = s + 1; if (t[first].Is("DISTINCT")) first++;
            foreach (var it in TSql.Split(t, first, from))
            {
                var e = it; string alias = null;
                if (e.Count > 2 && e[e.Count - 2].Is("AS")) { alias = e[e.Count - 1].S; e = e.Take(e.Count - 2).ToList(); }
                else if (e.Count == 2 && e[1].IsName) { alias = e[1].S; e = e.Take(1).ToList(); }
                if (e.Count == 1 && e[0].IsOp("*")) { foreach (var x in tables) foreach (var cn in cols[x[1]]) if (!v.Cols.ContainsKey(cn)) v.Cols[cn] = new[] { x[1], cn }; continue; }
                if (e.Count == 3 && e[1].IsOp(".") && e[2].IsOp("*")) { var tb = tableOf(e[0].S); if (tb != null) foreach (var cn in cols[tb]) v.Cols[cn] = new[] { tb, cn }; continue; }
                string table = null, col = null;
                if (e.Count == 3 && e[1].IsOp(".") && e[2].IsName) { table = tableOf(e[0].S); col = e[2].S; }
                else if (e.Count == 1 && e[0].IsName) { col = e[0].S; table = tables.Select(x => x[1]).FirstOrDefault(x => cols[x].Contains(col, StringComparer.OrdinalIgnoreCase)); }
                if (table != null) v.Cols[alias ?? col] = new[] { table, col };
            }
            return v;
        }

        void FixInsert(List<Tok> t)
        {
            if (!t[1].Is("INTO")) t.Insert(1, TSql.W("INTO"));
            if (t.Count < 4 || !t[2].IsName) return;
            bool cols = t[3].IsOp("(") && !(t.Count > 4 && t[4].Is("SELECT"));
            var v = ViewOf(t[2].S);
            if (v != null)
            {
                if (!cols) throw new SqlError(4405, "View '" + v.Name + "' is not updatable this way: name the inserted columns.");
                int cl = TSql.Close(t, 3); string table = null; var mapped = new List<Tok>();
                foreach (var n in TSql.Split(t, 4, cl))
                {
                    string[] m;
                    if (n.Count != 1 || !v.Cols.TryGetValue(n[0].S, out m)) throw new SqlError(207, "Invalid column name '" + TSql.Text(n) + "'.");
                    if (table != null && !table.Equals(m[0], StringComparison.OrdinalIgnoreCase))
                        throw new SqlError(4405, "View or function '" + v.Name + "' is not updatable because the modification affects multiple base tables.");
                    table = m[0]; if (mapped.Count > 0) mapped.Add(TSql.Op(",")); mapped.Add(new Tok(T.Name, m[1]));
                }
                t.RemoveRange(4, cl - 4); t.InsertRange(4, mapped); t[2] = new Tok(T.Name, table);
            }
            else if (!cols && !(t.Count > 3 && t[3].Is("DEFAULT")))
            {
                var id = Identity(t[2].S);
                if (id == null) return;
                var list = new List<Tok> { TSql.Op("(") };
                foreach (var c in Columns(t[2].S).Where(c => c[0] != id)) { if (list.Count > 1) list.Add(TSql.Op(",")); list.Add(new Tok(T.Name, c[0])); }
                list.Add(TSql.Op(")")); t.InsertRange(3, list);
            }
        }

        /// <summary>
        /// A view that joins tables still takes a DELETE here as long as it shows the first table's
        /// key, and only rows of that first table are removed, whereas SQL Server refuses a DELETE
        /// through a view that references more than one base table.
        /// </summary>
        void FixDelete(List<Tok> t)
        {
            if (!t[1].Is("FROM")) t.Insert(1, TSql.W("FROM"));
            if (t.Count < 3 || !t[2].IsName) return;
            var v = ViewOf(t[2].S); if (v == null) return;
            var id = Identity(v.First) ?? Columns(v.First).Where(c => c[2] == "1").Select(c => c[0]).FirstOrDefault();
            var key = v.Cols.FirstOrDefault(x => x.Value[0].Equals(v.First, StringComparison.OrdinalIgnoreCase) && x.Value[1].Equals(id, StringComparison.OrdinalIgnoreCase)).Key;
            if (id == null || key == null) throw new SqlError(4405, "View or function '" + v.Name + "' is not updatable because the modification affects multiple base tables.");
            var rest = t.Skip(3).ToList();
            t.RemoveRange(2, t.Count - 2);
            t.AddRange(new[] { new Tok(T.Name, v.First), TSql.W("WHERE"), new Tok(T.Name, id), TSql.W("IN"), TSql.Op("("), TSql.W("SELECT"), new Tok(T.Name, key), TSql.W("FROM"), new Tok(T.Name, v.Name) });
            t.AddRange(rest); t.Add(TSql.Op(")"));
        }
    }
}
