using System;
namespace Melvevex.Model
{
    /// <summary>现在排队表 NowTeam：一人一科室一行</summary>
    public class NowTeam
    {
        public int ID { get; set; }
        public string DepartmentsID { get; set; }
        public string Userid { get; set; }
        public string Remark { get; set; }
        public DateTime Teamtime { get; set; }
        public int Teamstate { get; set; }
        public int Times { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public int djstate { get; set; }
    }
}
