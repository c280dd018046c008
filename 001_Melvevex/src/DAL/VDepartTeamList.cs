/*
 * Reads rows of the VDepartTeamList view into Model.VDepartTeamList objects. Each public overload
 * adds its own WHERE filters to one shared column list and orders by ID. Every query goes through
 * ExecuteQuery, which runs it on SqlHelper.yfConString and turns each row into an object via
 * SetValue. On any exception, ExecuteQuery stores the message in ErrorMessage and returns an empty
 * list. A failure is therefore visible only through GetErrorMessage, since it looks the same as a
 * query with no matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using Melvevex.Model;

namespace Melvevex.DAL
{
    public class VDepartTeamList : DB_base
    {
        /// <summary>
        /// Column list shared by every query; ExecuteQuery reads these columns by name, so dropping
        /// one here makes every read throw and come back as an empty list.
        /// </summary>
        private const string SQL_SELECTION_STR = "SELECT [ID],[Name],[Sex],[Age],[tjCode],[Time],[UserID],[DepartmentsID],[Check],[remark],[DepartName] FROM [VDepartTeamList]";
        public VDepartTeamList(string constr)
            : base(constr)
        {
        }
        /// <summary>
        /// Rows of one department whose Remark is '0', with no date limit; departid is sent as a
        /// SQL parameter rather than spliced into the text.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList(string departid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [DepartmentsID]=@DepartmentsID");
            sb.Append(" and [Remark]='0' ");
            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid)
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// Same Remark '0' filter across all departments; null is passed for the parameters because
        /// this SQL has no placeholders.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" where [Remark]='0' ");
            sb.Append(" order by ID ");
            return ExecuteQuery(sb.ToString(), null); ;
        }
        /// <summary>
        /// Only the calendar day of time is used. begtime is its short date plus " 00:00:00" and
        /// endtime is the same date plus " 23:59:00", both sent as strings for SQL Server to
        /// convert. The server must be able to read that date text, and a row stamped after
        /// 23:59:00 on that day falls outside the BETWEEN range.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList(string departid,DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [DepartmentsID]=@DepartmentsID");
            sb.Append(" and [Time] between @begtime and @endtime");
            sb.Append(" and [Remark]='0' ");

            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid),
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// Same department and day filter as the overload above, but without the Remark condition,
        /// so rows with any Remark value are returned.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList_Web(string departid, DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [DepartmentsID]=@DepartmentsID");
            sb.Append(" and [Time] between @begtime and @endtime");
            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid),
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// Day range across all departments, limited to Remark '0'.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList(DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [Time] between @begtime and @endtime");
            sb.Append(" and [Remark]='0' ");
            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// endornow chooses the Check filter: the exact, case-sensitive text "end" adds Check=1,
        /// and any other string adds Check=0; a null endornow throws here, outside the try in
        /// ExecuteQuery.
        /// </summary>
        public List<Model.VDepartTeamList> GetAllTeamList(string departid, DateTime time, string endornow)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [DepartmentsID]=@DepartmentsID");
            sb.Append(" and [Time] between @begtime and @endtime");
            sb.Append(" and [Remark]='0' ");
            if (endornow.Equals("end"))
            {
                sb.Append(" and [Check]=1");
            }
            else
            {
                sb.Append(" and [Check]=0");
            }
            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@DepartmentsID",departid),
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// Matches Name exactly within one day and applies no Remark filter, so several rows for
        /// the same name can come back.
        /// </summary>
        public List<Model.VDepartTeamList> GetTeamListByName(string name,DateTime time)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(SQL_SELECTION_STR);
            sb.Append(" Where [Name]=@Name");
            sb.Append(" and [Time] between @begtime and @endtime");
            sb.Append(" order by ID ");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@Name",name),
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:00")
            };
            return ExecuteQuery(sb.ToString(), sp);
        }
        /// <summary>
        /// Builds the whole list before returning. If any row fails to convert, for example a NULL
        /// Age making int.Parse throw, the rows already read are discarded and an empty list is
        /// returned.
        /// </summary>
        private List<Model.VDepartTeamList> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<Model.VDepartTeamList> vdepttean = new List<Model.VDepartTeamList>();
                SqlDataReader dr = Maticsoft.DBUtility.SqlHelper.ExecuteReader(Maticsoft.DBUtility.SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                // The using disposes the reader both on normal exit and when a conversion inside
                // the loop throws.
                using (dr)
                {
                    while (dr.Read())
                    {
                        // Lower-case keys such as "id" still find the bracketed columns because
                        // the SqlDataReader indexer falls back to a case-insensitive name match.
                        vdepttean.Add(SetValue(
                            int.Parse(dr["id"].ToString()),
                            dr["userid"].ToString(),
                            int.Parse(dr["age"].ToString()),
                            dr["check"].ToString(),
                            dr["departmentsID"].ToString(),
                            dr["name"].ToString(),
                            dr["sex"].ToString(),
                            DateTime.Parse(dr["time"].ToString()),
                            dr["tjcode"].ToString(),
                            dr["remark"].ToString(),
                            dr["DepartName"].ToString()
                            ));
                    }
                }
                return vdepttean;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<Model.VDepartTeamList>();
            }
        }
        private Model.VDepartTeamList SetValue(int id, string userid, int age, string check, string departmentsID, string name, string sex, DateTime time, string tjcode,string remark, string departName)
        {
             Model.VDepartTeamList vps=new Model.VDepartTeamList();
             vps.Remark=remark;
             vps.DepartmentsID=departmentsID;
             vps.Id=id;
             vps.Userid=userid;
             vps.Age=age;
             // A bit column's ToString yields "True" or "False"; only the exact text "True" sets
             // Check to true, and everything else sets it to false.
             if(check.Equals("True"))
             {
               vps.Check=true;
            }
            else
             {
                 vps.Check=false;
             }
             vps.Name=name;
             vps.Sex=sex;
             vps.Time=time;
             vps.Tjcode=tjcode;
             vps.DepartName = departName;
             return vps;
        }
        /// <summary>
        /// Nothing in this class clears ErrorMessage, so it keeps the message of the latest failed
        /// query even after later calls succeed.
        /// </summary>
        public string GetErrorMessage()
        {
            return ErrorMessage;
        }
    }
}
