// Stands in for Microsoft SQL Server: one client connection (login, databases, transactions) and the execution of
// T-SQL batches, sp_executesql calls and stored procedures on the SQLite file of the current database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    class Var { public string Type; public object Val; }

    class Frame
    {
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public long RowCount; public int? Ret; public bool Returned, Brk, Cont;
        public bool Stop { get { return Returned || Brk || Cont; } }
    }

    class ProcParam { public string Name, Type; public bool Out, HasDefault; public object Default; }

    partial class Session
    {
        static int spids = 50;
        static long tranSeq;
        readonly TcpClient client; readonly int spid = System.Threading.Interlocked.Increment(ref spids);
        Tds tds; Resp r; byte doneTok = 0xFD; string src = "";
        string user, loginDb, db; SqliteConnection conn;
        bool nocount; int tranCount; long tranId;

        public Session(TcpClient c) { client = c; }

        public void Run()
        {
            try
            {
                tds = new Tds(client.GetStream()); byte type, status;
                var m = tds.Read(out type, out status);
                if (m != null && type == 0x12) { tds.Send(4, Tds.PreloginAnswer()); m = tds.Read(out type, out status); }
                if (m == null || type != 0x10 || !Login(m)) return;
                while ((m = tds.Read(out type, out status)) != null)
                {
                    r = new Resp();
                    if ((status & 0x08) != 0) Reset();
                    switch (type)
                    {
                        case 1: Batch(m); break;
                        case 3: Rpc(m); break;
                        case 14: TransMgr(m); break;
                        case 6: r.Done(0xFD, 0x20, 0, 0); break;
                        default: r.Error(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.", 16); r.Done(0xFD, 2, 0, 0); break;
                    }
                    if (r.Empty) r.Done(0xFD, 0, 0, 0);
                    tds.Send(4, r.Finish());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Console.Error.WriteLine("session " + spid + ": " + e); }
            finally
            {
                try { if (tranCount > 0) Run("ROLLBACK"); } catch (Exception) { }
                if (conn != null) conn.Dispose();
                client.Close();
            }
        }

        bool Login(byte[] m)
        {
            int packet; Tds.ParseLogin(m, out user, out loginDb, out packet);
            r = new Resp();
            if (loginDb == "") loginDb = "master";
            var path = Server.DbFile(loginDb);
            if (user == "" || path == null)
            {
                if (path == null) r.Error(4060, "Cannot open database \"" + loginDb + "\" requested by the login. The login failed.", 11);
                r.Error(18456, "Login failed for user '" + user + "'.", 14);
                r.Done(0xFD, 2, 0, 0); tds.Send(4, r.Finish());
                return false;
            }
            loginDb = Server.DbName(loginDb);
            Use(loginDb, false);
            r.EnvChange(1, db, "master");
            r.EnvBytes(7, Tds.Collation, new byte[0]);
            r.EnvChange(2, "us_english", "");
            r.LoginAck();
            if (packet >= 512 && packet <= 32767) r.EnvChange(4, packet.ToString(), tds.PacketSize.ToString());
            r.Done(0xFD, 0, 0, 0);
            tds.Send(4, r.Finish());
            if (packet >= 512 && packet <= 32767) tds.PacketSize = packet;
            return true;
        }

        // A pooled connection taken again: the client's reset flag.
        void Reset()
        {
            if (tranCount > 0) { tranCount = 0; try { Run("ROLLBACK"); } catch (Exception) { } }
            nocount = false;
            if (!string.Equals(db, loginDb, StringComparison.OrdinalIgnoreCase)) Use(loginDb, false);
        }

        // ---------------- requests ----------------
        void Batch(byte[] m)
        {
            int off = BitConverter.ToInt32(m, 0);
            doneTok = 0xFD;
            try { RunText(Encoding.Unicode.GetString(m, off, m.Length - off), new Frame()); }
            catch (Exception e) { var se = Fail(e); r.Error(se.Number, se.Message, se.Class); r.Done(0xFD, 2, 0, 0); }
        }

        // Errors go to the client and, with the statement that raised them, to standard error.
        SqlError Fail(Exception e)
        {
            var se = Map(e);
            Console.Error.WriteLine("spid " + spid + ": error " + se.Number + ": " + se.Message + (se == e ? "" : " [" + e.GetType().Name + "]") + "\n  in: " + (src.Length > 300 ? src.Substring(0, 300) + "..." : src));
            return se;
        }

        void Rpc(byte[] m)
        {
            var rd = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            rd.BaseStream.Position = BitConverter.ToInt32(m, 0);
            while (rd.BaseStream.Position < m.Length)
            {
                doneTok = 0xFF;
                try
                {
                    int n = rd.ReadUInt16(), id = 0; string name = null;
                    if (n == 0xFFFF) id = rd.ReadUInt16(); else name = Encoding.Unicode.GetString(rd.ReadBytes(2 * n));
                    rd.ReadUInt16(); src = "RPC " + (name ?? "#" + id);
                    var ps = new List<Param>();
                    while (rd.BaseStream.Position < m.Length)
                    {
                        if (m[rd.BaseStream.Position] == 0xFF) { rd.ReadByte(); break; }
                        // SQL Server compares names without trailing spaces: "@x " names @x.
                        var p = new Param { Name = Encoding.Unicode.GetString(rd.ReadBytes(2 * rd.ReadByte())).TrimEnd() };
                        int status = rd.ReadByte(); p.Out = (status & 1) != 0; p.Default = (status & 2) != 0; p.Type = Tds.ReadType(rd); p.Value = Tds.ReadValue(rd, p.Type);
                        ps.Add(p);
                    }
                    int ret;
                    // Only sp_executesql is recognised by procedure id. SQL Server also takes
                    // other system procedures by id, such as sp_prepare and sp_execute, which fail
                    // here with 2812.
                    if (id == 10 || name != null && ProcName(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ret = ExecuteSql(ps);
                    else if (name == null) throw new SqlError(2812, "Could not find stored procedure with id " + id + ".");
                    else ret = Call(ProcName(name), ps);
                    r.ReturnStatus(ret);
                    for (int i = 0; i < ps.Count; i++) if (ps[i].Out) r.ReturnValue(i, ps[i]);
                    r.Done(0xFE, 0, 0, 0);
                }
                catch (Exception e)
                {
                    var se = Fail(e); r.Error(se.Number, se.Message, se.Class); r.Done(0xFE, 2, 0, 0);
                    if (e is EndOfStreamException || se.Number == 8009) return;
                }
            }
        }

        static string ProcName(string n) { n = n.Replace("[", "").Replace("]", ""); return n.Substring(n.LastIndexOf('.') + 1); }

        // sp_executesql: @stmt, @params, then the values of the declared parameters.
        int ExecuteSql(List<Param> ps)
        {
            var f = new Frame();
            var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (ps.Count > 1 && ps[1].Value is string)
                foreach (var d in TSql.Split(TSql.Lex((string)ps[1].Value), 0, TSql.Lex((string)ps[1].Value).Count))
                    if (d.Count > 1 && d[0].K == T.Var) types[d[0].S] = string.Join(" ", d.Skip(1).Where(k => !k.Is("OUTPUT") && !k.Is("OUT")).Select(k => k.S));
            for (int i = 2; i < ps.Count; i++)
            {
                // A parameter sent as its default (a null Value in SqlClient) is not supplied: sp_executesql's params have none.
                if (ps[i].Default) throw new SqlError(8178, "The parameterized query '(" + ps[1].Value + ")' expects the parameter '" + ps[i].Name + "', which was not supplied.");
                string ty; types.TryGetValue(ps[i].Name, out ty);
                f.Vars[ps[i].Name] = new Var { Type = ty ?? "", Val = Norm(ps[i].Value) };
            }
            RunText(ps.Count > 0 ? Funcs.Str(ps[0].Value) ?? "" : "", f);
            for (int i = 2; i < ps.Count; i++) if (ps[i].Out) ps[i].Value = f.Vars[ps[i].Name].Val;
            return 0;
        }

        static object Norm(object v)
        {
            if (v is byte || v is short || v is int) return Convert.ToInt64(v);
            if (v is float) return Convert.ToDouble(v);
            return v;
        }

        void TransMgr(byte[] m)
        {
            int off = BitConverter.ToInt32(m, 0);
            try
            {
                switch (BitConverter.ToUInt16(m, off))
                {
                    case 5: Begin(); break;
                    case 7: Commit(); break;
                    case 8: Rollback(); break;
                    default: throw new SqlError(628, "This transaction request is not supported by this server.");
                }
                r.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e) { var se = Fail(e); r.Error(se.Number, se.Message, se.Class); r.Done(0xFD, 2, 0, 0); }
        }

        void Begin()
        {
            if (tranCount++ > 0) return;
            // BEGIN IMMEDIATE takes SQLite's write lock on the whole file at once, so another
            // session's transaction waits, up to the busy timeout, even when it works on other
            // tables; SQL Server instead locks rows and pages as they are touched.
            Run("BEGIN IMMEDIATE"); tranId = System.Threading.Interlocked.Increment(ref tranSeq);
            r.EnvBytes(8, BitConverter.GetBytes(tranId), new byte[0]);
        }

        void Commit()
        {
            if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount > 0) return;
            Run("COMMIT"); r.EnvBytes(9, new byte[0], BitConverter.GetBytes(tranId));
        }

        void Rollback()
        {
            if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0; Run("ROLLBACK"); r.EnvBytes(10, new byte[0], BitConverter.GetBytes(tranId));
        }

        // ---------------- databases ----------------
        void Use(string name, bool tell)
        {
            var path = Server.DbFile(name);
            if (path == null) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            name = Server.DbName(name);
            var old = db;
            if (conn != null) conn.Dispose();
            conn = Server.Open(path); db = name;
            if (tell) { r.EnvChange(1, name, old); r.Error(5701, "Changed database context to '" + name + "'.", 0); }
        }

        void RefreshDbs()
        {
            Run("CREATE TEMP TABLE IF NOT EXISTS sysdbs(name TEXT COLLATE NOCASE, database_id int, create_date datetime, state int, state_desc TEXT, compatibility_level int); DELETE FROM temp.sysdbs");
            int id = 4;
            foreach (var n in Server.AllDbs())
                using (var c = conn.CreateCommand())
                {
                    c.CommandText = "INSERT INTO temp.sysdbs VALUES(@n, @i, @d, 0, 'ONLINE', 150)";
                    // Database ids count up from 5 in name order, with master as 1, and no tempdb,
                    // model or msdb rows are listed; SQL Server always has those system databases
                    // at ids 2 to 4.
                    c.Parameters.AddWithValue("@n", n); c.Parameters.AddWithValue("@i", (long)(n.Equals("master", StringComparison.OrdinalIgnoreCase) ? 1 : ++id));
                    c.Parameters.AddWithValue("@d", Funcs.Canon(File.GetCreationTime(Server.DbFile(n))));
                    c.ExecuteNonQuery();
                }
        }

        void Backup(List<Tok> t, Frame f)
        {
            int to = TSql.Find(t, 0, "TO");
            if (!t[1].Is("DATABASE") || to < 0 || to + 3 >= t.Count || !t[to + 1].Is("DISK"))
                throw new SqlError(3201, "This server backs up only: BACKUP DATABASE name TO DISK = 'path'.");
            string name = t[2].K == T.Var ? Funcs.Str(Value(t[2], f)) : t[2].S;
            var path = (t[to + 3].K == T.Var ? Funcs.Str(Value(t[to + 3], f)) : t[to + 3].S).Replace('\\', '/');
            var file = Server.DbFile(name);
            if (file == null) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            try
            {
                if (File.Exists(path)) File.Delete(path);
                using (var c = Server.Open(file))
                using (var cmd = c.CreateCommand())
                {
                    // The backup is a SQLite copy of the file made with VACUUM INTO, not a SQL
                    // Server backup set, so SQL Server's RESTORE cannot read it. The page count
                    // reported below comes from the file size, e.g. 40960 bytes gives 40960 / 8192
                    // + 1 = 6.
                    cmd.CommandText = "VACUUM INTO @p"; cmd.Parameters.AddWithValue("@p", path); cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e) when (e is SqliteException || e is IOException || e is UnauthorizedAccessException)
            {
                throw new SqlError(3201, "Cannot open backup device '" + path + "'. Operating system error: " + e.Message.Replace("\r\n", " ").Replace('\n', ' '));
            }
            r.Error(3014, "BACKUP DATABASE successfully processed " + (new FileInfo(path).Length / 8192 + 1) + " pages.", 0);
        }

        // ---------------- errors ----------------
        static SqlError Map(Exception e)
        {
            if (e is SqlError) return (SqlError)e;
            if (!(e is SqliteException)) return new SqlError(50000, e.Message);
            var m = e.Message; int nl = m.LastIndexOf('\n'); if (nl >= 0) m = m.Substring(nl + 1).Trim();
            Func<string, string> after = p => m.Substring(m.IndexOf(p) + p.Length).Trim();
            if (m.Contains("no such table:")) return new SqlError(208, "Invalid object name '" + after("no such table:") + "'.");
            if (m.Contains("no such column:")) return new SqlError(207, "Invalid column name '" + after("no such column:") + "'.");
            if (m.Contains("no such function:")) return new SqlError(195, "'" + after("no such function:") + "' is not a recognized built-in function name.", 15);
            // Every uniqueness failure becomes error 2627 and names the columns. SQL Server gives
            // 2627 with the constraint name for a key constraint, and 2601 for a unique index.
            if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key (" + after("failed:") + ").", 14);
            if (m.Contains("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column '" + after("failed:") + "'; column does not allow nulls.");
            if (m.Contains("already exists")) return new SqlError(2714, "There is already an object named " + m.Replace("already exists", "").Trim() + " in the database.");
            if (m.Contains("syntax error") || m.Contains("incomplete input")) return new SqlError(102, "Incorrect syntax: " + m, 15);
            if (m.Contains("locked") || m.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded (" + m + ").");
            return new SqlError(50000, m);
        }

        // ---------------- SQLite ----------------
        void Run(string sql) { using (var c = conn.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); } }

        Ctx NewCtx(Frame f)
        {
            return new Ctx { Db = db, User = user, StrVar = n => { Var v; return f.Vars.TryGetValue(n, out v) && v.Val is string; } };
        }

        object Value(Tok k, Frame f)
        {
            switch (k.S.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return f.RowCount;
                // @@ERROR is always 0 in this stub, unlike SQL Server, where it holds the error
                // number of the last statement.
                case "@@ERROR": return 0L;
                case "@@TRANCOUNT": return (long)tranCount;
                case "@@SPID": return (long)spid;
                case "@@VERSION": return "Microsoft SQL Server stand-in on SQLite " + conn.ServerVersion;
                case "@@SERVERNAME": return Server.Name;
                // @@FETCH_STATUS is always -1 here, as after a failed fetch; SQL Server gives 0
                // after a successful FETCH.
                case "@@FETCH_STATUS": return -1L;
            }
            Var v;
            if (!f.Vars.TryGetValue(k.S, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + k.S + "\".", 15);
            return v.Val;
        }

        // The SQLite command of a rewritten statement, its variables bound as parameters.
        SqliteCommand Cmd(List<Tok> t, Frame f, Ctx c)
        {
            if (c.SysDbs) RefreshDbs();
            var cmd = conn.CreateCommand(); var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                cmd.CommandText = TSql.Text(t, v =>
                {
                    if (v.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) return "last_insert_rowid()";
                    string pn;
                    if (!map.TryGetValue(v, out pn))
                    {
                        pn = "@p" + map.Count; map[v] = pn;
                        cmd.Parameters.Add(new SqliteParameter(pn, Funcs.ToDb(Value(new Tok(T.Var, v), f))));
                    }
                    return pn;
                });
                return cmd;
            }
            catch (Exception) { cmd.Dispose(); throw; }
        }

        void NonQuery(List<Tok> t, Frame f, Ctx c) { using (var cmd = Cmd(t, f, c)) cmd.ExecuteNonQuery(); }

        object Scalar(List<Tok> expr, Frame f)
        {
            var t = new List<Tok> { TSql.W("SELECT") }; t.AddRange(expr);
            var c = NewCtx(f); TSql.Names(t, c);
            using (var cmd = Cmd(TSql.Rewrite(t, c), f, c))
            using (var rd = cmd.ExecuteReader())
                return rd.Read() ? Val(rd, 0) : null;
        }

        bool Truth(List<Tok> cond, Frame f)
        {
            var t = new List<Tok> { TSql.W("CASE"), TSql.W("WHEN") }; t.AddRange(cond);
            t.AddRange(new[] { TSql.W("THEN"), new Tok(T.Num, "1"), TSql.W("ELSE"), new Tok(T.Num, "0"), TSql.W("END") });
            return Convert.ToInt64(Scalar(t, f)) == 1;
        }

        static object Val(SqliteDataReader rd, int i)
        {
            try { var v = rd.GetValue(i); return v is DBNull ? null : v; }
            catch (Exception) { try { return rd.GetString(i); } catch (Exception) { return null; } }
        }

        // Runs a query: its rows go to the client, or into variables (SELECT @x = ...).
        void Query(SqliteCommand cmd, Frame f, ushort curCmd, List<string> into = null)
        {
            var rows = new List<object[]>(); string[] names, decl; int n;
            using (cmd)
            using (var rd = cmd.ExecuteReader())
            {
                n = rd.FieldCount; names = new string[n]; decl = new string[n];
                for (int i = 0; i < n; i++) { names[i] = rd.GetName(i); decl[i] = rd.GetDataTypeName(i); }
                while (n > 0 && rd.Read()) { var row = new object[n]; for (int i = 0; i < n; i++) row[i] = Val(rd, i); rows.Add(row); }
                if (n == 0) { f.RowCount = rd.RecordsAffected; r.Done(doneTok, (ushort)(nocount ? 0 : 0x10), curCmd, f.RowCount); return; }
            }
            f.RowCount = rows.Count;
            if (into != null)
            {
                if (rows.Count > 0) for (int i = 0; i < into.Count; i++) Assign(f, into[i], rows[rows.Count - 1][i]);
                return;
            }
            var kinds = new Kind[n]; var scales = new int[n];
            for (int i = 0; i < n; i++)
            {
                kinds[i] = Funcs.Infer(decl[i], rows.Select(x => x[i]).ToList(), out scales[i]);
                foreach (var row in rows) row[i] = Funcs.To(kinds[i], row[i]);
            }
            r.ColMetadata(names, kinds, scales);
            foreach (var row in rows) r.Row(kinds, scales, row);
            r.Done(doneTok, (ushort)(nocount ? 0 : 0x10), 0xC1, rows.Count);
        }

        void Assign(Frame f, string name, object v)
        {
            Var x;
            if (!f.Vars.TryGetValue(name, out x)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
            x.Val = Funcs.Coerce(x.Type, v);
        }

        List<string[]> Columns(string table)
        {
            var l = new List<string[]>();
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "select name, type, pk from pragma_table_info(@t)"; c.Parameters.AddWithValue("@t", table);
                using (var rd = c.ExecuteReader()) while (rd.Read()) l.Add(new[] { rd.GetString(0), rd.GetString(1), Convert.ToString(rd.GetValue(2)) });
            }
            return l;
        }

        string Identity(string table)
        {
            var pk = Columns(table).Where(c => c[2] != "0").ToList();
            return pk.Count == 1 && pk[0][1].Equals("INTEGER", StringComparison.OrdinalIgnoreCase) ? pk[0][0] : null;
        }
    }
}
