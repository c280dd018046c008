using System;
namespace Melvevex.Model
{
    /// <summary>员工科室关联 EmployeeDepartment</summary>
    public class EmployeeDepartment
    {
        public string EmployeeID { get; set; }
        public string DepartmentsID { get; set; }
    }
}
