/*
 * Plain data holder for a function row with an integer ID and text name and rank; the properties
 * only store and return their backing fields, so new instances hold 0 and nulls.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类FunctionInfo 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class FunctionInfo
    {
        public FunctionInfo()
        { }
        #region Model
        private int _Function_ID;
        private string _Function_Name;
        private string _Function_Rank;
        public int Function_ID
        {
            set { _Function_ID = value; }
            get { return _Function_ID; }
        }
        public string Function_Name
        {
            set { _Function_Name = value; }
            get { return _Function_Name; }
        }
        public string Function_Rank
        {
            set { _Function_Rank = value; }
            get { return _Function_Rank; }
        }
        #endregion Model
    }
}
