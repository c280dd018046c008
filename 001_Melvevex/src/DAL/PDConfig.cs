/*
 * Reads and writes rows of the PDConfig table, where each row holds a ConfKey with a name, a value
 * and a remark, and ConfKey identifies the row. Add, Update, Delete and DeleteList build SQL and
 * pass it to the inherited ExecuteNoQuerySql, which returns a bool. GetModel and both GetList
 * overloads build a select and run it through the private ExecuteQuery, which turns each reader
 * row into a Model.PDConfig via SetValue. Exists and GetRecordCount skip that path and call
 * SqlHelper.ExecuteScalar directly with SqlHelper.yfConString. The strWhere and order texts are
 * pasted into the SQL as written, so they must be valid T-SQL for this table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Melvevex.Model;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using System.Text;

namespace Melvevex.DAL
{
    /// <summary>
    /// 数据访问类:PDConfig
    /// </summary>
    internal class PDConfig : DB_base
    {
        /// <summary>
        /// ExecuteQuery reads the columns ConfKey, ConfName, ConfValue and ConfRamk by name. Any
        /// select built on this text must keep those four columns.
        /// </summary>
        private const string SQL_SELECT_STR = "select [ConfKey],[ConfName],[ConfValue],[ConfRamk] from [PDConfig]";
        private const string SQL_SELECT_STR_DIS = "SELECT  [ConfKey] from (SELECT DISTINCT [ConfKey] ,IsEnable FROM [PDConfig]";
        private const string SQL_DELETE_STR = "delete from [PDConfig]";
        public PDConfig(String constr): base(constr){}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ConfKey)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PDConfig");
            strSql.Append(" where ConfKey=@ConfKey ");
            SqlParameter[] parameters = {
					new SqlParameter("@ConfKey", SqlDbType.VarChar,50)			};
            parameters[0].Value = ConfKey;
            // count(1) returns a single integer. A key that is present once or more returns true,
            // and an absent key returns false. The read uses SqlHelper.yfConString directly and
            // does not go through the base class.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), parameters)) > 0;
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.PDConfig model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PDConfig(");
            strSql.Append("ConfKey,ConfName,ConfValue,ConfRamk)");
            strSql.Append(" values (");
            strSql.Append("@ConfKey,@ConfName,@ConfValue,@ConfRamk)");
            SqlParameter[] parameters = {
					new SqlParameter("@ConfKey", SqlDbType.VarChar,50),
					new SqlParameter("@ConfName", SqlDbType.VarChar,50),
					new SqlParameter("@ConfValue", SqlDbType.VarChar,50),
					new SqlParameter("@ConfRamk", SqlDbType.VarChar,100)};
            // Values are set by index, so this order must follow the order of the parameter array
            // above. ConfKey, ConfName and ConfValue are declared as 50-character parameters, and
            // ConfRamk as a 100-character parameter.
            parameters[0].Value = model.ConfKey;
            parameters[1].Value = model.ConfName;
            parameters[2].Value = model.ConfValue;
            parameters[3].Value = model.ConfRamk;
            // The SQL and its parameters go to the inherited ExecuteNoQuerySql, and its bool
            // result is passed back as is.
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.PDConfig model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PDConfig set ");
            strSql.Append("ConfName=@ConfName,");
            strSql.Append("ConfValue=@ConfValue,");
            strSql.Append("ConfRamk=@ConfRamk");
            strSql.Append(" where ConfKey=@ConfKey ");
            SqlParameter[] parameters = {
					new SqlParameter("@ConfName", SqlDbType.VarChar,50),
					new SqlParameter("@ConfValue", SqlDbType.VarChar,50),
					new SqlParameter("@ConfRamk", SqlDbType.VarChar,100),
					new SqlParameter("@ConfKey", SqlDbType.VarChar,50)};
            // The array lists ConfKey last, so index 3 is the key. Because the parameters are
            // named, the order of the SET clause does not matter. ConfKey is only used to find the
            // row and is never changed.
            parameters[0].Value = model.ConfName;
            parameters[1].Value = model.ConfValue;
            parameters[2].Value = model.ConfRamk;
            parameters[3].Value = model.ConfKey;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ConfKey)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PDConfig ");
            strSql.Append(" where ConfKey=@ConfKey ");
            SqlParameter[] parameters = {
					new SqlParameter("@ConfKey", SqlDbType.VarChar,50)			};
            parameters[0].Value = ConfKey;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string ConfKeylist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PDConfig ");
            // ConfKeylist is placed inside IN (...) without any change. ConfKey is a string
            // column, so each key must already be quoted. For example, "'a','b'" produces where
            // ConfKey in ('a','b').
            strSql.Append(" where ConfKey in (" + ConfKeylist + ")  ");
            // The statement has no placeholders, so no parameters are passed.
            return ExecuteNoQuerySql(strSql.ToString(), null);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.PDConfig GetModel(string ConfKey)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where ConfKey=@ConfKey ");
            SqlParameter[] parameters = {
					new SqlParameter("@ConfKey", SqlDbType.VarChar,50)			};
            parameters[0].Value = ConfKey;

            Melvevex.Model.PDConfig model = new Melvevex.Model.PDConfig();
            List<Melvevex.Model.PDConfig> li = ExecuteQuery(strSql.ToString(), parameters);
            // Only the first returned row is used. When nothing matches, or when the query throws
            // and ExecuteQuery returns an empty list, the result is null.
            if (li.Count > 0)
            {
                return li[0];
            }
            else
            {
                return null;
            }
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.PDConfig> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            // A blank or whitespace-only strWhere selects every row. strWhere must not be null,
            // because Trim is called on it.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.PDConfig> GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // When Top is 0 or less, no TOP clause is added. For example, Top = 5 gives "select
            // top 5 ConfKey,...", and Top = 0 gives "select  ConfKey,...".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ConfKey,ConfName,ConfValue,ConfRamk ");
            strSql.Append(" FROM PDConfig ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The ORDER BY clause is always added, so filedOrder must be a non-empty sort list
            // such as "ConfKey desc".
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString());
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM PDConfig ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Unlike ExecuteQuery, this call has no try/catch, so a database error reaches the
            // caller as an exception.
            int count = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString()));

            return count;
        }

        /// <summary>
        /// 执行查询语句，返回对象列表
        /// </summary>
        private List<Melvevex.Model.PDConfig> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {

            // An empty list is returned both when no row matches and when the query throws. Only
            // the second case also sets the inherited ErrorMessage to the exception text.
            try
            {
                List<Melvevex.Model.PDConfig> li = new List<Melvevex.Model.PDConfig>();

                SqlDataReader ds = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                while (ds.Read())
                {
                    // ToString on a DBNull column gives "", so a NULL in the database becomes an
                    // empty string in the model.
                    li.Add(SetValue(ds["ConfKey"].ToString(), ds["ConfName"].ToString(),
                        ds["ConfValue"].ToString(), ds["ConfRamk"].ToString()));
                }
                ds.Close();
                return li;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<Melvevex.Model.PDConfig>();
            }
        }

        /// <summary>
        /// 执行查询语句，返回对象列表
        /// </summary>
        private List<Melvevex.Model.PDConfig> ExecuteQueryDis(string sqlstring, params SqlParameter[] sp)
        {
            // Works like ExecuteQuery, but the select only needs a ConfKey column. Each returned
            // model has only ConfKey set, and its other fields keep their default values.
            try
            {
                List<Melvevex.Model.PDConfig> li = new List<Melvevex.Model.PDConfig>();

                SqlDataReader ds = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                while (ds.Read())
                {
                    li.Add(SetValueDis(ds["ConfKey"].ToString()));
                }
                ds.Close();
                return li;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<Melvevex.Model.PDConfig>();
            }
        }

        /// <summary>
        /// 实体赋值
        /// </summary>
        private Melvevex.Model.PDConfig SetValue(String confkey, String confname, String confvalue, String conframk)
        {
            // Copies the four strings into a new model without checking them. The argument order
            // matches the column order used in ExecuteQuery.
            Melvevex.Model.PDConfig model = new Melvevex.Model.PDConfig();
            model.ConfKey = confkey;
            model.ConfName = confname;
            model.ConfValue = confvalue;
            model.ConfRamk = conframk;
            return model;
        }
        /// <summary>
        /// 实体赋值
        /// </summary>
        private Melvevex.Model.PDConfig SetValueDis(string confkey)
        {
            // Only the key is filled in, to match the one-column result that ExecuteQueryDis
            // reads.
            Melvevex.Model.PDConfig model = new Melvevex.Model.PDConfig();
            model.ConfKey = confkey;
            return model;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
