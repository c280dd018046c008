/*
 * Starts three server processes on loopback ports and points the program's settings at them. Each
 * port is found free by a probe listener, and each process is awaited until it accepts TCP
 * connections. The settings are written encrypted into the shared setSettings.Default, so the code
 * under test reaches these servers without knowing it. The SMTP process's output is gathered under
 * a lock into one buffer, which Mails reads and decodes. Sql sends queries through a data adapter,
 * and xunit gives one instance to the whole "servers" collection, whose Dispose kills the
 * processes and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SqlBackupV2;
using Xunit;

namespace SqlBackup.Tests
{
    /// <summary>
    /// The SQL Server stand-in (with a database "Musteri" to back up), an FTP server and an SMTP sink on free
    /// 127.0.0.1 ports in a temp folder, and the program's settings pointed at them.
    /// </summary>
    public sealed class Servers : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each test run its own folder, so runs never share files
        /// or SQL data.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "sqlbackup-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string FtpDir, SqlConn;
        readonly StringBuilder mails = new StringBuilder();
        readonly List<Process> processes = new List<Process>();

        public Servers()
        {
            // Climbs five levels from the output folder to reach the folder holding stubs. For
            // example, from tests/SqlBackup.Tests/bin/Debug/net48 it lands on the folder that
            // holds tests.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            // This matches the path in the BackupLocation URL set below, so uploads land here
            // where the tests can look at them.
            FtpDir = Path.Combine(Dir, "ftp", "SQLBackup", "Yedek");
            Directory.CreateDirectory(FtpDir);
            Directory.CreateDirectory(Path.Combine(Dir, "sql"));
            // Start fills {0} with the free port; the second argument is the folder where the SQL
            // process keeps its data.
            int sql = Start("mono", "\"" + Path.Combine(root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe") + "\" {0} \"" + Path.Combine(Dir, "sql") + "\"");
            int ftp = Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p {0} -u yedek -P yedek123 -d \"" + Path.Combine(Dir, "ftp") + "\" -w");
            // python's -u turns off output buffering, so each received mail reaches the mails
            // buffer as soon as the sink prints it.
            int smtp = Start("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:{0}", mails);

            setSettings s = setSettings.Default;
            // "host,port" is SQL Server's syntax for an explicit TCP port; the licence checks use
            // the same server.
            s.SQLServerName = s.LicenseServer = EncryptDecrypt.Encrypt("127.0.0.1," + sql);
            s.MailServerPort = EncryptDecrypt.Encrypt(smtp.ToString());
            s.BackupLocation = EncryptDecrypt.Encrypt("ftp://127.0.0.1:" + ftp + "/SQLBackup/Yedek");
            // The connection string carries no database; Sql appends one per call.
            SqlConn = "Server=127.0.0.1," + sql + ";user Id=sa;password=SqlBackup123";
            Sql("CREATE DATABASE Musteri");
            Sql("use Musteri create table Kisiler(id int, ad nvarchar(50)) insert into Kisiler values(1, N'Ayşe')");
        }

        /// <summary>Starts a server on a free port ({0} in its arguments) and waits until it listens.</summary>
        int Start(string file, string args, StringBuilder output = null)
        {
            // Binding to port 0 lets the OS choose a free port. The probe is stopped at once so
            // the child process can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var p = new Process { StartInfo = new ProcessStartInfo(file, string.Format(args, port)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            // The handler runs on a pool thread while Mails may be reading, hence the lock. A null
            // e.Data at end of stream appends an empty line.
            p.OutputDataReceived += (s, e) => { if (output != null) lock (mails) output.AppendLine(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            processes.Add(p);
            // Polls every 100 ms; on attempt i = 151 the SocketException is rethrown, after about
            // 15 seconds of waiting.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return port; }
                catch (SocketException) { if (i > 150) throw; System.Threading.Thread.Sleep(100); }
            }
        }

        /// <summary>What the SMTP sink has printed so far (every mail it received), base64 bodies followed by their text.</summary>
        public string Mails
        {
            get
            {
                // Gives the sink half a second to print a mail that was just sent.
                System.Threading.Thread.Sleep(500);
                lock (mails)
                    return Regex.Replace(mails.ToString(), @"base64\n(?:[^\n]+\n)*\n([A-Za-z0-9+/=\n]+)",
                        m => m.Value + Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value.Replace("\n", ""))));
            }
        }

        public DataTable Sql(string text, string database = "master", params SqlParameter[] parameters)
        {
            var table = new DataTable();
            // The database defaults to master; the adapter opens and closes the connection itself
            // during Fill.
            using (var adapter = new SqlDataAdapter(text, SqlConn + ";Database=" + database))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                // Statements that return no rows, such as CREATE or DELETE, leave the table empty.
                adapter.Fill(table);
            }
            return table;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException for a process that has already exited, which
            // is ignored. Each wait gives up after 5 seconds.
            foreach (Process p in processes) { try { p.Kill(); p.WaitForExit(5000); } catch (InvalidOperationException) { } }
            // An IOException, for example from a file still held open, leaves the folder in place
            // instead of failing the run.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Test classes marked [Collection("servers")] share one Servers instance and do not run in
    /// parallel with each other.
    /// </summary>
    [CollectionDefinition("servers")]
    public class ServersCollection : ICollectionFixture<Servers> { }

    /// <summary>Reaches a form's designer fields and handlers, and answers the dialogs they open.</summary>
    static class Ui
    {
        /// <summary>
        /// GetField returns null for an unknown name, so a wrong field name fails with a
        /// NullReferenceException.
        /// </summary>
        public static T Field<T>(this Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// An exception thrown by the invoked handler arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        public static void Call(this Form form, string method, params object[] args) =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);

        /// <summary>Runs action while every dialog it opens is closed (a folder dialog: folder chosen, OK),
        /// and returns the captions of those dialogs.</summary>
        public static List<string> Answering(Action action, string folder = null)
        {
            var captions = new List<string>();
            // Remembers dialogs already handled, because a closed form can still be listed on the
            // next tick.
            var seen = new HashSet<Form>();
            // A Windows Forms timer ticks on this thread only while messages are pumped. That
            // happens when action blocks in a modal dialog's own message loop, which is what lets
            // the ticks answer it.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f is frmMain || !seen.Add(f)) continue;
                        captions.Add(f.Text);
                        TreeView tree = All(f).OfType<TreeView>().FirstOrDefault();
                        // Dialogs without a tree, such as message boxes, are just closed, and
                        // their caption is already recorded.
                        if (tree == null) { f.Close(); continue; }
                        TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "MyComputer://");
                        while ((string)node.Tag != folder)
                        {
                            node.Expand();
                            // Expanding fills a node's children, and then the child whose tag is
                            // the folder or a prefix of it ending at "/" is taken. For folder
                            // "/tmp/a", a child tagged "/tmp" matches, but "/tm" does not. folder
                            // must be given whenever the action opens a tree dialog.
                            node = node.Nodes.Cast<TreeNode>().First(n => folder.StartsWith(((string)n.Tag).TrimEnd('/') + "/") || folder == (string)n.Tag);
                        }
                        tree.SelectedNode = node;
                        All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                // The action runs synchronously here; leaving the using block disposes the timer,
                // so no ticks follow.
                action();
            }
            return captions;
        }

        /// <summary>
        /// Flattens the control tree depth-first, each control before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
