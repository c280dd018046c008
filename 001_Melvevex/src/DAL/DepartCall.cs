/*
 * Reads and writes call records in the DepartCall table, and also inserts into DepartCall2 and
 * reads from DepartCallwx, using SQL text built in StringBuilders and bound through SqlParameter
 * arrays. Inserts, updates and deletes go through the inherited ExecuteNoQuerySql and pass back
 * its bool. Counts go straight to SqlHelper.ExecuteScalar on SqlHelper.yfConString. Row queries go
 * through ExecuteQuery, which turns each reader row into a model with SetValue. On any exception
 * it stores the message in ErrorMessage and returns an empty list, so an empty result can mean no
 * rows or a failed query.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Maticsoft.DBUtility;
using Melvevex.Model;
namespace Melvevex.DAL
{
	/// <summary>
    /// 数据访问类:DepartCall
	/// </summary>
	internal class DepartCall:DB_base
	{
        /// <summary>
        /// ExecuteQuery reads every one of these eleven columns by name, so any query whose rows it
        /// maps must return all of them.
        /// </summary>
        private const string SQL_SELECT_STR = 
                @"select [CallID],[TJcode],[DepartName],[DepartmentsID],[UserID],[UserName],[UserSex],[CallTime],[TeamState],[WdCode],[Remake] from [DepartCall]";
        private const string SQL_SELECT_STR_DIS =
            @"SELECT  [DepartmentsID] from (SELECT DISTINCT [DepartmentsID] ,IsEnable FROM [DepartCall]";
        private const string SQL_DELETE_STR =
            @"delete from [DepartCall]";
		#region  构造函数

        /// <summary>
        /// The connection string is only handed to DB_base; the scalar and reader calls in this
        /// class use SqlHelper.yfConString instead.
        /// </summary>
        public DepartCall(string constr)
            : base(constr)
        {
            
        }


		#endregion
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CallID)
		{
			// count(1) is always a single number, so Convert.ToInt32 gets a value even when no row
			// matches, and the result is true only for a count above zero.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from DepartCall");
			strSql.Append(" where CallID=@CallID");
			SqlParameter[] parameters = {
					new SqlParameter("@CallID", SqlDbType.Int,4)			};
			parameters[0].Value = CallID;

			return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Melvevex.Model.DepartCall model)
		{
			// CallID and CallTime are not in the column list, so the table supplies both for the
			// new row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into DepartCall(");
			strSql.Append("TJcode,DepartName,DepartmentsID,UserID,UserName,UserSex,TeamState,WdCode,Remake)");
			strSql.Append(" values (");
			strSql.Append("@TJcode,@DepartName,@DepartmentsID,@UserID,@UserName,@UserSex,@TeamState,@WdCode,@Remake)");
			// The appended select returns the new identity, but Add passes back only
			// ExecuteNoQuerySql's bool and does not set model.CallID.
			strSql.Append(";select @@IDENTITY");
			// Each parameter's position in this array must match the index used in the assignments
			// below, and the sizes bound each value, e.g. UserSex is VarChar 5.
			SqlParameter[] parameters = {
					new SqlParameter("@TJcode", SqlDbType.VarChar,50),
					new SqlParameter("@DepartName", SqlDbType.VarChar,50),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@UserID", SqlDbType.VarChar,70),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@UserSex", SqlDbType.VarChar,5),
					new SqlParameter("@TeamState", SqlDbType.Int,4),
					new SqlParameter("@WdCode", SqlDbType.VarChar,50),
					new SqlParameter("@Remake", SqlDbType.VarChar,50)};
			parameters[0].Value = model.TJcode;
			parameters[1].Value = model.DepartName;
			parameters[2].Value = model.DepartmentsID;
			parameters[3].Value = model.UserID;
			parameters[4].Value = model.UserName;
			parameters[5].Value = model.UserSex;
			parameters[6].Value = model.TeamState;
            // The model property is spelled wdCode while the column and parameter are WdCode.
            parameters[7].Value = model.wdCode;
            parameters[8].Value = model.Remake;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
		}
        /// <summary>
        /// Same statement and parameters as Add, but the row goes to DepartCall2 instead of
        /// DepartCall.
        /// </summary>
        public bool Add2(Melvevex.Model.DepartCall model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into DepartCall2(");
            strSql.Append("TJcode,DepartName,DepartmentsID,UserID,UserName,UserSex,TeamState,WdCode,Remake)");
            strSql.Append(" values (");
            strSql.Append("@TJcode,@DepartName,@DepartmentsID,@UserID,@UserName,@UserSex,@TeamState,@WdCode,@Remake)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TJcode", SqlDbType.VarChar,50),
					new SqlParameter("@DepartName", SqlDbType.VarChar,50),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@UserID", SqlDbType.VarChar,70),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@UserSex", SqlDbType.VarChar,5),
					new SqlParameter("@TeamState", SqlDbType.Int,4),
					new SqlParameter("@WdCode", SqlDbType.VarChar,50),
					new SqlParameter("@Remake", SqlDbType.VarChar,50)};
            parameters[0].Value = model.TJcode;
            parameters[1].Value = model.DepartName;
            parameters[2].Value = model.DepartmentsID;
            parameters[3].Value = model.UserID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.UserSex;
            parameters[6].Value = model.TeamState;
            parameters[7].Value = model.wdCode;
            parameters[8].Value = model.Remake;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Melvevex.Model.DepartCall model)
		{
			// Every column except CallID is overwritten, including CallTime, so the model must
			// carry all current values; a CallID that matches no row changes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update DepartCall set ");
			strSql.Append("TJcode=@TJcode,");
			strSql.Append("DepartName=@DepartName,");
			strSql.Append("DepartmentsID=@DepartmentsID,");
			strSql.Append("UserID=@UserID,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("UserSex=@UserSex,");
			strSql.Append("CallTime=@CallTime,");
			strSql.Append("TeamState=@TeamState,");
            strSql.Append("WdCode=@WdCode,");
            strSql.Append("Remake=@Remake");
			strSql.Append(" where CallID=@CallID");
			SqlParameter[] parameters = {
					new SqlParameter("@TJcode", SqlDbType.VarChar,50),
					new SqlParameter("@DepartName", SqlDbType.VarChar,50),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@UserID", SqlDbType.VarChar,70),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@UserSex", SqlDbType.VarChar,5),
					new SqlParameter("@CallTime", SqlDbType.SmallDateTime),
					new SqlParameter("@TeamState", SqlDbType.Int,4),
                    new SqlParameter("@WdCode", SqlDbType.VarChar,50),
                    new SqlParameter("@Remake", SqlDbType.VarChar,50),
					new SqlParameter("@CallID", SqlDbType.Int,4)};
            parameters[0].Value = model.TJcode;
            parameters[1].Value = model.DepartName;
            parameters[2].Value = model.DepartmentsID;
            parameters[3].Value = model.UserID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.UserSex;
            // CallTime is bound as SmallDateTime, which holds minutes only and has a narrower date
            // range than DateTime.
            parameters[6].Value = model.CallTime;
            parameters[7].Value = model.TeamState;
            parameters[8].Value = model.wdCode;
            parameters[9].Value = model.Remake;
            parameters[10].Value = model.CallID;

			return ExecuteNoQuerySql(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 删除单条数据
		/// </summary>
        public bool Delete(int CallID)
		{
			// Removes at most the one row whose CallID matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from DepartCall ");
			strSql.Append(" where CallID=@CallID");
			SqlParameter[] parameters = {
					new SqlParameter("@CallID", SqlDbType.Int,4)			};
			parameters[0].Value = CallID;

			return ExecuteNoQuerySql(strSql.ToString(),parameters);
		}
        /// <summary>
        /// Clears both tables with no filter: every CallInfo row first, then every DepartCall row.
        /// </summary>
        public bool Delete()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from DepartCall ");
            // The result of the CallInfo delete is discarded; only the DepartCall delete decides
            // the return value.
            ExecuteNoQuerySql("delete from CallInfo ", null); 
            return ExecuteNoQuerySql(strSql.ToString(),null);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public bool DeleteList(string CallIDealist)
		{
            // Each comma-separated part that parses as an int gets its own parameter, named by its
            // position among the valid ids. For example, " 3, x ,7" gives @CallID0=3 and
            // @CallID1=7, and x is skipped; a null list is treated as empty.
            List<SqlParameter> idParameters = new List<SqlParameter>();
            List<string> idNames = new List<string>();
            foreach (string part in (CallIDealist ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    string name = "@CallID" + idParameters.Count;
                    SqlParameter parameter = new SqlParameter(name, SqlDbType.Int, 4);
                    parameter.Value = id;
                    idNames.Add(name);
                    idParameters.Add(parameter);
                }
            }
            // With no valid ids there would be an empty IN list, so the method returns false
            // without touching the database.
            if (idParameters.Count == 0)
                return false;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from DepartCall ");
			// Only the generated parameter names are joined into the SQL; the ids themselves
			// travel as parameter values, and a repeated id only repeats a value inside IN.
			strSql.Append(" where CallID in (" + string.Join(",", idNames) + ")  ");
			return ExecuteNoQuerySql(strSql.ToString(),idParameters.ToArray());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Melvevex.Model.DepartCall GetModel(int CallID)
		{
			// Returns the first matching row, or null both when none matches and when the query
			// fails, since ExecuteQuery returns an empty list on error.
			StringBuilder strSql=new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
			strSql.Append(" where CallID=@CallID");
			SqlParameter[] parameters = {
					new SqlParameter("@CallID", SqlDbType.Int,4)			};
			parameters[0].Value = CallID;

			Melvevex.Model.DepartCall model=new Melvevex.Model.DepartCall();
            List<Melvevex.Model.DepartCall> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
                return list[0];
            else
                return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Melvevex.Model.DepartCall> GetList(string strWhere)
		{
			// strWhere is appended as raw SQL after "where"; an empty or whitespace-only string
			// means no filter, while null throws at Trim.
			StringBuilder strSql=new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return ExecuteQuery(strSql.ToString(),null);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public List<Melvevex.Model.DepartCall> GetList(int Top, string strWhere, string filedOrder)
		{
			// With Top=10, strWhere "TeamState=1" and filedOrder "CallTime" this builds "select
			// top 10 CallID,... FROM DepartCall  where TeamState=1 order by CallTime". Top of zero
			// or less drops the top clause.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" CallID,TJcode,DepartName,DepartmentsID,UserID,UserName,UserSex,CallTime,TeamState,WdCode,Remake ");
			strSql.Append(" FROM DepartCall ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by is always added, so filedOrder must be a non-empty sort expression or
			// the statement is invalid.
			strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString(), null);
		}
        /// <summary>
        /// Same query shape as GetList(Top, ...) but reads DepartCallwx, whose rows are mapped by
        /// the same ExecuteQuery and so must expose the same eleven columns.
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetListwx(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CallID,TJcode,DepartName,DepartmentsID,UserID,UserName,UserSex,CallTime,TeamState,WdCode,Remake ");
            strSql.Append(" FROM DepartCallwx ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString(), null);
        }
		 
		/// <summary>
		/// 统计行数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// The filter rules match GetList: raw SQL after "where", blank means count all rows.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM DepartCall ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			int n = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString()));
			return n;
		}
		#endregion  BasicMethod

        private List<Melvevex.Model.DepartCall> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {

            try
            {
                List<Melvevex.Model.DepartCall> callist = new List<Melvevex.Model.DepartCall>();
                SqlDataReader read = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                // The using block disposes the reader once all rows are read or the loop throws.
                using (read)
                {
                    while (read.Read())
                    {
                        // Each field is turned into a string and then parsed, so a null CallID,
                        // CallTime or TeamState makes the parse throw. The catch then drops any
                        // rows already collected.
                        callist.Add(this.SetValue(
                            int.Parse(read["CallID"].ToString()),
                            read["TJcode"].ToString(),
                            read["DepartName"].ToString(),
                            read["DepartmentsID"].ToString(),
                            read["UserID"].ToString(),
                            read["UserName"].ToString(),
                            read["UserSex"].ToString(),
                            DateTime.Parse(read["CallTime"].ToString()),
                            int.Parse(read["TeamState"].ToString()),
                            read["WdCode"].ToString(),
                            read["Remake"].ToString()));
                    }
                }
                return callist;
            }
            catch (Exception e)
            {
                // ErrorMessage keeps only the last failure's message, and callers must check it to
                // tell a failed query from an empty one.
                this.ErrorMessage = e.Message;
                return new List<Melvevex.Model.DepartCall>();
            }

        }
        private List<Melvevex.Model.DepartCall> ExecuteQueryDis(string sqlstring, SqlParameter[] sp)
        {

            try
            {
                List<Melvevex.Model.DepartCall> callist = new List<Melvevex.Model.DepartCall>();
                SqlDataReader read = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (read.Read())
                {
                    // Only DepartmentsID is filled in; every other property keeps the model's
                    // default value.
                    callist.Add(this.SetValueDis(
                        read["DepartmentsID"].ToString()));
                }
                read.Close();
                return callist;
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return new List<Melvevex.Model.DepartCall>();
            }

        }



        /// <summary>
        /// Copies the parsed column values onto a new model, with the WdCode column going to the
        /// wdCode property.
        /// </summary>
        private Melvevex.Model.DepartCall SetValue(
            int callid,
            string tjcode,
            string departname,
            string departmentsid,
            string userid,
            string username,
            string usersex,
            DateTime calltime,
            int teamstate,
            string wdcode,
            string remake)
        {
            Melvevex.Model.DepartCall departCall = new Melvevex.Model.DepartCall();
            departCall.CallID = callid;
            departCall.TJcode = tjcode;
            departCall.DepartName = departname;
            departCall.DepartmentsID = departmentsid;
            departCall.UserID = userid;
            departCall.UserName = username;
            departCall.UserSex = usersex;
            departCall.CallTime = calltime;
            departCall.TeamState = teamstate;
            departCall.wdCode = wdcode;
            departCall.Remake = remake;
            return departCall;
        }

        /// <summary>
        /// Builds a model that carries only a DepartmentsID, for the distinct-department rows read
        /// by ExecuteQueryDis.
        /// </summary>
        private Melvevex.Model.DepartCall SetValueDis(
            string DepartmentsID)
        {
            Melvevex.Model.DepartCall departCall = new Melvevex.Model.DepartCall();
            departCall.DepartmentsID = DepartmentsID;
            return departCall;
        }
	}
}
