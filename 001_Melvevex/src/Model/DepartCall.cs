using System;
namespace Melvevex.Model
{
    /// <summary>叫号记录 DepartCall</summary>
    public class DepartCall
    {
        public int CallID { get; set; }
        public string TJcode { get; set; }
        public string DepartName { get; set; }
        public string DepartmentsID { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string UserSex { get; set; }
        public DateTime CallTime { get; set; }
        public int TeamState { get; set; }
        public string wdCode { get; set; }
        public string Remake { get; set; }
    }
}
