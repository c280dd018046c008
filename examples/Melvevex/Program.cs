// Example of the Melvevex queue library: one morning at a health-check centre, job by job.
// Started by ./start.sh melvevex, which runs "--schema Melvevex.sql" on a fresh stand-in database first.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Ixnefen;
using Maticsoft.DBUtility;
using Melvevex;
using Melvevex.Model;

static class Program
{
    static int Main(string[] args)
    {
        // UTF8Encoding(false) writes no byte-order mark, so the Chinese names and messages below
        // reach the console as plain UTF-8.
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        string conn = PublicTool.SqlConnection;   // Melvevex.ini beside the program, else app.config "pd"
        // Schema mode runs only with exactly two arguments, the flag and a script path; any other
        // argument list falls through to the queue walk-through.
        if (args.Length == 2 && args[0] == "--schema")
        {
            // The builder is a copy parsed from conn; its InitialCatalog is read first and then
            // replaced with master, because CREATE DATABASE has to be issued from a catalog that
            // already exists.
            System.Data.SqlClient.SqlConnectionStringBuilder master = new System.Data.SqlClient.SqlConnectionStringBuilder(conn);
            string database = master.InitialCatalog;
            master.InitialCatalog = "master";
            SqlHelper.ExecuteNonQuery(master.ConnectionString, CommandType.Text, "CREATE DATABASE [" + database + "]");
            // The script is split on lines holding only GO, in any case and with surrounding
            // whitespace; Multiline makes ^ and $ match at each line, and the blank pieces this
            // leaves, such as after a trailing GO, are skipped.
            foreach (string batch in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim() != "") SqlHelper.ExecuteNonQuery(conn, CommandType.Text, batch);
            Console.WriteLine("schema " + args[1] + " run");
            return 0;
        }
        // Only DataSource is printed, so the server shows without the rest of the connection
        // string.
        Console.WriteLine("database: " + new System.Data.SqlClient.SqlConnectionStringBuilder(conn).DataSource);

        // Operator login
        Melvevex.BLL.Employee employees = new Melvevex.BLL.Employee(conn);
        employees.Add(new Employee { UserID = "D01", UserName = "王医生", Sex = "男", PassWord = "123", Memo = "" });
        Glod.emp = employees.GetModel("D01", "123");
        // The second GetModel call uses the wrong password "x" and prints "refused" only when it
        // returns null.
        Console.WriteLine("login D01: " + (Glod.emp != null ? Glod.emp.UserName : "refused") + "; wrong password: " + (employees.GetModel("D01", "x") == null ? "refused" : "accepted"));

        // Departments: two classes, one room each, both online and in the queue order
        Melvevex.BLL.DepartmentsInfo departs = new Melvevex.BLL.DepartmentsInfo(conn);
        Melvevex.BLL.LoginInfo logins = new Melvevex.BLL.LoginInfo(conn);
        Melvevex.BLL.Priority priorities = new Melvevex.BLL.Priority(conn);
        // Class rows carry ClassID "0" and no room number, and each room row points at its class
        // through ClassID, so 101 sits under 100 and 201 under 200.
        departs.Add(Room("100", "内科", "0", 1, ""));
        departs.Add(Room("101", "内科一室", "100", 1, "101"));
        departs.Add(Room("200", "外科", "0", 2, ""));
        departs.Add(Room("201", "外科一室", "200", 2, "201"));
        foreach (string room in new[] { "101", "201" })
        {
            logins.Add(new LoginInfo { DepartmentsID = room, Enable = true });
            // int.Parse(room) gives the rooms priority numbers 101 and 201, one row per online
            // room.
            priorities.Add(new PriorityInfo { DepartmentsID = room, Priority = int.Parse(room), Custom = 0, Remark = "" });
        }
        // GetList takes a raw condition, so "Enable=1" counts the LoginInfo rows stored with
        // Enable true.
        Console.WriteLine("departments: " + departs.GetAllList().Count + ", rooms online: " + logins.GetList("Enable=1").Count);

        // External item codes bound to departments
        Melvevex.BLL.Binding bindings = new Melvevex.BLL.Binding(conn);
        bindings.Add(new Binding { DepartmentsID = "101", Externa = "NK01", remark = "内科检查" });
        bindings.Add(new Binding { DepartmentsID = "201", Externa = "WK01", remark = "外科检查" });
        // The two external codes are passed together, and the joined result shows the department
        // ids the bindings above map them to.
        Console.WriteLine("binding NK01,WK01 -> " + string.Join(",", bindings.GetDepartments_id_List(new List<string> { "NK01", "WK01" })));

        // Two examinees registered into the pre-queue, then moved into the live queue
        jalsavia.QueueCore.Corecs core = new jalsavia.QueueCore.Corecs(conn);
        UserInfo zhang = Person("U0001", "TJ0001", "张三", "男");
        UserInfo li = Person("U0002", "TJ0002", "李四", "女");
        // Both examinees are registered with NK01 only, while Person gives each of them NeedDepart
        // "100,200".
        Console.WriteLine("register 张三: " + core.AddQueueUser(zhang, new List<string> { "NK01" }));
        Console.WriteLine("register 李四: " + core.AddQueueUser(li, new List<string> { "NK01" }));
        // XX99 has no binding row, so the returned flag and core.ErrorStr are both printed to show
        // how the unknown code is handled.
        bool added = core.AddQueueUser(Person("U0003", "TJ0003", "王五", "男"), new List<string> { "XX99" });
        Console.WriteLine("register 王五 with unknown code XX99: " + added + " (" + core.ErrorStr + ")");
        core.StartQueueList("", "");
        Melvevex.BLL.VnowTeam vnow = new Melvevex.BLL.VnowTeam(conn);
        Console.WriteLine("live queue 内科一室: " + Names(vnow.GetNowVteamList("101")));

        // Each routed to the next department it still needs
        cs_PublicPD pd = new cs_PublicPD();
        Melvevex.BLL.UserInfo users = new Melvevex.BLL.UserInfo(conn);
        // NewPD is given the UserInfo read back by ID rather than the local object, so it works on
        // what registration stored.
        Console.WriteLine("route 张三: " + pd.NewPD(users.GetModel("U0001"), false, ""));
        Console.WriteLine("route 李四: " + pd.NewPD(users.GetModel("U0002"), false, ""));
        Melvevex.BLL.NowTeam nowTeam = new Melvevex.BLL.NowTeam(conn);
        Console.WriteLine("live queue 外科一室: " + Names(vnow.GetNowVteamList("201")) + "; rows in the live queue today: " + nowTeam.GetAllList().Count);

        // Call the next examinee, who does not come: pass him behind the one after
        VnowTeam next = vnow.GetTeamModel("201");
        // UpdateState with 1 matches the TeamState 1 written with the call record below.
        Console.WriteLine("call next in 外科一室: " + next.UserName + " (" + next.TjCode + "), marked called: " + nowTeam.UpdateState(next.ID, 1));
        // Index [1] is the second person in line, so room 201 must hold at least two rows here, or
        // the List indexer throws ArgumentOutOfRangeException.
        VnowTeam after = vnow.GetNowVteamList("201")[1];
        // PassId works on NowTeam row IDs, so the second person's row is looked up by user and
        // room.
        int afterId = nowTeam.GetModel(after.Userid, "201").ID;
        Console.WriteLine("pass " + next.UserName + " behind " + after.UserName + ": " + nowTeam.PassId(next.ID, afterId) + "; queue now: " + Names(vnow.GetNowVteamList("201")));

        // Record the call for the big screen
        VnowTeam called = vnow.GetTeamModel("201");
        Melvevex.BLL.DepartCall calls = new Melvevex.BLL.DepartCall(conn);
        // The Remake sentence is the announcement text, also sent to the LED panel at the end.
        bool recorded = calls.Add(new DepartCall { TJcode = called.TjCode, DepartName = "外科一室", DepartmentsID = "201", UserID = called.Userid, UserName = called.UserName, UserSex = called.Sex, TeamState = 1, wdCode = "", Remake = "请" + called.UserName + "到外科一室检查" });
        Console.WriteLine("call record " + called.UserName + ": " + recorded + "; records for 外科一室: " + calls.GetList("DepartmentsID='201'").Count);

        // The room goes offline and comes back
        logins.UpdateEnable("201", false);
        Console.WriteLine("外科一室 offline, online = " + logins.GetEnable("201"));
        logins.UpdateEnable("201", true);
        Console.WriteLine("外科一室 online again, online = " + logins.GetEnable("201"));

        // Waiting-time figures and the operation log
        Console.WriteLine("外科一室 waiting: " + nowTeam.GetPople("201") + " people, " + nowTeam.waitTimeBYDepartid("201") + " min of checks, a newcomer waits "
            + employees.GetWaittime("201") + " min, the last in line " + employees.GetDepartmentWaitTime("201", nowTeam.GetNowTime()) + " min");
        // Columns are read by name, so a result without DepName, Name or WaitTime would make the
        // DataRow indexer throw.
        foreach (DataRow row in employees.GetEmpByWaittime(0).Rows)
            Console.WriteLine("  " + row["DepName"] + " " + row["Name"] + " waits " + row["WaitTime"] + " min");
        // The condition starts with " and" to extend the query's own condition, and matches the
        // log's UserID column against the examination codes TJ0001 and TJ0002.
        DataTable log = new Melvevex.BLL.OpreateNote().GetList(" and OperateNote.UserID in ('TJ0001','TJ0002') order by OperateNote.ID");
        Console.WriteLine("operation log: " + log.Rows.Count + " entries");
        foreach (DataRow row in log.Rows)
            Console.WriteLine("  " + row["tjCode"] + " " + row["Name"] + ": " + row["OperateNote"]);

        // A line on the LED panel over the door
        tpzpControl led = new tpzpControl();
        // String concatenation runs left to right, so checkConnection is called before openLight
        // and sendDataOnly, each with the same three leading arguments.
        Console.WriteLine("LED panel connected: " + led.checkConnection(1, 9600, 1) + ", light on: " + led.openLight(1, 9600, 1)
            + ", text sent: " + led.sendDataOnly(1, 9600, 1, 0, "请" + called.UserName + "到外科一室检查", 1));
        return 0;
    }

    /// <summary>
    /// Every field is set, text fields to empty strings rather than null, with fixed Maxnum 5, Flag
    /// 0, CheckTime 5, Floor 1, Vip 0 and Region "A".
    /// </summary>
    static DepartmentsInfo Room(string id, string name, string classId, int priority, string roomNumber)
    {
        return new DepartmentsInfo { DepartmentsID = id, Name = name, ClassID = classId, Maxnum = 5, Flag = 0, CheckTime = 5, Floor = 1, Vip = 0, Region = "A",
            RoomNumber = roomNumber, Priority = priority, Remark = "", IPAdress = "", AppMAC = "", AppIP = "", CallIP = "" };
    }

    /// <summary>
    /// NeedDepart lists both class ids, 100 and 200, and Picture is an empty array rather than
    /// null.
    /// </summary>
    static UserInfo Person(string userId, string tjCode, string name, string sex)
    {
        return new UserInfo { UserID = userId, tjCode = tjCode, Name = name, Sex = sex, Age = 40, WdCode = "", Remark = "", NeedDepart = "100,200",
            Picture = new byte[0], needDepart2 = "", ItemSuitIDName = "常规体检", jcfrom = "" };
    }

    static string Names(List<VnowTeam> queue)
    {
        List<string> names = new List<string>();
        foreach (VnowTeam v in queue) names.Add(v.UserName);
        // Names keep queue order; an empty queue gives an empty string.
        return string.Join(", ", names);
    }
}
