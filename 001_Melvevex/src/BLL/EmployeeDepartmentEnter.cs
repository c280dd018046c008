/*
 * Business-layer wrapper around one data-access object for employee–department links. Each call
 * passes its arguments straight through to that object and returns its result. Loading, listing,
 * adding and deleting all therefore use the connection string given to the constructor.
 */
namespace Melvevex.BLL
{
    using System.Collections.Generic;
    using Melvevex.Model;
    using Melvevex.DAL;
    /// <summary>
    /// 员工科室
    /// </summary>
	public class EmployeeDepartmentEnter
	{
        readonly Melvevex.DAL.EmployeeDepartment dal;
        public EmployeeDepartmentEnter(string constr)
        {
            dal = new Melvevex.DAL.EmployeeDepartment(constr);
        }
		#region  BasicMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.EmployeeDepartment GetModel(string EmployeeID)
		{
			// The result comes unchanged from the data layer, and EmployeeID is not checked here.
			return dal.GetModel( EmployeeID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.EmployeeDepartment> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        #endregion  BasicMethod
        #region  员工科室关联维护
        //增加一个员工科室关联表内容
	    public  bool Add(Melvevex.Model.EmployeeDepartment EmpDep)
	    {
            return dal.Add(EmpDep);
	    }
        //删除一条员工科室关联表内容
	    public bool delete(string EmpDep)
	    {
	        return dal.delete(EmpDep);
	    }
        #endregion
		
	}
}
