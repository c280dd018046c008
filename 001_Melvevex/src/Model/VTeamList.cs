/*
 * Serializable row of a customer waiting list, joining a customer's name, sex, age, code and
 * remark with a department's ID, name, class and capacity, plus a selection flag. All properties
 * just store and return private fields; only Time has a non-default initial value.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    ///客户排队列表
    /// </summary>
    [Serializable]//序列化
    public class VTeamList
    {
        #region Model
        private string _userName;
        private string _sex;
        private int _age;
        private string _tjcode;
        /// <summary>
        /// Initialised to the local time when the object is constructed, so a new entry carries its
        /// creation time unless Time is assigned.
        /// </summary>
        private DateTime _time = DateTime.Now;
        private string _userRemark;
        private int _id;
        private string _departmentsName;
        /// <summary>
        /// Backs the DeparMaxNum property, the department's head count, which is 0 until set.
        /// </summary>
        private int _maxnum;
        private string _departmentsID;
        private string _deparClassid;
        /// <summary>
        /// Backs Check, the selection flag, which is false for new instances.
        /// </summary>
        private bool _check;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Check
        {
            get { return _check; }
            set { _check = value; }
        }
        /// <summary>
        /// 科室分类
        /// </summary>
        public string DeparClassid
        {
	        get { return _deparClassid;}
	        set { _deparClassid = value;}
        }
        /// <summary>
        /// 科室id
        /// </summary>
        public string DepartmentsID
        {
            get { return _departmentsID; }
            set { _departmentsID = value; }
        }
        /// <summary>
        /// 科室人数
        /// </summary>
        public int DeparMaxNum
        {
            get { return _maxnum; }
            set { _maxnum = value; }
        }

        /// <summary>
        /// 科室名称
        /// </summary>
        public string DepartmentsName
        {
            get { return _departmentsName; }
            set { _departmentsName = value; }
        }
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName
        {
            set { _userName = value; }
            get { return _userName; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            set { _sex = value; }
            get { return _sex; }
        }
        public int Age
        {
            set { _age = value; }
            get { return _age; }
        }
        public string tjCode
        {
            set { _tjcode = value; }
            get { return _tjcode; }
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime Time
        {
            set { _time = value; }
            get { return _time; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string UserRemark
        {
            set { _userRemark = value; }
            get { return _userRemark; }
        }
        #endregion
    }
}
