using System;
namespace Melvevex.Model
{
    /// <summary>视图 VDepartTeamList：诊前排队列表连体检人与科室</summary>
    public class VDepartTeamList
    {
        public int Id { get; set; }
        public string Userid { get; set; }
        public int Age { get; set; }
        public bool Check { get; set; }
        public string DepartmentsID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public DateTime Time { get; set; }
        public string Tjcode { get; set; }
        public string Remark { get; set; }
        public string DepartName { get; set; }
    }
}
