/*
 * Maps the UserInfo table to Melvevex.Model.UserInfo objects and back. Writes build parameterized
 * statements and pass them to ExecuteNoQuerySql from DB_base. GetXunHuHS fills a DataTable
 * directly; the other reads go through ExecuteQuery, which reads rows from SqlHelper.ExecuteReader
 * on SqlHelper.yfConString and turns each one into a model via SetValue. ExecuteQuery reads
 * sixteen named columns, so SQL_SELECT_STR and both GetList bodies must keep listing all of them.
 * The filter and order text given to GetList is pasted into the SQL as is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Maticsoft.DBUtility;
using Melvevex.Model;
using System.Collections.Generic;

namespace Melvevex.DAL
{
    /// <summary>
    /// Inside this class the bare name UserInfo means this class, which is why the model is always
    /// written as Melvevex.Model.UserInfo.
    /// </summary>
    public class UserInfo:DB_base
    {
        
        public UserInfo(string constr):base(constr){}

        public bool Add(Melvevex.Model.UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into UserInfo(");
            strSql.Append("[Name],[Sex],[Age],[wdCode],[tjCode],[UserID],[Remark],[NeedDepart],[Vip],[TeamOrder],[Picture],NeedDepart2,ItemSuitIDName,jcfrom)");
            strSql.Append(" values (");
            strSql.Append("@Name,@Sex,@Age,@wdCode,@tjCode,@UserID,@Remark,@NeedDepart,@Vip,@TeamOrder,@Picture,@NeedDepart2,@ItemSuitIDName,@jcfrom)");




            // Values are assigned below by array index, so the order of this array and those index
            // assignments must change together. Time is not part of the insert.
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,30),
					new SqlParameter("@Sex", SqlDbType.VarChar,5),
					new SqlParameter("@Age", SqlDbType.Int,4),
					new SqlParameter("@wdCode", SqlDbType.VarChar,50),
					new SqlParameter("@tjCode", SqlDbType.VarChar,60),   
					new SqlParameter("@UserID", SqlDbType.VarChar,70),
					new SqlParameter("@Remark", SqlDbType.VarChar), 
                    new SqlParameter("@NeedDepart", SqlDbType.VarChar,500), 
                    new SqlParameter("@Vip", SqlDbType.Int,4),                    
                    new SqlParameter("@TeamOrder", SqlDbType.Int,4), 
                    new SqlParameter("@Picture", SqlDbType.Image),
                    new SqlParameter("@NeedDepart2", SqlDbType.VarChar,500),
                    new SqlParameter("@ItemSuitIDName", SqlDbType.VarChar, 500),
                    new SqlParameter("@jcfrom", SqlDbType.VarChar, 500) 
                    };
          

            
            parameters[0].Value = model.Name;
            parameters[1].Value = model.Sex;
            parameters[2].Value = model.Age;
            parameters[3].Value = model.WdCode;
            parameters[4].Value = model.tjCode;
            parameters[5].Value = model.UserID;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.NeedDepart;
            parameters[8].Value = model.Vip;
            parameters[9].Value = model.TeamOrder;
            // A missing picture is stored as NULL, while a missing needDepart2 is stored as an
            // empty string, so Add never writes NULL into NeedDepart2.
            parameters[10].Value = (object)model.Picture ?? DBNull.Value;
            if (model.needDepart2 == null)
            {
                parameters[11].Value = "";
            }
            else
            {
                parameters[11].Value = model.needDepart2;
            }

            parameters[12].Value = model.ItemSuitIDName;
            parameters[13].Value = model.jcfrom;



            return ExecuteNoQuerySql(strSql.ToString(),parameters) ;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update UserInfo set ");
            strSql.Append("[Name]=@Name,");
            strSql.Append("[Sex]=@Sex,");
            strSql.Append("[Age]=@Age,");
            strSql.Append("[wdCode]=@wdCode,");
            strSql.Append("[tjCode]=@tjCode,");
            // Time is taken from the server clock on every update, not from the model.
            strSql.Append("[Time]=(select GETDATE()),");
            strSql.Append("Remark=@Remark,");
            strSql.Append("NeedDepart=@NeedDepart,");
            strSql.Append("Vip=@Vip,");
            strSql.Append("TeamOrder=@TeamOrder,");
            strSql.Append("Picture=@Picture,");

            strSql.Append("ItemSuitIDName=@ItemSuitIDName,");
            strSql.Append("needDepart2=@needDepart2,");
            strSql.Append("jcfrom=@jcfrom");
            // UserID is only matched, never changed, and every row carrying that UserID is
            // overwritten.
            strSql.Append(" where UserID=@UserID");
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,30),
					new SqlParameter("@Sex", SqlDbType.VarChar,5),
					new SqlParameter("@Age", SqlDbType.Int,4),
					new SqlParameter("@wdCode", SqlDbType.VarChar,50),
					new SqlParameter("@tjCode", SqlDbType.VarChar,60),
					new SqlParameter("@Time", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar), 
                    new SqlParameter("@NeedDepart", SqlDbType.VarChar,500),
                    new SqlParameter("@Vip", SqlDbType.Int), 
                    new SqlParameter("@TeamOrder",SqlDbType.Int,4),
                    new SqlParameter("@Picture", SqlDbType.Image),
            	new SqlParameter("@UserID", SqlDbType.VarChar,70),
                new SqlParameter("@needDepart2", SqlDbType.VarChar,500),
                new SqlParameter("@ItemSuitIDName", SqlDbType.VarChar, 500),
                    new SqlParameter("@jcfrom", SqlDbType.VarChar, 500) 
                    };
            // The indices differ from Add: UserID is 11, needDepart2 is 12 and ItemSuitIDName is
            // 13. Names in the SQL bind by name, so only the pairing of index and value matters.
            parameters[0].Value = model.Name;
            parameters[1].Value = model.Sex;
            parameters[2].Value = model.Age;
            parameters[3].Value = model.WdCode;
            parameters[4].Value = model.tjCode;
            parameters[5].Value = model.Time;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.NeedDepart;
            parameters[8].Value = model.Vip;
            parameters[9].Value = model.TeamOrder;
            parameters[10].Value = (object)model.Picture ?? DBNull.Value;
            parameters[11].Value = model.UserID;

            parameters[13].Value = model.ItemSuitIDName;

            parameters[14].Value = model.jcfrom;

            if (model.needDepart2 == null)
            {
                parameters[12].Value = "";
            }
            else
            {
                parameters[12].Value = model.needDepart2;
            }

            return ExecuteNoQuerySql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// 获取回收信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetXunHuHS(string where)
        {
            DataTable table = new DataTable();
            StringBuilder sql = new StringBuilder();
            // Any xunhusend value other than the first literal, NULL included, is reported as the
            // second one, under the column name NeedDepart2. The where text must begin with " and
            // ".
            sql.Append(" select tjCode,Name,Sex,Age,wdCode,( case xunhusend when '已回收' then '已回收' else '未回收' end) as NeedDepart2 from userinfo where " +
                "  1=1  " + where);

            using (SqlConnection conn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand cmd = new SqlCommand(sql.ToString(), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// 更新一巡回资料"
        /// </summary>
        public bool updateXunHu(string tjcode)
        {
            StringBuilder strSql = new StringBuilder();
            // Clears wdCode and sets the xunhusend marker that GetXunHuHS tests for. Every row
            // with that tjcode is changed.
            strSql.Append(" update userinfo set wdCode='', xunhusend='已回收' where tjcode=@tjcode");
            SqlParameter[] parameters = {
                    new SqlParameter("@tjcode", SqlDbType.VarChar,60)
                    };
            // A null tjcode is sent as DBNull, and "tjcode=NULL" matches no row under the default
            // null comparison.
            parameters[0].Value = (object)tjcode ?? DBNull.Value;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// SQL_DELETE_STR is shared by Delete and DeleteList. SQL_SELECT_STR is used only by
        /// GetModel; the GetList methods spell the same columns out inline.
        /// </summary>
        private const String SQL_DELETE_STR = "delete from [UserInfo]";
		private const String SQL_SELECT_STR =
			"select [ID],[Name],[Sex],[Age],[wdCode],[tjCode],[UserID],[Time],[Remark],[NeedDepart],[Vip],[TeamOrder],[Picture],NeedDepart2,ItemSuitIDName,jcfrom from UserInfo ";

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public bool Delete(int ID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
			// Deletes by the numeric ID column, not by UserID.
			strSql.Append(" where ID=@ID");

			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return ExecuteNoQuerySql(strSql.ToString(),parameters) ;
		}

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public bool DeleteList(string IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            // Deletes the rows whose userID equals the whole argument, compared as a single value.
            strSql.Append(" where userID=@UserID");

            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.VarChar,70)
			};
            parameters[0].Value = (object)IDlist ?? DBNull.Value;
         
            return ExecuteNoQuerySql(strSql.ToString(),parameters) ;
        }

		/// <summary>
		/// 获得一个对象的详情显示
		/// </summary>
		/// <param name="ID">用户ID</param>
		/// <returns></returns>
		public Melvevex.Model.UserInfo GetModel(string ID)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_SELECT_STR);
            strSql.Append(" where UserID=@UserID");

			SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.VarChar,70)
			};
			// ID is matched against UserID, not against the numeric ID column.
			parameters[0].Value = ID;

            Melvevex.Model.UserInfo model = new Melvevex.Model.UserInfo();
            List<Melvevex.Model.UserInfo> ll = ExecuteQuery(strSql.ToString(), parameters);

            // Returns null both when no row matches and when ExecuteQuery failed; only
            // ErrorMessage tells the two apart. With several matches, the first row read wins,
            // since there is no ORDER BY.
            if (ll.Count > 0)
            {
                model = ll[0]; return model;
            }
            else return null;
		}

		/// <summary>
		/// 获得数据列表备用
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetList(string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,[Name],[Sex],[Age],[wdCode],[tjCode],[UserID],[Time],[Remark],[NeedDepart],[Vip],[TeamOrder],[Picture],NeedDepart2,ItemSuitIDName,jcfrom ");
			strSql.Append(" FROM UserInfo ");

            // A null strWhere throws here on Trim; a blank one returns every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return ExecuteQuery(strSql.ToString(),null);
            
		}

		
		/// <summary>
		/// 获得前几行数据列表备用
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top 10 gives "select  top 10 [ID],..."; zero or a negative value means no row limit.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
            strSql.Append(" [ID],[Name],[Sex],[Age],[wdCode],[tjCode],[UserID],[Time],[Remark],[NeedDepart],[Vip],[TeamOrder],[Picture],NeedDepart2,ItemSuitIDName,jcfrom ");
			strSql.Append(" FROM UserInfo ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must be a non-empty order expression, or the
			// SQL ends in "Order by".
			strSql.Append(" Order by " + filedOrder);

			return ExecuteQuery(strSql.ToString(),null);

		}

		/// <summary>
		/// Execute Query
		/// </summary>
		/// <param name="sqlstring"></param>
		/// <returns></returns>
		private List<Melvevex.Model.UserInfo> ExecuteQuery(String sqlstring, SqlParameter[] sp)
		{
			try
			{
                List<Melvevex.Model.UserInfo> list = new List<Melvevex.Model.UserInfo>();
                SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);

                using (dr)
                {
                    while (dr.Read())
                    {
                        // A NULL in ID, Age, Vip or TeamOrder turns into "" and makes int.Parse
                        // throw, as a NULL Time does for DateTime.Parse. The catch then returns an
                        // empty list, so one such row empties the whole result. Lookups such as
                        // "TJcode" fall back to a case-insensitive column match.
                        list.Add(this.SetValue(int.Parse(dr["ID"].ToString()),int.Parse(dr["Age"].ToString()),dr["Name"].ToString(),dr["Sex"].ToString(),DateTime.Parse( dr["Time"].ToString()),dr["wdCode"].ToString(),dr["TJcode"].ToString(),dr["userid"].ToString(),dr["remark"].ToString(),dr["NeedDepart"].ToString(),int.Parse(dr["Vip"].ToString()),int.Parse(dr["TeamOrder"].ToString()), dr["Picture"] == DBNull.Value ? null : (Byte[])dr["Picture"], dr["NeedDepart2"].ToString(), dr["ItemSuitIDName"].ToString(), dr["jcfrom"].ToString()));
                    }

                }
                return list;
			}
			catch (Exception ex)
			{
				// Only the message is kept. The empty list returned looks the same as a query that
				// matched nothing.
				ErrorMessage = ex.Message;
                return new List<Melvevex.Model.UserInfo>();
			}
		}

		/// <summary>
		/// Takes values by position, with many string arguments side by side, so swapped arguments
		/// in the call above would still compile; the call must follow this parameter order
		/// exactly.
		/// </summary>
		private Melvevex.Model.UserInfo SetValue(int id , int age, string name, string sex, DateTime time, string wdCode, string tjcode, string userid, string remark,string needDepart, int vip,int TeamOrder,Byte[] Picture,string needDepart2,string ItemSuitIDName,string jcfrom)
		{
			Melvevex.Model.UserInfo model = new Melvevex.Model.UserInfo();

			model.Age = age;
			model.ID = id;
			model.Name = name;
			model.Remark = remark;
			model.Sex = sex;
			model.Time = time;
			model.tjCode = tjcode;
			model.UserID = userid;

            model.NeedDepart = needDepart;
			model.WdCode = wdCode;
            model.Vip = vip;
            model.TeamOrder = TeamOrder;
            model.Picture = Picture;
            model.needDepart2 = needDepart2;

            model.ItemSuitIDName = ItemSuitIDName;
            model.jcfrom = jcfrom;
        
			return model;
		}
	}

}
