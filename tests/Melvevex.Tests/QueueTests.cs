/*
 * Tests of the examination-queue layer against a real database: each test seeds rooms, examinees
 * and queue rows through the Db fixture helpers and raw SQL, drives the BLL classes, the Corecs
 * mover or cs_PublicPD routing, and then checks the stored rows and returned strings. All tests
 * share one connection, so the fixture is reset in the constructor, and Glod flags set by a test
 * are static. The helpers Queue and Row read back a room's live queue order and an examinee's
 * current NowTeam row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melvevex.Model;
using Xunit;

namespace Melvevex.Tests
{
    [Collection("db")]
    public class QueueTests
    {
        /// <summary>
        /// Fixture shared by every class in the "db" collection; xUnit does not run tests of one
        /// collection in parallel, so they can share its tables.
        /// </summary>
        readonly Db db;
        /// <summary>
        /// xUnit builds a new instance for each test, so Reset runs before every test and each test
        /// starts from the seeded state it creates itself.
        /// </summary>
        public QueueTests(Db db) { this.db = db; db.Reset(); }

        /// <summary>
        /// Names come back in the order GetNowVteamList returns them, which is the queue order the
        /// tests compare against.
        /// </summary>
        List<string> Queue(string room)
        {
            List<string> names = new List<string>();
            foreach (VnowTeam v in new BLL.VnowTeam(db.Conn).GetNowVteamList(room)) names.Add(v.UserName);
            return names;
        }

        /// <summary>
        /// Tests use a null result to tell that the examinee has no live queue row.
        /// </summary>
        NowTeam Row(string userId) { return new BLL.NowTeam(db.Conn).GetModel(userId); }

        [Fact]
        public void OperatorLogsInByIdOrNameWithTheRightPassword()
        {
            BLL.Employee emp = new BLL.Employee(db.Conn);
            emp.Add(new Employee { UserID = "D02", UserName = "李护士", Sex = "女", PassWord = "pw", Memo = "" });
            // GetModel accepts either the ID or the user name as the first argument, and a wrong
            // password gives null rather than an exception.
            Assert.Equal("李护士", emp.GetModel("D02", "pw").UserName);
            Assert.Equal("D02", emp.GetModel("李护士", "pw").UserID);
            Assert.Null(emp.GetModel("D02", "wrong"));
        }

        [Fact]
        public void ExternalCodesMapToDepartmentsAllOrNothing()
        {
            BLL.Binding binding = new BLL.Binding(db.Conn);
            binding.Add(new Binding { DepartmentsID = "101", Externa = "NK01", remark = "" });
            binding.Add(new Binding { DepartmentsID = "201", Externa = "WK01", remark = "" });
            // Result order follows the input codes, not the department IDs: WK01 comes first, so
            // 201 comes before 101.
            Assert.Equal(new List<string> { "201", "101" }, binding.GetDepartments_id_List(new List<string> { "WK01", "NK01" }));
            // One unmapped code makes the whole lookup null, even though NK01 is bound.
            Assert.Null(binding.GetDepartments_id_List(new List<string> { "NK01", "XX99" }));
            jalsavia.QueueCore.Corecs core = new jalsavia.QueueCore.Corecs(db.Conn);
            // AddQueueUser reports that failure as false and leaves the reason in ErrorStr.
            Assert.False(core.AddQueueUser(new UserInfo { UserID = "U9" }, new List<string> { "XX99" }));
            Assert.Equal("科室ID绑定异常", core.ErrorStr);
        }

        [Fact]
        public void RegisteredExamineeMovesIntoTheLiveQueue()
        {
            db.Room("101", "内科一室", "100", 1);
            new BLL.Binding(db.Conn).Add(new Binding { DepartmentsID = "101", Externa = "NK01", remark = "" });
            jalsavia.QueueCore.Corecs core = new jalsavia.QueueCore.Corecs(db.Conn);
            UserInfo u = new UserInfo { UserID = "U1", tjCode = "TJU1", Name = "张三", Sex = "男", Age = 30, WdCode = "", Remark = "", NeedDepart = "100",
                Picture = new byte[0], needDepart2 = "", ItemSuitIDName = "", jcfrom = "" };
            Assert.True(core.AddQueueUser(u, new List<string> { "NK01" }));
            // The mover places the registered examinee: the live row lands in room 101 with Remark
            // "One", and the waiting TeamList entry is marked "1".
            core.StartQueueList("", "");
            Assert.Equal("101", Row("U1").DepartmentsID);
            Assert.Equal("One", Row("U1").Remark);
            Assert.Equal("1", new BLL.TeamList(db.Conn).GetList("UserID='U1'")[0].remark);
        }

        [Fact]
        public void ExamineeWithoutAPictureIsRegisteredAndUpdated()
        {
            BLL.UserInfo users = new BLL.UserInfo(db.Conn);
            Assert.True(users.Add(new UserInfo { UserID = "U1", tjCode = "TJU1", Name = "张三", Sex = "男", Age = 30, WdCode = "", Remark = "", NeedDepart = "100",
                needDepart2 = "", ItemSuitIDName = "", jcfrom = "" }));
            UserInfo u = users.GetModel("U1");
            // A picture that was never set is read back as null, and the row can still be updated.
            Assert.Null(u.Picture);
            u.NeedDepart = "200";
            Assert.True(users.Update(u));
            Assert.Equal("200", users.GetModel("U1").NeedDepart);
        }

        [Fact]
        public void MoverLeavesTheWaitingEntryWhenTheDepartmentIsFull()
        {
            db.Room("101", "内科一室", "100", 1);
            // With Maxnum=1 and U1 already queued in room 101, the room has no place left for U2.
            db.Sql("update DepartmentsInfo set Maxnum=1 where DepartmentsID='101'");
            db.Queued("U1", "张三", "男", "100", "101");
            db.Person("U2", "李四", "女", "100");
            new BLL.TeamList(db.Conn).Add("U2", "101", "0");
            new jalsavia.QueueCore.Corecs(db.Conn).StartQueueList("", "");
            // U2 gets no live row, and its TeamList entry stays at remark "0", so it is still
            // waiting.
            Assert.Null(Row("U2"));
            Assert.Equal("0", new BLL.TeamList(db.Conn).GetList("UserID='U2'")[0].remark);
        }

        [Fact]
        public void MoverSkipsAnOfflineDepartment()
        {
            db.Room("101", "内科一室", "100", 1);
            db.Room("102", "内科二室", "100", 1);
            BLL.LoginInfo login = new BLL.LoginInfo(db.Conn);
            // A disabled room drops out of the sorted list the mover uses, and enabling it again
            // brings the count back to 2.
            Assert.True(login.UpdateEnable("102", false));
            Assert.False(login.GetEnable("102"));
            List<DepartmentsInfo> sorted = new jalsavia.QueueCore.Corecs(db.Conn).GetDepartmentsSortList();
            Assert.Equal("101", Assert.Single(sorted).DepartmentsID);
            Assert.True(login.UpdateEnable("102", true));
            Assert.Equal(2, new jalsavia.QueueCore.Corecs(db.Conn).GetDepartmentsSortList().Count);
        }

        [Fact]
        public void SeveralDepartmentsGoOfflineTogether()
        {
            db.Room("101", "内科一室", "100", 1);
            db.Room("102", "内科二室", "100", 1);
            db.Room("103", "内科三室", "100", 1);
            BLL.LoginInfo login = new BLL.LoginInfo(db.Conn);
            // The list overload switches several rooms in one call; GetList then filters on
            // Enable=1 and leaves only 103.
            Assert.True(login.UpdateEnable(new List<string> { "101", "102" }, false));
            Assert.False(login.GetEnable("101"));
            Assert.False(login.GetEnable("102"));
            Assert.Equal("103", Assert.Single(login.GetList(5, "Enable=1", "ID")).DepartmentsID);
        }

        [Fact]
        public void NewPDSendsToAFreeRoomOfTheNextClassThenQueuesBehind()
        {
            db.Room("100", "内科", "0", 1);
            db.Room("200", "外科", "0", 2);
            db.Room("101", "内科一室", "100", 1);
            db.Room("201", "外科一室", "200", 2);
            UserInfo zhang = db.Queued("U1", "张三", "男", "100,200", "101");
            UserInfo li = db.Queued("U2", "李四", "女", "100,200", "101");
            cs_PublicPD pd = new cs_PublicPD();
            // Both examinees need classes 100 and 200 and sit in 101. The first finds room 201
            // free and is told to be checked there. The second is sent to the same room with the
            // waiting wording, and the queue of 201 then holds both in call order.
            Assert.Equal("请到1楼201房间外科一室检查", pd.NewPD(zhang, false, ""));
            Assert.Equal("请到1楼201外科一室等候", pd.NewPD(li, false, ""));
            Assert.Equal(new List<string> { "张三", "李四" }, Queue("201"));
            System.Data.DataTable log = new BLL.OpreateNote().GetList(" and OperateNote.UserID='TJU1'");
            Assert.NotEqual(0, log.Rows.Count);
            // NewPD also writes an operation-log entry for the examinee's tjCode, and its text
            // starts with "v7.1".
            Assert.StartsWith("v7.1", log.Rows[0]["OperateNote"].ToString());
        }

        [Fact]
        public void RoutingByClassesKeepsTheExamineeOutOfTheCanteenWhileTheBreathTestIsOpen()
        {
            db.Room("100", "内科", "0", 1);
            db.Room("200", "外科", "0", 2);
            db.Room("300", "餐厅", "0", 1);
            db.Room("101", "内科一室", "100", 1);
            db.Room("201", "外科一室", "200", 2);
            db.Room("301", "餐厅一室", "300", 1);
            // Class 300 is marked as the canteen, and the C13Record row for TJU1 keeps the breath
            // test open, so routing must pick 201 of class 200 even though 300 is also needed.
            db.Sql("update DepartmentsInfo set Remarks='餐厅' where DepartmentsID='300'");
            db.Sql("insert into C13Record (tjcode,Second,frist) values ('TJU1',1,0)");
            UserInfo u = db.Queued("U1", "张三", "男", "100,200,300", "101");
            BLL.DepartmentsInfo classes = new BLL.DepartmentsInfo(db.Conn);
            List<DepartmentsInfo> need = new List<DepartmentsInfo> { classes.GetModel("100"), classes.GetModel("200"), classes.GetModel("300") };
            Assert.Equal("请到1楼201房间外科一室检查", new cs_PublicPD().PdByClassIDs(need, 2, 1, "N", u, Row("U1"), false));
        }

        [Fact]
        public void NewPDKeepsMenOutOfAWomenOnlyRoom()
        {
            db.Room("100", "内科", "0", 1);
            db.Room("200", "妇科", "0", 2);
            db.Room("101", "内科一室", "100", 1);
            // Room 201 is created with flag 2. The man is routed past it to 202, and the woman
            // still gets 201.
            db.Room("201", "妇科一室", "200", 2, flag: 2);
            db.Room("202", "妇科二室", "200", 2);
            UserInfo man = db.Queued("U1", "张三", "男", "100,200", "101");
            UserInfo woman = db.Queued("U2", "李四", "女", "100,200", "101");
            cs_PublicPD pd = new cs_PublicPD();
            Assert.Equal("请到1楼202房间妇科二室检查", pd.NewPD(man, false, ""));
            Assert.Equal("请到1楼201房间妇科一室检查", pd.NewPD(woman, false, ""));
        }

        [Fact]
        public void NewPDPrefersTheClassInTheSameRegionWhenRegionPriorityIsOn()
        {
            db.Room("100", "内科", "0", 1);
            db.Room("200", "外科", "0", 2);
            db.Room("300", "眼科", "0", 2);
            db.Room("101", "内科一室", "100", 1, region: "A");
            db.Room("201", "外科一室", "200", 2, region: "B");
            db.Room("301", "眼科一室", "300", 2, region: "A");
            UserInfo a = db.Queued("U1", "张三", "男", "100,200,300", "101");
            UserInfo b = db.Queued("U2", "李四", "男", "100,200,300", "101");
            // With region priority off, the next class is 200, whose room 201 is in region B.
            Assert.Equal("请到1楼201房间外科一室检查", new cs_PublicPD().NewPD(a, false, ""));
            db.Sql("update PDConfig set ConfValue='Y' where ConfKey='ISRegion'");
            // After ISRegion is set to 'Y', the examinee in room 101 of region A is sent to 301 in
            // region A instead, and the live row moves there too.
            Assert.Equal("请到1楼301房间眼科一室检查", new cs_PublicPD().NewPD(b, false, ""));
            Assert.Equal("301", Row("U2").DepartmentsID);
        }

        [Fact]
        public void NewPDEndsTheExamWhenNoClassIsLeft()
        {
            db.Room("200", "外科", "0", 2);
            db.Room("201", "外科一室", "200", 2);
            UserInfo u = db.Queued("U1", "张三", "男", "200", "201");
            // With class 200 as the only need and the examinee already in its room, nothing is
            // left. NewPD removes the live row and stores a closing call message.
            Assert.Equal("体检结束", new cs_PublicPD().NewPD(u, false, ""));
            Assert.Null(Row("U1"));
            Assert.StartsWith("恭喜您完成本次体检", new BLL.DepartCall(db.Conn).GetList("UserID='U1'")[0].Remake);
            // An examinee with an empty need list also gets the end-of-exam answer.
            Assert.Equal("体检结束", new cs_PublicPD().NewPD(db.Person("U2", "李四", "女", ""), false, ""));
        }

        [Fact]
        public void VipIsPlacedBehindTheConfiguredNumberOfPeople()
        {
            db.Room("101", "内科一室", "100", 1);
            BLL.NowTeam team = new BLL.NowTeam(db.Conn);
            DateTime now = team.GetNowTime();
            for (int i = 1; i <= 3; i++)
            {
                db.Person("U" + i, "P" + i, "男", "100");
                // Teamtime is now plus i*10-40 seconds: P1 at -30 s, P2 at -20 s, P3 at -10 s, so
                // the order is P1, P2, P3.
                team.Addtime(new NowTeam { Userid = "U" + i, DepartmentsID = "101", Remark = "", Teamtime = now.AddSeconds(i * 10 - 40) });
            }
            db.Person("V", "VIP", "男", "100", vip: 2);
            // With ISCD on and VIPCDNum=1, Add puts the vip examinee behind one person rather than
            // at the front or the back.
            Glod.ISCD = true;
            Glod.VIPCDNum = 1;
            Assert.True(team.Add(new NowTeam { Userid = "V", DepartmentsID = "101", Remark = "" }));
            Assert.Equal(new List<string> { "P1", "VIP", "P2", "P3" }, Queue("101"));
        }

        [Fact]
        public void CalledExamineePassesBehindTheNextOne()
        {
            db.Room("201", "外科一室", "200", 2);
            db.Queued("U1", "张三", "男", "200", "201");
            db.Queued("U2", "李四", "女", "200", "201");
            // Moving U1's TeamTime 10 s earlier makes U1 head of room 201's queue.
            db.Sql("update NowTeam set TeamTime=dateadd(second,-10,TeamTime) where Userid='U1'");
            BLL.VnowTeam vnow = new BLL.VnowTeam(db.Conn);
            BLL.NowTeam team = new BLL.NowTeam(db.Conn);
            VnowTeam first = vnow.GetTeamModel("201");
            Assert.Equal("张三", first.UserName);
            Assert.True(team.UpdateState(first.ID, 1));
            // PassId takes the called entry's ID and the ID of the one to let ahead. Afterwards
            // the next one heads the queue, and the passed entry's state is back to 0.
            Assert.True(team.PassId(first.ID, Row("U2").ID));
            Assert.Equal("李四", vnow.GetTeamModel("201").UserName);
            Assert.Equal(0, Row("U1").Teamstate);
            // An ID of -1 matches no row, and PassId returns false.
            Assert.False(team.PassId(first.ID, -1));
        }

        [Fact]
        public void DayQueueKeepsTheAfternoon()
        {
            db.Room("201", "外科一室", "200", 2);
            db.Queued("U1", "张三", "男", "200", "201");
            db.Queued("U2", "李四", "女", "200", "201");
            // U1 is set to 09:00 and U2 to 15:00 of today, so the day query must return both
            // morning and afternoon entries.
            db.Sql("update NowTeam set TeamTime=dateadd(hour,9,convert(datetime,convert(varchar(10),getdate(),120))) where Userid='U1'");
            db.Sql("update NowTeam set TeamTime=dateadd(hour,15,convert(datetime,convert(varchar(10),getdate(),120))) where Userid='U2'");
            List<string> names = new List<string>();
            foreach (VnowTeam v in new BLL.VnowTeam(db.Conn).SelectTeamList(DateTime.Now, "201")) names.Add(v.UserName);
            Assert.Equal(new List<string> { "张三", "李四" }, names);
        }

        [Fact]
        public void CallIsRecordedOnlyWhenTheSwitchIsOn()
        {
            BLL.DepartCall calls = new BLL.DepartCall(db.Conn);
            DepartCall call = new DepartCall { TJcode = "TJU1", DepartName = "外科一室", DepartmentsID = "201", UserID = "U1", UserName = "张三", UserSex = "男",
                TeamState = 1, wdCode = "", Remake = "请张三到外科一室检查" };
            Assert.True(calls.Add(call));
            // After ysziscall is set to '0', Add returns false and stores nothing, so exactly one
            // call row remains.
            db.Sql("update PDConfig set ConfValue='0' where ConfKey='ysziscall'");
            Assert.False(calls.Add(call));
            Assert.Equal("请张三到外科一室检查", Assert.Single(calls.GetList("DepartmentsID='201'")).Remake);
        }

        [Fact]
        public void WaitingTimesFollowTheQueueAndCheckTime()
        {
            db.Room("201", "外科一室", "200", 2);
            db.Queued("U1", "张三", "男", "200", "201");
            db.Queued("U2", "李四", "女", "200", "201");
            BLL.NowTeam team = new BLL.NowTeam(db.Conn);
            BLL.Employee emp = new BLL.Employee(db.Conn);
            // These are the values for two people queued in room 201 as seeded by db.Room.
            Assert.Equal(2, team.GetPople("201"));
            Assert.Equal("10", team.waitTimeBYDepartid("201"));
            Assert.Equal("15", emp.GetWaittime("201"));
            Assert.Equal("5", emp.GetDepartmentWaitTime("201", team.GetNowTime()));
            Assert.Equal("外科一室(2)", team.Getusernowinfo("U2"));
            db.Sql("update NowTeam set TeamTime=dateadd(millisecond,500,dateadd(hour,9,convert(datetime,convert(varchar(10),getdate(),120)))) where Userid='U1'");
            db.Sql("update NowTeam set TeamTime=dateadd(hour,10,convert(datetime,convert(varchar(10),getdate(),120))) where Userid='U2'");
            // The first entry's time is read back from the table, so it matches the stored value
            // exactly, half second included. GetTime must then return the next entry's time as
            // text.
            DateTime first = (DateTime)team.SelectData("select TeamTime from NowTeam where Userid='U1'").Rows[0][0];
            Assert.Equal(Row("U2").Teamtime.ToString(), team.GetTime(first, "201"));
        }

        [Fact]
        public void ItemListKeepsADepartmentWhoseIdIsPartOfAnother()
        {
            BLL.NowTeam team = new BLL.NowTeam(db.Conn);
            // Department IDs "11", "1" and "11" are stored for three items. The list drops the
            // repeated "11" but keeps "1", even though "1" is part of "11".
            team.insertuser_item2("TJU1", "I1", "11", "0");
            team.insertuser_item2("TJU1", "I2", "1", "0");
            team.insertuser_item2("TJU1", "I3", "11", "0");
            Assert.Equal("11,1", team.selectuser_itemlist("TJU1"));
        }

        [Fact]
        public void LedPanelTakesTheLine()
        {
            tpzpControl led = new tpzpControl();
            Assert.True(led.checkConnection(1, 9600, 1));
            // sendDataOnly returns 0 on success, and the text reaches the log file named by the
            // DLLTPZP_LOG environment variable.
            Assert.Equal(0, led.sendDataOnly(1, 9600, 1, 0, "请张三到外科一室检查", 1));
            Assert.Contains("请张三到外科一室检查", File.ReadAllText(Environment.GetEnvironmentVariable("DLLTPZP_LOG")));
        }
    }
}
