using System;
namespace Melvevex.Model
{
    /// <summary>科室表 DepartmentsInfo（ClassID='0' 为科室大类）</summary>
    public class DepartmentsInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string DepartmentsID { get; set; }
        public int Maxnum { get; set; }
        public string ClassID { get; set; }
        public int Flag { get; set; }
        public int CheckTime { get; set; }
        public int Floor { get; set; }
        public int Vip { get; set; }
        public string Region { get; set; }
        public string RoomNumber { get; set; }
        public int Priority { get; set; }
        public string Remark { get; set; }
        public string IPAdress { get; set; }
        public string ItemGroupID { get; set; }
        public string AppMAC { get; set; }
        public string AppIP { get; set; }
        public string CallIP { get; set; }
    }
}
