/*
 * Data holder for one entry of the current queue: the queue row ID, department ID and name, the
 * customer's ID, name, code, age, sex and photo, the request time, queue type, registration state,
 * VIP level, chosen package name and two unlabelled text fields. Every property just stores and
 * returns its private field, so the value ranges given in the property comments are not enforced
 * here.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类VnowTeam 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VnowTeam
    {
        #region Model
        /// <summary>
        /// Holds the djstate code described on the property; a new instance starts at 0, which
        /// reads as waiting.
        /// </summary>
        private int _djstate;
        private int _ID;
        private string _DepartmentsID;
        private string _Userid;
        private string _Remark;
        private string _DepartName;
        private string _UserName;
        private string _tjCode;
        private int _Age;
        private string _Sex;
        /// <summary>
        /// TeamTime stays at DateTime.MinValue until set, unlike VTeamList.Time, which is filled in
        /// on construction.
        /// </summary>
        private DateTime _TeamTime;
        /// <summary>
        /// Holds the TeamState code; a new instance starts at 0, none of the listed codes 1 to 3,
        /// until it is set.
        /// </summary>
        private int _TeamState;
        private string _wdCode;
        private string _Region;
        private string _ItemSuitIDName;
        /// <summary>
        /// Backs VIP, the VIP level, which starts at 0.
        /// </summary>
        private int _vip;
        /// <summary>
        /// Picture stores the reference it is given rather than a copy, so later changes to that
        /// array show through this property.
        /// </summary>
        private byte[] _picture;
        /// <summary>
        ///0表示等待，1表示已经就诊，2表示正在交流，3表示退号
        /// </summary>
        public int djstate
        {
            set { _djstate = value; }
            get { return _djstate; }
        }
        /// <summary>
        /// 排队列表的系统ID号
        /// </summary>
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        /// <summary>
        /// 系统科ID号
        /// </summary>
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        /// <summary>
        /// 客户ID号
        /// </summary>
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        /// <summary>
        /// 科室名称
        /// </summary>
        public string DepartName
        {
            set { _DepartName = value; }
            get { return _DepartName; }
        }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        /// <summary>
        /// 客户单位编号
        /// </summary>
        public string TjCode
        {
            set { _tjCode = value; }
            get { return _tjCode; }
        }
        /// <summary>
        /// 年龄
        /// </summary>
        public int Age
        {
            set { _Age = value; }
            get { return _Age; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            set { _Sex = value; }
            get { return _Sex; }
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime TeamTime
        {
            set { _TeamTime = value; }
            get { return _TeamTime; }
        }
        /// <summary>
        /// 排队类型1为正常排队，2为指定排队，3为其他
        /// </summary>
        public int TeamState
        {
            set { _TeamState = value; }
            get { return _TeamState; }
        }
        public string WdCode
        {
            set { _wdCode = value; }
            get { return _wdCode; }
        }
        public string Region
        {
            set { _Region = value; }
            get { return _Region; }
        }
        /// <summary>
        /// 选择的套餐名称
        /// </summary>
        public string ItemSuitIDName
        {
            set { _ItemSuitIDName = value; }
            get { return _ItemSuitIDName; }
        }
        /// <summary>
        /// VIP等级
        /// </summary>
        public int VIP
        {
            set { _vip = value; }
            get { return _vip; }
        }
        /// <summary>
        /// 本人照片
        /// </summary>
        public byte[] Picture
        {
            set { _picture = value; }
            get { return _picture; }
        }
        #endregion Model

    }
}
