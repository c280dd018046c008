using System;
namespace Melvevex.Model
{
    /// <summary>操作员 Employee</summary>
    public class Employee
    {
        public int Id { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string Sex { get; set; }
        public string PassWord { get; set; }
        public int Rank { get; set; }
        public int RoleID { get; set; }
        public int DepartmentID { get; set; }
        public string Memo { get; set; }
        public int Age { get; set; }
    }
}
