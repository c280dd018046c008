/*
 * Reads and writes rows of the TeamList table, where each row links a UserID to a DepartmentsID
 * with a Check flag and a remark, and is keyed by the integer ID. The Add, Update, UpdateState,
 * Delete and DeleteList writes all pass through the inherited ExecuteNoQuerySql and return its
 * bool. The reads build a select and use the private ExecuteQuery, which maps each row through
 * SetValue. SetValue converts the Check column from its text form back into a bool. Several Update
 * overloads change only part of a row: the Check flag by ID, the Check flag by user and
 * department, or the remark by ID.
 */
using System;
using System.Collections.Generic;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using Melvevex.Model;

namespace Melvevex.DAL
{
    /// <summary>
    /// 数据访问类:TeamList
    /// </summary>
    public class TeamList : DB_base
    {

        /// <summary>
        /// ExecuteQuery reads ID, Check, DepartmentsID, Userid and remark by name, so every select
        /// used with it must return these columns.
        /// </summary>
        private const string SQL_SELECT_STR = "select [ID],[UserID],[DepartmentsID],[Check],[remark] from TeamList ";
        private const string SQL_DELETE_STR = "delete from [TeamList]";
        public TeamList(String constr)
            : base(constr) { }
        #region  BasicMethod

      

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.TeamList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TeamList(");
            // Check is not in the insert list, so new rows get whatever the table defines for it.
            strSql.Append("UserID,DepartmentsID,[remark])");
            strSql.Append(" values (");
            strSql.Append("@UserID,@DepartmentsID,@remark)");
            // The identity select runs with the insert. The method still returns only
            // ExecuteNoQuerySql's bool.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", model.UserID),					
					new SqlParameter("@DepartmentsID",model.DepartmentsID),
					new SqlParameter("@remark", model.remark)};
            
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
             
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.TeamList model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TeamList set ");
            strSql.Append("UserID=@UserID,");
            strSql.Append("DepartmentsID=@DepartmentsID,");
            strSql.Append("[Check]=@Check,");
            strSql.Append("[remark]=@remark");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.VarChar,40),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Check", SqlDbType.Bit,1),
                    new SqlParameter("@remark", SqlDbType.VarChar),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // Values are set by index in the array order: UserID, DepartmentsID, Check, remark,
            // ID. ID is used only to find the row.
            parameters[0].Value = model.UserID;
            parameters[1].Value = model.DepartmentsID;
            parameters[2].Value = model.Check;
            parameters[3].Value = model.remark;
            parameters[4].Value = model.ID;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Changes only the Check flag of the row with this ID and leaves the other columns as they
        /// are.
        /// </summary>
        public bool UpdateState(bool check,int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TeamList set ");

            strSql.Append("[Check]=@Check");

            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Check",check),					
					new SqlParameter("@ID",id)};
           
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
            
        }
        /// <summary>
        /// Sets Check on every row that matches both the user and the department. If that pair
        /// appears more than once, every copy is updated.
        /// </summary>
        public bool Update(string userid,string departid,bool check)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TeamList set ");
           
            strSql.Append("[Check]=@Check");
           
            strSql.Append(" where UserID=@UserID");
            strSql.Append(" and DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@Check",check),
					new SqlParameter("@UserID",userid),
					new SqlParameter("@DepartmentsID",departid)};
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Changes only the remark of the row with this ID.
        /// </summary>
        public bool Update(string remark, int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TeamList set ");

            strSql.Append("[Remark]=@remark");

            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@remark",remark),					
					new SqlParameter("@ID",id)};

            return ExecuteNoQuerySql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            // IDlist is placed inside IN (...) without any change, so it must be comma-separated
            // integers, for example "4,8".
            strSql.Append(" where ID in (" + IDlist + ")  ");
            return ExecuteNoQuerySql(strSql.ToString(), null);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.TeamList GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            Melvevex.Model.TeamList model = new Melvevex.Model.TeamList();
            List<Melvevex.Model.TeamList> li = ExecuteQuery(strSql.ToString(), parameters);
            // Returns the first matching row, or null when none matches or when ExecuteQuery
            // caught an error.
            if (li.Count > 0)
            {
                model = li[0];
                return model;
            }
            return null;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.TeamList GetModel(string DepartmentsID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where DepartmentsID=@DepartmentsID");
            // The parameter type is inferred from the string value instead of being declared.
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", DepartmentsID)											};
  

            Melvevex.Model.TeamList model = new Melvevex.Model.TeamList();
            List<Melvevex.Model.TeamList> li = ExecuteQuery(strSql.ToString(), parameters);
            // A department can have many rows, and the select has no ORDER BY, so which row is
            // "first" is not fixed.
            if (li.Count > 0)
            {
                model = li[0];
                return model;
            }
            return null;
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.TeamList> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            // A blank strWhere returns every row. A null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.TeamList> GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // When Top is 0 or less, no TOP clause is added, so all matching rows are returned.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,UserID,DepartmentsID,[Check],remark ");
            strSql.Append(" FROM TeamList ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // ORDER BY is always added, so filedOrder must not be empty.
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// 执行查询语句，返回对象列表
        /// </summary>
        private List<Melvevex.Model.TeamList> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {

            try
            {
                List<Melvevex.Model.TeamList> li = new List<Melvevex.Model.TeamList>();
                
                // The reader uses SqlHelper.yfConString rather than a connection string given to
                // the constructor.
                SqlDataReader ds = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                while (ds.Read())
                {
                    // Check is passed as text so that SetValue can interpret it. Its bit value
                    // reads back as "True" or "False". A NULL in ID makes int.Parse throw, and the
                    // catch then returns an empty list.
                    li.Add(SetValue(int.Parse(ds["ID"].ToString()), ds["Check"].ToString(),
                        ds["DepartmentsID"].ToString(), ds["Userid"].ToString(),ds["remark"].ToString()));
                }
                ds.Close();
                return li;
            }
            catch (Exception ex)
            {
                // On any error, the message goes into the inherited ErrorMessage and an empty list
                // is returned, which looks the same to callers as a query with no matches.
                ErrorMessage = ex.Message;
                return new List<Melvevex.Model.TeamList>();
            }
        }

       

        /// <summary>
        /// 实体赋值
        /// </summary>
        private Melvevex.Model.TeamList SetValue(int id, String check, String departmertsID, String userid, string remark)
        {
            Melvevex.Model.TeamList model = new Melvevex.Model.TeamList();
            // Only "0" or a case-insensitive "False" gives false. Anything else gives true: "True"
            // does, and so does the "" produced by a NULL Check, while "False" gives false.
            if (check.Equals("0") || check.Equals("False", StringComparison.OrdinalIgnoreCase))
            {
                model.Check = false;
            }
            else
            {
                model.Check = true;
            }
           
            // The remaining fields are copied without checks. The argument order (id, check,
            // department, user, remark) must match the call in ExecuteQuery.
            model.DepartmentsID = departmertsID;
            model.ID = id;
            model.UserID = userid;
            model.remark = remark;
            return model;
        }
        #endregion
    }
}
