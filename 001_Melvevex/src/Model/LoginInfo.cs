using System;
namespace Melvevex.Model
{
    /// <summary>科室登录（在线）状态 LoginInfo</summary>
    public class LoginInfo
    {
        public int ID { get; set; }
        public string DepartmentsID { get; set; }
        public bool Enable { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
