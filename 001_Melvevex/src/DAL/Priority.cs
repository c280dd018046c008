/*
 * Reads and writes rows of the Priority table, where each row links a DepartmentsID to integer
 * Priority and Custom values and a remark, and is keyed by the integer ID. Writes go to the
 * inherited ExecuteNoQuerySql and return its bool. Reads build a select, and the private
 * ExecuteQuery maps each row to a PriorityInfo through SetValue. Unless the caller supplies
 * another order, lists are sorted by Custom first and then by Priority.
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
    /// 数据访问类:Priority
    /// </summary>
    public class Priority : DB_base
    {
        /// <summary>
        /// ExecuteQuery reads ID, DepartmentsID, Priority, Custom and remark by name, so any select
        /// built on this text must return all five columns.
        /// </summary>
        private const string SQL_SELECT_STR = "select ID,DepartmentsID,[Priority],[Custom],[Remark] from [Priority] ";
        private const string SQL_DELETE_STR = "delete from [Priority] ";

        public Priority(String constr)
            : base(constr) { }

        #region

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.PriorityInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Priority](");
            strSql.Append("[DepartmentsID],[Priority],[Custom],[Remark])");
            strSql.Append(" values (");
            strSql.Append("@DepartmentsID,@Priority,@Custom,@Remark)");
            // The identity select is added to the batch. The method's result is still only the
            // bool from ExecuteNoQuerySql.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Priority", SqlDbType.Int,4),
					new SqlParameter("@Custom", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar)};
            // Values are set by index in the array order: DepartmentsID, Priority, Custom, Remark.
            // ID is not inserted here.
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Priority;
            parameters[2].Value = model.Custom;
            parameters[3].Value = model.Remark;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.PriorityInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Priority] set ");
            strSql.Append("[Priority]=@Priority,");
            strSql.Append("[Custom]=@Custom,");
            strSql.Append("[Remark]=@Remark");
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Priority", SqlDbType.Int,4),
					new SqlParameter("@Custom", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar),					
					new SqlParameter("@ID", SqlDbType.Int,4),
                    new SqlParameter("@DepartmentsID",SqlDbType.VarChar,30)};
            // The parameters are named, so only the array index has to match. The row is found by
            // ID, and DepartmentsID is not in the SET clause, so it stays unchanged.
            parameters[0].Value = model.Priority;
            parameters[1].Value = model.Custom;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.ID;
            parameters[4].Value = model.DepartmentsID;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(String DepartmentsID)
        {

            // This overload deletes every row for the given department, which can be several rows,
            // rather than a single row by ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where [DepartmentsID]=@DepartmentsID ");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,50)			};
            parameters[0].Value = DepartmentsID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }



        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            // IDlist is placed inside IN (...) without any change, so it must be a comma-separated
            // list of integers, for example "3,7,9".
            strSql.Append(" where [ID] in (" + IDlist + ")  ");
            return ExecuteNoQuerySql(strSql.ToString(), null);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.PriorityInfo GetModel(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            Melvevex.Model.PriorityInfo model = new Melvevex.Model.PriorityInfo();
            List<PriorityInfo> li = ExecuteQuery(strSql.ToString(), parameters);
            // Returns the first matching row, or null when there is none or when ExecuteQuery
            // caught an error.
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
        public List<Melvevex.Model.PriorityInfo> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            // A blank strWhere returns all rows. A null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The sort is ascending by Custom, and ties are ordered by Priority. For example,
            // (Custom 1, Priority 5) comes before (Custom 2, Priority 0), which comes before
            // (Custom 2, Priority 3).
            strSql.Append(" order by [custom],[priority]");
            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// Returns every row with no filter, in the same Custom-then-Priority order as GetList.
        /// </summary>
        public List<PriorityInfo> GetOrderList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" order by [custom],[priority]");
            return ExecuteQuery(strSql.ToString());
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.PriorityInfo> GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // When Top is 0 or less, the TOP clause is left out and all matching rows are
            // returned.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" [ID],[DepartmentsID],[Priority],[Custom],[Remark] ");
            strSql.Append(" FROM [Priority] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended after ORDER BY, so it must be a valid, non-empty sort
            // list.
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// 执行查询语句，返回对象列表
        /// </summary>
        private List<PriorityInfo> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {

            try
            {
                List<PriorityInfo> li = new List<PriorityInfo>();

                SqlDataReader ds = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                // The using block disposes the reader when the loop ends or when a row throws part
                // way through.
                using (ds)
                {
                    while (ds.Read())
                    {
                        // If ID, Custom or Priority is NULL or not an integer, int.Parse throws.
                        // The catch then returns an empty list for the whole query, not just for
                        // that row. The "remark" lookup still finds [Remark], because
                        // SqlDataReader's name lookup falls back to a case-insensitive match.
                        li.Add(SetValue(int.Parse(ds["ID"].ToString()), ds["DepartmentsID"].ToString(),
                            int.Parse(ds["Custom"].ToString()), int.Parse(ds["Priority"].ToString()), ds["remark"].ToString()));
                    }
                }
                return li;
            }
            catch (Exception ex)
            {
                // Failures are reported only through the inherited ErrorMessage, and the caller
                // receives an empty list.
                ErrorMessage = ex.Message;
                return new List<PriorityInfo>();
            }
        }

        /// <summary>
        /// 实体赋值
        /// </summary>
        private PriorityInfo SetValue(int id, String departmertsID, int custom, int priority, string remark)
        {
            // Copies the values into a new PriorityInfo. Here the custom and priority arguments
            // are assigned to the fields of the same name.
            PriorityInfo model = new PriorityInfo();
            model.ID = id;
            model.Custom = custom;
            model.DepartmentsID = departmertsID;
            model.Priority = priority;
            model.Remark = remark;
            return model;
        }
        #endregion
    }
}
