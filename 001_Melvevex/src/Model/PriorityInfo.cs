using System;
namespace Melvevex.Model
{
    /// <summary>科室排队优先级 Priority</summary>
    public class PriorityInfo
    {
        public int ID { get; set; }
        public string DepartmentsID { get; set; }
        public int Priority { get; set; }
        public int Custom { get; set; }
        public string Remark { get; set; }
    }
}
