/*
 * Forwards role lookup, filtered listing and deletion to one data-access object built from a
 * connection string, adding no checks of its own.
 */
using System.Collections.Generic;
using Maticsoft.Common;
using Melvevex.Model;
namespace Melvevex.BLL
{
	/// <summary>
	/// 业务逻辑类 EmployeeRole 的摘要说明。
	/// </summary>
    public class EmployeeRoleEnter
	{
        private readonly Melvevex.DAL.EmployeeRole dal;
        public EmployeeRoleEnter(string constr)
        {
            // Each instance owns its own data-access object for the given connection string.
            dal = new Melvevex.DAL.EmployeeRole(constr);
        }

        public Melvevex.Model.EmployeeRole GetModel(int Role_ID)
        {
            return dal.GetModel(Role_ID);
        }

        public List<Melvevex.Model.EmployeeRole> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public bool Delete(string Role_ID)
        {
            return dal.Delete(Role_ID);
        }
    }
}
