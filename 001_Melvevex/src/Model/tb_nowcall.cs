using System;
namespace Melvevex.Model
{
    /// <summary>当前叫号 tb_nowcall</summary>
    public class tb_nowcall
    {
        public string Departmentid { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNuum { get; set; }
        public string Name { get; set; }
        public string ISCall { get; set; }
    }
}
