using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Maticsoft.DBUtility;
using Melvevex;
using Melvevex.Model;
using Xunit;

namespace Melvevex.Tests
{
    /// <summary>The SQL Server stand-in on a free port with a temp data folder, the schema run, named in a temp Melvevex.ini.</summary>
    public sealed class Db : IDisposable
    {
        public readonly string Conn;
        readonly Process server;
        readonly string data = Path.Combine(Path.GetTempPath(), "melvevex-tests-" + Guid.NewGuid().ToString("N"));

        public Db()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            // Binding port 0 lets the system choose a free port, which is released for the server
            // to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(data);
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe") + "\" " + port + " \"" + data + "\"") { UseShellExecute = false });
            // Retries a connection every 100 ms until the server listens, rethrowing after about
            // 100 failures (about 10 s).
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { if (i > 100) throw; System.Threading.Thread.Sleep(100); }
            }
            IniHelper.IniPath = Path.Combine(data, "Melvevex.ini");
            // The ini is written before Conn is read from PublicTool.
            File.WriteAllText(IniHelper.IniPath, "[PDDataBase]\nDataSource=127.0.0.1," + port + "\nDatabase=Melvevex\nUserID=sa\nPassWord=melvevex-pd\n[System]\nGlobalCall=Y\n");
            Conn = Ixnefen.PublicTool.SqlConnection;
            System.Data.SqlClient.SqlConnectionStringBuilder master = new System.Data.SqlClient.SqlConnectionStringBuilder(Conn) { InitialCatalog = "master" };
            SqlHelper.ExecuteNonQuery(master.ConnectionString, CommandType.Text, "CREATE DATABASE [Melvevex]");
            SqlHelper.yfConString = Conn;
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melvevex.sql"));
            // Multiline makes ^ and $ match per line, so only a line holding just GO separates
            // batches; blank batches are skipped.
            foreach (string batch in Regex.Split(schema, @"^\s*GO\s*$", RegexOptions.Multiline))
                if (batch.Trim() != "") Sql(batch);
            // Keeps the DLLTPZP_LOG file inside the data folder, so Dispose removes it.
            Environment.SetEnvironmentVariable("DLLTPZP_LOG", Path.Combine(data, "led.log"));
        }

        public int Sql(string text)
        {
            return SqlHelper.ExecuteNonQuery(Conn, CommandType.Text, text);
        }

        /// <summary>Empties the queue tables, restores the configuration and logs operator D01 in.</summary>
        public void Reset()
        {
            // The fixture is shared, so every case starts from empty queue tables.
            foreach (string t in "NowTeam,TeamList,UserInfo,DepartmentsInfo,LoginInfo,Priority,Binding,DepartCall,OperateNote,UserDepartmentNote,Employee,user_item,C13Record".Split(','))
                Sql("delete from " + t);
            Sql("update PDConfig set ConfValue='N' where ConfKey='ISRegion'");
            Sql("update PDConfig set ConfValue='1' where ConfKey='ysziscall'");
            // These static flags outlive a test, so they are cleared here as well.
            Glod.ISCD = Glod.ISSHUSAN = Glod.ISYYWCSH = false;
            Glod.emp = new Employee { UserID = "D01", UserName = "王医生" };
        }

        /// <summary>A department (class when classId is "0"), online and in the queue order when it is a room.</summary>
        public void Room(string id, string name, string classId, int priority, int flag = 0, string region = "A")
        {
            new BLL.DepartmentsInfo(Conn).Add(new DepartmentsInfo { DepartmentsID = id, Name = name, ClassID = classId, Maxnum = 5, Flag = flag, CheckTime = 5,
                Floor = 1, Vip = 0, Region = region, RoomNumber = id, Priority = priority, Remark = "", IPAdress = "", AppMAC = "", AppIP = "", CallIP = "" });
            // A class ("0") gets no login or priority rows, so it never appears as an online room.
            if (classId == "0") return;
            new BLL.LoginInfo(Conn).Add(new LoginInfo { DepartmentsID = id, Enable = true });
            new BLL.Priority(Conn).Add(new PriorityInfo { DepartmentsID = id, Priority = priority, Custom = 0, Remark = "" });
        }

        public UserInfo Person(string userId, string name, string sex, string needDepart, int vip = 0)
        {
            UserInfo u = new UserInfo { UserID = userId, tjCode = "TJ" + userId, Name = name, Sex = sex, Age = 30, WdCode = "", Remark = "", NeedDepart = needDepart,
                Vip = vip, Picture = new byte[0], needDepart2 = "", ItemSuitIDName = "", jcfrom = "" };
            new BLL.UserInfo(Conn).Add(u);
            return u;
        }

        /// <summary>The person registered and waiting in the live queue of the room.</summary>
        public UserInfo Queued(string userId, string name, string sex, string needDepart, string room)
        {
            UserInfo u = Person(userId, name, sex, needDepart);
            new BLL.NowTeam(Conn).Add(new NowTeam { Userid = userId, DepartmentsID = room, Remark = "One" });
            return u;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; the
            // folder is deleted either way.
            try { server.Kill(); server.WaitForExit(5000); } catch (InvalidOperationException) { }
            Directory.Delete(data, true);
        }
    }

    /// <summary>
    /// Test classes marked [Collection("db")] share one Db, and xUnit runs them one after another.
    /// </summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<Db> { }
}
