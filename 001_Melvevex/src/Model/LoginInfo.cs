/*
 * Plain data holder for one LoginInfo row, with get/set properties and no checks.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类LoginInfo 。(属性说明自动提取数据库字段的描述信息)
    /// 科室登录（在线）状态
    /// </summary>
    public class LoginInfo
    {
        #region Model
        private int _ID;
        private string _DepartmentsID;
        /// <summary>
        /// A new object has Enable false and UpdateTime DateTime.MinValue until they are set.
        /// </summary>
        private bool _Enable;
        private DateTime _UpdateTime;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public bool Enable
        {
            set { _Enable = value; }
            get { return _Enable; }
        }
        public DateTime UpdateTime
        {
            set { _UpdateTime = value; }
            get { return _UpdateTime; }
        }
        #endregion Model
    }
}
