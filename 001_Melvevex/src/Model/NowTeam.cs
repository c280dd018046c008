/*
 * Plain data holder for one NowTeam row: each property reads and writes its private field with no
 * checks. Nothing in this class keeps one row per person and department; whoever fills or stores
 * these objects must do that.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类NowTeam 。(属性说明自动提取数据库字段的描述信息)
    /// 现在排队表：一人一科室一行
    /// </summary>
    public class NowTeam
    {
        #region Model
        private int _ID;
        private string _DepartmentsID;
        private string _Userid;
        private string _Remark;
        private DateTime _Teamtime;
        /// <summary>
        /// Teamstate and Times are bare ints with no values defined here, and both start at 0.
        /// </summary>
        private int _Teamstate;
        private int _Times;
        /// <summary>
        /// EmployeeID and EmployeeName are stored separately, so nothing keeps the name in step
        /// with the id.
        /// </summary>
        private string _EmployeeID;
        private string _EmployeeName;
        /// <summary>
        /// A new object starts with djstate 0, which is neither of the two documented states until
        /// it is set.
        /// </summary>
        private int _djstate;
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
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        public DateTime Teamtime
        {
            set { _Teamtime = value; }
            get { return _Teamtime; }
        }
        public int Teamstate
        {
            set { _Teamstate = value; }
            get { return _Teamstate; }
        }
        public int Times
        {
            set { _Times = value; }
            get { return _Times; }
        }
        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }
        public string EmployeeName
        {
            set { _EmployeeName = value; }
            get { return _EmployeeName; }
        }
        /// <summary>
        /// 1 登记，2 待检
        /// </summary>
        public int djstate
        {
            set { _djstate = value; }
            get { return _djstate; }
        }
        #endregion Model
    }
}
