/*
 * Reads the EmployeeRole table and deletes rows from it. GetModel and GetList build selects on
 * SQL_SELECT_STR and pass them to the private ExecuteQuery, which reads through
 * SqlHelper.yfConString into EmployeeRole models. Delete runs through the inherited
 * ExecuteNoQuerySql. On a read error the message is kept in ErrorMessage and the list built so far
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace Melvevex.DAL
{
    /// <summary>员工角色表 EmployeeRole</summary>
    public class EmployeeRole : DB_base
    {
        private const string SQL_SELECT_STR = "select [Role_ID],[Role_Name],[Role_Function],[Role_Rank] from [EmployeeRole]";
        public EmployeeRole(string constr) : base(constr) { }

        public Melvevex.Model.EmployeeRole GetModel(int Role_ID)
        {
            List<Melvevex.Model.EmployeeRole> li = ExecuteQuery(SQL_SELECT_STR + " where [Role_ID]=@Role_ID", new SqlParameter("@Role_ID", Role_ID));
            // Returns the first matching role, or null when none matched or the query failed.
            return li.Count > 0 ? li[0] : null;
        }

        public List<Melvevex.Model.EmployeeRole> GetList(string strWhere)
        {
            return ExecuteQuery(SQL_SELECT_STR + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        public bool Delete(string Role_ID)
        {
            // Role_ID arrives as a string here, while GetModel takes an int; null is sent as an
            // empty string.
            return ExecuteNoQuerySql("delete from [EmployeeRole] where [Role_ID]=@Role_ID", new SqlParameter[] { new SqlParameter("@Role_ID", Role_ID ?? "") });
        }

        private List<Melvevex.Model.EmployeeRole> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {
            List<Melvevex.Model.EmployeeRole> li = new List<Melvevex.Model.EmployeeRole>();
            try
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (dr.Read())
                {
                    Melvevex.Model.EmployeeRole model = new Melvevex.Model.EmployeeRole();
                    // int.Parse throws FormatException on an empty or non-numeric Role_ID. The
                    // catch then ends the loop, and only the roles read before that row are
                    // returned.
                    model.Role_ID = int.Parse(dr["Role_ID"].ToString());
                    model.Role_Name = dr["Role_Name"].ToString();
                    model.Role_Function = dr["Role_Function"].ToString();
                    model.Role_Rank = dr["Role_Rank"].ToString();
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
