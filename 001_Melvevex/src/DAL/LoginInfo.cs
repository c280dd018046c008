/*
 * Keeps one LoginInfo row per department, holding an Enable flag and an UpdateTime stamp. Writes
 * go through the inherited ExecuteNoQuerySql. Reads go through the private ExecuteQuery, which
 * maps each row with SetValue. The Update overloads set Enable and stamp UpdateTime with the local
 * DateTime.Now for a single department, a list of departments, or every row. UpdateFalse clears
 * Enable on every row, and GetLoginList returns the rows whose Enable is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using Melvevex.Model;
using System.Data;

namespace Melvevex.DAL
{
    /// <summary>
    /// 数据访问类:LoginInfo
    /// </summary>
    public class LoginInfo : DB_base
    {
        /// <summary>
        /// ExecuteQuery reads exactly these four columns by name. Every query handed to it must
        /// return ID, DepartmentsID, Enable and UpdateTime.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT LoginInfo.[ID],LoginInfo.[DepartmentsID],[Enable],[UpdateTime] from [LoginInfo]";
        private const string SQL_DELETE_STR = "delete from [LoginInfo]";
        public LoginInfo(string constr)
            : base(constr)
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.LoginInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into LoginInfo(");
            strSql.Append("[DepartmentsID],[Enable])");
            strSql.Append(" values (");
            strSql.Append("@DepartmentsID,@Enable)");
            // The batch also selects @@IDENTITY, but Add returns only the bool from
            // ExecuteNoQuerySql. A caller needing the new ID has to read the row back, for example
            // with GetModel(DepartmentsID).
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Enable", SqlDbType.Bit,1)};
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Enable;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.LoginInfo model)
        {
            // The row is matched by DepartmentsID, not ID, so every row for that department is
            // updated. UpdateTime comes from the local clock, not from model.UpdateTime.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update LoginInfo set ");
            strSql.Append("[Enable]=@Enable");
            strSql.Append(",[UpdateTime]=@UpdateTime");
            strSql.Append(" where DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", model.Enable),
                    new SqlParameter("@UpdateTime", DateTime.Now), 	
					new SqlParameter("@DepartmentsID", model.DepartmentsID)};

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 处理超时刷新时间
        /// </summary>
        /// <param name="updatelist"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool Update(List<string> updatelist,bool enable)
        {
            // Seeding the filter with 1=0 lets each department be added as an " or" term without
            // special-casing the first one. For ["A","B"], the filter becomes where 1=0 or
            // DepartmentsID=@DepartmentsID0 or DepartmentsID=@DepartmentsID1. An empty list
            // matches nothing, a null entry is sent as DBNull and matches nothing, and a null list
            // throws in the foreach.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update LoginInfo set ");
            strSql.Append("[Enable]=@Enable");
            strSql.Append(",[UpdateTime]=@UpdateTime");
            strSql.Append(" where 1=0");
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Enable", enable));
            parameters.Add(new SqlParameter("@UpdateTime", DateTime.Now));
            int index = 0;
            foreach (string dt in updatelist)
            {
                strSql.Append(" or DepartmentsID=@DepartmentsID" + index);
                parameters.Add(new SqlParameter("@DepartmentsID" + index, (object)dt ?? DBNull.Value));
                index++;
            }

            return ExecuteNoQuerySql(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 处理超时刷新时间
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool Update(bool enable)
        {
            // The 1=1 filter makes this update every row to the given Enable value and the current
            // time.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update LoginInfo set ");
            strSql.Append("[Enable]=@Enable");
            strSql.Append(",[UpdateTime]=@UpdateTime");
            strSql.Append(" where 1=1");
            SqlParameter[] parameters = {
					new SqlParameter("@Enable", enable),
                    new SqlParameter("@UpdateTime", DateTime.Now)};
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 统一刷新时间
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool UpdateFalse( bool enable)
        {
            // Sets Enable to 0 on every row and leaves UpdateTime untouched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update LoginInfo set ");
            strSql.Append("[Enable]=0");
            return ExecuteNoQuerySql(strSql.ToString(), null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            // Deletes by the primary ID column, bound as a 4-byte Int.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        public bool Delete(string DepartmentsID)
        {
            // Deletes every row belonging to the department, bound as VarChar(50).
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where DepartmentsID=@DepartmentsID ");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,50)			};
            parameters[0].Value = DepartmentsID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        public bool DeleteList(string IDlist)
        {
            // The list is split on commas, each entry is trimmed, blank entries are skipped, and
            // each remaining value gets its own parameter. For example, "3, 7,,9" becomes where ID
            // in (@ID0,@ID1,@ID2) with "3", "7" and "9". A null IDlist is treated as an empty
            // string.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            List<SqlParameter> parameters = new List<SqlParameter>();
            List<string> names = new List<string>();
            int index = 0;
            foreach (string id in (IDlist ?? "").Split(','))
            {
                string value = id.Trim();
                if (value == "")
                {
                    continue;
                }
                names.Add("@ID" + index);
                parameters.Add(new SqlParameter("@ID" + index, value));
                index++;
            }
            strSql.Append(" where ID in (" + string.Join(",", names) + ")  ");
            return ExecuteNoQuerySql(strSql.ToString(), parameters.ToArray());
        }


        /// <summary>
        /// Returns the first row for the department, or null when there is none.
        /// </summary>
        public Melvevex.Model.LoginInfo GetModel(string DepartmentsID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", DepartmentsID)			};

            Melvevex.Model.LoginInfo model = new Melvevex.Model.LoginInfo();
            List<Melvevex.Model.LoginInfo> LoginInfoList = ExecuteQuery(strSql.ToString(), parameters);
            if (LoginInfoList.Count > 0)
            {
                model = LoginInfoList[0];
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetList(string strWhere)
        {
            // With a filter, strWhere is appended verbatim and the result has no ordering. With an
            // empty filter, rows come back newest ID first. A null strWhere throws at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            else
                strSql.Append(" order by ID desc");
           
            return ExecuteQuery(strSql.ToString(), null);
        }

       
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetListdptName(string strWhere)
        {
            // The join keeps only LoginInfo rows that have a matching DepartmentsInfo row, ordered
            // by department name.
            string sql = "SELECT LoginInfo.[ID],LoginInfo.[DepartmentsID],[Enable],[UpdateTime] from [LoginInfo],DepartmentsInfo \r\n"
              + "where LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID order by DepartmentsInfo.name";
            return ExecuteQuery(sql, null);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetList(int Top, string strWhere, string filedOrder)
        {
            // Top adds "top N" only when it is positive; zero or less returns every row.
            // filedOrder is appended after " order by " verbatim, so it must name at least one
            // column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" [ID],[DepartmentsID],[Enable],[UpdateTime] ");
            strSql.Append(" FROM LoginInfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString(), null);
        }

        /// <summary>
        /// 获取是否与上位机联网成功的科室，只有成功后才发送消息给他
        /// </summary>
        /// <returns></returns>
        public List<Melvevex.Model.LoginInfo> GetLoginList()
        {
            StringBuilder strSql = new StringBuilder(SQL_SELECT_STR);
            // The literal 'True' is converted by SQL Server to bit 1, so this keeps only enabled
            // rows.
            strSql.Append(" where [Enable]='True'");
            return ExecuteQuery(strSql.ToString(), null);
        }

        /// <summary>
        /// 按科室序号排序
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Melvevex.Model.LoginInfo> GetListorderbyname(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // LoginInfo.* must still supply the four columns ExecuteQuery reads. Rows are ordered
            // by DepartmentsInfo.id, and the inner join drops rows with no matching department.
            strSql.Append("select LoginInfo.* from LoginInfo inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=LoginInfo.DepartmentsID order by DepartmentsInfo.id");
            return ExecuteQuery(strSql.ToString(), null);
        }
        private List<Melvevex.Model.LoginInfo> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
                // Unlike the Employee reader, there is no catch here. A bad ID, or a NULL
                // UpdateTime (which becomes "" and fails DateTime.Parse), propagates to the
                // caller. UpdateTime is parsed from its string form using the current culture.
                List<Melvevex.Model.LoginInfo> LoginInfoList = new List<Model.LoginInfo>();
                //定义数据库反射对象
                SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (sdr.Read())
                {
                    LoginInfoList.Add(SetValue(int.Parse(sdr["ID"].ToString()), sdr["DepartmentsID"].ToString(), sdr["Enable"].ToString(), DateTime.Parse(sdr["UpdateTime"].ToString())));
                }
                sdr.Close();
                return LoginInfoList;
        }

        #region 设置数据                   值1    值2      值3   
        private Melvevex.Model.LoginInfo SetValue(int id, string departmertsID, string enable, System.DateTime time)
        {
            Melvevex.Model.LoginInfo model = new Melvevex.Model.LoginInfo();
            // A bit column's value prints as "True" or "False". Only the exact text "False" gives
            // false, so any other text, including the "" a NULL Enable produces, is read as true.
            if (enable.Equals("False"))
            {
                model.Enable = false;
            }
            else
            {
                model.Enable = true;
            }
            //赋值
            model.DepartmentsID = departmertsID;
            model.ID = id;
            model.UpdateTime = time;

            return model;
        }
        #endregion
        #endregion  BasicMethod
    }
}
