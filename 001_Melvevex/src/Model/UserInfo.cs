/*
 * Plain data holder for one UserInfo record: each property reads and writes its private field with
 * no checks or conversion. A new object has every int 0, Time DateTime.MinValue, and Picture and
 * every string null.
 */
using System;
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类UserInfo 。(属性说明自动提取数据库字段的描述信息)
    /// 体检人档案
    /// </summary>
    public class UserInfo
    {
        #region Model
        private int _ID;
        private string _Name;
        private string _Sex;
        private int _Age;
        /// <summary>
        /// WdCode, tjCode and UserID are three separate strings, and this class does not tie them
        /// to one another.
        /// </summary>
        private string _WdCode;
        private string _tjCode;
        private string _UserID;
        private DateTime _Time;
        private string _Remark;
        /// <summary>
        /// NeedDepart and needDepart2 are free strings; any list format inside them is not parsed
        /// here.
        /// </summary>
        private string _NeedDepart;
        private int _Vip;
        /// <summary>
        /// Vip and TeamOrder are bare ints with no range set here.
        /// </summary>
        private int _TeamOrder;
        /// <summary>
        /// The Picture setter stores the array reference itself, and the getter hands out that same
        /// array. Later changes to the caller's array therefore show through the model.
        /// </summary>
        private byte[] _Picture;
        private string _needDepart2;
        private string _ItemSuitIDName;
        private string _jcfrom;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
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
        public int Age
        {
            set { _Age = value; }
            get { return _Age; }
        }
        public string WdCode
        {
            set { _WdCode = value; }
            get { return _WdCode; }
        }
        public string tjCode
        {
            set { _tjCode = value; }
            get { return _tjCode; }
        }
        public string UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public DateTime Time
        {
            set { _Time = value; }
            get { return _Time; }
        }
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        public string NeedDepart
        {
            set { _NeedDepart = value; }
            get { return _NeedDepart; }
        }
        public int Vip
        {
            set { _Vip = value; }
            get { return _Vip; }
        }
        public int TeamOrder
        {
            set { _TeamOrder = value; }
            get { return _TeamOrder; }
        }
        public byte[] Picture
        {
            set { _Picture = value; }
            get { return _Picture; }
        }
        public string needDepart2
        {
            set { _needDepart2 = value; }
            get { return _needDepart2; }
        }
        public string ItemSuitIDName
        {
            set { _ItemSuitIDName = value; }
            get { return _ItemSuitIDName; }
        }
        public string jcfrom
        {
            set { _jcfrom = value; }
            get { return _jcfrom; }
        }
        #endregion Model
    }
}
