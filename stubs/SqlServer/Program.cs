// Stands in for Microsoft SQL Server: a TDS server on 127.0.0.1 whose databases are SQLite files in one data folder.
// Usage: mono SqlServer.exe <port> <data folder>   (port 0 picks a free port; the first line printed names it)
// Any SQL login (user name not empty, any password) is accepted; an unknown Initial Catalog fails the login.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Server
    {
        public static string Name = Environment.MachineName, Dir;

        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port)) { Console.Error.WriteLine("usage: SqlServer.exe <port> <data folder>"); return 2; }
            Dir = Path.GetFullPath(args[1]); Directory.CreateDirectory(Dir);
            Funcs.Register();
            if (DbFile("master") == null) CreateDb("master");
            var l = new TcpListener(IPAddress.Loopback, port); l.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + ", data in " + Dir);
            Console.Out.Flush();
            while (true)
            {
                var c = l.AcceptTcpClient(); c.NoDelay = true;
                new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
            }
        }

        public static string[] AllDbs()
        {
            return Directory.GetFiles(Dir, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        public static string DbName(string name) { return AllDbs().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? name; }

        public static string DbFile(string name)
        {
            var n = AllDbs().FirstOrDefault(x => x.Equals(name, StringComparison.OrdinalIgnoreCase));
            return n == null ? null : Path.Combine(Dir, n + ".db");
        }

        static readonly object createLock = new object();
        public static void CreateDb(string name)
        {
            if (!Regex.IsMatch(name, @"^[\p{L}\p{N}_\- ]{1,128}$")) throw new SqlError(102, "Incorrect syntax near '" + name + "'.", 15);
            lock (createLock)
            {
                if (DbFile(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                using (var c = Open(Path.Combine(Dir, name + ".db")))
                using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode=WAL"; cmd.ExecuteNonQuery(); }
            }
        }

        // A connection to one database file; several sessions share a file (WAL, set at CREATE DATABASE; waits on locks).
        public static SqliteConnection Open(string path)
        {
            var c = new SqliteConnection("Data Source=" + path); c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=10000; PRAGMA temp_store=MEMORY; PRAGMA foreign_keys=ON; CREATE TABLE IF NOT EXISTS __procs(name TEXT PRIMARY KEY COLLATE NOCASE, def TEXT)";
                cmd.ExecuteNonQuery();
            }
            return c;
        }
    }
}
