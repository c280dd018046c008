using System;
namespace Melvevex.Model
{
    /// <summary>外部项目编码与科室绑定 Binding</summary>
    public class Binding
    {
        public int ID { get; set; }
        public string DepartmentsID { get; set; }
        public string Externa { get; set; }
        public string remark { get; set; }
        public int IsEnable { get; set; }
    }
}
