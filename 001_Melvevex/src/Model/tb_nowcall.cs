/*
 * Plain data holder for one tb_nowcall row: all five properties are strings kept as given, and
 * each is null on a new object.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类tb_nowcall 。(属性说明自动提取数据库字段的描述信息)
    /// 当前叫号
    /// </summary>
    public class tb_nowcall
    {
        #region Model
        private string _Departmentid;
        private string _DepartmentName;
        /// <summary>
        /// DepartmentNuum keeps that spelling, so name-based mappings must use it as written.
        /// </summary>
        private string _DepartmentNuum;
        private string _Name;
        /// <summary>
        /// ISCall is text, not a bool, so callers must compare it as a string.
        /// </summary>
        private string _ISCall;
        /// <summary>
        /// 叫号屏 IP
        /// </summary>
        public string Departmentid
        {
            set { _Departmentid = value; }
            get { return _Departmentid; }
        }
        public string DepartmentName
        {
            set { _DepartmentName = value; }
            get { return _DepartmentName; }
        }
        public string DepartmentNuum
        {
            set { _DepartmentNuum = value; }
            get { return _DepartmentNuum; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string ISCall
        {
            set { _ISCall = value; }
            get { return _ISCall; }
        }
        #endregion Model
    }
}
