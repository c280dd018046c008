/*
 * Plain data holder for one VMessage row, with get/set properties and no checks. A new object has
 * Enable false and every string null.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类VMessage 。(属性说明自动提取数据库字段的描述信息)
    /// 视图：科室排队消息
    /// </summary>
    public class VMessage
    {
        #region Model
        private string _Name;
        private bool _Enable;
        /// <summary>
        /// The property keeps the spelling DepatementsID, so code that maps columns by name must
        /// use it as written.
        /// </summary>
        private string _DepatementsID;
        private string _Username;
        private string _Userid;
        private string _Tjcode;
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public bool Enable
        {
            set { _Enable = value; }
            get { return _Enable; }
        }
        public string DepatementsID
        {
            set { _DepatementsID = value; }
            get { return _DepatementsID; }
        }
        public string Username
        {
            set { _Username = value; }
            get { return _Username; }
        }
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        public string Tjcode
        {
            set { _Tjcode = value; }
            get { return _Tjcode; }
        }
        #endregion Model
    }
}
