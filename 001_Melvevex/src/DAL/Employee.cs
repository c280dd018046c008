/*
 * Reads and writes the Employee table and runs queue and waiting-time queries against NowTeam,
 * UserInfo and DepartmentsInfo. Row lookups build a SELECT from SQL_SELECT_STR, run it through the
 * private ExecuteQuery, and map each row with SetValue. Single-record lookups return the first row
 * or null. Inserts, updates and deletes go through the inherited ExecuteNoQuerySql and return its
 * bool. The queue methods open their own SqlConnection on SqlHelper.yfConString and work out
 * waiting times as a head count or a row position multiplied by DepartmentsInfo.CheckTime.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using Melvevex.Model;
namespace Melvevex.DAL
{
	/// <summary>
	/// 数据访问类:Employee
	/// </summary>
	public class Employee:DB_base
	{		
        /// <summary>
        /// ExecuteQuery reads each of these columns by name, so every query passed to it must
        /// return all of them. Age is not in the list, so models read through this class never get
        /// Age set.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT [ID],[UserID],[UserName],Sex,[PassWord],[Rank],RoleID,DepartmentID,Memo FROM [Employee]";
        /// <summary>
        /// Delete(string) adds a where clause to this text. Delete() runs it unfiltered, which
        /// removes every Employee row.
        /// </summary>
        private const string SQL_DELETE_STR = "delete from [Employee]";
        /// <summary>
        /// The connection string goes to DB_base. The query methods in this class still read
        /// SqlHelper.yfConString, and GetDepartmentWaitTime passes this.SqlConnectStr to PDConfig.
        /// </summary>
        public Employee(string constr)
            : base(constr)
        {
        }


        /// <summary>
        /// 查一只人员数据
        /// </summary>
        /// <param name="username">人员编码</param>
        /// <param name="password">密码</param>
        /// <returns>人员对象:Employee</returns>
        public Melvevex.Model.Employee GetModel(string username, string password)
        {
            // UserID and PassWord must both match as bound parameters. No row gives null. Several
            // rows give whichever one the reader returns first, since the query has no order by.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where [UserID]=@UserID");
            strSql.Append(" and [PassWord]=@PassWord");
            SqlParameter[] parameters ={
					new SqlParameter("@UserID", username),
					new SqlParameter("@PassWord", password)
			};
            Melvevex.Model.Employee model = new Melvevex.Model.Employee();
            // ExecuteQuery catches database and parse errors and returns an empty list, so a
            // failure also ends in null here. Only ErrorMessage tells a failure apart from "no
            // such user".
            List<Melvevex.Model.Employee> EmployeeList = ExecuteQuery(strSql.ToString(), parameters);
            if (EmployeeList.Count > 0)
            {
                 return EmployeeList[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 查一只人员数据
        /// </summary>
        /// <param name="username">人员编码</param>
        /// <param name="password">密码</param>
        /// <returns>人员对象:Employee</returns>
        public Melvevex.Model.Employee GetModelbyName(string username, string password)
        {
            // Works like GetModel but matches on UserName. The password is bound as @Pass instead
            // of @PassWord.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where [UserName]=@UserName");
            strSql.Append(" and [PassWord]=@Pass");
            SqlParameter[] parameters ={
					new SqlParameter("@UserName", username),
					new SqlParameter("@Pass", password)
			};
            Melvevex.Model.Employee model = new Melvevex.Model.Employee();
            List<Melvevex.Model.Employee> Employee = ExecuteQuery(strSql.ToString(), parameters);
            if (Employee.Count > 0)
            {
                return Employee[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each row goes through SetValue. ID, Rank, RoleID and DepartmentID are parsed with
        /// int.Parse on their string form, so a NULL in any of them (which becomes "") throws
        /// FormatException. The catch then throws away the rows already read. For example, if the
        /// third row has a NULL Rank, the caller gets an empty list, not two employees.
        /// </summary>
        private List<Melvevex.Model.Employee> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<Melvevex.Model.Employee> EmployeeList = new List<Model.Employee>();
                //定义数据库反射对象
                SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                // The using block disposes the reader even when a row fails to parse partway
                // through the loop.
                using (sdr)
                {
                    while (sdr.Read())
                    {
                        Melvevex.Model.Employee Employee = SetValue(int.Parse(sdr["ID"].ToString()), (sdr["UserID"].ToString()), (sdr["Memo"].ToString()), (sdr["Sex"].ToString()), (sdr["UserName"].ToString()), (sdr["PassWord"].ToString()), int.Parse(sdr["Rank"].ToString()), int.Parse(sdr["RoleID"].ToString()), int.Parse(sdr["DepartmentID"].ToString()));
                        EmployeeList.Add(Employee);
                    }
                }
                return EmployeeList;
            }
            catch (Exception ex)
            {
                // The error text is kept on the instance rather than rethrown. A caller that must
                // tell "no rows" from "query failed" has to check ErrorMessage after the call.
                this.ErrorMessage = ex.Message;
                return new List<Model.Employee>();
            }
        }

        /// <summary>
        /// strWhere is appended verbatim after " where ", so it must be a valid SQL condition. An
        /// empty or whitespace-only string returns every employee. A null strWhere throws
        /// NullReferenceException at Trim, before the try in ExecuteQuery.
        /// </summary>
        public List<Melvevex.Model.Employee> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return ExecuteQuery(strSql.ToString(), null);
        }
        #region 设置数据                         值1   值2   值3   值4   值5   
        /// <summary>
        /// The parameter order (Memo third, Sex fourth) differs from the column order in
        /// SQL_SELECT_STR, so callers must pass the reader values by column name, as ExecuteQuery
        /// does.
        /// </summary>
        private Melvevex.Model.Employee SetValue(int id, string userid, string Memo, string Sex, string username, string passWord, int rank, int RoleID, int DepartmentID)
        {

            Melvevex.Model.Employee model = new Melvevex.Model.Employee();
            model.Id = id;

            model.Sex = Sex;
            model.UserID = userid;
            model.Memo = Memo;
            model.UserName = username;
            model.PassWord = passWord;
            model.Rank = rank;
            model.RoleID = RoleID;
            model.DepartmentID = DepartmentID;
            return model;

        }
        #endregion

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.Employee model)
        {
            // Every column, including UserID and Age, is overwritten from the model, keyed by ID.
            // The caller must supply a fully populated model, or the stored fields are replaced
            // with whatever the model holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Employee] set ");
            strSql.Append("[UserName]=@UserName,");
            strSql.Append("[Sex] = @Sex,");
            strSql.Append("[PassWord]=@PassWord,");
            strSql.Append("[Age]=@Age,");
            strSql.Append("[RoleID]=@RoleID,");
            strSql.Append("[DepartmentID]=@DepartmentID,");
            strSql.Append("[Memo]=@Memo,");
            strSql.Append("[Rank]=@Rank,");
            strSql.Append("[UserID]=@UserID");
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters ={
					new SqlParameter("@UserName", (model.UserName)),
					new SqlParameter("@Sex", (model.Sex)),
					new SqlParameter("@PassWord", model.PassWord),
					new SqlParameter("@Age", (model.Age)),
					new SqlParameter("@RoleID", (model.RoleID)),
					new SqlParameter("@DepartmentID", (model.DepartmentID)),
					new SqlParameter("@Memo", (model.Memo)),
					new SqlParameter("@Rank", (model.Rank)),
					new SqlParameter("@UserID", (model.UserID)),
					new SqlParameter("@ID", (model.Id))};
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string UserID)
        {		
            // The argument is bound to @ID and compared with the ID column, not the UserID column,
            // so the caller passes the row's ID as a string.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", (UserID))			};

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// There is no where clause, so this empties the Employee table.
        /// </summary>
        public bool Delete()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);

            return ExecuteNoQuerySql(strSql.ToString(), null);
        }

        /// <summary>
        /// 增加一个人员
        /// </summary>
        /// <param name="model">人员对象:Employee</param>
        /// <returns>true or false:bool</returns>
        public bool Add(Melvevex.Model.Employee model)
        {	
            // ID is not in the column list. Parameters are bound by name, so their order in the
            // array does not have to follow the column list.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Employee (UserID,UserName,PassWord,Sex,Age,RoleID,DepartmentID,");
            strSql.Append("Memo,Rank) values(@UserID,@UserName,@PassWord,@Sex,@Age,@RoleID,@DepartmentID,");
            strSql.Append("@Memo,@Rank)");
            SqlParameter[] parameters ={
					new SqlParameter("@UserName", model.UserName),
					new SqlParameter("@Sex", (model.Sex)),
					new SqlParameter("@PassWord", model.PassWord),
					new SqlParameter("@Age", (model.Age)),
					new SqlParameter("@RoleID", (model.RoleID)),
					new SqlParameter("@DepartmentID",(model.DepartmentID)),
					new SqlParameter("@Memo", (model.Memo)),
					new SqlParameter("@Rank", (model.Rank)),
					new SqlParameter("@UserID", (model.UserID))};
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        //等候人数
        public DataTable GetEmpByWaittime(int WaitTime)
        {
            // Lists today's queue, where DATEDIFF by day between now and TeamTime is 0. Within
            // each department, rows are numbered by NowTeam.ID, and WaitTime is (number − 1) ×
            // CheckTime. For example, with CheckTime 5 and entries 10, 12 and 15, WaitTime is 0, 5
            // and 10. Vip 2 maps to 'VIP', and any other value maps to a fixed label; sg is a
            // constant label. Fill opens and closes the connection itself, and errors propagate to
            // the caller.
            DataTable dt = new DataTable();
            StringBuilder builder = new StringBuilder();
            builder.Append(" select UserInfo.tjCode,UserInfo.Name,NowTeam.ID,UserInfo.Sex,DepartmentsInfo.DepartmentsID,DepartmentsInfo.ClassID, ");
            builder.Append(" (row_number()over(partition by DepartmentsInfo.Name order by DepartmentsInfo.Name,NowTeam.ID)-1)*DepartmentsInfo.CheckTime as WaitTime, ");
            builder.Append("(case UserInfo.Vip when 2 then 'VIP' else '普通客户' end ) as VIP,DepartmentsInfo.Name as DepName, ");
            builder.Append("  '手工分配' as sg from NowTeam  inner join UserInfo on UserInfo.UserID=NowTeam.Userid ");
            builder.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID");
            builder.Append("   where DATEDIFF(day,GETDATE(),NowTeam.TeamTime)=0   order by DepartmentsInfo.Name,NowTeam.ID");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(builder.ToString(), conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 获取叫号信息
        /// </summary>
        /// <param name="tjcode"></param>
        /// <returns></returns>
        public DataTable GetEmpByUser(string tjcode)
        {
            // Same as GetEmpByWaittime, with two differences. Rows within a department are
            // numbered by TeamTime, and there is no −1, so the first person already waits one
            // CheckTime: with CheckTime 5, the values are 5, 10 and 15. The overall result is
            // ordered by NowTeam.ID first.
            DataTable dt = new DataTable();
            StringBuilder builder = new StringBuilder();
            builder.Append(" select UserInfo.tjCode,UserInfo.Name,NowTeam.ID,UserInfo.Sex,DepartmentsInfo.DepartmentsID, ");
            builder.Append(" row_number()over(partition by DepartmentsInfo.Name order by DepartmentsInfo.Name,NowTeam.TeamTime)*DepartmentsInfo.CheckTime as WaitTime, ");
            builder.Append("(case UserInfo.Vip when 2 then 'VIP' else '普通客户' end ) as VIP,DepartmentsInfo.Name as DepName, ");
            builder.Append("  '手工分配' as sg from NowTeam  inner join UserInfo on UserInfo.UserID=NowTeam.Userid ");
            builder.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID");
            builder.Append("   where DATEDIFF(day,GETDATE(),NowTeam.TeamTime)=0  order by NowTeam.ID, DepartmentsInfo.Name");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(builder.ToString(), conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            return dt;
        }


        /// <summary>
        /// 科室当前人员等待时间
        /// </summary>
        /// <returns></returns>
        public string GetWaittime(string deparid)
        {
            // Returns (today's entries in the department + 1) × CheckTime as a string, the wait
            // for one more arrival. For example, 4 entries and CheckTime 5 give "25". With no
            // entries today, ExecuteScalar returns null, the ToString call throws, and the catch
            // returns "". Any other SQL error also yields "".
            string count = "";
            StringBuilder builder = new StringBuilder();
            builder.Append("   select (COUNT(DepartmentsInfo.ID)+1)*DepartmentsInfo.CheckTime from NowTeam ");
            builder.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            builder.Append("  where DepartmentsInfo.DepartmentsID=@DepartmentsID ");
            builder.Append("  and DATEDIFF(day,GETDATE(),NowTeam.TeamTime)=0   group by DepartmentsInfo.CheckTime,DepartmentsInfo.ID");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(builder.ToString(), conn);
                // A null deparid is sent as DBNull. An equality comparison with NULL matches no
                // row, so the result is "".
                cmd.Parameters.AddWithValue("@DepartmentsID", (object)deparid ?? DBNull.Value);
                conn.Open();
                try
                {
                    count = cmd.ExecuteScalar().ToString();
                }
                catch (Exception)
                {
                    count = "";
                }
                conn.Close();
            }
            return count;
        }

        /// <summary>
        /// 查询某个时间点科室的等候时间
        /// </summary>
        /// <param name="DeapartID"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public string GetDepartmentWaitTime(string DeapartID, DateTime time)
        {
            string count = "";
            int IntTime = 80;
            try
            {
                // The config lookup runs before any query. The catch rethrows, so a missing or
                // unreadable setting, or a value outside the Int16 range, reaches the caller and
                // no wait-time query runs.
                PDConfig configinfo = new PDConfig(this.SqlConnectStr);
                //读取配置是多体检人员默认时间
                IntTime = System.Convert.ToInt16(configinfo.GetModel("yszdttm").ConfValue);
            }
            catch (Exception)
            {

                throw;
            }

            // Counts all entries for the department with TeamTime at or before time, on any day,
            // and returns (count − 1) × CheckTime. For example, 3 entries and CheckTime 5 give 10.
            // No matching rows make ExecuteScalar return null, which throws and gives "0".
            string sqlText = " select (COUNT(NowTeam.ID)-1)*DepartmentsInfo.CheckTime from NowTeam ";

            sqlText += " inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ";
            sqlText += " where NowTeam.DepartmentsID=@DepartmentsID and NowTeam.TeamTime<=@TeamTime  group by DepartmentsInfo.CheckTime";

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sqlText.ToString(), conn);
                cmd.Parameters.AddWithValue("@DepartmentsID", (object)DeapartID ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TeamTime", time);
                conn.Open();
                try
                {
                    count = cmd.ExecuteScalar().ToString();
                }
                catch (Exception)
                {
                    count = "0";
                }
                conn.Close();
            }

            // A NULL CheckTime makes the product DBNull, and its ToString is "". This maps that
            // case to "0" as well.
            if (count == "")
            {
                count = "0";
            }
            return count;
        }

        /// <summary>
        /// 查询某科室在某个时间点的等候时间和人数
        /// </summary>
        /// <param name="DeapartID"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public DataSet GetDepartmentWaitTimeAndcount(string DeapartID, DateTime time)
        {
            // Computes count × CheckTime with no −1 offset, so 3 entries at CheckTime 5 give 15.
            // The value comes back as an unnamed single column in the DataSet. Fill errors are
            // swallowed, so the caller may get an empty DataSet and must check for a table and a
            // row before reading.
            string count = "";
            DataSet ds = new DataSet();
            string sqlText = " select (COUNT(NowTeam.ID)*DepartmentsInfo.CheckTime) from NowTeam ";

            sqlText += " inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ";
            sqlText += " where NowTeam.DepartmentsID=@DepartmentsID and NowTeam.TeamTime<=@TeamTime  group by DepartmentsInfo.CheckTime";

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sqlText.ToString(), conn);
                cmd.Parameters.AddWithValue("@DepartmentsID", (object)DeapartID ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TeamTime", time);
                // Fill leaves an already-open connection open; the using block disposes it on
                // exit.
                conn.Open();
                try
                {
                    SqlDataAdapter dap = new SqlDataAdapter(cmd);
                    dap.Fill(ds);
                }
                catch (Exception)
                {
                    count = "0";
                }
                conn.Close();
            }
            return ds;
        }
        /// <summary>
        /// 查询某科室在某个时间点的等候时间和人数
        /// </summary>
        /// <param name="DeapartID"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public DataSet GetDepartmentWaitTimeAndcounttwo(string DeapartID, DateTime time)
        {
            string count = "";
            DataSet ds = new DataSet();
            // Returns two unnamed columns, the head count and count × CheckTime. When no entry
            // matches, the grouping produces no groups and the table has zero rows.
            string sqlText = " select COUNT(NowTeam.ID),(COUNT(NowTeam.ID)*DepartmentsInfo.CheckTime) from NowTeam ";

            sqlText += " inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ";
            sqlText += " where NowTeam.DepartmentsID=@DepartmentsID and NowTeam.TeamTime<=@TeamTime  group by DepartmentsInfo.CheckTime";


            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sqlText.ToString(), conn);
                cmd.Parameters.AddWithValue("@DepartmentsID", (object)DeapartID ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TeamTime", time);
                conn.Open();
                try
                {
                    SqlDataAdapter dap = new SqlDataAdapter(cmd);
                    dap.Fill(ds);
                }
                catch (Exception)
                {
                    count = "0";
                }
                conn.Close();
            }
            return ds;
        }
	}
}
