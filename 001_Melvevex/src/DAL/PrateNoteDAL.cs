/*
 * Reads, adds and removes rows of the OperateNote table, a log of actions, each linked to an
 * employee, a user and an IP address. GetList joins each note to UserInfo to add the user's tjCode
 * and Name, and returns the raw DataTable. insertOpre adds a note stamped with the current
 * department from Glod and the server time. delete removes the rows that match a condition written
 * by the caller. All three call SqlHelper with SqlHelper.yfConString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Maticsoft.DBUtility;
using Melvevex.Model;
namespace Melvevex.DAL
{
    /// <summary>
    /// 数据访问类:PrateNote
    /// </summary>
    public class PrateNoteDAL
    {
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="StrWhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetList(string StrWhere)
        {
            List<Melvevex.Model.OpreateNontEnter> li = new List<Melvevex.Model.OpreateNontEnter>();
            string sqlstr = @"select OperateNote.ID,UserInfo.tjCode,UserInfo.Name,OperateNote.EmployeeID,OperateNote.OperateTime,";
            sqlstr += " OperateNote.OperateNote,OperateNote.IPAdress ,OperateNote.departmentid from OperateNote";
            // The LEFT JOIN keeps notes that have no matching user. For those rows, tjCode and
            // Name are NULL.
            sqlstr += " LEFT join UserInfo on UserInfo.tjCode=OperateNote.UserID";
            sqlstr += " where 1=1";
            // " where 1=1" comes first, so StrWhere must start with its own connector. For
            // example, " and OperateNote.EmployeeID='E1'". An empty string returns every note.
            sqlstr += StrWhere;
            DataSet ds = new DataSet();
            ds = SqlHelper.ExecuteDataset(SqlHelper.yfConString, CommandType.Text, sqlstr);
            return ds.Tables[0];
        }

        /// <summary>
        /// 添加操作记录
        /// </summary>
        /// <param name="opre"></param>
        /// <returns></returns>
        public bool insertOpre(Melvevex.Model.OpreateNontEnter opre)
        {
            bool sign = false;
            try
            {
                string dapart="";
                // When there is no current department, or its DepartmentsID is empty, the column
                // gets "". Otherwise the department's Name, not its ID, is what is written to
                // departmentid.
                if (Glod.depEnter == null || Glod.depEnter.DepartmentsID == "")
                {
                     dapart = "";
                }
                else { dapart = Glod.depEnter.Name; }
                string strSql = "insert into OperateNote(EmployeeID,UserID,OperateNote,IPAdress,departmentid,OperateTime)";
                // OperateTime is set by the database server through getdate(), not taken from the
                // client clock.
                strSql += @"values(@EmployeeID,@UserID,@OperateNote,@IPAdress,@departmentid,getdate())";
                SqlParameter[] parameters = {
                    new SqlParameter("@EmployeeID", opre.EmployeeID ?? ""),
                    new SqlParameter("@UserID", opre.UserID ?? ""),
                    new SqlParameter("@OperateNote", opre.OperateNote ?? ""),
                    new SqlParameter("@IPAdress", opre.IPAdress ?? ""),
                    new SqlParameter("@departmentid", dapart ?? "")};
                int kk;
               
                kk = SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strSql, parameters);
                // The insert counts as a success only if at least one row was written.
                if (kk > 0)
                {
                    sign = true;
                }
            }
            catch (System.Exception)
            {
              
            }
            return sign;
        }

        #region  ExtensionMethod
        /// <summary>
        /// 删除操作日志
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool delete(string where)
        {
            bool sign=false;
            // The condition goes after "1=1 and", so where must be a bare condition with no
            // leading "and", for example "EmployeeID='E1'". There is no try/catch, so SQL errors
            // reach the caller.
            string sqlstr = "delete from  OperateNote where 1=1 and " + @where;
            int j = SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, sqlstr);
            // Returns true only when one or more rows were deleted. A condition that matches
            // nothing returns false.
            if (j > 0)
            {
                sign = true;
            }
            return sign;
        }
        #endregion  ExtensionMethod
    }
}
