/*
 * Plain data holder for a role row: an integer Role_ID and text name, function and rank, each a
 * property over a private field with no validation. The parameterless constructor leaves the
 * strings null and the ID zero.
 */
namespace Melvevex.Model
{
    /// <summary>
    /// 实体类EmployeeRole 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class EmployeeRole
    {
        public EmployeeRole()
        { }

        #region Model

        private int _Role_ID;
        private string _Role_Name;
        private string _Role_Function;
        private string _Role_Rank;

        public int Role_ID
        {
            set { _Role_ID = value; }
            get { return _Role_ID; }
        }

        public string Role_Name
        {
            set { _Role_Name = value; }
            get { return _Role_Name; }
        }

        public string Role_Function
        {
            set { _Role_Function = value; }
            get { return _Role_Function; }
        }

        public string Role_Rank
        {
            set { _Role_Rank = value; }
            get { return _Role_Rank; }
        }

        #endregion Model
    }
}
