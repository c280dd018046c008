/*
 * Reads, adds and deletes rows of the FunctionInfo table. Selects are built on SQL_SELECT_STR and
 * mapped row by row in the private ExecuteQuery, which reads through SqlHelper.yfConString. On any
 * error it stores the message in ErrorMessage and returns what it has. Add and Delete return the
 * bool of the inherited ExecuteNoQuerySql.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace Melvevex.DAL
{
    /// <summary>功能表 FunctionInfo</summary>
    public class FunctionInfo : DB_base
    {
        private const string SQL_SELECT_STR = "select [Function_ID],[Function_Name],[Function_Rank] from [FunctionInfo]";
        public FunctionInfo(string constr) : base(constr) { }

        public Melvevex.Model.FunctionInfo GetModel(string Function_ID)
        {
            // The id is matched as a string here, while Delete takes an int; null is sent as an
            // empty string.
            List<Melvevex.Model.FunctionInfo> li = ExecuteQuery(SQL_SELECT_STR + " where [Function_ID]=@Function_ID", new SqlParameter("@Function_ID", Function_ID ?? ""));
            return li.Count > 0 ? li[0] : null;
        }

        public List<Melvevex.Model.FunctionInfo> GetList(string strWhere)
        {
            // strWhere is appended as raw SQL after " where ". Blank text lists every function,
            // and null throws before any query.
            return ExecuteQuery(SQL_SELECT_STR + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        public bool Delete(int Function_ID)
        {
            return ExecuteNoQuerySql("delete from [FunctionInfo] where [Function_ID]=@Function_ID", new SqlParameter[] { new SqlParameter("@Function_ID", Function_ID) });
        }

        public bool Add(Melvevex.Model.FunctionInfo model)
        {
            // Only Function_Name and Function_Rank are inserted, so model.Function_ID is not sent.
            // Null fields go in as empty strings.
            return ExecuteNoQuerySql("insert into [FunctionInfo]([Function_Name],[Function_Rank]) values (@Function_Name,@Function_Rank)", new SqlParameter[] {
                new SqlParameter("@Function_Name", model.Function_Name ?? ""), new SqlParameter("@Function_Rank", model.Function_Rank ?? "") });
        }

        private List<Melvevex.Model.FunctionInfo> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {
            List<Melvevex.Model.FunctionInfo> li = new List<Melvevex.Model.FunctionInfo>();
            try
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (dr.Read())
                {
                    Melvevex.Model.FunctionInfo model = new Melvevex.Model.FunctionInfo();
                    // A DBNull or non-numeric Function_ID makes int.Parse throw, which ends the
                    // read with the rows mapped so far.
                    model.Function_ID = int.Parse(dr["Function_ID"].ToString());
                    model.Function_Name = dr["Function_Name"].ToString();
                    model.Function_Rank = dr["Function_Rank"].ToString();
                    li.Add(model);
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            return li;
        }
    }
}
