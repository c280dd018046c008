/*
 * Plain data holder for one PDConfig row: key, name, value and remark are all strings kept as
 * given.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类PDConfig 。(属性说明自动提取数据库字段的描述信息)
    /// 排队配置
    /// </summary>
    public class PDConfig
    {
        #region Model
        private string _ConfKey;
        private string _ConfName;
        /// <summary>
        /// ConfValue is always text, so the caller must parse numeric or boolean settings.
        /// </summary>
        private string _ConfValue;
        private string _ConfRamk;
        public string ConfKey
        {
            set { _ConfKey = value; }
            get { return _ConfKey; }
        }
        public string ConfName
        {
            set { _ConfName = value; }
            get { return _ConfName; }
        }
        public string ConfValue
        {
            set { _ConfValue = value; }
            get { return _ConfValue; }
        }
        public string ConfRamk
        {
            set { _ConfRamk = value; }
            get { return _ConfRamk; }
        }
        #endregion Model
    }
}
