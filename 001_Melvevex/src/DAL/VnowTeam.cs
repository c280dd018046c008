/*
 * Queries and edits the [VNowTeam] queue of people waiting at departments, and returns the rows as
 * Model.VnowTeam objects. Each query method builds SQL text from one of the constant prefixes and
 * adds filters, either as parameters or as raw text. It then hands the SQL to ExecuteQuery or
 * ExecuteQueryNow, which read the rows through SqlHelper on its yfConString connection and map
 * each one with the seventeen-argument SetValue. Read failures are not thrown: the exception
 * message goes into ErrorMessage and an empty list comes back, so callers must check ErrorMessage
 * to tell an empty queue from a failed read. Delete and Add pass their statements to
 * ExecuteNoQuerySql and return its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using Melvevex.Model;

namespace Melvevex.DAL
{
    public class VnowTeam : DB_base
    {
        /// <summary>
        /// "where 1=1" is always true, so each method can append its filters as " and ..." without
        /// checking whether a WHERE clause is already there.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT * FROM [VNowTeam] where 1=1";
        /// <summary>
        /// TOP 1 combined with each caller's ORDER BY TeamTime picks the earliest matching entry.
        /// </summary>
        private const string SQL_TOP_STR = "SELECT top 1 * FROM [VNowTeam] WHERE 1=1";
        private const string SQL_DELETE_STR = "DELETE FROM [VNowTeam] ";
        /// <summary>
        /// The ID here is not the table's ID. row_number over TeamTime numbers the rows left after
        /// the caller's WHERE clause, starting at 1 in time order. So results mapped by
        /// ExecuteQueryNow carry queue positions: today's third entry for a department gets ID 3.
        /// </summary>
        private const string SQL_NOW_STR = "select row_number() over (order by TeamTime) as ID,tjCode,Age,Sex,UserName,UserID,TeamState,  TeamTime,Remark,VIP,Picture,ItemSuitIDName,DepartmentsID,DepartName,wdCode,Region,djstate  from VNowTeam where 1=1";
        /// <summary>
        /// connstr goes only to the base class; the readers below connect with
        /// SqlHelper.yfConString.
        /// </summary>
        public VnowTeam(string connstr)
            : base(connstr)
        {
        }
        #region
        /// <summary>
        /// 获取科室排队队列
        /// </summary>
        /// <param name="departid">科室ID</param>
        public List<Model.VnowTeam> GetVteamList(string departid)
        {
            // Returns every entry for the department across all days, earliest first.
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECT_STR);
            sb.Append(" and departmentsid=@DepartmentsID");
            sb.Append(" order by TeamTime");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            return ExecuteQuery(sb.ToString(), sp);
        }

        public List<Model.VnowTeam> GetNowVteamList(string departid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_NOW_STR);
            sb.Append(" and  DepartmentsID=@DepartmentsID ");
            // datediff(DAY, ...)=0 keeps rows whose TeamTime falls on the server's current
            // calendar day; an entry made at 23:50 the day before gives 1 and is dropped.
            sb.Append(" and datediff(DAY,TeamTime ,GETDATE())=0 order by TeamTime  ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            // Uses ExecuteQueryNow so each ID is the row number from SQL_NOW_STR rather than the
            // table key.
            return ExecuteQueryNow(sb.ToString(), sp);
        }
        public List<Model.VnowTeam> GetNowVIPVteamList(string departid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_NOW_STR);
            sb.Append(" and  DepartmentsID=@DepartmentsID ");
            // Keeps only today's rows with VIP 2 and TeamState other than '1'. row_number is
            // computed after this filter, so three such rows get IDs 1, 2 and 3 by TeamTime.
            sb.Append(" and TeamState!='1' and VIP=2 and datediff(DAY,TeamTime ,GETDATE())=0  order by TeamTime");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            return ExecuteQueryNow(sb.ToString(), sp);
        }
         public Model.VnowTeam GetTeamModel(string departid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_TOP_STR);
            // Picks the earliest entry of today for the department whose djstate is not 1.
            sb.Append(" and departmentsid=@DepartmentsID  and datediff(DAY,TeamTime ,GETDATE())=0  and djstate!=1");
            sb.Append(" order by [TeamTime] ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            Model.VnowTeam vnt = new Model.VnowTeam();
            // ExecuteQuery also returns an empty list on error, so a null result means either no
            // matching row or a failed read; ErrorMessage tells them apart.
            List<Model.VnowTeam> vntl = ExecuteQuery(sb.ToString(), sp);
            if (vntl.Count > 0)
            {
                vnt = vntl[0];
                return vnt;
            }
            else
            {
                return null;
            }
        }

        public Model.VnowTeam GetNowTeamModel(string departid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_TOP_STR);
            // Same as GetTeamModel, but this one excludes TeamState 2 instead of filtering on
            // djstate.
            sb.Append(" and departmentsid=@DepartmentsID and TeamState!=2 and datediff(DAY,TeamTime ,GETDATE())=0");
            sb.Append(" order by [TeamTime]");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            Model.VnowTeam vnt = new Model.VnowTeam();
            List<Model.VnowTeam> vntl = ExecuteQuery(sb.ToString(), sp);
            if (vntl.Count > 0)
            {
                vnt = vntl[0];
                return vnt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取科室排队队列
        /// </summary>
        /// <param name="departid">科室ID</param>
        public List<Model.VnowTeam> GetVteamList(string departid, DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECT_STR);
            sb.Append(" and TeamTime between @begtime and @endtime ");
            sb.Append(" and [VNowTeam].[DepartmentsID]=@DepartmentsID ");
            sb.Append("order by [TeamTime]");
            // The bounds are built as text. ToShortDateString follows the current culture, and SQL
            // Server must read that string back as a date. The end bound stops at 23:59:00, so for
            // any time on a given day, rows stamped from 23:59:00 up to midnight fall outside the
            // range.
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid),
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString() + " 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        public List<Model.VnowTeam> GetVteamList()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECT_STR);
            // No filter: returns every row in the table, ordered by ID.
            sb.Append(" order by [ID]");
            return ExecuteQuery(sb.ToString(), null);
        }
        public List<Model.VnowTeam> GetVteamList(DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECT_STR);
            // Uses the same one-day window as the overload above, but across all departments.
            sb.Append("and TeamTime between @begtime and @endtime ");
            sb.Append("order by [ID]");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        public List<Model.VnowTeam> GetVteamListMain()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECT_STR);
            // DepartmentsID!='' drops rows with an empty department; ordering by DepartmentsID
            // keeps each department's entries of today together.
            sb.Append(" and  DepartmentsID!='' and datediff(DAY,TeamTime ,GETDATE())=0 ");
            sb.Append("order by DepartmentsID");
            return ExecuteQuery(sb.ToString(), null);
        }
        public List<Model.VnowTeam> GetVteamListByStr(string strWhere)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT top 1 * FROM [VNowTeam] ");
            // strWhere is appended verbatim after WHERE, so the caller supplies complete SQL
            // condition text. A blank or whitespace-only string gives no filter. A null string
            // throws at Trim, which happens before ExecuteQuery's catch, so the exception reaches
            // the caller.
            if (strWhere.Trim() != "")
            {
                sb.Append(" where " + strWhere);
            }
            // Only one row comes back, and with no ORDER BY the row chosen is not fixed.
            return ExecuteQuery(sb.ToString(), null);
        }

        public List<Model.VnowTeam> GetVteamListByStrALL(string strWhere)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT  * FROM [VNowTeam] ");
            if (strWhere.Trim() != "")
            {
                // Same text handling as GetVteamListByStr, but every matching row is returned.
                sb.Append(" where " + strWhere);
            }
            return ExecuteQuery(sb.ToString(), null);
        }
        public int GetQueueNum(string departmentsID)
        {
            // Counts all entries for the department, on every day, not just today.
            StringBuilder sb = new StringBuilder(SQL_SELECT_STR);
            sb.Append(" and VNowTeam.[DepartmentsID]=@departmentsID");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@departmentsID",departmentsID)
            };

            int num = ExecuteQuery(sb.ToString(), sp).Count;
            // Returns -1 whenever ErrorMessage holds text. Nothing here clears it, so a message
            // left by an earlier failed call also gives -1.
            if (string.IsNullOrEmpty(ErrorMessage))
                return num;
            else return -1;
        }
        #endregion

        #region
        /// <summary>
        /// 从[VNowTeam]中删除指定ID的排队记录
        /// </summary>
        public bool Delete(int id)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_DELETE_STR);
            // Matches the table's ID column; the positions returned by GetNowVteamList and
            // GetNowVIPVteamList are row numbers, not these IDs.
            sb.Append(" Where ID=@ID");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@ID",id)
            };
            return ExecuteNoQuerySql(sb.ToString(), sp);
        }
        /// <summary>
        /// 添加新的排队队列
        /// </summary>
        public bool Add(string userid, string departid, string remark)
        {
            StringBuilder sb = new StringBuilder();
            // Only the user, department and remark are supplied; every other column is left to the
            // table.
            sb.Append("Insert [VNowTeam](Userid,DepartmentsID,Remark) values (@userid,@departid,@remark)");
            SqlParameter[] sqlp = new SqlParameter[]{
                new SqlParameter("@userid",userid),
                new SqlParameter("@departid",departid),
                new SqlParameter("@remark",remark)
            };
            // The result of ExecuteNoQuerySql is returned unchanged.
            return ExecuteNoQuerySql(sb.ToString(), sqlp);
        }
        #endregion
        /// <summary>
        /// Maps every row of the result set in reader order. Any exception, from the query or from
        /// parsing a row, ends the read, stores the message and yields an empty list.
        /// </summary>
        private List<Model.VnowTeam> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            SqlDataReader dr = null;
            try
            {
                List<Model.VnowTeam> vteam = new List<Model.VnowTeam>();
                dr = Maticsoft.DBUtility.SqlHelper.ExecuteReader(Maticsoft.DBUtility.SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                // A NULL column reads as DBNull. Remark is compared with null, which never matches
                // DBNull, but DBNull.ToString() is "", so a NULL remark still becomes "". Picture
                // likewise becomes null when NULL; otherwise the column value is cast to byte[].
                while (dr.Read())
                {
                    string dj = "";
                    // Both a NULL column and the literal text "null" become 2.
                    if (dr["djstate"].ToString() == "" || dr["djstate"].ToString() == "null")
                    {
                        dj = "2";
                    }
                    else
                    {
                        dj = dr["djstate"].ToString();
                    }
                    // ID, Age, TeamState and VIP go through int.Parse, and TeamTime through
                    // DateTime.Parse. A NULL in any of them turns into "" and throws, which lands
                    // in the catch and discards every row already read.
                    vteam.Add(SetValue(
                        int.Parse(dr["ID"].ToString()),
                        dr["DepartmentsID"].ToString(),
                        int.Parse(dr["Age"].ToString()),
                        dr["Remark"]==null?"":dr["Remark"].ToString(),
                        dr["DepartName"].ToString(),
                        dr["Sex"].ToString(),
                        dr["UserName"].ToString(),
                        DateTime.Parse(dr["TeamTime"].ToString()),
                        dr["Userid"].ToString(),
                        dr["tjcode"].ToString(),
                        int.Parse(dr["TeamState"].ToString()),
                        dr["wdCode"].ToString(),
                        int.Parse(dr["VIP"].ToString()),
                        dr["Picture"].ToString() == "" ? null : (byte[])dr["Picture"],
                        dr["ItemSuitIDName"].ToString(),
                        dr["Region"].ToString(),
                        int.Parse(dj) //--------------1登记 2待检
                        ));
                }
                dr.Close();
                return vteam;
            }
            catch (Exception ex)
            {
                // The message is stored rather than rethrown; the caller gets an empty list.
                ErrorMessage = ex.Message;
                return new List<Model.VnowTeam>();
            }
            finally
            {
                // Runs on both paths; calling Close again on a reader already closed at the end of
                // the try does no harm.
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Maps rows exactly as ExecuteQuery does. It is used with SQL_NOW_STR, whose column list
        /// supplies every field read here and whose ID is the row number.
        /// </summary>
        private List<Model.VnowTeam> ExecuteQueryNow(string sqlstring, SqlParameter[] sp)
        {
            SqlDataReader dr = null;
            try
            {
                List<Model.VnowTeam> vteam = new List<Model.VnowTeam>();
                dr = Maticsoft.DBUtility.SqlHelper.ExecuteReader(Maticsoft.DBUtility.SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (dr.Read())
                {
                    string dj = "";
                    if (dr["djstate"].ToString() == "" || dr["djstate"].ToString() == "null")
                    {
                        dj = "2";
                    }
                    else
                    {
                        dj = dr["djstate"].ToString();
                    }
                    vteam.Add(SetValue(
                        int.Parse(dr["ID"].ToString()),
                        dr["DepartmentsID"].ToString(),
                        int.Parse(dr["Age"].ToString()),
                        dr["Remark"]==null?"":dr["Remark"].ToString(),
                        dr["DepartName"].ToString(),
                        dr["Sex"].ToString(),
                        dr["UserName"].ToString(),
                        DateTime.Parse(dr["TeamTime"].ToString()),
                        dr["Userid"].ToString(),
                        dr["tjcode"].ToString(),
                        int.Parse(dr["TeamState"].ToString()),
                        dr["wdCode"].ToString(),
                        int.Parse(dr["VIP"].ToString()),
                        dr["Picture"].ToString() == "" ? null : (byte[])dr["Picture"],
                        dr["ItemSuitIDName"].ToString(),
                        dr["Region"].ToString(),
                        int.Parse(dj) //--------------1登记 2待检
                        ));
                }
                dr.Close();
                return vteam;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<Model.VnowTeam>();
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Builds one model per row by copying each argument onto a new Model.VnowTeam; called once
        /// per row by both readers.
        /// </summary>
        private Model.VnowTeam SetValue(int id, string DepartmentsID, int age, string remark, string departName, string sex, string username, DateTime time, string userid, string tjcode, int teamstate, string wdcode, int vip, byte[] picture, string ItemSuitIDName, string Region, int djstate)
        {
            Model.VnowTeam vteam = new Model.VnowTeam();
            vteam.Age = age;
            vteam.Userid = userid;
            vteam.DepartmentsID = DepartmentsID;
            vteam.DepartName = departName;
            vteam.Sex = sex;
            vteam.UserName = username;
            vteam.Remark = remark;
            vteam.TeamTime = time;
            vteam.TjCode = tjcode;
            vteam.ID = id;
            vteam.TeamState = teamstate;
            vteam.WdCode = wdcode;
            vteam.VIP = vip;
            vteam.Picture = picture;
            vteam.ItemSuitIDName = ItemSuitIDName;
            vteam.Region = Region;
            vteam.djstate=djstate;
            return vteam;
        }
        /// <summary>
        /// Fills only eleven fields, with remake going to Remark. DepartmentsID, DepartName,
        /// WdCode, VIP, Region and djstate keep whatever values a new Model.VnowTeam starts with.
        /// </summary>
        private Model.VnowTeam SetValue(int id, string username, int teamstate, string sex, int age, string tjcode, string remake, string userid, DateTime teamtime, byte[] picture, string ItemSuitIDName)
        {
            Model.VnowTeam vteam = new Model.VnowTeam();
            vteam.UserName = username;
            vteam.ID = id;
            vteam.TeamState = teamstate;
            vteam.Sex = sex;
            vteam.Age = age;
            vteam.TjCode = tjcode;
            vteam.Remark = remake;
            vteam.Userid = userid;
            vteam.TeamTime = teamtime;
            vteam.Picture = picture;
            vteam.ItemSuitIDName = ItemSuitIDName;
            return vteam;
        }
    }
}
