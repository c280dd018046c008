/*
 * Plain data holder for one TeamList row, with get/set properties and no checks.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类TeamList 。(属性说明自动提取数据库字段的描述信息)
    /// 诊前排队列表
    /// </summary>
    public class TeamList
    {
        #region Model
        private int _ID;
        private string _UserID;
        private string _DepartmentsID;
        /// <summary>
        /// Check starts false until set.
        /// </summary>
        private bool _Check;
        /// <summary>
        /// remark is a string, not a number, and it starts null, which is neither "0" nor "1" until
        /// set.
        /// </summary>
        private string _remark;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public bool Check
        {
            set { _Check = value; }
            get { return _Check; }
        }
        /// <summary>
        /// '0' 等待，'1' 已进入现在排队
        /// </summary>
        public string remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        #endregion Model
    }
}
