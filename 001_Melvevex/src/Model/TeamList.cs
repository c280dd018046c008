using System;
namespace Melvevex.Model
{
    /// <summary>诊前排队列表 TeamList</summary>
    public class TeamList
    {
        public int ID { get; set; }
        public string UserID { get; set; }
        public string DepartmentsID { get; set; }
        public bool Check { get; set; }
        public string remark { get; set; }
    }
}
