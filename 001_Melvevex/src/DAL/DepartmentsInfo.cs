/*
 * Data access for the DepartmentsInfo table: inserts, updates and deletes go through the inherited
 * ExecuteNoQuerySql, while reads go through the private ExecuteQuery, which maps each reader row
 * to a Model.DepartmentsInfo by way of SetValue. Any query handed to ExecuteQuery must return
 * every column named in SQL_SELECT_STR, because rows are read by column name; extra columns such
 * as LoginInfo.Enable or a computed count are ignored. Several list readers join LoginInfo on
 * DepartmentsID and keep only rows with Enable=1. Readers that return null instead of an empty
 * list when no row matches are GetModel, GetFreeNeedDepartList and GetNeedDepartList, so callers
 * must check for null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using System.Collections.Generic;

namespace Melvevex.DAL
{
	/// <summary>
	/// 数据访问类:DepartmentsInfo
	/// </summary>
	public class DepartmentsInfo : DB_base
	{
        
		/// <summary>
		/// Column list shared by the plain readers; it is also the set of column names ExecuteQuery
		/// reads from every row.
		/// </summary>
		private const string SQL_SELECT_STR = "select [ID],[Name],[DepartmentsID],[Maxnum],[ClassID],[Flag],[CheckTime],[Floor],[Vip],[Region],[RoomNumber],Priority,Remarks,IPAdress,ItemGroupID ,AppMAC,AppIP,CallIP from [DepartmentsInfo]";
        /// <summary>
        /// Base statement for the delete methods; each of them appends its own where clause before
        /// executing.
        /// </summary>
        private const string SQL_DELETE_STR = "delete from [DepartmentsInfo]";
		public DepartmentsInfo(string constr) : base(constr)
		{
		}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Melvevex.Model.DepartmentsInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			// ID is not inserted, and ItemGroupID is neither inserted here nor set by Update, so
			// it keeps whatever the table supplies.
			strSql.Append("insert into DepartmentsInfo(");
			strSql.Append("[Name],[DepartmentsID],[Maxnum],[ClassID],[Flag],[CheckTime],[Floor],[Vip],[Region],[RoomNumber],Priority,Remarks,IPAdress,AppMAC,AppIP,CallIP)");
			strSql.Append(" values (");
			strSql.Append("@Name,@DepartmentsID,@Maxnum,@ClassID,@Flag,@CheckTime,@Floor,@Vip,@Region,@RoomNumber,@Priority,@Remarks,@IPAdress,@AppMAC,@AppIP,@CallIP)");
            // The batch ends by selecting @@IDENTITY; what ExecuteNoQuerySql does with that value
            // is up to the base class, and this method only passes on its bool.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Maxnum", SqlDbType.Int,4),
					new SqlParameter("@ClassID", SqlDbType.VarChar,20),
					new SqlParameter("@Flag", SqlDbType.Int),
					new SqlParameter("@CheckTime", SqlDbType.Int),
					new SqlParameter("@Floor", SqlDbType.Int),
					new SqlParameter("@Vip", SqlDbType.Int),
					new SqlParameter("@Region", SqlDbType.VarChar,50),
					new SqlParameter("@RoomNumber", SqlDbType.VarChar,50),
					new SqlParameter("@Priority", SqlDbType.Int),
                    new SqlParameter("@Remarks", SqlDbType.VarChar,100),
                    new SqlParameter("@IPAdress", SqlDbType.VarChar,100),
                    new SqlParameter("@AppMAC", SqlDbType.VarChar,100),
                    new SqlParameter("@AppIP", SqlDbType.VarChar,100),
                    new SqlParameter("@CallIP", SqlDbType.VarChar,100)};
			// Values are assigned by array position, so each index must match the order of the
			// SqlParameter array above, not the order of the column list.
			parameters[0].Value = model.Name;
			parameters[1].Value = model.DepartmentsID;
			parameters[2].Value = model.Maxnum;
			parameters[3].Value = model.ClassID;
			parameters[4].Value = model.Flag;
			parameters[5].Value = model.CheckTime;
			parameters[6].Value = model.Floor;
			parameters[7].Value = model.Vip;
            parameters[8].Value = model.Region;
            parameters[9].Value = model.RoomNumber;
			parameters[10].Value = model.Priority;
            parameters[11].Value = model.Remark;
            parameters[12].Value = model.IPAdress;
            parameters[13].Value = model.AppMAC;
            parameters[14].Value = model.AppIP;
            parameters[15].Value = model.CallIP;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Melvevex.Model.DepartmentsInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [DepartmentsInfo] set ");
			strSql.Append("[Name]=@Name,");
			strSql.Append("[DepartmentsID] = @DepartmentsID,");
			strSql.Append("[Maxnum]=@Maxnum,");
			strSql.Append("[ClassID]=@ClassID,");
			strSql.Append("[Flag]=@Flag,");
			strSql.Append("[CheckTime]=@CheckTime,");
			strSql.Append("[Floor]=@Floor,");
			strSql.Append("[Vip]=@Vip,");
			strSql.Append("[Region]=@Region,");
			strSql.Append("[RoomNumber]=@RoomNumber,");
			strSql.Append("[Priority]=@Priority,");
			strSql.Append("[AppMAC]=@AppMAC,");
			strSql.Append("[AppIP]=@AppIP,");
			strSql.Append("[CallIP]=@CallIP,");
			strSql.Append("[Remarks]=@Remarks, IPAdress=@IPAdress");
			strSql.Append(" where [ID]=@ID");
			// @ID sits at index 10 of this array while the SQL text lists it last; binding is by
			// name, so only the index-to-value pairs below have to stay in step with this array.
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Maxnum", SqlDbType.Int,4),
					new SqlParameter("@ClassID", SqlDbType.VarChar,20),
					new SqlParameter("@Flag", SqlDbType.Int),
					new SqlParameter("@CheckTime", SqlDbType.Int),
					new SqlParameter("@Floor", SqlDbType.Int),
					new SqlParameter("@Vip", SqlDbType.Int),
					new SqlParameter("@Region", SqlDbType.VarChar,50),
					new SqlParameter("@RoomNumber", SqlDbType.VarChar,50),
					new SqlParameter("@ID", SqlDbType.Int),
                    new SqlParameter("@Priority", SqlDbType.Int),
                    new SqlParameter("@Remarks", SqlDbType.VarChar,100),
                    new SqlParameter("@IPAdress", SqlDbType.VarChar,100),
                    new SqlParameter("@AppMAC", SqlDbType.VarChar,100),
                    new SqlParameter("@AppIP", SqlDbType.VarChar,100),
                    new SqlParameter("@CallIP", SqlDbType.VarChar,100)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.DepartmentsID;
			parameters[2].Value = model.Maxnum;
			parameters[3].Value = model.ClassID;
			parameters[4].Value = model.Flag;
			parameters[5].Value = model.CheckTime;
			parameters[6].Value = model.Floor;
			parameters[7].Value = model.Vip;
            parameters[8].Value = model.Region;
            parameters[9].Value = model.RoomNumber;
			// Index 10 is @ID, which selects the row to update; an ID that matches no row changes
			// nothing.
			parameters[10].Value = model.ID;
            parameters[11].Value = model.Priority;
            parameters[12].Value = model.Remark;
            parameters[13].Value = model.IPAdress;
            parameters[14].Value = model.AppMAC;
            parameters[15].Value = model.AppIP;
            parameters[16].Value = model.CallIP;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
			strSql.Append(" where [ID]=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			// Single-row delete by primary key; the bool comes straight from ExecuteNoQuerySql.
			parameters[0].Value = ID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string Name, string DepartmentsID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            // Every row with this exact Name and DepartmentsID pair is deleted, so duplicates are
            // all removed together.
            strSql.Append(" where [Name]=@Name and [DepartmentsID]=@DepartmentsID ");
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,50),
                    new SqlParameter("@DepartmentsID", SqlDbType.VarChar,50)          };
            parameters[0].Value = Name;
            parameters[1].Value = DepartmentsID;

            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder names = new StringBuilder();
            // Each comma-separated part is trimmed of spaces and single quotes and kept only if it
            // parses as an int; for example "1,'2',x" yields @ID0=1 and @ID1=2, x is skipped, and
            // the clause becomes in (@ID0,@ID1).
            foreach (string part in (IDlist ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    // The name is numbered from the current list count, so names stay unique and
                    // in step with the values actually kept.
                    string pname = "@ID" + parameters.Count;
                    SqlParameter p = new SqlParameter(pname, SqlDbType.Int, 4);
                    p.Value = id;
                    parameters.Add(p);
                    names.Append(pname + ",");
                }
            }
            // With a null, empty or fully unparsable list no statement is sent and false is
            // returned, because an empty in () would not be valid SQL.
            if (parameters.Count == 0)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
			strSql.Append(" where [ID] in ("+names.ToString().TrimEnd(',') + ")  ");

            return ExecuteNoQuerySql(strSql.ToString(), parameters.ToArray());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Melvevex.Model.DepartmentsInfo GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
			strSql.Append(" where [ID]=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			Melvevex.Model.DepartmentsInfo model=new Melvevex.Model.DepartmentsInfo();		

            List<Melvevex.Model.DepartmentsInfo> ls = ExecuteQuery(strSql.ToString(), parameters);
            // ExecuteQuery returns an empty list both when no row matches and when the query
            // fails, so either case ends in null here.
            if (ls.Count > 0)
            {
                model = ls[0];
                return model;
            }
            else
            {
                return null;
            }
		}


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetFreeNeedDepartList(string departid,int sex,int vip,string ISVIPIndepe)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder classNames = new StringBuilder();
            // Same splitting rule as DeleteList, but the parts stay strings: " 'A', B," gives
            // @ClassID0='A' and @ClassID1='B', and the empty trailing part is dropped.
            foreach (string part in (departid ?? "").Split(','))
            {
                string classid = part.Trim().Trim('\'');
                if (classid.Length > 0)
                {
                    string pname = "@ClassID" + parameters.Count;
                    SqlParameter p = new SqlParameter(pname, SqlDbType.VarChar, 20);
                    p.Value = classid;
                    parameters.Add(p);
                    classNames.Append(pname + ",");
                }
            }
            // Null is returned without querying when no class ID remains, matching the null
            // returned for an empty result below.
            if (parameters.Count == 0)
            {
                return null;
            }
            string classList = classNames.ToString().TrimEnd(',');

            StringBuilder strSql = new StringBuilder();
            // Picks enabled departments in the given classes that have no DepartmentsID in
            // NowTeam; the same @ClassID names are used in both in lists, which SQL Server allows.
            strSql.Append(" select DepartmentsInfo.*,LoginInfo.Enable from DepartmentsInfo,LoginInfo where");
            strSql.Append(" DepartmentsInfo.DepartmentsID=LoginInfo.DepartmentsID  and   DepartmentsInfo.DepartmentsID not in (");
            strSql.Append(" select DepartmentsID from NowTeam where  DepartmentsID in (");
            strSql.Append(" select DepartmentsID from DepartmentsInfo where ClassID in(" + classList + ")))");
            strSql.Append("  and ClassID in(" + classList + ")");
            // Only the exact string "Y" selects departments whose vip equals the argument; any
            // other value, null included, selects those whose vip differs. Both branches exclude
            // rows whose Flag equals sex.
            if (ISVIPIndepe == "Y")
            {
                // sex and vip are ints, so only their decimal digits are spliced into the text.
                strSql.Append(" and Flag!=" + sex + " and vip=" + vip + " and LoginInfo.Enable=1");            
            }
            else
            {
                strSql.Append(" and Flag!=" + sex + " and vip!=" + vip + " and LoginInfo.Enable=1");

            }
            strSql.Append(" order by DepartmentsInfo.ID");


            List<Melvevex.Model.DepartmentsInfo> ls=ExecuteQuery(strSql.ToString(),parameters.ToArray());
            if(ls.Count>0)
            {
                return ls;
            }
            else
            {
                return null;
            }
        }  

        /// <summary>
        /// 获得满足指定条件的第一个优先级较高的科室
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetNeedDepartList(string sqlwhere)
        {          
            // sqlwhere is spliced into both the outer query and the subquery, so it must be a
            // valid condition on DepartmentsInfo alone in each place.
            string sqlStr = "select [ID],[Name],[DepartmentsID],[Maxnum],[ClassID],[Flag],[CheckTime],[Floor],[Vip],[Region],[RoomNumber],Priority,Remarks,IPAdress,ItemGroupID ,AppMAC,AppIP,CallIP from [DepartmentsInfo] where " + sqlwhere + "";
            // top 1 with an ascending order by gives the smallest Priority among matching rows
            // whose classid is '0'.
            string sql2 = "select top 1 Priority from DepartmentsInfo where " + sqlwhere + " and classid='0'  order by Priority";
            // Keeps every matching row, of any class, whose Priority equals that smallest value;
            // for example priorities 3, 1, 1 among classid '0' rows give 1, and all matching rows
            // with Priority 1 are returned. If no classid '0' row matches, the comparison is
            // against NULL and the result is null.
            sqlStr = sqlStr + " and Priority =( " + sql2 + ")";

            List<Melvevex.Model.DepartmentsInfo> ls = ExecuteQuery(sqlStr.ToString(), null);
            if (ls.Count > 0)
            {
                return ls;
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.DepartmentsInfo> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            // strWhere must not be null, since Trim is called on it outside any try; a blank value
            // lists the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
            }

            return ExecuteQuery(strSql.ToString(), null);
		}

		/// <summary>
		/// Lists departments joined to LoginInfo; the Enable=1 filter is added only together with a
		/// non-blank strWhere, so a blank strWhere returns joined rows regardless of Enable.
		/// </summary>
		public List<Melvevex.Model.DepartmentsInfo> GetListwr(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DepartmentsInfo.[ID],DepartmentsInfo.[Name],DepartmentsInfo.[DepartmentsID],DepartmentsInfo.[Maxnum],DepartmentsInfo.[ClassID],DepartmentsInfo.[Flag],DepartmentsInfo.[CheckTime],DepartmentsInfo.[Floor],DepartmentsInfo.[Vip],DepartmentsInfo.[Region],DepartmentsInfo.[RoomNumber],DepartmentsInfo.Priority,DepartmentsInfo.Remarks,DepartmentsInfo.IPAdress,DepartmentsInfo.ItemGroupID,DepartmentsInfo.AppMAC,DepartmentsInfo.AppIP,DepartmentsInfo.CallIP from [DepartmentsInfo]");
            strSql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere + " and  LoginInfo.Enable=1");
            }

            return ExecuteQuery(strSql.ToString(), null);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<Melvevex.Model.DepartmentsInfo> GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of zero or less adds no top clause and returns all matching rows; Top=5,
			// strWhere "Floor=2", filedOrder "Priority" gives top 5 ... where Floor=2 order by
			// Priority.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" [ID],[Name],[DepartmentsID],[Maxnum],[ClassID],[Flag],[CheckTime],[Floor],[Vip],[Region],[RoomNumber],Priority,Remarks,IPAdress,ItemGroupID ,AppMAC,AppIP,CallIP ");
			strSql.Append(" FROM [DepartmentsInfo] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by is always appended, so filedOrder has to be a non-empty column list.
			strSql.Append(" order by " + filedOrder);

            return ExecuteQuery(strSql.ToString(), null);
		}




        private List<Melvevex.Model.DepartmentsInfo> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                List<Melvevex.Model.DepartmentsInfo> ls = new List<Model.DepartmentsInfo>();
                SqlDataReader r;
                // A null parameter array selects the SqlHelper overload without parameters. Both
                // overloads use SqlHelper.yfConString and not the string passed to the
                // constructor.
                if (sp == null)
                {
                    r = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring);
                }
                else
                {
                    r = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                }
                // The using disposes the reader once all rows are read, or when an exception
                // leaves the block.
                using (r)
                {
                    while (r.Read())
                    {
                        string  departmentsid = r["DepartmentsID"].ToString();
                        string classid = r["ClassID"].ToString();
                        // Numeric columns go through ToString and int.Parse, so a NULL in ID,
                        // Maxnum, Flag, CheckTime, Floor, Vip or Priority throws, and the catch
                        // below then returns an empty list for the whole query.
                        ls.Add(SetValue(int.Parse(r["ID"].ToString()), r["Name"].ToString(), departmentsid, classid, int.Parse(r["Maxnum"].ToString()), int.Parse(r["Flag"].ToString()), int.Parse(r["CheckTime"].ToString()), int.Parse(r["Floor"].ToString()), int.Parse(r["Vip"].ToString()), r["Region"].ToString(), r["RoomNumber"].ToString(), int.Parse(r["Priority"].ToString()), r["Remarks"].ToString(), r["IPAdress"].ToString(), r["ItemGroupID"].ToString(), r["AppMAC"].ToString(), r["AppIP"].ToString(), r["CallIP"].ToString()));
                    }
                }
                return ls;
            }
            catch (Exception ex)
            {
                // Failures are not rethrown: the message is kept in ErrorMessage and an empty list
                // is returned, which callers cannot tell apart from no rows without checking
                // ErrorMessage.
                ErrorMessage = ex.Message;
                return new List<Melvevex.Model.DepartmentsInfo>();
            }

        }


        /// <summary>
        /// Copies the already converted column values into a new model; it reads nothing from the
        /// database itself.
        /// </summary>
        private Melvevex.Model.DepartmentsInfo SetValue(int id, string name, string departmertsID, string classid, int maxnum, int flag, int checktime, int floor, int vip, string region, string roomnumber,int Priority, string Remarks,string IPAdress, string ItemGroupID, string AppMAC, string AppIP, string CallIP)
        {
            Melvevex.Model.DepartmentsInfo midel = new Melvevex.Model.DepartmentsInfo();
            midel.ClassID = classid;
            midel.DepartmentsID = departmertsID;
            midel.ID = id;
            midel.Name = name;
            midel.Maxnum = maxnum;
            midel.Flag = flag;
            midel.CheckTime = checktime;
            midel.Floor = floor;
            midel.Vip = vip;
            midel.Region = region;
            midel.RoomNumber = roomnumber;
            midel.Priority = Priority;
            midel.Remark = Remarks;
            midel.IPAdress = IPAdress;
            // A null ItemGroupID is stored as an empty string.
            if(ItemGroupID==null)
            {
                ItemGroupID="";
            }
            midel.ItemGroupID = ItemGroupID;
            midel.AppMAC=AppMAC;
            midel.AppIP=AppIP;
            midel.CallIP=CallIP;

            return midel;
        }
		#endregion  BasicMethod

        /// <summary>
        /// From the given departments, returns a list with at most one entry: the department with
        /// the fewest UserDepartmentNote rows dated today.
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetFristDepartment(List<Melvevex.Model.DepartmentsInfo> ls)
        {
            List<Melvevex.Model.DepartmentsInfo> ls1 = new List<Melvevex.Model.DepartmentsInfo>();
            StringBuilder sb = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // ls must not be null. Each department adds one parameter @DepID0, @DepID1 and so on,
            // and a null DepartmentsID is sent as DBNull.
            foreach (Melvevex.Model.DepartmentsInfo d in ls)
            {
                string pname = "@DepID" + parameters.Count;
                SqlParameter p = new SqlParameter(pname, SqlDbType.VarChar, 30);
                p.Value = (object)d.DepartmentsID ?? DBNull.Value;
                parameters.Add(p);
                sb.Append(pname + ",");
            }

            // The left join keeps departments with no note today, which then count 0, and the
            // ascending order by num with top 1 selects the least used. For example counts A=3,
            // B=0 and C=1 return B. With an empty ls the in list is empty, the SQL fails, and
            // ExecuteQuery returns an empty list.
            string sqlwhere = @" select top 1 DepartmentsInfo.*,COUNT(UserDepartmentNote.DepartmentID) as num from DepartmentsInfo  left join UserDepartmentNote on UserDepartmentNote.DepartmentID=DepartmentsInfo.DepartmentsID and   DATEDIFF(day,UserDepartmentNote.DateDay,getdate())=0 where DepartmentsID in ("+sb.ToString().TrimEnd(',')+")  group by DepartmentsInfo.DepartmentsID,UserDepartmentNote.DepartmentID , DepartmentsInfo.Name,DepartmentsInfo.ID,DepartmentsInfo.Flag,DepartmentsInfo.CheckTime, DepartmentsInfo.ClassID,DepartmentsInfo.Floor,DepartmentsInfo.Vip, DepartmentsInfo.Region,DepartmentsInfo.RoomNumber,DepartmentsInfo.Priority, DepartmentsInfo.Remarks,DepartmentsInfo.Maxnum,DepartmentsInfo.IPAdress,DepartmentsInfo.DepPIC,DepartmentsInfo.DepInfo,DepartmentsInfo.ItemGroupID,DepartmentsInfo.AppMAC,DepartmentsInfo.AppIP,DepartmentsInfo.CallIP order by num";
            // The null branch applies only when ls is empty.
            ls1 = ExecuteQuery(sqlwhere, parameters.Count > 0 ? parameters.ToArray() : null);
            return ls1;
        }

		/// <summary>
        /// 返回pad请示切换显示的科室IP
		/// </summary>
		public DataTable getinfo(string depid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from DepartmentsInfo,LoginInfo where IPAdress=@IPAdress and LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID and LoginInfo.Enable=1 ");

                // Unlike ExecuteQuery, no exception is caught here, so connection or SQL errors
                // reach the caller.
                using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
                {

                    SqlCommand sqlcd = new SqlCommand(strSql.ToString(), conn);
                    // A null argument is sent as DBNull; IPAdress = NULL matches no row, so the
                    // table comes back empty.
                    sqlcd.Parameters.Add("@IPAdress", SqlDbType.VarChar, 100).Value = (object)depid ?? DBNull.Value;

                    SqlDataAdapter da = new SqlDataAdapter(sqlcd);

                    // Fill opens the closed connection for the read and closes it again, and the
                    // using then disposes it.
                    da.Fill(dt);

                }

        

            return dt;
        }
	}
}
