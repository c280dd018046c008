/*
 * Plain data holder for one VDepartTeamList row: each property reads and writes its private field
 * with no checks. A new object has Id and Age 0, Check false, Time DateTime.MinValue and every
 * string null.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类VDepartTeamList 。(属性说明自动提取数据库字段的描述信息)
    /// 视图：诊前排队列表连体检人与科室
    /// </summary>
    public class VDepartTeamList
    {
        #region Model
        private int _Id;
        /// <summary>
        /// Userid and Tjcode are separate strings here, and nothing links them.
        /// </summary>
        private string _Userid;
        private int _Age;
        private bool _Check;
        private string _DepartmentsID;
        private string _Name;
        private string _Sex;
        private DateTime _Time;
        /// <summary>
        /// The name is spelled Tjcode here, while UserInfo uses tjCode, so mappings between the two
        /// must write each name out.
        /// </summary>
        private string _Tjcode;
        private string _Remark;
        private string _DepartName;
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        public int Age
        {
            set { _Age = value; }
            get { return _Age; }
        }
        public bool Check
        {
            set { _Check = value; }
            get { return _Check; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string Sex
        {
            set { _Sex = value; }
            get { return _Sex; }
        }
        public DateTime Time
        {
            set { _Time = value; }
            get { return _Time; }
        }
        public string Tjcode
        {
            set { _Tjcode = value; }
            get { return _Tjcode; }
        }
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        public string DepartName
        {
            set { _DepartName = value; }
            get { return _DepartName; }
        }
        #endregion Model
    }
}
