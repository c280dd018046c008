/*
 * Plain data holder for one operation-log row, with get/set properties over private fields and no
 * checks.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类OpreateNontEnter 。(属性说明自动提取数据库字段的描述信息)
    /// 操作日志，表 OperateNote
    /// </summary>
    public class OpreateNontEnter
    {
        #region Model
        private string _EmployeeID;
        private string _UserID;
        private string _OperateNote;
        /// <summary>
        /// IPAdress is a plain string, and no address format is checked.
        /// </summary>
        private string _IPAdress;
        /// <summary>
        /// A new entry has OperateTime DateTime.MinValue; nothing here fills in the current time.
        /// </summary>
        private DateTime _OperateTime;
        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }
        /// <summary>
        /// 体检号
        /// </summary>
        public string UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public string OperateNote
        {
            set { _OperateNote = value; }
            get { return _OperateNote; }
        }
        public string IPAdress
        {
            set { _IPAdress = value; }
            get { return _IPAdress; }
        }
        public DateTime OperateTime
        {
            set { _OperateTime = value; }
            get { return _OperateTime; }
        }
        #endregion Model
    }
}
