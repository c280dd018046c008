/*
 * Handles the tb_nowcall table and three read-only queries that join departments, their queue
 * (NowTeam) and users. Each method opens its own SqlConnection on SqlHelper.yfConString inside a
 * using block, runs a command or fills a DataTable, and returns. None of these methods catch
 * database exceptions, so those reach the caller, unlike the inherited ExecuteNoQuerySql path.
 * Null string arguments are sent as empty strings. The TCP client, reader, writer and
 * server-address members form a separate messaging helper that shares no state with the data
 * methods.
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
    public class DALtb_nowcall : DB_base
    {
        #region 2015-09-26当前呼叫方法
      

       /// <summary>
       /// Nothing in this class assigns client, br or bw; SendMessage needs bw set before it can
       /// write.
       /// </summary>
       public System.Net.Sockets.TcpClient client;
        private string ServerIP;
        private int port;


        public System.IO.BinaryReader br;
        public System.IO.BinaryWriter bw;
        /// <summary>
        /// 发送消息方法
        /// </summary>
        /// <param name="message"></param>
        private void SendMessage(string message)
        {
            // BinaryWriter.Write(string) sends a length prefix before the encoded text, so the
            // receiver needs a matching BinaryReader.ReadString; any exception, including one from
            // a null bw, is swallowed and the message is dropped.
            try
            {
                bw.Write(message);
                bw.Flush();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 初始化地址和端口
        /// </summary>
        private void SetServerIPAndPort()
        {
            // Reads ServerIP and port from the System section of the ini file; if the port text
            // fails to parse, ServerIP is already set but port keeps its previous value (0 on a
            // new instance), and the error is swallowed.
            try
            {
                ServerIP = IniHelper.IniReadvalue("System", "ServerIP");
                port = int.Parse(IniHelper.IniReadvalue("System", "port"));
            }
            catch (Exception e)
            {
                
            }
        }






        /// <summary>
        /// 实体方法聚合，增加,删除，查找
        /// </summary>
        public DALtb_nowcall(string constr)
            : base(constr)
        {
        }
        /// <summary>
        /// 增加
        /// </summary>
        public Boolean add(Melvevex.Model.tb_nowcall nowcall)
        {
            // The insert names no columns, so the five values must match tb_nowcall's column count
            // and order exactly.
            int iNum = 0;
            StringBuilder str = new StringBuilder();
            str.Append(" insert into tb_nowcall values (@Departmentid,@DepartmentName,@DepartmentNuum,@Name,@ISCall)");
            using (SqlConnection conn =  new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);
                // Casting to object lets ?? replace a null property with an empty string, so the
                // row stores '' instead of the command failing on a parameter with no value.
                comm.Parameters.AddWithValue("@Departmentid", (object)nowcall.Departmentid ?? string.Empty);
                comm.Parameters.AddWithValue("@DepartmentName", (object)nowcall.DepartmentName ?? string.Empty);
                comm.Parameters.AddWithValue("@DepartmentNuum", (object)nowcall.DepartmentNuum ?? string.Empty);
                comm.Parameters.AddWithValue("@Name", (object)nowcall.Name ?? string.Empty);
                comm.Parameters.AddWithValue("@ISCall", (object)nowcall.ISCall ?? string.Empty);
                iNum = comm.ExecuteNonQuery();
            }
            // True when at least one row was inserted.
            if (iNum == 0)
                return false;
            else
                return true;
            
        }
        /// <summary>
        /// 删除
        /// </summary>
        public Boolean delete(string Departmentid)
        {
            int iNum = 0;
            StringBuilder str = new StringBuilder();
            // Removes every row for that Departmentid; false means none existed.
            str.Append(" delete from tb_nowcall where Departmentid=@Departmentid");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);
                comm.Parameters.AddWithValue("@Departmentid", (object)Departmentid ?? string.Empty);
                iNum = comm.ExecuteNonQuery();
            }
            if (iNum == 0)
                return false;
            else
                return true;
        
        }
        /// <summary>
        /// 查询
        /// </summary>
        public Melvevex.Model.tb_nowcall select(string Departmentid)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            // Sorting by iscall descending puts the row with the highest ISCall value first, and
            // only that row is returned.
            str.Append(" select  * from tb_nowcall where Departmentid=@Departmentid order by iscall desc");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);
                comm.Parameters.AddWithValue("@Departmentid", (object)Departmentid ?? string.Empty);
                
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = comm;
                sda.Fill(dt);
            }
            Melvevex.Model.tb_nowcall  tb=new Melvevex.Model.tb_nowcall();

            // Every field goes through ToString, so NULL columns become empty strings; no matching
            // row yields null rather than an empty model.
            if (dt.Rows.Count > 0)
            {
                tb.Departmentid = dt.Rows[0]["Departmentid"].ToString();
                tb.Name = dt.Rows[0]["Name"].ToString();
                tb.DepartmentName = dt.Rows[0]["DepartmentName"].ToString();
                tb.DepartmentNuum = dt.Rows[0]["DepartmentNuum"].ToString();
                tb.ISCall = dt.Rows[0]["ISCall"].ToString();
            }
            else
            {
                tb = null;
            }

            return tb;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public List<Melvevex.Model.tb_nowcall> selectall()
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.Append(" select  * from tb_nowcall  order by iscall desc");
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = comm;
                sda.Fill(dt);
            }
            List<Melvevex.Model.tb_nowcall> list = new List<Melvevex.Model.tb_nowcall>();

            // With no rows the method returns null, not an empty list, so callers must check for
            // null before iterating.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Melvevex.Model.tb_nowcall tb = new Melvevex.Model.tb_nowcall();
                    tb.Departmentid = dt.Rows[i]["Departmentid"].ToString();
                    tb.Name = dt.Rows[i]["Name"].ToString();
                    tb.DepartmentName = dt.Rows[i]["DepartmentName"].ToString();
                    tb.DepartmentNuum = dt.Rows[i]["DepartmentNuum"].ToString();
                    tb.ISCall = dt.Rows[i]["ISCall"].ToString();
                    list.Add(tb);
                }
              
            }
            else
            {
                list = null;
            }

            return list;
        }

        public DataTable selectdt(string id)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            // xh numbers each person within a department by NowTeam.TeamTime, giving the queue
            // position: two users in one department queued at 9:00 and 9:05 get xh 1 and 2.
            str.Append(" select  DepartmentName,UserInfo.Name, ROW_NUMBER() over(PARTITION by DepartmentName order by NowTeam.TeamTime ) as xh,RoomNumber  from UserInfo ");
            str.Append(" inner join NowTeam on NowTeam.Userid=UserInfo.UserID ");
            str.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            // A tb_nowcall row links to a department through both its IPAdress, stored in
            // Departmentid, and its name, so both must match.
            str.Append(" inner join tb_nowcall on DepartmentsInfo.IPAdress=tb_nowcall.Departmentid   and tb_nowcall.DepartmentName=DepartmentsInfo.Name");
           
            // The group by lists every selected source column, so duplicate joined rows such as
            // repeated tb_nowcall entries collapse to one; sorting by xh first interleaves
            // departments, listing each department's first person before any second.
            str.Append(" where tb_nowcall.Departmentid=@id  group  by DepartmentsInfo.RoomNumber, DepartmentName,UserInfo.Name,UserInfo.UserID, NowTeam.TeamTime  order by   ROW_NUMBER() over(PARTITION by DepartmentName order by NowTeam.TeamTime ),  DepartmentName ");

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);
                comm.Parameters.AddWithValue("@id", (object)id ?? string.Empty);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = comm;
                sda.Fill(dt);
            }
            return dt;
        }
        public DataTable selectdt3()
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            // Returns each department that has at least one NowTeam row, once, with its IPAdress,
            // ID and Name.
            str.Append(" select distinct DepartmentsInfo.IPAdress,DepartmentsInfo.DepartmentsID ,DepartmentsInfo.Name from NowTeam ");
            str.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = comm;
                sda.Fill(dt);
            }
            return dt;
        }
        public DataTable selectdt2()
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            // Lists departments that have no NowTeam rows, matched by IPAdress rather than by
            // DepartmentsID.
            str.Append(" select Name,IPAdress,RoomNumber from DepartmentsInfo where IPAdress not in ( ");
            str.Append(" select DepartmentsInfo.IPAdress from DepartmentsInfo ");
            // The is not null filter matters: one NULL in a NOT IN list makes the outer test
            // unknown for every row, and the query would return nothing.
            str.Append(" inner join NowTeam on nowteam.DepartmentsID=DepartmentsInfo.DepartmentsID  and IPAdress is not null) ");
            // Departments with ClassID '0' or without an address are left out; the != '' test also
            // drops NULL addresses, since a comparison with NULL is never true.
            str.Append(" and ClassID!='0'  and IPAdress!=''");
            
            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                conn.Open();
                SqlCommand comm = new SqlCommand(str.ToString(), conn);

                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = comm;
                sda.Fill(dt);
            }
            return dt;
        }






        #endregion
    }
}
