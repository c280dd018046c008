/*
 * Reads and writes the EmployeeDepartment table, whose rows pair an EmployeeID with a
 * DepartmentsID. GetModel and GetList add a where clause to SQL_SELECT_STR and pass it to the
 * private ExecuteQuery, which reads through SqlHelper.yfConString and maps each row to a model.
 * Add and delete send parameterized statements through the inherited ExecuteNoQuerySql and return
 * its bool. Read errors do not leave ExecuteQuery: the message goes to ErrorMessage and the rows
 * read before the error are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace Melvevex.DAL
{
    /// <summary>员工科室关联表 EmployeeDepartment</summary>
    public class EmployeeDepartment : DB_base
    {
        private const string SQL_SELECT_STR = "select [EmployeeID],[DepartmentsID] from [EmployeeDepartment]";
        public EmployeeDepartment(string constr) : base(constr) { }

        public Melvevex.Model.EmployeeDepartment GetModel(string EmployeeID)
        {
            List<Melvevex.Model.EmployeeDepartment> li = ExecuteQuery(SQL_SELECT_STR + " where [EmployeeID]=@EmployeeID", new SqlParameter("@EmployeeID", EmployeeID ?? ""));
            // Only the first row is returned, even when the employee has several department rows.
            // Null means no match or a failed query; a null EmployeeID was sent as an empty
            // string.
            return li.Count > 0 ? li[0] : null;
        }

        public List<Melvevex.Model.EmployeeDepartment> GetList(string strWhere)
        {
            // strWhere is raw SQL condition text appended after " where ". Blank or
            // whitespace-only text returns every row, and null throws NullReferenceException here,
            // before any query runs.
            return ExecuteQuery(SQL_SELECT_STR + (strWhere.Trim() != "" ? " where " + strWhere : ""));
        }

        public bool Add(Melvevex.Model.EmployeeDepartment model)
        {
            return ExecuteNoQuerySql("insert into [EmployeeDepartment]([EmployeeID],[DepartmentsID]) values (@EmployeeID,@DepartmentsID)", new SqlParameter[] {
                new SqlParameter("@EmployeeID", model.EmployeeID ?? ""), new SqlParameter("@DepartmentsID", model.DepartmentsID ?? "") });
        }

        public bool delete(string EmployeeID)
        {
            return ExecuteNoQuerySql("delete from [EmployeeDepartment] where [EmployeeID]=@EmployeeID", new SqlParameter[] { new SqlParameter("@EmployeeID", EmployeeID ?? "") });
        }

        private List<Melvevex.Model.EmployeeDepartment> ExecuteQuery(string sqlstring, params SqlParameter[] sp)
        {
            List<Melvevex.Model.EmployeeDepartment> li = new List<Melvevex.Model.EmployeeDepartment>();
            try
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (dr.Read())
                {
                    // ToString turns DBNull columns into empty strings, so these fields never hold
                    // null.
                    li.Add(new Melvevex.Model.EmployeeDepartment { EmployeeID = dr["EmployeeID"].ToString(), DepartmentsID = dr["DepartmentsID"].ToString() });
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
