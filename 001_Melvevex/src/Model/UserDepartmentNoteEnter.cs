/*
 * Plain data holder for one department record of a user: department, user and employee IDs, the
 * day, start and end times, an item name, a note, the next department's name and an integer field
 * named DateTime. Every property simply stores and returns its private field without checks.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类UserDepartmentNoteEnter 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class UserDepartmentNoteEnter
    {
        #region Model
        private int _ID;
        private string _DepartmentID;
        private string _Userid;
        /// <summary>
        /// DateDay, startTime and endTime stay at DateTime.MinValue until they are set.
        /// </summary>
        private DateTime _DateDay;
        private DateTime _startTime;
        private DateTime _endTime;
        /// <summary>
        /// This backing field is an int, and because the property that exposes it is named
        /// DateTime, an expression such as DateTime.Now written inside this class would refer to
        /// that int property, not the System type.
        /// </summary>
        private int _DateTime;
        private string _ItemName;
        private string _Meno;
        private string _NextDepartName;
        private string _EmployeeID;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }
        public string NextDepartName
        {
            set { _NextDepartName = value; }
            get { return _NextDepartName; }
        }
        public string DepartmentID
        {
            set { _DepartmentID = value; }
            get { return _DepartmentID; }
        }
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        public DateTime DateDay
        {
            set { _DateDay = value; }
            get { return _DateDay; }
        }
        public DateTime endTime
        {
            set { _endTime = value; }
            get { return _endTime; }
        }
        public DateTime startTime
        {
            set { _startTime = value; }
            get { return _startTime; }
        }
        public int DateTime
        {
            set { _DateTime = value; }
            get { return _DateTime; }
        }
        public string ItemName
        {
            set { _ItemName = value; }
            get { return _ItemName; }
        }
        public string Meno
        {
            set { _Meno = value; }
            get { return _Meno; }
        }
        #endregion Model

    }
}
