/*
 * Plain data holder for one Employee row: each property reads and writes its private field with no
 * checks. A new object has every int 0 and every string null.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类Employee 。(属性说明自动提取数据库字段的描述信息)
    /// 操作员
    /// </summary>
    public class Employee
    {
        #region Model
        private int _Id;
        private string _UserID;
        private string _UserName;
        private string _Sex;
        private string _PassWord;
        private int _Rank;
        /// <summary>
        /// RoleID is an int, the same type EmployeeRole's GetModel takes for Role_ID.
        /// </summary>
        private int _RoleID;
        /// <summary>
        /// DepartmentID is an int, while EmployeeDepartment carries DepartmentsID as a string.
        /// </summary>
        private int _DepartmentID;
        private string _Memo;
        private int _Age;
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        public string UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        public string Sex
        {
            set { _Sex = value; }
            get { return _Sex; }
        }
        public string PassWord
        {
            set { _PassWord = value; }
            get { return _PassWord; }
        }
        public int Rank
        {
            set { _Rank = value; }
            get { return _Rank; }
        }
        public int RoleID
        {
            set { _RoleID = value; }
            get { return _RoleID; }
        }
        public int DepartmentID
        {
            set { _DepartmentID = value; }
            get { return _DepartmentID; }
        }
        public string Memo
        {
            set { _Memo = value; }
            get { return _Memo; }
        }
        public int Age
        {
            set { _Age = value; }
            get { return _Age; }
        }
        #endregion Model
    }
}
