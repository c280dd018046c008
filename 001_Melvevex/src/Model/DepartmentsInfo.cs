/*
 * Plain data holder for one DepartmentsInfo row: every property reads and writes its private field
 * with no checks, so the rules in the property comments are not enforced here. A new object has
 * all numbers 0 and all strings null.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类DepartmentsInfo 。(属性说明自动提取数据库字段的描述信息)
    /// 科室表
    /// </summary>
    public class DepartmentsInfo
    {
        #region Model
        private int _ID;
        private string _Name;
        private string _DepartmentsID;
        /// <summary>
        /// Maxnum is an int with no bound set here, and it starts at 0.
        /// </summary>
        private int _Maxnum;
        /// <summary>
        /// A new object has ClassID null, which is neither "0" nor a DepartmentsID until it is set.
        /// </summary>
        private string _ClassID;
        /// <summary>
        /// The default 0 means no sex restriction, so an unset Flag lets everyone through.
        /// </summary>
        private int _Flag;
        /// <summary>
        /// CheckTime holds whole minutes only; a new object's 0 means no time per person has been
        /// set.
        /// </summary>
        private int _CheckTime;
        private int _Floor;
        private int _Vip;
        private string _Region;
        private string _RoomNumber;
        /// <summary>
        /// Priority is a bare int; this class defines no ordering of its values.
        /// </summary>
        private int _Priority;
        private string _Remark;
        /// <summary>
        /// IPAdress, AppIP, AppMAC and CallIP are separate plain strings, and no address format is
        /// checked.
        /// </summary>
        private string _IPAdress;
        private string _ItemGroupID;
        private string _AppMAC;
        private string _AppIP;
        private string _CallIP;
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
        public string DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }
        public int Maxnum
        {
            set { _Maxnum = value; }
            get { return _Maxnum; }
        }
        /// <summary>
        /// '0' 为科室大类，否则为所属大类的 DepartmentsID
        /// </summary>
        public string ClassID
        {
            set { _ClassID = value; }
            get { return _ClassID; }
        }
        /// <summary>
        /// 性别限制：1 仅男，2 仅女，0 不限
        /// </summary>
        public int Flag
        {
            set { _Flag = value; }
            get { return _Flag; }
        }
        /// <summary>
        /// 每人检查分钟数
        /// </summary>
        public int CheckTime
        {
            set { _CheckTime = value; }
            get { return _CheckTime; }
        }
        public int Floor
        {
            set { _Floor = value; }
            get { return _Floor; }
        }
        public int Vip
        {
            set { _Vip = value; }
            get { return _Vip; }
        }
        public string Region
        {
            set { _Region = value; }
            get { return _Region; }
        }
        public string RoomNumber
        {
            set { _RoomNumber = value; }
            get { return _RoomNumber; }
        }
        public int Priority
        {
            set { _Priority = value; }
            get { return _Priority; }
        }
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        public string IPAdress
        {
            set { _IPAdress = value; }
            get { return _IPAdress; }
        }
        public string ItemGroupID
        {
            set { _ItemGroupID = value; }
            get { return _ItemGroupID; }
        }
        public string AppMAC
        {
            set { _AppMAC = value; }
            get { return _AppMAC; }
        }
        public string AppIP
        {
            set { _AppIP = value; }
            get { return _AppIP; }
        }
        public string CallIP
        {
            set { _CallIP = value; }
            get { return _CallIP; }
        }
        #endregion Model
    }
}
