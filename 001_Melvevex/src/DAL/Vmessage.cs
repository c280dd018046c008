/*
 * Loads rows from the VMessage view and groups them by department ID into a dictionary of lists,
 * keeping the query's row order inside each list. The three public methods differ only in the
 * WHERE clause: one day's unchecked rows, today's rows by the server clock, or today's rows
 * narrowed by a SQL condition the caller supplies. The first two convert rows through ExecuteQuery
 * and SetValue, and the third through ExecuteQueryNeed and SetValueNeed, which fill fewer fields.
 * Any database or conversion error is recorded in ErrorMessage and produces an empty list, so the
 * dictionary comes back empty.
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
    public class Vmessage : DB_base
    {
        /// <summary>
        /// datediff(DAY, TeamTime, GETDATE())=0 keeps rows whose TeamTime falls on the database
        /// server's current date, so "today" follows the server clock, not the caller's. Enable
        /// desc puts enabled rows first.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT [DepartName],[DepartmentsID],[Enable],[UserName],[UserID],[tjCode] FROM [VMessage]  where datediff(DAY,TeamTime ,GETDATE())=0 order by Enable desc,TeamTime";
        public Vmessage(string constr)
            : base(constr)
        { }

        /// <summary>
        /// Unlike the other two methods, this filters on [Time] within the given day (00:00:00 to
        /// 23:59:59) and on Check=0, not on TeamTime being today.
        /// </summary>
        public Dictionary<string, List<VMessage>> GetDataList(DateTime time)
        {
            Dictionary<string, List<VMessage>> dic = new Dictionary<string, List<VMessage>>();
            StringBuilder sb = new StringBuilder("SELECT [DepartName],[DepartmentsID],[Enable],[UserName],[UserID],[tjCode] FROM [VMessage]");
            sb.Append(" where [Time] between @begtime and @endtime and [Check]=0");
            sb.Append(" order by Enable desc,TeamTime");
            SqlParameter[] sp = new SqlParameter[]{
                new SqlParameter("@begtime",time.ToShortDateString()+" 00:00:00"),
                new SqlParameter("@endtime",time.ToShortDateString()+" 23:59:59")
            };
            List<VMessage> msglist = ExecuteQuery(sb.ToString(), sp);
            // A department's list is created on its first row and appended to for each later row.
            // Rows arrive sorted by Enable desc and then TeamTime, and each list keeps that order.
            foreach (VMessage vm in msglist)
            {
                List<VMessage> tmpmsglist;
                if (dic.ContainsKey(vm.DepatementsID))
                {
                    tmpmsglist = dic[vm.DepatementsID];
                    tmpmsglist.Add(vm);
                }
                else
                {
                    tmpmsglist = new List<VMessage>();
                    tmpmsglist.Add(vm);
                    dic.Add(vm.DepatementsID, tmpmsglist);
                }
            }
            return dic;
        }

        public Dictionary<string, List<VMessage>> GetDataList()
        {
            Dictionary<string, List<VMessage>> dic = new Dictionary<string, List<VMessage>>();
            StringBuilder sb = new StringBuilder(SQL_SELECT_STR);
            List<VMessage> msglist = ExecuteQuery(sb.ToString(), null);
            foreach (VMessage vm in msglist)
            {
                List<VMessage> tmpmsglist;
                if (dic.ContainsKey(vm.DepatementsID))
                {
                    tmpmsglist = dic[vm.DepatementsID];
                    tmpmsglist.Add(vm);
                }
                else
                {
                    tmpmsglist = new List<VMessage>();
                    tmpmsglist.Add(vm);
                    dic.Add(vm.DepatementsID, tmpmsglist);
                }
            }
            return dic;
        }

        public Dictionary<string, List<VMessage>> GetNeedDataList(string wherestr)
        {
            Dictionary<string, List<VMessage>> dic = new Dictionary<string, List<VMessage>>();
            // The parentheses around wherestr stop an OR inside it from bypassing the TeamTime day
            // filter. wherestr must be a complete SQL boolean expression; an empty one makes the
            // statement invalid, which ends in an empty dictionary.
            StringBuilder sb = new StringBuilder("SELECT [DepartName],[DepartmentsID],[Enable],[UserName],[UserID],[tjCode] FROM [VMessage]  where datediff(DAY,TeamTime ,GETDATE())=0 and (");
            sb.Append(wherestr + ")");
            // Within each department's list, rows follow Enable desc order.
            sb.Append(" order by DepartName,Enable desc");
            List<VMessage> msglist = ExecuteQueryNeed(sb.ToString(), null);
            foreach (VMessage vm in msglist)
            {
                List<VMessage> tmpmsglist;
                if (dic.ContainsKey(vm.DepatementsID))
                {
                    tmpmsglist = dic[vm.DepatementsID];
                    tmpmsglist.Add(vm);
                }
                else
                {
                    tmpmsglist = new List<VMessage>();
                    tmpmsglist.Add(vm);
                    dic.Add(vm.DepatementsID, tmpmsglist);
                }
            }
            return dic;
        }

        /// <summary>
        /// Convert.ToBoolean throws on a NULL Enable value, which discards every row read so far
        /// and returns an empty list.
        /// </summary>
        private List<VMessage> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<VMessage> vm = new List<VMessage>();
                using (SqlDataReader dr = Maticsoft.DBUtility.SqlHelper.ExecuteReader(Maticsoft.DBUtility.SqlHelper.yfConString, CommandType.Text, sqlstring, sp))
                {
                    while (dr.Read())
                    {
                        // "Userid" matches the selected [UserID] column through the reader's
                        // case-insensitive fallback.
                        vm.Add(SetValue(dr["DepartmentsID"].ToString(),
                            Convert.ToBoolean(dr["Enable"]),
                            dr["DepartName"].ToString(),
                            dr["UserName"].ToString(),
                            dr["Userid"].ToString(),
                            dr["tjCode"].ToString())
                            );
                    }
                    dr.Close();
                }
                return vm;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<VMessage>();
            }
        }
        private VMessage SetValue(string DepatementsID, bool enable, string name, string username, string userid, string tjcode)
        {
            VMessage vm = new VMessage();
            vm.Name = name;
            vm.Enable = enable;
            vm.DepatementsID = DepatementsID;
            vm.Username = username;
            vm.Userid = userid;
            vm.Tjcode = tjcode;
            return vm;
        }
        /// <summary>
        /// Reads only four columns, so the VMessage objects it builds leave Enable and Tjcode at
        /// their default values.
        /// </summary>
        private List<VMessage> ExecuteQueryNeed(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<VMessage> vm = new List<VMessage>();
                SqlDataReader dr = Maticsoft.DBUtility.SqlHelper.ExecuteReader(Maticsoft.DBUtility.SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                while (dr.Read())
                {
                    vm.Add(SetValueNeed(
                        dr["DepartmentsID"].ToString(),
                        dr["DepartName"].ToString(),
                        dr["UserName"].ToString(),
                        dr["Userid"].ToString()
                        ));
                }
                dr.Close();
                return vm;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return new List<VMessage>();
            }
        }
        /// <summary>
        /// Counterpart of SetValue for ExecuteQueryNeed, setting only name, department ID, user
        /// name and user ID.
        /// </summary>
        private VMessage SetValueNeed(string DepatementsID, string name, string username, string userid)
        {
            VMessage vm = new VMessage();
            vm.Name = name;
            vm.DepatementsID = DepatementsID;
            vm.Username = username;
            vm.Userid = userid;
            return vm;
        }
    }
}
