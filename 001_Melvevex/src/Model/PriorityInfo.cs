/*
 * Plain data holder for one PriorityInfo row, with get/set properties and no checks. A new object
 * has every int 0 and both strings null.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类PriorityInfo 。(属性说明自动提取数据库字段的描述信息)
    /// 科室排队优先级，表 Priority
    /// </summary>
    public class PriorityInfo
    {
        #region Model
        private int _ID;
        private string _DepartmentsID;
        /// <summary>
        /// Priority and Custom are bare ints; this class defines no ordering or meaning for their
        /// values.
        /// </summary>
        private int _Priority;
        private int _Custom;
        private string _Remark;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public int Priority
        {
            set { _Priority = value; }
            get { return _Priority; }
        }
        public int Custom
        {
            set { _Custom = value; }
            get { return _Custom; }
        }
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        #endregion Model
    }
}
