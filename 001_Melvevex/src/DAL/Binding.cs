/*
 * Reads and writes rows of the Binding table, which pairs a DepartmentsID with an Externa value, a
 * remark and an IsEnable flag. Writes build parameterized SQL and pass it to the inherited
 * ExecuteNoQuerySql, which reports success only when at least one row changed. Reads go through
 * ExecuteQuery or ExecuteQueryDis, which turn each reader row into a model via SetValue or
 * SetValueDis. Query failures are caught and stored in the inherited ErrorMessage, so callers see
 * an empty list (or null from GetModel) and must read ErrorMessage, which clears itself, to learn
 * why.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using Melvevex.IDAL;
namespace Melvevex.DAL
{
	/// <summary>
	/// 数据访问类:Binding
	/// </summary>
	public class Binding:DB_base
	{
		/// <summary>
		/// Hands the connection string to DB_base, which stores it in the static
		/// SqlHelper.yfConString only if none is set yet, so the first instance created chooses the
		/// database for every later one.
		/// </summary>
		public Binding(string constr):base(constr)
		{
		}
        #region  BasicMethod
        /// <summary>
        /// Column list shared by the single-row and filtered reads; ExecuteQuery reads these five
        /// columns by name, so a column added here must also be read there.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT [ID],[DepartmentsID],[Externa],[remark],[IsEnable] FROM [Binding]";
        /// <summary>
        /// Opens a derived table that GetListDis closes after its optional filter, so that filter
        /// applies to Binding columns inside the DISTINCT subquery.
        /// </summary>
        private const string SQL_SELECT_STR_DIS = "SELECT  DepartmentsInfo.DepartmentsID from (SELECT DISTINCT [DepartmentsID] ,IsEnable FROM [Binding]";
        private const string SQL_DELETE_STR = "delete from [Binding]";
        #region 基本处理
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.Binding model)
        {
            // IsEnable is not in the column list, so a new row takes whatever value the table
            // supplies for it; model.ID is not sent either.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Binding(");
            strSql.Append("[DepartmentsID],[Externa],[remark])");
            strSql.Append(" values (");
            strSql.Append("@DepartmentsID,@Externa,@remark)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Externa", SqlDbType.VarChar),
					new SqlParameter("@remark", SqlDbType.VarChar)
            };
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Externa;
            parameters[2].Value = model.remark;
            // True only when the insert affects at least one row; otherwise the reason is left in
            // ErrorMessage.
            return ExecuteNoQuerySql(strSql.ToString(), parameters);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.Binding model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Binding set ");
            strSql.Append("[DepartmentsID]=@DepartmentsID,");
            strSql.Append("[Externa]=@Externa,");
            strSql.Append("[remark]=@remark");
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Externa", SqlDbType.VarChar),
					new SqlParameter("@remark", SqlDbType.VarChar),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Externa;
            parameters[2].Value = model.remark;
            // Only the row whose ID equals model.ID is changed, IsEnable is left as it was, and an
            // ID with no match gives false.
            parameters[3].Value = model.ID;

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
        /// Keyed on DepartmentsID rather than ID, so it removes every binding of that department
        /// and returns false if the department had none.
        /// </summary>
        public bool Delete(string ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where [DepartmentsID]=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30)			};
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
            // IDlist is spliced in as written, e.g. "3,5,8" gives where [ID] in (3,5,8); an empty
            // string leaves in (), which the server rejects, so the result is false with the
            // exception text in ErrorMessage.
            strSql.Append(" where [ID] in (" + IDlist + ")  ");
            return ExecuteNoQuerySql(strSql.ToString(), null);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.Binding GetModel(string ExternalID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where [Externa]=@ExternalID");
            SqlParameter[] parameters = {
					new SqlParameter("@ExternalID", ExternalID)			};
            Melvevex.Model.Binding model = new Melvevex.Model.Binding();
           List<Melvevex.Model.Binding> modellist = ExecuteQuery(strSql.ToString(), parameters);
            // If several rows share the Externa value, only the first returned is used; no match,
            // or a failed query, gives null.
            if (modellist.Count > 0)
            {
               return  modellist[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.Binding GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where [ID]=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;
            Melvevex.Model.Binding model = new Melvevex.Model.Binding();
            List<Melvevex.Model.Binding> modellist = ExecuteQuery(strSql.ToString(), parameters);
            // A failed query also yields an empty list here, so null means either no such ID or an
            // error recorded in ErrorMessage.
            if (modellist.Count > 0)
            {
                return modellist[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.Binding> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            // strWhere must not be null, since Trim is called on it outside any try; empty or
            // whitespace means no filter, otherwise the text is appended raw after where.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return ExecuteQuery(strSql.ToString(), null);
        }
         /// <summary>
        /// 带唯一性的查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Melvevex.Model.Binding> GetListDis(string strWhere,int vip)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR_DIS);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Closes the derived table and keeps rows with IsEnable=0 whose department is not at
            // the given Vip level; e.g. vip=1 yields DepartmentsIDs of departments whose Vip is
            // anything but 1.
            strSql.Append(")as a,DepartmentsInfo where a.IsEnable=0 ");
            strSql.Append(" and a.DepartmentsID=DepartmentsInfo.DepartmentsID and DepartmentsInfo.Vip!="+vip);
            // Rows carry only DepartmentsID, so the other model fields keep their defaults.
            return ExecuteQueryDis(strSql.ToString(), null);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.Binding> GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less means no row limit.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" [ID],[DepartmentsID],[Externa],[remark],[IsEnable] ");
            strSql.Append(" FROM [Binding] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // order by is always appended, so filedOrder must name at least one column, e.g. "ID
            // desc"; an empty value makes the statement invalid and the caller gets an empty list.
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString(), null);
        }

        /// <summary>
        /// 执行带返回结果集的
        /// </summary>
        private  List<Melvevex.Model.Binding> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<Melvevex.Model.Binding> list = new List<Melvevex.Model.Binding>();
                SqlDataReader read;
                read = SqlHelper.ExecuteReader(SqlHelper.yfConString, System.Data.CommandType.Text, sqlstring, sp);
                while (read.Read())
                {
                    // ID and IsEnable pass through ToString and int.Parse, so a NULL in either
                    // column becomes an empty string that int.Parse rejects; the exception lands
                    // in the catch and the whole result becomes an empty list.
                    list.Add(SetValue(int.Parse(read["ID"].ToString()), read["DepartmentsID"].ToString(), read["Externa"].ToString(),
                        read["remark"].ToString(),int.Parse(read["IsEnable"].ToString())));
                }
                read.Close();
                return list;
            }
            catch (Exception en)
            {
                // The message is stored instead of rethrown, so callers cannot tell an empty
                // result from an error without reading ErrorMessage.
                ErrorMessage = en.Message;
                return new List<Melvevex.Model.Binding>();
            }
        }
        private List<Melvevex.Model.Binding> ExecuteQueryDis(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<Melvevex.Model.Binding> list = new List<Melvevex.Model.Binding>();
                SqlDataReader read;
                read = SqlHelper.ExecuteReader(SqlHelper.yfConString, System.Data.CommandType.Text, sqlstring, sp);
                while (read.Read())
                {
                    // Only DepartmentsID is read because the GetListDis query selects nothing
                    // else.
                    list.Add(SetValueDis(read["DepartmentsID"].ToString()));
                }
                read.Close();
                return list;
            }
            catch (Exception en)
            {
                ErrorMessage = en.Message;
                return new List<Melvevex.Model.Binding>();
            }
        }
        //设置返回值
        private Melvevex.Model.Binding SetValue(int id, string DepartmentsID, string Externa,string remark,int isenable)
        {
            // Copies the already converted column values into a new model; SetValueDis below does
            // the same for DepartmentsID alone.
            Melvevex.Model.Binding models = new Melvevex.Model.Binding();
            models.DepartmentsID = DepartmentsID;
            models.Externa = Externa;
            models.ID = id;
            models.remark = remark;
            models.IsEnable = isenable;
            return models;
        }

        private Melvevex.Model.Binding SetValueDis(string DepartmentsID)
        {
            Melvevex.Model.Binding models = new Melvevex.Model.Binding();
            models.DepartmentsID = DepartmentsID;
            return models;
        }
        #endregion
        #endregion  BasicMethod
    }
}
