/*
 * Loads one department's rows from the VTeamList view into models. The single query filters on
 * DepartmentsID, reads through SqlHelper.yfConString and converts each column by hand. Any error
 * is stored in ErrorMessage, and the rows mapped before it are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace Melvevex.DAL
{
    /// <summary>视图 VTeamList：一个科室的诊前排队列表</summary>
    public class VTeamList : DB_base
    {
        public VTeamList(string constr) : base(constr) { }

        public List<Melvevex.Model.VTeamList> GetVteamList(string id)
        {
            List<Melvevex.Model.VTeamList> li = new List<Melvevex.Model.VTeamList>();
            try
            {
                // Rows come back in ID order; a null id is sent as an empty string.
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text,
                    "select * from [VTeamList] where [DepartmentsID]=@DepartmentsID order by [ID]", new SqlParameter("@DepartmentsID", id ?? ""));
                while (dr.Read())
                {
                    Melvevex.Model.VTeamList model = new Melvevex.Model.VTeamList();
                    model.ID = int.Parse(dr["ID"].ToString());
                    // A bit column prints as "True" or "False", so only true maps to true. DBNull
                    // prints as an empty string and maps to false.
                    model.Check = dr["Check"].ToString() == "True";
                    model.DeparClassid = dr["DeparClassid"].ToString();
                    model.DepartmentsID = dr["DepartmentsID"].ToString();
                    model.DeparMaxNum = int.Parse(dr["DeparMaxNum"].ToString());
                    model.DepartmentsName = dr["DepartmentsName"].ToString();
                    model.UserName = dr["UserName"].ToString();
                    model.Sex = dr["Sex"].ToString();
                    model.Age = int.Parse(dr["Age"].ToString());
                    model.tjCode = dr["tjCode"].ToString();
                    // The value is parsed from text using the current culture. A DBNull here, as
                    // in ID, DeparMaxNum or Age, throws and ends the read.
                    model.Time = DateTime.Parse(dr["Time"].ToString());
                    model.UserRemark = dr["UserRemark"].ToString();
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
