/*
 * Records and reports per-user department notes in SQL Server. Inserts and deletes go through
 * ExecuteNoQuerySql from DB_base. Every query method instead opens its own SqlConnection on
 * SqlHelper.yfConString, fills a DataTable through a SqlDataAdapter and returns it. The queries
 * join UserDepartmentNote to UserInfo, or to Employee and DepartmentsInfo, and paste the caller's
 * where text straight after a fixed "where 1=1", so their filters must be written as " and ..."
 * fragments. The four pjfbBy methods share one shape, counting notes per employee, department and
 * time bucket, and differ only in how DateDay is cut into that bucket.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Maticsoft.DBUtility;
using Melvevex.Model;

namespace Melvevex.DAL
{
    /// <summary>
    /// 用户ItemNote
    /// </summary>
public class UserDepartmentNote : DB_base
	{
        /// <summary>
        /// Hands the connection string to DB_base; the query methods below do not read it and
        /// connect with SqlHelper.yfConString instead.
        /// </summary>
        public UserDepartmentNote(string constr) : base(constr) { }

        /// <summary>
        /// 插入检查项目
        /// </summary>
        /// <param name="us"></param>
        /// <returns></returns>
        public bool InsertInto(UserDepartmentNoteEnter us)
        {
            bool result = false;
            string sqlstr = @"insert into UserDepartmentNote (DepartmentID,Userid,[DateTime],ItemName,Meno,NextDepartName,EmployeeID,startTime,endTime) values (@DepartmentID,@Userid,@DateTime,@ItemName,@Meno,@NextDepartName,@EmployeeID,@startTime,@endTime)";

            // The nine parameters bind by name, so their order here need not follow the column
            // list. SqlClient treats a parameter whose Value is null as not supplied, so every
            // property must be set, or be DBNull.Value, for the insert to run.
            SqlParameter[] ps ={       new SqlParameter("@DepartmentID",us.DepartmentID),
                                       new SqlParameter("@Userid",us.Userid),
                                       new SqlParameter("@DateTime",us.DateTime),
                                       new SqlParameter("@ItemName",us.ItemName),
                                       new SqlParameter("@Meno",us.Meno),
                                       new SqlParameter("@NextDepartName",us.NextDepartName),
                                       new SqlParameter("@EmployeeID",us.EmployeeID),
                                       new SqlParameter("@startTime",us.startTime),
                                       new SqlParameter("@endTime",us.endTime)
                               };
            // The initial false is always overwritten; the caller gets exactly what
            // ExecuteNoQuerySql reports.
            result = ExecuteNoQuerySql(sqlstr, ps);
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public bool delete(string where)
        {
            bool result = false;
            // Unlike the query methods, " and " is already written here, so where must be a bare
            // condition such as "ID=5". An empty where leaves the statement ending in "and", and
            // the server rejects it.
            string sqlstr = @"delete from  UserDepartmentNote where 1=1 and " + where;
            result = ExecuteNoQuerySql(sqlstr, null);
            return result;

        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable select(string where)
        {
            DataTable table = new DataTable();
            // id numbers rows by ascending DateDay while the final order by returns them newest
            // first, so the first row carries the highest id.
            string sql = @"select ROW_NUMBER() over( order by DateDay) as id , UserInfo.tjCode,UserInfo.Name,UserInfo.Sex,UserInfo.Age,UserInfo.ItemSuitIDName,UserDepartmentNote.NextDepartName,";
            // where is appended right after "1=1" with no space, so it must begin with " and "; an
            // empty string returns every joined row. The inner join drops notes whose Userid has
            // no UserInfo row.
            sql += @"startTime,endTime from UserDepartmentNote inner join UserInfo on UserInfo.UserID=UserDepartmentNote.Userid where 1=1" + where + " order by UserDepartmentNote.DateDay desc";


            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Fill opens the closed connection and closes it again when done; the using block
                // only disposes it.
                adapter.Fill(table);
            }
            return table;
        }



        /// <summary>
        /// 查询ke打一次
        /// </summary>
        /// <returns></returns>
        public DataTable selectqc(string where)
        {
            DataTable table = new DataTable();
            string sql = @"SELECT UserDepartmentNote.Userid,Sex FROM UserDepartmentNote ";
            // Groups the filtered notes by user and sex and keeps groups of at most one row.
            // Because the inner join never yields an empty group, this returns users with exactly
            // one matching note; a user with two matching notes is left out.
            sql += @"INNER JOIN UserInfo on UserDepartmentNote.Userid=UserInfo.UserID   where 1=1" + where + "  GROUP BY UserDepartmentNote.Userid,Sex HAVING COUNT(UserDepartmentNote.Userid)<=1";
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }


        /// <summary>
        /// 按时间统计
        /// </summary>
        /// <returns></returns>
        public DataTable pjfbByhour(string where)
        {
            DataTable table = new DataTable();
            StringBuilder sql = new StringBuilder();
            sql.Append(" select Employee.UserName,DepartmentsInfo.Name,"); 
            // DATENAME(HOUR, ...) gives the hour as text, for example "9" or "14". The query
            // orders only by employee and department, so the hour rows within one pair come back
            // in no set order.
            sql.Append(" DATENAME(HOUR,UserDepartmentNote.DateDay) as HourTime,");
		    // The CASE compares the bucket with itself. It matches whenever DateDay is not NULL,
		    // and Num is then the group's note count; for a NULL DateDay the comparison is unknown
		    // and Num is 0.
		    sql.Append(" CASE DATENAME(HOUR,UserDepartmentNote.DateDay)");
            sql.Append(" when DATENAME(HOUR,UserDepartmentNote.DateDay)");
            sql.Append("  then COUNT(UserDepartmentNote.ID) else 0  end as Num from UserDepartmentNote");
            // The inner joins drop notes whose EmployeeID or DepartmentID has no matching Employee
            // or DepartmentsInfo row.
            sql.Append(" inner join Employee on Employee.UserID=UserDepartmentNote.EmployeeID");
            sql.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=UserDepartmentNote.DepartmentID");
            sql.Append(" where 1=1" + where);
            sql.Append(" GROUP BY Employee.UserName,DATENAME(HOUR,UserDepartmentNote.DateDay),DepartmentsInfo.Name" +
                "  order by Employee.UserName,DepartmentsInfo.Name");
             
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql.ToString(), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// 按日期统计
        /// </summary>
        /// <returns></returns>
        public DataTable pjfbByDAY(string where)
        {
            DataTable table = new DataTable();
            StringBuilder sql = new StringBuilder();
            // Style 23 turns DateDay into year-month-day text, one bucket per calendar day. The
            // alias stays HourTime, so all four pjfbBy methods return the same columns: UserName,
            // Name, HourTime and Num.
            sql.Append(" select Employee.UserName,DepartmentsInfo.Name,CONVERT(varchar(100), UserDepartmentNote.DateDay, 23) as HourTime," );                
		    sql.Append(" CASE CONVERT(varchar(100), UserDepartmentNote.DateDay, 23) ");
            sql.Append(" when CONVERT(varchar(100), UserDepartmentNote.DateDay, 23)" +
                "   then COUNT(UserDepartmentNote.ID) else 0  end as Num" +
                " from UserDepartmentNote");                
                sql.Append("  inner join Employee on Employee.UserID=UserDepartmentNote.EmployeeID" +                
                " inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=UserDepartmentNote.DepartmentID" +
                " where 1=1");
                // Goes straight after the "where 1=1" appended above, so it needs its own leading
                // " and ".
                sql.Append(where);
                sql.Append("  GROUP BY Employee.UserName,CONVERT(varchar(100), UserDepartmentNote.DateDay, 23),DepartmentsInfo.Name"+ 
                "  order by Employee.UserName,DepartmentsInfo.Name");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql.ToString(), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }


        /// <summary>
        /// 按年统计
        /// </summary>
        /// <returns></returns>
        public DataTable pjfbByYear(string where)
        {
            DataTable table = new DataTable();
            StringBuilder sql = new StringBuilder();
            // DATENAME(YEAR, ...) gives the year as text; the CASE works as in pjfbByhour.
            sql.Append(" select Employee.UserName,DepartmentsInfo.Name, DATENAME(YEAR,UserDepartmentNote.DateDay) as HourTime,");
            sql.Append(" CASE DATENAME(YEAR,UserDepartmentNote.DateDay) when DATENAME(YEAR,UserDepartmentNote.DateDay) ");
            sql.Append("  then COUNT(UserDepartmentNote.ID) else 0  end as Num from UserDepartmentNote");
            // A left join here, unlike the hour and day versions, keeps notes with no matching
            // employee; they are grouped together under a NULL UserName.
            sql.Append(" left join Employee on Employee.UserID=UserDepartmentNote.EmployeeID");
            sql.Append("  inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=UserDepartmentNote.DepartmentID");
            sql.Append(" where 1=1" + where);
            sql.Append("   GROUP BY Employee.UserName,DATENAME(YEAR,UserDepartmentNote.DateDay),DepartmentsInfo.Name");
            sql.Append("  order by Employee.UserName,DepartmentsInfo.Name"); 
             
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql.ToString(), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// 按月统计
        /// </summary>
        /// <returns></returns>
        public DataTable pjfbByMounth(string where)
        {
            DataTable table = new DataTable();
            StringBuilder sql = new StringBuilder();
            // DATENAME(MONTH, ...) gives the month name in the session language, not a number.
            // Since the year is not part of the group, the same month from different years falls
            // into one bucket.
            sql.Append(" select Employee.UserName,DepartmentsInfo.Name, DATENAME(MONTH,UserDepartmentNote.DateDay) as HourTime,");
            sql.Append(" CASE DATENAME(MONTH,UserDepartmentNote.DateDay) when DATENAME(MONTH,UserDepartmentNote.DateDay) ");
            sql.Append("  then COUNT(UserDepartmentNote.ID) else 0  end as Num from UserDepartmentNote");
            sql.Append(" left join Employee on Employee.UserID=UserDepartmentNote.EmployeeID");
            sql.Append("  inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=UserDepartmentNote.DepartmentID");
            sql.Append(" where 1=1" + where);
            sql.Append("   GROUP BY Employee.UserName,DATENAME(MONTH,UserDepartmentNote.DateDay),DepartmentsInfo.Name");
            sql.Append("  order by Employee.UserName,DepartmentsInfo.Name");
             
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql.ToString(), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// 科室统计
        /// </summary>
        /// <returns></returns>
        public DataTable KSCount(string where)
        {
            DataTable table = new DataTable();

            // Per employee and department, for example notes whose DateTime values are 4, 6 and 8
            // give sumnum 3, sumtime 18, maxtime 8, mintime 4 and agetime 6.
            string sql = "select Employee.UserName,DepartmentsInfo.Name,COUNT(UserDepartmentNote.DepartmentID) as sumnum,";
            sql += " SUM(UserDepartmentNote.DateTime) as sumtime,max(UserDepartmentNote.DateTime) as maxtime,";
            // The divisor counts non-null DepartmentID values. The inner join on DepartmentID
            // makes that at least 1 in every group, so the division never meets zero.
            sql += " SUM(UserDepartmentNote.DateTime)/COUNT(UserDepartmentNote.DepartmentID) as agetime,";
            sql += " MIN(UserDepartmentNote.DateTime) as mintime from UserDepartmentNote ";
            sql += " inner join Employee on Employee.UserID=UserDepartmentNote.Employeeid";
            sql += " inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=UserDepartmentNote.DepartmentID  where 1=1 " + where;
            // Grouping includes DepartmentID as well as the department name, so two departments
            // that share a name still give separate rows.
            sql += " group by Employee.UserName,UserDepartmentNote.DepartmentID,DepartmentsInfo.Name";

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }

	}
}
