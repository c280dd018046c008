/*
 * Base for the data-access classes: it seeds the shared SqlHelper.yfConString, runs non-query SQL
 * and keeps the last error text.
 */
using System;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using Melvevex.IDAL;
namespace Melvevex.DAL
{
    /// <summary>
    /// 基础操作类
    /// </summary>
    public class DB_base:IErrorShow
    {
        #region  构造
        private string _connstr;
        /// <summary>
        /// Only the first non-empty string reaches SqlHelper.yfConString, a static shared by every
        /// instance; later constructors leave it alone, and _connstr is left unset.
        /// </summary>
        public DB_base(string constr)
        {
            //当默认值为空时传入
            if (string.IsNullOrEmpty(SqlHelper.yfConString)) 
                SqlHelper.yfConString = constr;
        }
        #endregion
        #region  IErrorShow 成员
        //错误代码
        private string _error = string.Empty;
        /// <summary>
        /// Reading returns the stored message and clears it, so a second read yields an empty
        /// string until another error is set.
        /// </summary>
        public string ErrorMessage { get { string errmsg = string.Copy(_error); _error = string.Empty; return errmsg; } set { _error = value; } }

        #endregion
        /// <summary>
        /// 数据库连接访问字符
        /// </summary>
        public string SqlConnectStr
        {
            get { return _connstr; }
            set { _connstr = value; }
        }
        #region 基本方法
        /// <summary>
        /// 执行不返回结果的INSERT UPDATE DELETE
        /// </summary>
        /// <param name="sqlstring">语句</param>
        /// <param name="sp">参数</param>
        /// <returns></returns>
        protected bool ExecuteNoQuerySql(string sqlstring, SqlParameter[] sp)
        {
            try
            {
                int ret = 0;
                // A null parameter array selects the SqlHelper overload that takes no parameters.
                if (sp == null)
                {
                    ret = SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, System.Data.CommandType.Text, sqlstring);
                }
                else
                {
                    ret = SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, System.Data.CommandType.Text, sqlstring, sp);
                }
                // Zero affected rows counts as failure: e.g. an update whose where clause matches
                // nothing returns false with a generic message.
                if (ret > 0)
                {
                    return true;
                }
                else
                {
                    _error = "未更新数据-未知错误";
                    return false;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
                return false;
            }
        }
        #endregion
    }
}
