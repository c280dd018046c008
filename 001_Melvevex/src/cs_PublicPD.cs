/*
 * Assigns a person in an examination queue to the next department and returns the guidance text
 * shown or spoken to them. NewPD is the entry point. It handles a pending second-breath re-queue
 * and removes departments the person is already queued at. It then derives sex and VIP filter
 * values and picks one of three paths: the single-department path, the region-preference path or
 * the general path. GetNeedDepartList turns a comma-separated department string into
 * DepartmentsInfo records and refreshes the shared StrWhere and WDLDepartmentName fields.
 * PdByClassIDs makes the actual choice among fasting, canteen, free and waiting departments and
 * writes NowTeam rows; NewPD and PdByClassIDs pass state to each other through instance fields
 * (YX, QYYES, QYNO, QYYXYES, NotNowTeam, newPdCount), so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Melvevex.Model;
using Ixnefen;


namespace Melvevex
{
    public class cs_PublicPD
    {

        #region 实例变量集合声明区
        /// <summary>
        /// Configuration reader; every setting in this class is fetched with
        /// GetModel(key).ConfValue, read again at call time rather than cached, except for the
        /// values the constructor stores.
        /// </summary>
        BLL.PDConfig pdconfig = new BLL.PDConfig(PublicTool.SqlConnection);
        /// <summary>
        /// Access to the NowTeam queue table, and also the raw SQL helpers SelectSql (single scalar
        /// as string) and SelectData (DataTable) used for counts and lookups throughout.
        /// </summary>
        BLL.NowTeam BllNowTeam = new BLL.NowTeam(PublicTool.SqlConnection);
        BLL.DepartmentsInfo BllDepart = new BLL.DepartmentsInfo(PublicTool.SqlConnection);//客户端用
        /// <summary>
        /// Read from the INI file by the constructor; only the exact value "Y" makes the finish
        /// paths post a DepartCall end-of-exam message.
        /// </summary>
        string GlobalCall = "";   //是否开启大屏
        /// <summary>
        /// Read by the constructor, but NewPD declares a local of the same name and re-reads the
        /// setting, and PdByClassIDs takes it as a parameter, so this field is not what the filters
        /// see.
        /// </summary>
        string ISVIPIndepe = "";   //是否优先Vip
        /// <summary>
        /// Set by the constructor and cleared to an empty string at the start of every NewPD call.
        /// </summary>
        string ISCOM = "";//是否强制
        /// <summary>
        /// "0" selects the long guidance text with floor and room number; any other value,
        /// including the empty string left when the setting cannot be read, gives only the
        /// department name.
        /// </summary>
        string yszxyzts = "";
        /// <summary>
        /// Rows added through this object carry the messages for the person, such as the
        /// end-of-exam notice or the "remaining departments not logged in" notice.
        /// </summary>
        BLL.DepartCall departcall = new BLL.DepartCall(PublicTool.SqlConnection);   //请到检查
        /// <summary>
        /// Used to reload the stored person record, so some checks compare against the saved
        /// NeedDepart rather than the in-memory copy that NewPD may already have trimmed.
        /// </summary>
        BLL.UserInfo userinfo = new BLL.UserInfo(PublicTool.SqlConnection);
        /// <summary>
        /// Threshold from configuration, converted with Convert.ToInt32 whenever PdByClassIDs
        /// compares it with GetDepartmentWaitTime results; a non-numeric value makes those
        /// comparisons throw.
        /// </summary>
        string OutTime = "";
        /// <summary>
        /// Snapshot of the person's NeedDepart taken by NewPD before any department is removed;
        /// PdByClassIDs uses it for its single retry when it is longer than four characters.
        /// </summary>
        string Newdepartmentid = "";
        /// <summary>
        /// Reset to 0 by NewPD; every recursive retry in PdByClassIDs requires it to be 0 and
        /// increments it first, so one NewPD call causes at most one retry.
        /// </summary>
        int newPdCount = 0;
        /// <summary>
        /// When true, the tail of PdByClassIDs writes the chosen department into NowTeam; when
        /// false it only builds the guidance text, which lets NewPD run trial selections and
        /// compare them.
        /// </summary>
        bool QYYXYES = true;

        /// <summary>
        /// Setting read by NewPD; when the region pick waits longer than the general pick by more
        /// than this number, the general pick is used instead.
        /// </summary>
        string ConfTime = "";
        /// <summary>
        /// Holds the department chosen by PdByClassIDs while YX is 0, that is, the
        /// region-preference candidate.
        /// </summary>
        DepartmentsInfo QYYES = new DepartmentsInfo();
        /// <summary>
        /// Holds the department chosen by PdByClassIDs while YX is 1, that is, the candidate from
        /// the general pass over all needed departments.
        /// </summary>
        DepartmentsInfo QYNO = new DepartmentsInfo();
        /// <summary>
        /// Selects which of QYYES or QYNO PdByClassIDs fills; NewPD sets it to 0 before the region
        /// pass and to 1 before the general pass, and resets it to 0 at the start of each call.
        /// </summary>
        int YX = 0;
        /// <summary>
        /// Reset to true by NewPD; the combined-item step of PdByClassIDs sets it to false.
        /// </summary>
        bool istsquyx = true;
        /// <summary>
        /// Quoted, comma-separated department IDs left by the last GetNeedDepartList call, such as
        /// '101','102'; NewPD puts it in an SQL IN list and replaces an empty value with '' so the
        /// IN clause still parses.
        /// </summary>
        public string StrWhere = "";
        /// <summary>
        /// Names collected by the last GetNeedDepartList call, each followed by a comma; used in
        /// the "remaining departments not logged in" texts after the trailing comma is trimmed.
        /// </summary>
        public string WDLDepartmentName = "";
        #endregion
        /// <summary>
        /// When false, PdByClassIDs has already decided to keep the person's older queue row, so
        /// the final Add/Update in its tail is skipped; PdByClassIDs resets it to true on entry.
        /// </summary>
        bool NotNowTeam=true;

        #region 构造函数
        /// <summary>
        /// Loads the switches used by every later call. The INI value and yszxyzts are optional and
        /// fall back to an empty string. The ISVIPIndepe and ISCOM lookups are not guarded, so an
        /// exception there leaves the constructor.
        /// </summary>
        public cs_PublicPD()
        {
            try
            {
                // Any error reading the INI file is swallowed, leaving GlobalCall empty, which
                // behaves like any value other than "Y".
                GlobalCall = IniHelper.IniReadvalue("System", "GlobalCall");
            }
            catch (Exception e)
            {
            }

            // Not wrapped in try, so a missing or unreadable setting makes the constructor throw.
            ISVIPIndepe = pdconfig.GetModel("ISVIPIndepe").ConfValue.Trim();
            ISCOM = pdconfig.GetModel("ISCOM").ConfValue.Trim();
            try
            {
                // Missing setting leaves yszxyzts empty, which selects the short, name-only
                // guidance texts.
                yszxyzts = pdconfig.GetModel("yszxyzts").ConfValue.Trim();
            }
            catch (Exception e)
            { }
        }
        #endregion

        #region 自定义公用函数
        /// <summary>
        /// Computes the next department for newuserinfo and returns the guidance text. ISNNewPD
        /// true adds a new NowTeam row, false updates the existing one. An empty NowTeamDeparmentid
        /// uses the person's latest row (GetModelnew); otherwise the row for that department is
        /// used. Return values include "please go to … for examination/wait", "体检结束" (exam
        /// finished), "语音未初始化" (voice not initialised), "C13calssid参数丢失" and "remaining departments
        /// not logged in" texts.
        /// </summary>
        public string NewPD(UserInfo newuserinfo, Boolean ISNNewPD, string NowTeamDeparmentid)
        {
            // Resets the retry counter first so PdByClassIDs can retry once during this call,
            // whatever happened in the previous call on the same instance.
            newPdCount = 0;
            //判断科室2次呼吸
            try
            {
                // The C13calssid setting names the class of the second-breath department; an empty
                // value turns the whole second-breath check off. Any exception inside this block,
                // including a missing setting, ends the call with "C13calssid参数丢失" before anything
                // is queued.
                string C13 = pdconfig.GetModel("C13calssid").ConfValue.Trim();
                if (C13 != "")
                {
                    // A second-breath record for this person with Second=0 means the second
                    // measurement is still pending; only the first such row is used.
                    DataTable dtc = BllNowTeam.SelectData("select * from C13Record where tjcode='" + newuserinfo.tjCode + "' and Second=0");
                    if (dtc != null && dtc.Rows.Count > 0)
                    {
                        DateTime fristtime = Convert.ToDateTime(dtc.Rows[0]["fristtime"].ToString());

                        TimeSpan nowsj = DateTime.Now - fristtime;

                        // Elapsed minutes are the Minutes component, plus 60 when Hours is above
                        // zero. Hours only decides whether 60 is added, so 40 minutes gives 40 and
                        // 1 h 10 min gives 70.
                        int nowm = 0;
                        nowm = nowsj.Minutes;
                        if (nowsj.Hours > 0)
                        {
                            nowm = nowm + 60;
                        }
                        // Default wait before the second breath is 30; it drops to 15 when the
                        // person's first item in the second-breath department equals the item id
                        // literal compared below.
                        string pddconfvalue = "30";
                        string sqlFP = "SELECT top 1 itemid FROM user_item where departmentid='" + C13 + "' AND tjcode='" + newuserinfo.tjCode + "' ";
                        string fpitemid = BllNowTeam.SelectSql(sqlFP);
                        if (fpitemid == "20000000042065")
                        {
                            pddconfvalue = "15";
                        }
                        else
                        {
                            pddconfvalue = "30";
                        }
                        // Once the elapsed minutes reach the threshold (for example 70 ≥ 30), the
                        // person is sent back to the second-breath department instead of following
                        // the normal selection.
                        if (nowm >= Convert.ToInt16(pddconfvalue))
                        {
                            // Takes the first department of that class and moves the person's
                            // latest queue row there with a fresh time, state 0 and Times 0, so
                            // they enter that queue as a new arrival.
                            string sqlc13 = BllNowTeam.SelectSql(" select top 1 DepartmentsID from  DepartmentsInfo where ClassID='" + C13 + "'");
                            NowTeam c13team = BllNowTeam.GetModelnew(newuserinfo.UserID);

                            c13team.DepartmentsID = sqlc13;
                            c13team.Teamtime = BllNowTeam.GetNowTime();
                            c13team.Teamstate = 0;
                            c13team.Times = 0;
                            BllNowTeam.Update(c13team);
                            DepartmentsInfo C13Dep = BllDepart.GetModel(sqlc13);
                            // The text has the same shape as the normal guidance text: floor, room
                            // and name when yszxyzts is "0", otherwise only the name, followed by
                            // "second breath".
                            if (yszxyzts == "0")
                                return "请到" + C13Dep.Floor + "楼" + C13Dep.RoomNumber + "房间" + C13Dep.Name + "二次呼吸";
                            else
                                return "请到" + C13Dep.Name + "二次呼吸";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return "C13calssid参数丢失";
            }
            // Per-call state is cleared here because the same instance serves repeated calls and
            // PdByClassIDs reads these fields instead of parameters.
            OutTime = "";
            Newdepartmentid = "";
            QYYXYES = true;//区域优先是否有等候科室与非区域优先科室登陆科室对比
            ConfTime = "";//优先等候人员数量的配置参数
            YX = 0;//指定是区域优先与否的走向
            istsquyx = true;//是否同区域优先的问题
            NotNowTeam = true;//是否在动态排序，加入新的NowTeam表中
            ISCOM = "";//仅异常数据时候启用
            QYYXYES = true;//是否开启区域优先
            NotNowTeam = true;

            string msg = "";//最后的返回参数
            // Snapshot before the filtering below removes class IDs from NeedDepart; PdByClassIDs
            // retries with this untouched value.
            Newdepartmentid = newuserinfo.NeedDepart;
            Newdepartmentid = newuserinfo.NeedDepart;
            // ISRegion "Y" turns on region preference: departments in the same region as the
            // person's current one are tried first.
            string ISRegion = pdconfig.GetModel("ISRegion").ConfValue.Trim();
            OutTime = pdconfig.GetModel("OutTime").ConfValue.Trim();
            ConfTime = pdconfig.GetModel("ConfTime").ConfValue.Trim();

            // Template for the message row posted on finish; the department fields and text are
            // filled only on the end-of-exam path.
            DepartCall DepartCallModel = new DepartCall();
            DepartCallModel.TJcode = newuserinfo.tjCode;
            DepartCallModel.UserID = newuserinfo.UserID;
            DepartCallModel.UserName = newuserinfo.Name;
            DepartCallModel.UserSex = newuserinfo.Sex;
            DepartCallModel.TeamState = 1;
            DepartCallModel.wdCode = newuserinfo.WdCode;
            //新日志实例化
            BLL.OpreateNote NewOpreteNote = new BLL.OpreateNote();
            OpreateNontEnter OperateNoteModel = new OpreateNontEnter();
            BLL.DepartmentsInfo bll = new BLL.DepartmentsInfo(PublicTool.SqlConnection);
            //从系统管理员信息表获取操作者工号
            try
            {
                // The operator id comes from Glod.emp; when that throws, for example when no
                // operator is set, the log entry gets an empty id instead of aborting the call.
                OperateNoteModel.EmployeeID = Glod.emp.UserName;

            }
            catch (Exception e)
            {
                OperateNoteModel.EmployeeID = "";
            }
            OperateNoteModel.UserID = newuserinfo.tjCode;
            OperateNoteModel.OperateTime = BllNowTeam.GetNowTime();
            OperateNoteModel.IPAdress = NewOpreteNote.GetLocalIp();
            //新日志实例化 end

            int sex = 0;
            int vip = 0;
            NowTeam currentTeam = new NowTeam();
            // An empty NowTeamDeparmentid means "use the person's latest queue row"; otherwise the
            // row for the given department is loaded, and it may be null.
            if (NowTeamDeparmentid == "")
            {
                currentTeam = BllNowTeam.GetModelnew(newuserinfo.UserID);
            }
            else
            {
                currentTeam = BllNowTeam.GetModel(newuserinfo.UserID, NowTeamDeparmentid);
            }
            // Unless Glod.ISSHUSAN is set, the ClassID of every department the person is currently
            // queued at is removed from NeedDepart, so that the person is not sent back to where
            // they already wait.
            if (Glod.ISSHUSAN == false)
            {//当前登陆科室过滤开关
                DepartmentsInfo teamDepartment = new DepartmentsInfo();
                if (currentTeam != null)
                {
                    // This lookup uses the row from GetModel(UserID), not currentTeam, so it can
                    // name a different department when the person has several rows.
                    teamDepartment = BllDepart.GetModel(BllNowTeam.GetModel(newuserinfo.UserID).DepartmentsID);
                    if (teamDepartment != null)
                    {
                        if (newuserinfo.NeedDepart.Contains(teamDepartment.ClassID))
                        {
                            if (Glod.ISSHUSAN == false)
                            {
                                // Replace removes every occurrence of the ClassID text, so
                                // "101,102," with ClassID "102" becomes "101,,"; GetNeedDepartList
                                // later trims trailing commas.
                                newuserinfo.NeedDepart = newuserinfo.NeedDepart.Replace(teamDepartment.ClassID, "");
                            }
                        }
                    }
                    NowTeam newestTeam = new NowTeam();
                    newestTeam = BllNowTeam.GetModelnew(newuserinfo.UserID);
                    if (newestTeam != null)
                    {
                        teamDepartment = BllDepart.GetModel(newestTeam.DepartmentsID);
                    }
                    if (teamDepartment != null && teamDepartment.DepartmentsID != null)
                    {
                        if (newuserinfo.NeedDepart.Contains(teamDepartment.ClassID))
                        {
                            if (Glod.ISSHUSAN == false)
                            {
                                newuserinfo.NeedDepart = newuserinfo.NeedDepart.Replace(teamDepartment.ClassID, "");
                            }
                        }
                    }
                    // Third lookup through GetModel(UserID); each of the three department checks
                    // strips the matching ClassID independently.
                    NowTeam userTeam = new NowTeam();
                    userTeam = BllNowTeam.GetModel(newuserinfo.UserID);
                    teamDepartment = BllDepart.GetModel(userTeam.DepartmentsID);
                    if (teamDepartment != null && teamDepartment.ClassID != null)
                    {
                        if (newuserinfo.NeedDepart.Contains(teamDepartment.ClassID))
                        {
                            if (Glod.ISSHUSAN == false)
                            {
                                newuserinfo.NeedDepart = newuserinfo.NeedDepart.Replace(teamDepartment.ClassID, "");
                            }
                        }
                    }
                }
            }
            // Male maps to 1 and anything else to 2. The value is flipped right after, so a male
            // ends with 2 and anyone else with 1.
            if (newuserinfo.Sex == "男")
            {
                sex = 1;
            }
            else
            {
                sex = 2;
            }
            if (newuserinfo.Vip == 1)
            {
                vip = 1;
            }
            else
            {
                vip = 2;
            }

            // After the flip, sex holds the value that the balancing loops compare with a
            // department's Flag: a candidate is kept there only when its Flag differs, so a male
            // (sex 2) skips departments flagged 2.
            if (sex == 1)
            {
                sex = 2;
            }
            else
            {
                sex = 1;
            }

            // The setting is re-read here, shadowing the constructor's field. Unless it is "Y",
            // vip is flipped as well. For example, Vip 1 with a setting of "N" passes vip 2 to
            // every filter.
            string ISVIPIndepe = pdconfig.GetModel("ISVIPIndepe").ConfValue.Trim();
            if (ISVIPIndepe != "Y")
            {
                if (vip == 1)
                {
                    vip = 2;
                }
                else
                {
                    vip = 1;
                }
            }

            // No departments left means the exam is over: the queue row is deleted, and the end
            // message is posted when GlobalCall is "Y" and UserID is set. A null currentTeam is
            // simply not deleted.
            if (string.IsNullOrEmpty(newuserinfo.NeedDepart))
            {
                if (currentTeam != null)
                    BllNowTeam.Delete(currentTeam.ID);
                if (!String.IsNullOrEmpty(newuserinfo.UserID) && GlobalCall == "Y")
                {
                    DepartCallModel.DepartmentsID = "";
                    DepartCallModel.DepartName = "";
                    DepartCallModel.Remake = "恭喜您完成本次体检，请到一楼服务台交还寻呼机和指引单！";
                    departcall.Add(DepartCallModel);
                    OperateNoteModel.OperateNote = "体检结束";
                    NewOpreteNote.insertOpre(OperateNoteModel);
                }
                return "体检结束";
            }

            List<DepartmentsInfo> NeedRegionDepartment = new List<DepartmentsInfo>();
            // With istrue set the list comes from BllDepart.GetNeedDepartList; the call also
            // rewrites StrWhere and WDLDepartmentName, which the region path below relies on.
            GetNeedDepartList(newuserinfo.NeedDepart, out NeedRegionDepartment, true);
            // Falls back to the latest row so that the single- and multi-department paths below
            // always have a row object to fill.
            if (currentTeam == null)
            {
                currentTeam = BllNowTeam.GetModelnew(newuserinfo.UserID);
            }
            // A null list is also treated as finished, but unlike the empty-string case the row is
            // kept with an empty department, added or time-stamped depending on ISNNewPD.
            if (NeedRegionDepartment == null)
            {
                currentTeam.DepartmentsID = "";
                if (ISNNewPD == true)
                {
                    BllNowTeam.Add(currentTeam);
                    OperateNoteModel.OperateNote = "动态排序：编码241";
                    NewOpreteNote.insertOpre(OperateNoteModel);
                }
                else
                {
                    BllNowTeam.UpdateTimeNow(currentTeam);
                    OperateNoteModel.OperateNote = "动态排序：编码248";
                    NewOpreteNote.insertOpre(OperateNoteModel);
                }
                if (!String.IsNullOrEmpty(newuserinfo.UserID) && GlobalCall == "Y")
                {
                    DepartCallModel.DepartmentsID = "";
                    DepartCallModel.DepartName = "";
                    DepartCallModel.Remake = "恭喜您完成本次体检，请到一楼服务台交还寻呼机和指引单！";
                    departcall.Add(DepartCallModel);
                    OperateNoteModel.OperateNote = "动态排序：体检结束";
                    NewOpreteNote.insertOpre(OperateNoteModel);
                }
                msg = "体检结束";
                return "体检结束";
            }

            // Exactly one needed department left: try a free room of that department first, and
            // otherwise queue the person there to wait.
            if (NeedRegionDepartment.Count == 1)
            {
                // The single ID is wrapped in quotes because GetFreeNeedDepartList takes a
                // ready-made SQL list.
                List<DepartmentsInfo> listdepart = BllDepart.GetFreeNeedDepartList("'" + NeedRegionDepartment[0].DepartmentsID + "'", sex, vip, ISVIPIndepe);
                // Glod.ISYYWCSH is checked right after GetFreeNeedDepartList. When it is set it is
                // cleared and the call returns "voice not initialised" without queuing, so the
                // next call starts clean.
                if (Glod.ISYYWCSH)
                {
                    Glod.ISYYWCSH = false;
                    return "语音未初始化";
                }
                else
                {
                    if (listdepart != null && listdepart.Count > 0)
                    {

                        #region 存在该科室
                        // Departments of the free department's class whose item groups match this
                        // person's items. One match is used directly; several are load-balanced
                        // below; none falls back to the first free department.
                        DataTable dt125 = getitemGroupDep(listdepart[0].ClassID, newuserinfo.tjCode);
                        if (dt125 != null && dt125.Rows.Count == 1)
                        {
                            currentTeam.DepartmentsID = dt125.Rows[0][0].ToString();
                        }
                        string band = "";
                        int dj = 0;
                        int sj = 0;
                        // The default is row 0. Then, among rows whose Flag differs from sex and
                        // whose Vip differs from vip, the row with the fewest NowTeam entries
                        // wins, and ties are settled by fewer UserDepartmentNote rows today
                        // between 00:00 and 23:00.
                        if (dt125 != null && dt125.Rows.Count > 1)
                        {
                            currentTeam.DepartmentsID = dt125.Rows[0][0].ToString();
                            for (int i = 0; i <= dt125.Rows.Count - 1; i++)
                            {
                                DepartmentsInfo ItemGroupdep = BllDepart.GetModel(dt125.Rows[i][0].ToString());
                                if (ItemGroupdep.Flag != sex && ItemGroupdep.Vip != vip)
                                {
                                    // Only row 0 sets the baseline. If row 0 fails the filter, dj
                                    // and sj stay 0, no later count can be lower, band stays empty
                                    // and row 0 is kept.
                                    if (i == 0)
                                    {
                                        band = dt125.Rows[i][0].ToString();
                                        dj = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                        sj = Convert.ToInt32(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                                    }
                                    else
                                    {
                                        int band1 = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                        int sj1 = Convert.ToInt32(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                                        // Worked example: A(queue 3, today 10), B(2, 12), C(2, 8)
                                        // gives A, then B because 2<3, and then C because 2==2 and
                                        // 8<10. sj is never updated after row 0, so ties are
                                        // always measured against row 0's daily count.
                                        if (band1 < dj)
                                        {
                                            dj = band1;
                                            band = dt125.Rows[i][0].ToString();
                                        }
                                        if (band1 == dj)
                                        {
                                            if (sj1 < sj)
                                            {
                                                dj = band1;
                                                band = dt125.Rows[i][0].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            if (band != "")
                            {
                                currentTeam.DepartmentsID = band;
                            }


                        }
                        else
                        {
                            currentTeam.DepartmentsID = listdepart[0].DepartmentsID;
                        }
                        // Teamstate 0 and Times 0 start the person fresh in the chosen queue;
                        // ISNNewPD decides between inserting a new row and updating the existing
                        // one.
                        currentTeam.Teamstate = 0;
                        currentTeam.Times = 0;
                        if (ISNNewPD == true)
                        {
                            BllNowTeam.Add(currentTeam);
                        }
                        else
                        {
                            BllNowTeam.Update(currentTeam);
                        }
                        // The department is reloaded because the balancing may have replaced the
                        // ID, and the text must name the room actually stored.
                        listdepart[0] = BllDepart.GetModel(currentTeam.DepartmentsID);
                        msg = "请到" + listdepart[0].Floor + "楼" + listdepart[0].Name + listdepart[0].RoomNumber + "房间检查";
                        OperateNoteModel.OperateNote = "动态排序：编码286" + msg;
                        NewOpreteNote.insertOpre(OperateNoteModel);
                        if (yszxyzts == "0")
                            return "请到" + listdepart[0].Floor + "楼" + listdepart[0].RoomNumber + "房间" + listdepart[0].Name + "检查";
                        else
                            return "请到" + listdepart[0].Name + "检查";

                        #endregion
                    }
                    else
                    {
                        // No free room for the last department: the person is queued to wait there
                        // instead.
                        OperateNoteModel.OperateNote = "问题排查:编号428,无空闲科室;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                        NewOpreteNote.insertOpre(OperateNoteModel);
                        string departmentsId = "";
                        //正常排队
                        if (newuserinfo.NeedDepart.TrimEnd(',').Split(',').Length > 1)
                        {
                            departmentsId = BllNowTeam.OneDepartmentIDByWhereForKF("classid in ('" + NeedRegionDepartment[0].DepartmentsID + "')", sex, vip, ISVIPIndepe);
                        }
                        else
                        {
                            departmentsId = BllNowTeam.OneDepartmentIDByWhereForKFone("classid in (" + NeedRegionDepartment[0].DepartmentsID + ")", sex, vip, ISVIPIndepe);
                        }
                        BLL.Employee emp1689 = new BLL.Employee(PublicTool.SqlConnection);
                        // Confirms that the returned ID names an existing department; an empty or
                        // unknown ID leads to the broader search in the else branch.
                        List<DepartmentsInfo> deplist = BllDepart.GetList(" DepartmentsID='" + departmentsId + "'");
                        if (deplist.Count > 0)
                        {
                            //有可检项目科室

                            OperateNoteModel.OperateNote = "问题排查:编号475,有可检科室" + departmentsId.Replace("'", "") + ";当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                            //将体检人排到等待科室队列
                            currentTeam.Teamtime = BllNowTeam.GetNowTime();
                            //获得需检科室等待但是该科室科室中没有该项目
                            DataTable dtber = BllNowTeam.SelectData("select DepartmentsInfo.DepartmentsID from DepartmentsInfo,LoginInfo where ClassID='" + BllDepart.GetModel(departmentsId).ClassID + "' and ItemGroupID in(select itemid from user_item where tjcode='" + newuserinfo.tjCode + "' and state=0)  and LoginInfo.Enable=1 and DepartmentsInfo.DepartmentsID=LoginInfo.DepartmentsID");
                            if (dtber != null && dtber.Rows.Count == 1)
                            {
                                departmentsId = dtber.Rows[0][0].ToString();
                                currentTeam.DepartmentsID = dtber.Rows[0][0].ToString();
                            }
                            string band = "";
                            int dj = 0;
                            int sj = 0;
                            if (dtber != null && dtber.Rows.Count > 1)
                            {
                                currentTeam.DepartmentsID = dtber.Rows[0][0].ToString();
                                for (int i = 0; i <= dtber.Rows.Count - 1; i++)
                                {
                                    DepartmentsInfo ItemGroupdep = BllDepart.GetModel(dtber.Rows[i][0].ToString());
                                    if (ItemGroupdep.Flag != sex && ItemGroupdep.Vip != vip)
                                    {
                                        if (i == 0)
                                        {
                                            departmentsId = dtber.Rows[i][0].ToString();
                                            band = dtber.Rows[i][0].ToString();
                                            dj = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                            sj = Convert.ToInt16(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                                        }
                                        else
                                        {
                                            int band1 = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                            int sj1 = Convert.ToInt32(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                                            if (band1 < dj)
                                            {
                                                dj = band1;
                                                band = dtber.Rows[i][0].ToString();
                                                departmentsId = dtber.Rows[i][0].ToString();
                                            }
                                            if (band1 == dj)
                                            {
                                                if (sj1 < sj)
                                                {
                                                    dj = band1;
                                                    band = dtber.Rows[i][0].ToString();
                                                    departmentsId = dtber.Rows[i][0].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                                if (band != "")
                                {
                                    currentTeam.DepartmentsID = band;
                                }


                            }
                            // departmentsId, not the row-0 default written above, is what is
                            // stored, so a balancing loop that found no qualifying row keeps the
                            // ID from the earlier lookup.
                            if (ISNNewPD == true)
                            {
                                // The insert path does not reset Teamstate or Times, unlike the
                                // update path below.
                                currentTeam.DepartmentsID = departmentsId;
                                OperateNoteModel.OperateNote = "动态排序：编码313";
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                BllNowTeam.Add((currentTeam));
                            }
                            else
                            {
                                currentTeam.DepartmentsID = departmentsId;
                                currentTeam.Teamstate = 0;
                                currentTeam.Times = 0;
                                OperateNoteModel.OperateNote = "动态排序：编码319";
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                BllNowTeam.Update(currentTeam);
                            }
                            // Reloaded so the wait text names the stored department; this text
                            // says "wait" instead of "examination".
                            deplist[0] = BllDepart.GetModel(currentTeam.DepartmentsID);
                            msg = "请到" + deplist[0].Floor + "楼" + deplist[0].RoomNumber + "房间" + deplist[0].Name + "等候";
                            if (yszxyzts == "0")
                                return "请到" + deplist[0].Floor + "楼" + deplist[0].RoomNumber + deplist[0].Name + "等候";
                            else
                                return "请到" + deplist[0].Name + "等候";
                            
                        }
                        else
                        {
                            // Neither a free room nor a waiting queue exists for the last
                            // department, so the search widens to the remaining departments.
                            OperateNoteModel.OperateNote = "问题排查:编号561,无可检科室;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                            if (ISRegion == "Y")
                            {
                                QYYXYES = true;
                                // An empty DepartmentsID means the person is not yet queued
                                // anywhere, so there is no region to prefer.
                                if (currentTeam.DepartmentsID != "")//查询是否有体检科室
                                {
                                    if (StrWhere == "")
                                    {
                                        StrWhere = "''";
                                    }
                                    OperateNoteModel.OperateNote = "问题排查:编号573,如果已经开始体检，即当前队列中有该体检人信息;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    // The person's region comes from the department they are
                                    // queued at. The candidates are the class departments of that
                                    // region that are also in StrWhere, the list left by the last
                                    // GetNeedDepartList call.
                                    List<DepartmentsInfo> currentDepartments = BllDepart.GetList("DepartmentsID = " + currentTeam.DepartmentsID);
                                    List<DepartmentsInfo> listDepart = BllDepart.GetList("DepartmentsID in (select ClassID from DepartmentsInfo where Region='" + currentDepartments[0].Region + "')   and  DepartmentsID in (" + StrWhere + ")");

                                    string NeedDepart = newuserinfo.NeedDepart;
                                    bool isktfcy = false;

                                    // If any remaining department's Remarks is exactly "空腹"
                                    // (fasting), the person must not be sent to a department whose
                                    // Remark contains "餐厅" (canteen) yet.
                                    for (int a = 0; a < NeedDepart.Split(',').Length; a++)
                                    {
                                        string Anameisktfcy = BllNowTeam.SelectSql("SELECT Remarks FROM DepartmentsInfo where DepartmentsID='" + NeedDepart.Split(',')[a] + "' ");
                                        if (Anameisktfcy == "空腹")
                                        {
                                            isktfcy = true;
                                        }
                                    }
                                    if (isktfcy)
                                    {
                                        // The loop walks a copy because removing from the list
                                        // being enumerated would throw.
                                        List<DepartmentsInfo> ghlistDepart = new List<DepartmentsInfo>(listDepart);
                                        foreach (DepartmentsInfo tempgh in ghlistDepart)
                                        {
                                            if (tempgh.Remark.Contains("餐厅"))
                                            {
                                                listDepart.Remove(tempgh);
                                            }
                                        }
                                    }
                                    // No same-region candidates: all remaining departments are
                                    // searched. If PdByClassIDs throws, it is retried once with a
                                    // freshly fetched list, and a second failure propagates.
                                    if (listDepart.Count == 0)
                                    {
                                        OperateNoteModel.OperateNote = "问题排查:编号573,NeedRegionDepartment为0" + StrWhere.Replace("'", "") + ";" + currentDepartments[0].Region + "，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        //查询所有需检科室
                                        List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                        GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                                        try
                                        {
                                            msg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                        }
                                        catch (Exception e)
                                        {
                                            OperateNoteModel.OperateNote = "问题排查:编号597,catch，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                            NewOpreteNote.insertOpre(OperateNoteModel);
                                            //查询所有需检科室
                                            List<DepartmentsInfo> Regionmodel1 = new List<DepartmentsInfo>();
                                            GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel1, false);
                                            msg = PdByClassIDs(Regionmodel1, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                        }
                                    }
                                    else
                                    {
                                        // Same-region candidates exist and are tried first; on an
                                        // exception the full list of remaining departments is used
                                        // instead.
                                        OperateNoteModel.OperateNote = "问题排查:编号609,catch，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        try
                                        {
                                            msg = PdByClassIDs(listDepart, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                        }
                                        catch (Exception e)
                                        {
                                            OperateNoteModel.OperateNote = "问题排查:编号620,catch，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                            NewOpreteNote.insertOpre(OperateNoteModel);
                                            List<DepartmentsInfo> Regionmodel1 = new List<DepartmentsInfo>();
                                            GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel1, false);
                                            msg = PdByClassIDs(Regionmodel1, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                        }
                                    }

                                }
                                else
                                {
                                    OperateNoteModel.OperateNote = "问题排查:编号636,没有开始体检的，即当前队列中没有人，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                    GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                                    msg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                }
                            }
                            else
                            {
                                OperateNoteModel.OperateNote = "问题排查:编号636,区域不优先，即当前队列中没有人，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                                msg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                            }
                            // "余下" marks a "remaining departments not logged in" result. With one
                            // department left, the person is then forced into that department's
                            // queue by OneDepartmentID, if it returns an ID.
                            if (msg.Contains("余下"))
                            {
                                if (NeedRegionDepartment.Count == 1)
                                {
                                    string departmentsIdone = BllNowTeam.OneDepartmentID(NeedRegionDepartment[0].DepartmentsID, sex, vip, ISVIPIndepe);
                                    if (departmentsIdone != "")
                                    {
                                        currentTeam.DepartmentsID = departmentsIdone;
                                        currentTeam.Teamstate = 0;
                                        currentTeam.Times = 0;
                                        OperateNoteModel.OperateNote = "动态排序：编码319";
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        BllNowTeam.Update(currentTeam);
                                        DepartmentsInfo deponeModel = BllDepart.GetModel(currentTeam.DepartmentsID);
                                        if (yszxyzts == "0")
                                            return "请到" + deponeModel.Floor + "楼" + deponeModel.RoomNumber + "房间" + deponeModel.Name + "等候";
                                        else
                                            return "请到" + deponeModel.Name + "等候";
                                    }
                                }
                            }
                            // Otherwise the text from PdByClassIDs is returned as is, including
                            // empty or "余下" texts.
                            return msg;
                        }
                    }
                }
            }
            else
            {
                // NeedDepart is rebuilt from the filtered list, each ID followed by a comma: [101,
                // 103] gives "101,103,". An empty list gives an empty string.
                newuserinfo.NeedDepart = "";
                foreach (DepartmentsInfo tempdepart in NeedRegionDepartment)
                {
                    newuserinfo.NeedDepart += tempdepart.DepartmentsID + ",";
                }
                if (ISRegion == "Y")
                {
                    if (currentTeam.DepartmentsID != "")
                    {
                        if (StrWhere == "")
                        {
                            StrWhere = "''";
                        }
                        //获取体检人的区域属性
                        List<DepartmentsInfo> currentDepartments = BllDepart.GetList("DepartmentsID = '" + currentTeam.DepartmentsID + "'");
                        List<DepartmentsInfo> listDepart = BllDepart.GetList("DepartmentsInfo.DepartmentsID in (select ClassID from DepartmentsInfo where Region='" + currentDepartments[0].Region + "') and DepartmentsID in (" + StrWhere + ") ");
                        string NeedDepart = newuserinfo.NeedDepart;
                        bool isktfcy = false;

                        for (int a = 0; a < NeedDepart.Split(',').Length; a++)
                        {
                            string Anameisktfcy = BllNowTeam.SelectSql("SELECT Remarks FROM DepartmentsInfo where DepartmentsID='" + NeedDepart.Split(',')[a] + "' ");
                            if (Anameisktfcy == "空腹")
                            {
                                isktfcy = true;
                            }
                        }
                        if (isktfcy)
                        {
                            // Copied into an array so the canteen departments can be removed from
                            // listDepart while iterating.
                            DepartmentsInfo[] ghlistDepart = new DepartmentsInfo[listDepart.Count];
                            listDepart.CopyTo(ghlistDepart, 0);
                            foreach (DepartmentsInfo tempgh in ghlistDepart)
                            {
                                if (tempgh.Remark.Contains("餐厅"))
                                {
                                    listDepart.Remove(tempgh);
                                }
                            }
                        }
                        // Nothing left in the region: all remaining departments are searched and
                        // that result is returned directly.
                        if (listDepart.Count == 0)
                        {
                            //排除同体检中的科室同区域体检人仍需体检全部都做完
                            OperateNoteModel.OperateNote = "问题排查:编号704,同区域没有科室检查，即当前队列中没有人，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                            List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                            GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                            NotNowTeam = false;
                            msg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                            // Restored to true so the next call does not inherit a skipped write.
                            NotNowTeam = true;
                            return msg;
                        }
                        else
                        {
                            OperateNoteModel.OperateNote = "问题排查:编号720,同区域还有科室需要检查，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                            // YX 0 makes the region pass store its pick in QYYES.
                            YX = 0;
                            // yszdyCK007 "0" forces region preference: the region pass runs with
                            // writes enabled and is returned as soon as it yields a text without
                            // "余下".
                            string yszdyCK007 = pdconfig.GetModel("yszdyCK007").ConfValue.ToString();
                            if (yszdyCK007 == "0")
                            {
                                msg = PdByClassIDs(listDepart, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                                if (yszdyCK007 == "0" && msg != "" && !msg.Contains("余下"))
                                {
                                    OperateNoteModel.OperateNote = "问题排查:编号735,强制区域优先，;当前等候科室：" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    return msg;
                                }
                                QYYXYES = false;
                                msg = PdByClassIDs(listDepart, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                            }
                            // The region pass is run again with QYYXYES false, so it only picks
                            // and does not write; the general pass (YX 1) then fills QYNO and smsg
                            // for comparison.
                            QYYXYES = false;
                            msg = PdByClassIDs(listDepart, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                            YX = 1;
                            List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                            GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                            string smsg = "";

                            smsg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                            // NotNowTeam false after the general pass means PdByClassIDs kept the
                            // person's older queue row and deleted the newer one, so its text is
                            // returned without further comparison.
                            if (NotNowTeam == false)//有其他体检人未登陆科室登陆则退出并更新时间。
                            {
                                NotNowTeam = false;
                                return smsg;
                            }
                            else
                            {
                                QYYXYES = true;
                                // Both passes produced a text and the region one is not a
                                // "remaining departments" notice, so their department wait times
                                // are compared.
                                if (msg != "" && smsg != "" && !msg.Contains("余下"))
                                {
                                    BLL.Employee tjtimeEMP = new BLL.Employee(PublicTool.SqlConnection);

                                    string QYY_WaitTime = tjtimeEMP.GetDepartmentWaitTime(QYYES.DepartmentsID, BllNowTeam.GetNowTime());
                                    string QYN_WaitTime = tjtimeEMP.GetDepartmentWaitTime(QYNO.DepartmentsID, BllNowTeam.GetNowTime());

                                    if (QYN_WaitTime != "" && QYY_WaitTime != "")
                                    {
                                        if (Glod.ISSHUSAN)
                                        {
                                            currentTeam.Teamtime = BllNowTeam.GetNowTime();
                                        }
                                        // Worked example: region wait 25, general wait 10,
                                        // ConfTime 10 gives a difference of 15 > 10, so the
                                        // general pick (QYNO) and its text replace the region
                                        // pick. A difference of 15 with ConfTime 20 keeps the
                                        // region pick.
                                        int xiangchajz = Convert.ToInt32(QYY_WaitTime) - Convert.ToInt32(QYN_WaitTime);
                                        if (xiangchajz > Convert.ToInt32(ConfTime))//非区域优先方式进行体检
                                        {
                                            QYYES = QYNO;
                                            msg = smsg;
                                        }
                                        currentTeam.DepartmentsID = QYYES.DepartmentsID;
                                        // Only here is the compared choice written, because both
                                        // trial passes ran with writes disabled.
                                        if (NotNowTeam)
                                        {
                                            if (ISNNewPD == true)
                                            {
                                                currentTeam.Teamtime = BllNowTeam.GetNowTime();
                                                BllNowTeam.Add(currentTeam);
                                                OperateNoteModel.OperateNote = "动态排序：编码477,新增" + msg + ",当前队列" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                                NewOpreteNote.insertOpre(OperateNoteModel);
                                            }
                                            else
                                            {
                                                currentTeam.Teamtime = BllNowTeam.GetNowTime();
                                                currentTeam.Teamstate = 0;
                                                currentTeam.Times = 0;
                                                BllNowTeam.Update(currentTeam);
                                                OperateNoteModel.OperateNote = "动态排序：编码484,更新" + msg + ",当前队列" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                                NewOpreteNote.insertOpre(OperateNoteModel);
                                            }
                                        }
                                        // Reloaded from the stored ID so the text matches the row
                                        // just written.
                                        QYYES = BllDepart.GetModel(currentTeam.DepartmentsID);
                                        if (yszxyzts == "0")
                                            return "请到" + QYYES.Floor + "楼" + QYYES.RoomNumber + "房间" + QYYES.Name + "检查";
                                        return "请到" + QYYES.Name + "检查";

                                    }
                                }
                                else
                                {
                                    // A missing pass result or a "余下" region result ends with the
                                    // names collected by the latest GetNeedDepartList call.
                                    OperateNoteModel.OperateNote = "动态排序：编码514, 余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,当前队列" + BllNowTeam.Getusernowinfo(currentTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    return "余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录";
                                }
                                // Reached when either wait time came back empty; the region text
                                // is returned and no row is written here.
                                return msg;
                            }
                        }
                    }
                    else
                    {
                        // Not yet queued anywhere: there is no region to prefer, so all remaining
                        // departments are searched.
                        List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                        GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                        msg = PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                        return msg;
                    }
                }
                else
                {
                    //查询所有需检科室
                    List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                    GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);

                    return PdByClassIDs(Regionmodel, vip, sex, ISVIPIndepe, newuserinfo, currentTeam, ISNNewPD);
                }
            }
        }
        /// <summary>
        /// 获取需检科室
        /// </summary>
        /// <param name="NeedDepart"></param>
        /// <returns></returns>
        void GetNeedDepartList(string NeedDepart, out List<DepartmentsInfo> listDepart, bool istrue)
        {
            // The PDCCKS department is exempt from the prerequisite removal below.
            string C13 = pdconfig.GetModel("PDCCKS").ConfValue.Trim();

            if (WDLDepartmentName != "")
            {
                WDLDepartmentName = "";
            }
            // Builds the filter with a trailing comma trimmed: "101,102," gives "DepartmentsID in
            // (  '101', '102')". An empty string gives the single entry ''.
            string NeedDepartmentStr = "DepartmentsID in ( ";
            NeedDepart = NeedDepart.TrimEnd(',');
            foreach (string oneddid in NeedDepart.Split(','))
            {
                NeedDepartmentStr += " '" + oneddid + "',";
            }
            NeedDepartmentStr = NeedDepartmentStr.TrimEnd(',') + ")";

            if (istrue == true)
            {
                listDepart = BllDepart.GetNeedDepartList(NeedDepartmentStr);
            }
            else
            {
                listDepart = BllDepart.GetList(NeedDepartmentStr);
            }
            // A null result from the BLL leaves StrWhere as it was, which is why callers guard
            // against its old or empty value.
            if (listDepart != null)
            {
                for (int i3 = 0; i3 < listDepart.Count; i3++)
                {

                    // Names are appended while the index is below 3, including departments removed
                    // just after and revisited indices, so the text can hold more than three
                    // names.
                    if (i3 < 3)
                    {
                        WDLDepartmentName = WDLDepartmentName + listDepart[i3].Name + ",";
                    }
                    // A department is dropped when any non-empty entry of its comma-separated
                    // Remark occurs as text in NeedDepart. For example, department 102 with Remark
                    // "101" is removed while "101" is still needed, unless 102 is the PDCCKS
                    // department.
                    string[] reDep = listDepart[i3].Remark.Split(',');
                    bool isDelect = false;
                    for (int j = 0; j < reDep.Length; j++)
                    {
                        if (reDep[j] != "")
                        {
                            if (isDelect == false)
                            {
                                if (NeedDepart.Contains(reDep[j]))
                                {
                                    if (listDepart[i3].DepartmentsID != C13)
                                    {
                                        listDepart.Remove(listDepart[i3]);
                                        isDelect = true;
                                        // Stepping the index back compensates for Remove shifting
                                        // the next item into the current slot.
                                        i3--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // StrWhere becomes the quoted IDs of the kept departments, such as '101','103'. An
            // empty list gives an empty string, which callers replace with ''.
            if (listDepart != null)
            {
                StrWhere = "";
                foreach (DepartmentsInfo DepNow in listDepart)
                {
                    StrWhere = StrWhere + "'" + DepNow.DepartmentsID + "',";
                }
                StrWhere = StrWhere.TrimEnd(',');
            }
        }
        //根据需检科室------->获取就诊科室
        /// <summary>
        /// 需检科室
        /// </summary>
        /// <param name="NeedRegionDepartment"></param>
        /// <param name="VIP"></param>
        /// <param name="Sex"></param>
        /// <param name="ISVIPIndepe"></param>
        /// <param name="newuserinfo"></param>
        /// <param name="NewTeam"></param>
        /// <param name="ISNNewPD"></param>
        /// <returns></returns>
        public string PdByClassIDs(List<DepartmentsInfo> NeedRegionDepartment, int VIP, int Sex, string ISVIPIndepe, UserInfo newuserinfo, NowTeam NewTeam, bool ISNNewPD)
        {
            // Resets the skip flag on entry, so a false value set by an earlier call does not
            // suppress this call's write.
            NotNowTeam = true;
            string QuyuIDs = "";
            DepartCall DepartCallModel = new DepartCall();
            DepartCallModel.TJcode = newuserinfo.tjCode;
            DepartCallModel.UserID = newuserinfo.UserID;
            DepartCallModel.UserName = newuserinfo.Name;
            DepartCallModel.UserSex = newuserinfo.Sex;
            // TeamState 0 here, unlike the template in NewPD, which uses 1.
            DepartCallModel.TeamState = 0;
            DepartCallModel.wdCode = newuserinfo.WdCode;
            //新日志实例化
            BLL.OpreateNote NewOpreteNote = new BLL.OpreateNote();
            OpreateNontEnter OperateNoteModel = new OpreateNontEnter();
            BLL.DepartmentsInfo bll = new BLL.DepartmentsInfo(PublicTool.SqlConnection);
            //从系统管理员信息表获取操作者工号
            try
            {
                OperateNoteModel.EmployeeID = Glod.emp.UserName;
            }
            catch (Exception e)
            {
                OperateNoteModel.EmployeeID = "";
            }
            OperateNoteModel.UserID = newuserinfo.tjCode;
            OperateNoteModel.OperateTime = BllNowTeam.GetNowTime();
            OperateNoteModel.IPAdress = NewOpreteNote.GetLocalIp();
            //新日志实例化 end
            DepartmentsInfo newteam = new DepartmentsInfo();

            //排除体检过的科室后仍然可以体检其他科室
            List<NowTeam> NPTDList = BllNowTeam.GetModelList(" userid ='" + newuserinfo.UserID + "'");

            // With two or more queue rows, the departments listed in the Remark of each queued
            // department's class are removed from the candidates; Contains and Remove rely on
            // DepartmentsInfo's equality.
            if (NPTDList.Count >= 2)
            {
                foreach (NowTeam NpTemNowTeam in NPTDList)
                {
                    if (NpTemNowTeam.DepartmentsID == "")
                    {
                        continue;
                    }
                    else
                    {
                        string NPTedAbd = BllDepart.GetModel(NpTemNowTeam.DepartmentsID).ClassID;
                        DepartmentsInfo NPYedSqlDep = BllDepart.GetModel(NPTedAbd);
                        for (int i = 0; i < NPYedSqlDep.Remark.Split(',').Length; i++)
                        {
                            DepartmentsInfo remarkDepartment = new DepartmentsInfo();
                            try
                            {
                                // Lookup failures for a Remark entry are swallowed, and the
                                // department is then skipped through the null check.
                                remarkDepartment = BllDepart.GetModel(NPYedSqlDep.Remark.Split(',')[i]);
                            }
                            catch (Exception e) { }
                            if (remarkDepartment != null)
                            {
                                if (NeedRegionDepartment.Contains(remarkDepartment))
                                {
                                    NeedRegionDepartment.Remove(remarkDepartment);
                                    OperateNoteModel.OperateNote = "动态排序:编号729,移除" + remarkDepartment.Name;
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                }
                            }

                        }
                    }
                }
            }
            //超时科室
            List<NowTeam> UserTeamList = BllNowTeam.GetList("  userid='" + newuserinfo.UserID + "'");
            // More than one queue row triggers the timeout review in the branches below, which
            // decides between the older row and the new pick.
            int XiShuCFCFunction = UserTeamList.Count;
            int xiangcha1;
            BLL.Employee CSHMCSXBemp = new BLL.Employee(PublicTool.SqlConnection);

            //空腹
            string strkfid = "";
            #region 空腹
            // Collects fasting candidates: departments that are still needed and whose Remark
            // contains "空腹".
            foreach (DepartmentsInfo bb in NeedRegionDepartment)
            {
                DepartmentsInfo tempDepartmentsInfo = bb;
                if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark.Contains("空腹"))
                {
                    if (tempDepartmentsInfo.Remark.Split(',').Length > 0)
                    {
                        bool ispankoufu = true;
                        // A fasting department is skipped when any entry of its Remark occurs in
                        // the stored NeedDepart. For example, Remark "空腹,105" with 105 still
                        // needed is left out until 105 is done.
                        foreach (string a in tempDepartmentsInfo.Remark.Split(','))
                        {
                            // The stored record is reloaded because the in-memory NeedDepart may
                            // already have had current class IDs stripped by NewPD.
                            if (userinfo.GetModel(newuserinfo.UserID).NeedDepart.Contains(a))
                            {
                                ispankoufu = false;
                            }
                        }
                        if (ispankoufu)
                        {
                            strkfid = strkfid + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                        }
                    }
                    else
                    {
                        strkfid = strkfid + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                    }
                }
            }
            #endregion
            if (strkfid != "")
            {
                OperateNoteModel.OperateNote = "问题排查:编号1044,空腹科室，" + strkfid.Replace("'", "") + ";当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                NewOpreteNote.insertOpre(OperateNoteModel);
                strkfid = strkfid.TrimEnd(',');
                // A free fasting room is used first; the voice flag is checked right after, as
                // elsewhere.
                List<DepartmentsInfo> listdepart = BllDepart.GetFreeNeedDepartList(strkfid, Sex, VIP, ISVIPIndepe);
                if (Glod.ISYYWCSH)
                {
                    Glod.ISYYWCSH = false;
                    return "语音未初始化";
                }
                else
                {
                    if (listdepart != null && listdepart.Count > 0)
                    {
                        newteam = listdepart[0];
                    }
                    else
                    {
                        OperateNoteModel.OperateNote = "问题排查:编号1064,未存在未等候的空腹科室，;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                        NewOpreteNote.insertOpre(OperateNoteModel);
                        // No free fasting room: the shortest suitable waiting queue among the
                        // fasting classes is looked up.
                        string abdstrd = BllNowTeam.OneDepartmentIDByWhereForKF(" classid in (" + strkfid + ")", Sex, VIP, ISVIPIndepe);
                        try
                        {
                            // With one fasting department, if every other remaining department is
                            // a canteen, the person is forced into that fasting department. For
                            // example, NeedDepart "201,305," with 305 a canteen gives an empty
                            // findnoth and forces 201.
                            if (strkfid.Split(',').Length == 1) 
                            {
                                string newdepqita = newuserinfo.NeedDepart;
                                //判断当前体检人科室并且排除空腹科室，剩余科室是否有餐厅，如果有是否只有餐厅这一样科室了，如果是强制一个科室
                                string findnoth = "";
                                string alltemp = strkfid;
                                alltemp = alltemp.Replace("'", "");
                                newdepqita = newdepqita.Replace(alltemp + ",", "").Replace(alltemp, "");

                                //去掉空腹
                                for (int a = 0; a < newdepqita.Split(',').Length; a++)
                                {
                                    if (newdepqita.Split(',')[a] != "")
                                    {
                                        if (newdepqita.Split(',')[a] != alltemp)
                                        {
                                            if (BllDepart.GetModel(newdepqita.Split(',')[a]).Remark.Contains("餐厅") == false)
                                            {
                                                findnoth += newdepqita.Split(',')[a];
                                            }
                                        }
                                    }
                                }
                                if (findnoth == "")//是否还有没体检科室不是餐厅
                                {
                                    abdstrd = BllNowTeam.OneDepartmentID(alltemp, Sex, VIP, ISVIPIndepe);
                                    OperateNoteModel.OperateNote = "动态排序:编号992, 剩余检查科室中,排除餐厅是否还有其他科室，如果没有在强制排队";
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                }

                            }
                        }
                        catch (Exception e)
                        {
                        }
                        OperateNoteModel.OperateNote = "问题排查:编号1112," + abdstrd.Replace("'", "") + "，;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                        NewOpreteNote.insertOpre(OperateNoteModel);
                        // A fasting queue was found, so it becomes the pick; otherwise the
                        // non-fasting candidates below are tried.
                        if (abdstrd != "")
                        {
                            List<DepartmentsInfo> temp54 = BllDepart.GetList(" DepartmentsID='" + abdstrd + "'");
                            newteam = temp54[0];
                        }
                        else
                        {
                            string strf = "";
                            foreach (DepartmentsInfo aa in NeedRegionDepartment)
                            {
                                DepartmentsInfo tempDepartmentsInfo = aa;
                                // Candidates are needed departments with an empty Remark, or
                                // departments none of whose Remark entries are still needed. An
                                // empty Remark entry always counts as found, since every string
                                // contains the empty string.
                                if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark == "")
                                {
                                    strf = strf + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                                }
                                else
                                {
                                    bool isAbDeptOne = false;
                                    for (int i = 0; i < tempDepartmentsInfo.Remark.Split(',').Length; i++)
                                    {
                                        if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.Remark.Split(',')[i]))
                                        {
                                            isAbDeptOne = true;
                                        }

                                        //增加对餐厅和之前科室相同排除
                                        if (tempDepartmentsInfo.Remark.Contains("空腹") && NeedRegionDepartment.Count != 1)
                                        {
                                            isAbDeptOne = true;
                                        }
                                    }
                                    // Canteen departments are skipped outright while fasting
                                    // departments are pending.
                                    if (strkfid != "" && tempDepartmentsInfo.Remark.Contains("餐厅"))
                                    {
                                        continue;
                                    }
                                    if (isAbDeptOne == false)
                                    {
                                        strf = strf + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                                    }
                                }
                            }
                            OperateNoteModel.OperateNote = "问题排查:编号1159,可以检查的列表" + strf.Replace("'", "") + "，;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);

                            NPTDList = BllNowTeam.GetModelList(" userid ='" + newuserinfo.UserID + "'");
                            strf = strf.TrimEnd(',');
                            // QuyuIDs keeps the list without the '' placeholder; the combined-item
                            // step later searches it for an alternative.
                            QuyuIDs = strf;
                            if (strf == "")
                            {
                                strf = "''";
                            }
                            List<DepartmentsInfo> alistdepart = BllDepart.GetFreeNeedDepartList(strf, Sex, VIP, ISVIPIndepe);
                            if (Glod.ISYYWCSH)
                            {
                                Glod.ISYYWCSH = false;
                                return "语音未初始化";
                            }
                            if (alistdepart != null && alistdepart.Count > 0)
                            {
                                OperateNoteModel.OperateNote = "问题排查:编号1181,存在空闲科室" + alistdepart[0].DepartmentsID.Replace("'", "") + "，;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                newteam = alistdepart[0];
                                // With several queue rows, the wait of the first row's department
                                // decides. For example, with OutTime 20 a wait of 22 gives
                                // 22-5=17<20, so the old department is kept and the second row
                                // deleted; a wait of 30 gives 25, so the new free room is used.
                                if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                                {
                                    xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, NewTeam.Teamtime));
                                    if (xiangcha1 - 5 < Convert.ToInt32(OutTime))
                                    {
                                        newteam = BllDepart.GetModel(UserTeamList[0].DepartmentsID);

                                        #region 未超时保留老科室不保留新科室，进行超时科室审查
                                        // Marks the row as already handled so the tail does not
                                        // also write the new department.
                                        NotNowTeam = false;
                                        OperateNoteModel.OperateNote = "动态排序:编号766,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(UserTeamList[0].Userid);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        BllNowTeam.Delete(UserTeamList[1].ID);
                                        #endregion
                                    }
                                }
                            }
                            else
                            {
                                strf = strf.TrimEnd(',');
                                OperateNoteModel.OperateNote = "问题排查:编号1210,非空科室" + strf.Replace("'", "") + "，;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                // No free room among the candidates: the shortest suitable waiting
                                // queue among them is looked up.
                                abdstrd = BllNowTeam.OneDepartmentIDByWhere(" classid in (" + strf + ")", Sex, VIP, ISVIPIndepe);
                                if (abdstrd != "")
                                {
                                    List<DepartmentsInfo> temp54 = BllDepart.GetList("DepartmentsID = '" + abdstrd + "'");
                                    if (XiShuCFCFunction > 1)
                                    {
                                        NowTeam ccnow = BllNowTeam.GetModel(newuserinfo.UserID);
                                        xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ccnow.Teamtime));
                                        int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(temp54[0].DepartmentsID, NewTeam.Teamtime));
                                        // The old department is kept when its wait is below
                                        // OutTime or the new department's wait plus 5 exceeds it.
                                        // For example, OutTime 20, old 25, new 22 gives 27>25 and
                                        // keeps the old department; new 15 gives 20, which is not
                                        // above 25, so the new one is used.
                                        if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                                        {
                                            temp54[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);

                                            #region 未超时保留老科室不保留新科室，进行超时科室审查
                                            NotNowTeam = false;
                                            OperateNoteModel.OperateNote = "动态排序:编号789,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                            NewOpreteNote.insertOpre(OperateNoteModel);


                                            BllNowTeam.Delete(UserTeamList[1].ID);

                                            #endregion
                                        }
                                    }
                                    newteam = temp54[0];
                                }
                                else
                                {
                                    // Nothing to wait for: when the original NeedDepart is longer
                                    // than four characters and no retry has happened, the first
                                    // fasting class is forced; if that yields nothing, this method
                                    // runs once more without fasting departments.
                                    if (Newdepartmentid.Length > 4 && newPdCount == 0)
                                    {
                                        string kfdepartmentid = "";
                                        if (strkfid != "")
                                        {
                                            try
                                            {
                                                string[] kfids = strkfid.Replace("'", "").Split(',');
                                                kfdepartmentid = BllNowTeam.OneDepartmentID(kfids[0], Sex, VIP, ISVIPIndepe);
                                                OperateNoteModel.OperateNote = "动态排序:编号1252, 剩余检查科室中,排除餐厅是否还有其他科室，如果没有在强制排队";
                                                NewOpreteNote.insertOpre(OperateNoteModel);
                                                newteam = BllDepart.GetModel(kfdepartmentid);
                                            }
                                            catch (Exception e)
                                            {
                                            }
                                        }
                                        if (kfdepartmentid == "")
                                        {
                                            newPdCount++;
                                            List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                            GetNeedDepartList(newuserinfo.NeedDepart, out Regionmodel, false);
                                            for (int i = 0; i < Regionmodel.Count; i++)
                                            {
                                                if (Regionmodel[i].Remark.Contains("空腹"))
                                                {
                                                    // Stepping back keeps the next element from being
                                                    // skipped after Remove shifts the list.
                                                    Regionmodel.Remove(Regionmodel[i]);
                                                    i--;
                                                }
                                            }
                                            OperateNoteModel.OperateNote = "动态排序:编号1154,排除空腹科室，二次调用排队方法";
                                            NewOpreteNote.insertOpre(OperateNoteModel);
                                            return PdByClassIDs(Regionmodel, VIP, Sex, ISVIPIndepe, newuserinfo, NewTeam, ISNNewPD);
                                        }
                                    }
                                    else
                                    {
                                        // Retry is not allowed: the row's department is cleared
                                        // with a fresh time and a "remaining departments not
                                        // logged in" message is posted; execution then continues
                                        // to the common tail.
                                        NewTeam.DepartmentsID = "";
                                        BllNowTeam.UpdateTimeNow(NewTeam);
                                        DepartCallModel.DepartmentsID = "";
                                        DepartCallModel.DepartName = "";
                                        DepartCallModel.UserID = NewTeam.Userid;
                                        DepartCallModel.Remake = "余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系!";
                                        departcall.Add(DepartCallModel);

                                        OperateNoteModel.OperateNote = "动态排序:编号837,余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系,当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                //排队无空腹项目时进行去向餐厅判断
                string abDepSQl = "";
                List<DepartmentsInfo> disformsertule = new List<DepartmentsInfo>();
                try
                {
                    // Canteen candidates come from the stored NeedDepart, which also rewrites
                    // StrWhere and WDLDepartmentName. If that throws, the list passed in is used
                    // instead.
                    GetNeedDepartList(userinfo.GetModel(newuserinfo.UserID).NeedDepart, out disformsertule, true);

                }
                catch (Exception e)
                {
                    disformsertule = NeedRegionDepartment;
                }
                foreach (DepartmentsInfo cc in disformsertule)
                {
                    DepartmentsInfo tempDepartmentsInfo = cc;
                    // Only departments whose Remark is exactly "餐厅" and that are still needed
                    // count as canteen departments.
                    if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark == "餐厅")
                    {
                        abDepSQl = abDepSQl + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                    }
                }
                //如果完成餐厅体检对去向餐厅强度删除 start
                string getcanting = " select COUNT (id) from C13Record where tjcode='" + newuserinfo.tjCode + "' and (frist='0' or Second='0')";
                try
                {
                    // Any second-breath record with frist='0' or Second='0' for this person clears
                    // the canteen list, so no canteen is assigned in this call; conversion errors
                    // are ignored.
                    if (getcanting != "" && Convert.ToInt32(BllNowTeam.SelectSql(getcanting)) > 0)//如果可体检
                    {
                        abDepSQl = "";
                    }
                }
                catch (Exception e) { }
                //如果完成餐厅体检对去向餐厅强度删除 end

                OperateNoteModel.OperateNote = "动态排序:编号1230,餐厅项目" + abDepSQl;
                NewOpreteNote.insertOpre(OperateNoteModel);

                abDepSQl = abDepSQl.TrimEnd(',');
                // The canteen branch runs when a canteen is pending and the person's Remark is not
                // "去过餐厅" (been to canteen), or when NeedDepart splits into two parts, as "301," or
                // "301,302" both do.
                if ((abDepSQl != "" && newuserinfo.Remark != "去过餐厅") || newuserinfo.NeedDepart.Split(',').Length == 2)
                {

                    List<DepartmentsInfo> listdepart = BllDepart.GetFreeNeedDepartList(abDepSQl, Sex, VIP, ISVIPIndepe);

                    if (Glod.ISYYWCSH)
                    {
                        Glod.ISYYWCSH = false;
                        return "语音未初始化";
                    }
                    else
                    {
                        if (listdepart != null && listdepart.Count > 0)
                        {
                            // Saving this Remark makes later calls skip the canteen branch, except
                            // when the two-part condition above holds.
                            newuserinfo.Remark = "去过餐厅";//防止体检死锁
                            userinfo.Update(newuserinfo);
                            //取消餐厅等待
                            if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                            {
                                NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                                xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                                int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(listdepart[0].DepartmentsID, NewTeam.Teamtime));
                                // The same keep-old-or-switch rule as above, comparing the old
                                // queue's wait with the canteen's wait plus 5.
                                if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                                {
                                    listdepart[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);
                                    #region 未超时保留老科室不保留新科室，进行超时科室审查
                                    NotNowTeam = false;
                                    OperateNoteModel.OperateNote = "动态排序:编号888,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    BllNowTeam.Delete(UserTeamList[1].ID);

                                    #endregion
                                }
                            }
                            newteam = listdepart[0];
                        }
                        else
                        {
                            if (abDepSQl == "")
                            {
                                // An empty list is replaced with '' so the IN clause below stays
                                // valid SQL.
                                abDepSQl = "''";
                            }
                            string abdstrd = BllNowTeam.OneDepartmentIDByWhereForKF(" classid in (" + abDepSQl + ")", Sex, VIP, ISVIPIndepe);
                            if (abdstrd != "")
                            {
                                List<DepartmentsInfo> temp54 = BllDepart.GetList(" DepartmentsID='" + abdstrd + "'");
                                newuserinfo.Remark = "去过餐厅";//防止体检死锁
                                userinfo.Update(newuserinfo);
                                if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                                {
                                    NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                                    xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                                    int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(temp54[0].DepartmentsID, NewTeam.Teamtime));
                                    if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                                    {
                                        temp54[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);
                                        #region 未超时保留老科室不保留新科室，进行超时科室审查
                                        NotNowTeam = false;
                                        OperateNoteModel.OperateNote = "动态排序:编号918,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        BllNowTeam.Delete(UserTeamList[1].ID);

                                        #endregion
                                    }
                                }
                                // A waiting canteen queue becomes the pick, and the canteen is
                                // marked as visited first, as with a free canteen.
                                newteam = temp54[0];
                            }
                            else
                            {
                                //体检人不去过餐厅直到体检其他科室。
                                foreach (DepartmentsInfo aa in NeedRegionDepartment)
                                {
                                    DepartmentsInfo tempDepartmentsInfo = aa;
                                    if (tempDepartmentsInfo.Remark != "餐厅" && tempDepartmentsInfo.Remark != "空腹")
                                    {
                                        //对Remake中存在多个部门进行获取科室的识别
                                        if (tempDepartmentsInfo.DepartmentsID.Split(',').Length > 1)
                                        {
                                            // A comma-containing ID keeps only its second part:
                                            // "101,102" becomes "102". This changes the department
                                            // object inside the caller's list.
                                            tempDepartmentsInfo.DepartmentsID = tempDepartmentsInfo.DepartmentsID.Split(',')[1];
                                        }
                                        if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark == "")
                                        {
                                            QuyuIDs = QuyuIDs + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                                        }
                                        if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark != "" && !newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.Remark))
                                        {
                                            QuyuIDs = QuyuIDs + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                                        }
                                    }
                                }
                                OperateNoteModel.OperateNote = "动态排序:编号1331,检查备用有优先的项目是否做了";
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                QuyuIDs = QuyuIDs.TrimEnd(',');
                                if (QuyuIDs == "")
                                {
                                    QuyuIDs = "''";
                                }

                                // Free rooms among these candidates are tried before waiting
                                // queues.
                                List<DepartmentsInfo> freelistdepart = BllDepart.GetFreeNeedDepartList(QuyuIDs, Sex, VIP, ISVIPIndepe);
                                if (Glod.ISYYWCSH)
                                {
                                    Glod.ISYYWCSH = false;
                                    return "语音未初始化";
                                }
                                if (freelistdepart != null && freelistdepart.Count > 0)
                                {
                                    if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                                    {
                                        NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                                        xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                                        int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(freelistdepart[0].DepartmentsID, NewTeam.Teamtime));
                                        if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                                        {
                                            freelistdepart[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);
                                            #region 未超时保留老科室不保留新科室，进行超时科室审查
                                            NotNowTeam = false;
                                            OperateNoteModel.OperateNote = "动态排序:编号978,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(UserTeamList[0].Userid);
                                            NewOpreteNote.insertOpre(OperateNoteModel);
                                            BllNowTeam.Delete(UserTeamList[1].ID);

                                            #endregion
                                        }
                                    }
                                    newteam = freelistdepart[0];
                                }
                                else
                                {
                                    QuyuIDs = QuyuIDs.TrimEnd(',');
                                    abdstrd = BllNowTeam.OneDepartmentIDByWhere(" classid in (" + QuyuIDs + ")", Sex, VIP, ISVIPIndepe);
                                    if (abdstrd != "")
                                    {
                                        List<DepartmentsInfo> temp54 = BllDepart.GetList(" DepartmentsID='" + abdstrd + "'");
                                        if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                                        {
                                            NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                                            xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                                            int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(temp54[0].DepartmentsID, NewTeam.Teamtime));
                                            // This branch allows 8 more than OutTime. For example,
                                            // with OutTime 20 an old wait of 27 is below 28, so
                                            // the old department is kept.
                                            if (xiangcha1 < Convert.ToInt32(OutTime) + 8 || abandnow + 5 > xiangcha1)
                                            {
                                                temp54[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);
                                                #region 未超时保留老科室不保留新科室，进行超时科室审查
                                                NotNowTeam = false;
                                                OperateNoteModel.OperateNote = "动态排序:编号1005,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(UserTeamList[0].Userid);
                                                NewOpreteNote.insertOpre(OperateNoteModel);
                                                BllNowTeam.Delete(UserTeamList[1].ID);
                                                #endregion
                                            }
                                        }
                                        newteam = temp54[0];
                                    }
                                    else
                                    {
                                        // One retry with the original, unfiltered department
                                        // string, rebuilt through GetList instead of the BLL's
                                        // need filter.
                                        if (Newdepartmentid.Length > 4 && newPdCount == 0)
                                        {
                                            newPdCount++;
                                            List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                            GetNeedDepartList(Newdepartmentid, out Regionmodel, false);
                                            return PdByClassIDs(Regionmodel, VIP, Sex, ISVIPIndepe, newuserinfo, NewTeam, ISNNewPD);
                                        }
                                        // Gives up: the row's department is cleared with a fresh
                                        // time and a message is posted. The returned text is a
                                        // fixed notice rather than the list of names shown on
                                        // screen.
                                        NewTeam.DepartmentsID = "";
                                        BllNowTeam.UpdateTimeNow(NewTeam);
                                        DepartCallModel.DepartmentsID = "";
                                        DepartCallModel.DepartName = "";
                                        DepartCallModel.Remake = "余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系!";
                                        departcall.Add(DepartCallModel);
                                        OperateNoteModel.OperateNote = "动态排序:编号1033,余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系!" + BllNowTeam.GetModel(newuserinfo.NeedDepart);
                                        NewOpreteNote.insertOpre(OperateNoteModel);
                                        return "余下科室未登录或语音未初始化,请联系导诊台";
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Canteen not applicable: candidates exclude canteen and fasting departments.
                    // Those with an empty Remark are taken if still needed; otherwise a department
                    // is taken only if none of its Remark entries occurs in the stored or the
                    // in-memory NeedDepart.
                    foreach (DepartmentsInfo aa in NeedRegionDepartment)
                    {
                        DepartmentsInfo tempDepartmentsInfo = aa;
                        if (tempDepartmentsInfo.Remark != "餐厅" && tempDepartmentsInfo.Remark != "空腹")
                        {
                            //对Remake中存在多个部门进行获取科室的识别
                            if (tempDepartmentsInfo.DepartmentsID.Split(',').Length > 1)
                            {
                                tempDepartmentsInfo.DepartmentsID = tempDepartmentsInfo.DepartmentsID.Split(',')[1];
                            }
                            if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.DepartmentsID) && tempDepartmentsInfo.Remark == "")
                            {
                                QuyuIDs = QuyuIDs + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                            }
                            else
                            {
                                //待检科的备用科室存在的问题
                                bool isAbDeptOne = false;
                                for (int i = 0; i < tempDepartmentsInfo.Remark.Split(',').Length; i++)
                                {
                                    if (userinfo.GetModel(newuserinfo.UserID).NeedDepart.Contains(tempDepartmentsInfo.Remark.Split(',')[i]))
                                    {
                                        isAbDeptOne = true;
                                    }
                                    if (newuserinfo.NeedDepart.Contains(tempDepartmentsInfo.Remark.Split(',')[i]))
                                    {
                                        isAbDeptOne = true;
                                    }
                                }
                                if (!isAbDeptOne)
                                {
                                    QuyuIDs = QuyuIDs + "'" + tempDepartmentsInfo.DepartmentsID + "',";
                                }
                            }

                        }

                    }
                    // Trailing comma removed, and an empty result becomes '' so the queries below
                    // still parse.
                    QuyuIDs = QuyuIDs.TrimEnd(',');
                    if (QuyuIDs == "")
                    {
                        QuyuIDs = "''";
                    }
                    List<DepartmentsInfo> listdepart = BllDepart.GetFreeNeedDepartList(QuyuIDs, Sex, VIP, ISVIPIndepe);

                    if (Glod.ISYYWCSH)
                    {
                        Glod.ISYYWCSH = false;
                        return "语音未初始化";
                    }
                    if (listdepart != null && listdepart.Count > 0)
                    {
                        if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                        {
                            NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                            xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                            int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(listdepart[0].DepartmentsID, NewTeam.Teamtime));
                            // Same keep-old-or-switch rule: the old department is kept while its
                            // wait is under OutTime, or while the new room's wait plus 5 exceeds
                            // the old one.
                            if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                            {
                                listdepart[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);
                                #region 未超时保留老科室不保留新科室，进行超时科室审查
                                NotNowTeam = false;
                                OperateNoteModel.OperateNote = "动态排序:编号1105,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                NewOpreteNote.insertOpre(OperateNoteModel);
                                BllNowTeam.Delete(UserTeamList[1].ID);
                                #endregion
                            }
                        }
                        newteam = listdepart[0];
                    }
                    else
                    {
                        QuyuIDs = QuyuIDs.TrimEnd(',');
                        string abdstrd = BllNowTeam.OneDepartmentIDByWhere(" classid in (" + QuyuIDs + ")", Sex, VIP, ISVIPIndepe);
                        if (abdstrd != "")
                        {
                            List<DepartmentsInfo> temp54 = BllDepart.GetList(" DepartmentsID='" + abdstrd + "'");
                            if (XiShuCFCFunction > 1)//如果已经体检超时，排队队列中存在的历史科室全部清除
                            {
                                NowTeam ssqq = BllNowTeam.GetModel(newuserinfo.UserID);
                                xiangcha1 = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(UserTeamList[0].DepartmentsID, ssqq.Teamtime));
                                int abandnow = Convert.ToInt32(CSHMCSXBemp.GetDepartmentWaitTime(temp54[0].DepartmentsID, NewTeam.Teamtime));
                                if (xiangcha1 < Convert.ToInt32(OutTime) || abandnow + 5 > xiangcha1)
                                {
                                    temp54[0] = BllDepart.GetModel(UserTeamList[0].DepartmentsID);

                                    #region 未超时保留老科室不保留新科室，进行超时科室审查
                                    NotNowTeam = false;
                                    OperateNoteModel.OperateNote = "动态排序:编号1130,删除" + BllDepart.GetModel(UserTeamList[1].DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                                    NewOpreteNote.insertOpre(OperateNoteModel);
                                    BllNowTeam.Delete(UserTeamList[1].ID);

                                    #endregion
                                }
                            }
                            newteam = temp54[0];
                        }
                        else
                        {
                            // One retry with the original department string, as in the canteen
                            // branch.
                            if (Newdepartmentid.Length > 4 && newPdCount == 0)
                            {
                                newPdCount++;
                                List<DepartmentsInfo> Regionmodel = new List<DepartmentsInfo>();
                                GetNeedDepartList(Newdepartmentid, out Regionmodel, false);
                                return PdByClassIDs(Regionmodel, VIP, Sex, ISVIPIndepe, newuserinfo, NewTeam, ISNNewPD);
                            }
                            NewTeam.DepartmentsID = "";
                            BllNowTeam.UpdateTimeNow(NewTeam);
                            OperateNoteModel.OperateTime = BllNowTeam.GetNowTime();
                            OperateNoteModel.OperateNote = "动态排序:编号1158,余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系!" + BllNowTeam.GetModel(newuserinfo.NeedDepart);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                            // Final failure returns the collected names, for example
                            // "余下内科,外科科室未登录…" when WDLDepartmentName is "内科,外科,".
                            return "余下" + WDLDepartmentName.TrimEnd(',') + "科室未登录,请与导诊台联系!";
                        }
                    }
                }

            }

            // The pick is stored before the combined-item step and again after it, so QYYES or
            // QYNO ends with the final department.
            if (YX == 0)
            {
                QYYES = newteam;
            }
            if (YX == 1)
            {
                QYNO = newteam;
            }
            // Later updates target the person's latest row, not the object passed in.
            NewTeam = BllNowTeam.GetModelnew(newuserinfo.UserID);

            if (newteam != null && newteam.DepartmentsID != null && newteam.DepartmentsID != "")
            {
                bool newnowtemp1233 = true;
                // Departments in the pick's class whose item group is among the person's
                // unfinished items and whose login is enabled; this separates rooms of one class
                // that do different item groups.
                DataTable dtt = BllNowTeam.SelectData("select DepartmentsInfo.DepartmentsID from DepartmentsInfo,LoginInfo where ClassID='" + newteam.ClassID + "' and ItemGroupID in(select itemid from user_item where tjcode='" + newuserinfo.tjCode + "' and state=0)  and LoginInfo.Enable=1 and DepartmentsInfo.DepartmentsID=LoginInfo.DepartmentsID");
                if (dtt != null && dtt.Rows.Count == 1)//是否一个科室存在组合项目
                {
                    OperateNoteModel.OperateNote = "动态排序:编号1602,特殊组合;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                    NewOpreteNote.insertOpre(OperateNoteModel);
                    // Exactly one such room: it replaces the pick, and its headcount (GetPople) is
                    // compared with the best alternative among the other candidate classes.
                    NewTeam.DepartmentsID = dtt.Rows[0][0].ToString();
                    int Anpnpl = BllNowTeam.GetPople(NewTeam.DepartmentsID);
                    // The pick's class is removed from QuyuIDs, with or without a trailing comma:
                    // "'101','102'" without class 101 becomes "'102'".
                    QuyuIDs = QuyuIDs.Replace("'" + BllDepart.GetModel(NewTeam.DepartmentsID).ClassID + "',", "");
                    QuyuIDs = QuyuIDs.Replace("'" + BllDepart.GetModel(NewTeam.DepartmentsID).ClassID + "'", "");
                    if (QuyuIDs == "")
                    {
                        QuyuIDs = "''";
                    }
                    QuyuIDs = QuyuIDs.TrimEnd(',');
                    string abdstrd = BllNowTeam.OneDepartmentIDByWhere(" classid in (" + QuyuIDs + ")", Sex, VIP, ISVIPIndepe);
                    if (abdstrd == "")
                    {
                        List<DepartmentsInfo> listdepart = BllDepart.GetFreeNeedDepartList(QuyuIDs, Sex, VIP, ISVIPIndepe);
                        if (listdepart != null && listdepart.Count > 0)
                        {
                            abdstrd = listdepart[0].DepartmentsID;
                        }
                    }
                    // An empty alternative counts as 999 people, so the room is kept. For example,
                    // 6 in the room and 3 at the alternative switches to the alternative and
                    // leaves QYYXYES true, so the tail writes again.
                    int Bnpnpl = BllNowTeam.GetPople(abdstrd);
                    if (abdstrd == "")
                    {
                        Bnpnpl = 999;//默认为999，找不到人则返回999
                    }
                    QYYXYES = false;
                    if (Bnpnpl < Anpnpl)
                    {
                        NewTeam.DepartmentsID = abdstrd;
                        QYYXYES = true;
                        istsquyx = false;
                        newnowtemp1233 = false;
                    }
                    newteam = BllDepart.GetModel(NewTeam.DepartmentsID);
                    istsquyx = false;
                    // After the comparison the row is updated with the chosen department, a fresh
                    // time, state 0 and Times 0.
                    if (!QYYXYES|| !istsquyx )
                    {
                        NewTeam.Teamtime = BllNowTeam.GetNowTime();
                        NewTeam.Teamstate = 0;
                        NewTeam.Times = 0;
                        BllNowTeam.Update(NewTeam);
                    }

                }
                string mp = "";
                int mj = 0;
                int sj = 0;
                // Several such rooms, and no switch above: the least-loaded room is picked with
                // the same rules and daily tie-break as the balancing in NewPD, and the row is
                // written here, so QYYXYES is cleared to stop a second write in the tail.
                if (dtt != null && dtt.Rows.Count > 1 && newnowtemp1233)
                {
                    NewTeam.DepartmentsID = dtt.Rows[0][0].ToString();
                    for (int i = 0; i <= dtt.Rows.Count - 1; i++)
                    {
                        DepartmentsInfo ItemGroupdep = BllDepart.GetModel(dtt.Rows[i][0].ToString());
                        if (ItemGroupdep.Flag != Sex && ItemGroupdep.Vip != VIP)
                        {
                            if (i == 0)
                            {
                                mp = dtt.Rows[i][0].ToString();
                                mj = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                sj = Convert.ToInt32(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                            }
                            else
                            {
                                int band1 = Convert.ToInt32(BllNowTeam.SelectSql(" select COUNT(*) from NowTeam where DepartmentsID='" + ItemGroupdep.DepartmentsID + "'"));
                                int sj1 = Convert.ToInt32(BllNowTeam.SelectSql(" select count(*)  from UserDepartmentNote where DepartmentID='" + ItemGroupdep.DepartmentsID + "' and DateDay between '" + DateTime.Now.ToShortDateString() + " 00:00:00' and '" + DateTime.Now.ToShortDateString() + " 23:00:00'"));
                                if (band1 < mj)
                                {
                                    mj = band1;
                                    mp = dtt.Rows[i][0].ToString();
                                }
                                if (band1 == mj)
                                {
                                    if (sj1 < sj)
                                    {
                                        mj = band1;
                                        mp = dtt.Rows[i][0].ToString();
                                    }
                                }
                            }
                        }
                    }
                    if (mp != "")
                    {
                        NewTeam.DepartmentsID = mp;
                    }
                    newteam = BllDepart.GetModel(NewTeam.DepartmentsID);
                    QYYXYES = false;
                    NewTeam.Teamtime = BllNowTeam.GetNowTime();
                    NewTeam.Teamstate = 0;
                    NewTeam.Times = 0;
                    BllNowTeam.Update(NewTeam);
                }

            }

            if (YX == 0)
            {
                QYYES = newteam;
            }
            if (YX == 1)
            {
                QYNO = newteam;
            }
            // QYYXYES true: a missing pick returns "余下科室未登陆"; otherwise the row is written unless
            // an earlier branch kept the older row.
            if (QYYXYES)
            {
                if (newteam == null || newteam.DepartmentsID == null)
                {
                    return "余下科室未登陆";
                }
                else
                {
                    if (Glod.ISSHUSAN)
                    {
                        NewTeam.Teamtime = BllNowTeam.GetNowTime();
                    }
                    if (NotNowTeam)
                    {
                        NewTeam.Teamtime = BllNowTeam.GetNowTime();
                        NewTeam.Teamstate = 0;
                        NewTeam.Times = 0;
                        NewTeam.DepartmentsID = newteam.DepartmentsID;
                        List<NowTeam> userTeams = BllNowTeam.GetModelList(" userid='" + newuserinfo.UserID + "'");
                        // A new row is inserted only when ISNNewPD is set and the person has at
                        // most two rows; otherwise the existing row is updated.
                        if (ISNNewPD == true && userTeams.Count <= 2)
                        {
                            BllNowTeam.Add(NewTeam);
                            OperateNoteModel.OperateNote = "动态排序:编号1193,新增" + BllDepart.GetModel(NewTeam.DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                        }
                        else
                        {
                            BllNowTeam.Update(NewTeam);
                            OperateNoteModel.OperateNote = "动态排序:编号1201,更新" + BllDepart.GetModel(NewTeam.DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                            NewOpreteNote.insertOpre(OperateNoteModel);
                        }
                    }
                    else
                    {
                        // The older row was kept in a timeout branch, so only a log entry is
                        // written here.
                        OperateNoteModel.OperateNote = "动态排序:编号1214,更新" + BllDepart.GetModel(NewTeam.DepartmentsID).Name + "科室队列;当前等候科室：" + BllNowTeam.Getusernowinfo(NewTeam.Userid);
                        NewOpreteNote.insertOpre(OperateNoteModel);
                    }
                    if (yszxyzts == "0")
                        return "请到" + newteam.Floor + "楼" + newteam.RoomNumber + "房间" + newteam.Name + "检查";
                    else
                        return "请到" + newteam.Name + "检查";
                }
            }
            else
            {
                // QYYXYES false: the caller decides whether to write, so only the text is
                // returned, or an empty string when nothing was picked.
                if (newteam == null)
                {
                    return "";
                }
                else
                {
                    if (yszxyzts == "0")
                        return "请到" + newteam.Floor + "楼" + newteam.RoomNumber + "房间" + newteam.Name + "检查";
                    else
                        return "请到" + newteam.Name + "检查";
                }
            }
        }

        /// <summary>
        /// Returns a one-column table of distinct DepartmentsIDs in the class whose ItemGroupID
        /// text contains any of the person's item ids for that class, in order of first match. No
        /// items gives an empty table, which NewPD treats as "use the first free department".
        /// </summary>
        public DataTable getitemGroupDep(string classid, string tjcode)
        {
            string strGroup = "SELECT DepartmentsID,ItemGroupID FROM DepartmentsInfo where ClassID='" + classid + "' ";
            DataTable groupTable = BllNowTeam.SelectData(strGroup);

            string strUser_item = "SELECT user_item.itemid from user_item where tjcode='" + tjcode + "' and departmentid='" + classid + "'";
            DataTable userItemTable = BllNowTeam.SelectData(strUser_item);

            DataTable departmentTable = new DataTable();
            departmentTable.Columns.Add("DepartmentsID");
            List<string> departmentIds = new List<string>();
            foreach (DataRow dr in userItemTable.Rows)
            {
                // The match is a substring LIKE, so item "A1" also matches a group text containing
                // "A10".
                DataRow[] sdr = groupTable.Select("ItemGroupID like '%" + dr["itemid"] + "%'");
                foreach (DataRow df in sdr)
                {
                    // A department matched by several items is added only once.
                    if (!departmentIds.Contains(df["DepartmentsID"].ToString()))
                    {
                        departmentIds.Add(df["DepartmentsID"].ToString());
                    }
                }

            }
            foreach (string t in departmentIds)
            {
                DataRow newr = departmentTable.NewRow();
                newr[0] = t;
                departmentTable.Rows.Add(newr);
            }
            return departmentTable;
        }
        #endregion
    }
}
