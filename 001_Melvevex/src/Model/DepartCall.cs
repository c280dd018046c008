/*
 * Plain data holder for one DepartCall record: each property reads and writes its private field
 * with no checks or logic. A new object has CallID and TeamState 0, CallTime DateTime.MinValue and
 * every string null until set.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类DepartCall 。(属性说明自动提取数据库字段的描述信息)
    /// 叫号记录
    /// </summary>
    public class DepartCall
    {
        #region Model
        private int _CallID;
        private string _TJcode;
        private string _DepartName;
        private string _DepartmentsID;
        private string _UserID;
        private string _UserName;
        private string _UserSex;
        private DateTime _CallTime;
        /// <summary>
        /// TeamState is a bare int; this class defines no values for it.
        /// </summary>
        private int _TeamState;
        /// <summary>
        /// wdCode, TJcode and UserID are separate strings; this class does not tie them to one
        /// another.
        /// </summary>
        private string _wdCode;
        private string _Remake;
        public int CallID
        {
            set { _CallID = value; }
            get { return _CallID; }
        }
        public string TJcode
        {
            set { _TJcode = value; }
            get { return _TJcode; }
        }
        public string DepartName
        {
            set { _DepartName = value; }
            get { return _DepartName; }
        }
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public string UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        public string UserSex
        {
            set { _UserSex = value; }
            get { return _UserSex; }
        }
        public DateTime CallTime
        {
            set { _CallTime = value; }
            get { return _CallTime; }
        }
        public int TeamState
        {
            set { _TeamState = value; }
            get { return _TeamState; }
        }
        public string wdCode
        {
            set { _wdCode = value; }
            get { return _wdCode; }
        }
        public string Remake
        {
            set { _Remake = value; }
            get { return _Remake; }
        }
        #endregion Model
    }
}
