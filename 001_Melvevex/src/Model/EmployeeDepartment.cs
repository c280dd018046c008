/*
 * Plain data holder for one employee–department pair: both ids are strings kept as given, and a
 * new object holds two nulls.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类EmployeeDepartment 。(属性说明自动提取数据库字段的描述信息)
    /// 员工科室关联
    /// </summary>
    public class EmployeeDepartment
    {
        #region Model
        private string _EmployeeID;
        private string _DepartmentsID;
        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        #endregion Model
    }
}
