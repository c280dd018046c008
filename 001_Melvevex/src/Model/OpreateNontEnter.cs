using System;
namespace Melvevex.Model
{
    /// <summary>操作日志 OperateNote</summary>
    public class OpreateNontEnter
    {
        public string EmployeeID { get; set; }
        public string UserID { get; set; }
        public string OperateNote { get; set; }
        public string IPAdress { get; set; }
        public DateTime OperateTime { get; set; }
    }
}
