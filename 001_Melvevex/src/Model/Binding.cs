/*
 * Plain data holder for one Binding row: each property reads and writes its own private field with
 * no checks, so nulls and any numbers are kept as given.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类Binding 。(属性说明自动提取数据库字段的描述信息)
    /// 外部项目编码与科室绑定
    /// </summary>
    public class Binding
    {
        #region Model
        private int _ID;
        private string _DepartmentsID;
        private string _Externa;
        private string _remark;
        /// <summary>
        /// A new Binding starts with IsEnable 0, the enabled value, until a caller sets it
        /// otherwise.
        /// </summary>
        private int _IsEnable;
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
        public string Externa
        {
            set { _Externa = value; }
            get { return _Externa; }
        }
        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 0 启用
        /// </summary>
        public int IsEnable
        {
            set { _IsEnable = value; }
            get { return _IsEnable; }
        }
        #endregion Model
    }
}
