/*
 * Forwards function lookup, filtered listing, deletion and adding to one data-access object built
 * from a connection string, returning its results unchanged.
 */
using System.Collections.Generic;
using Maticsoft.Common;
using Melvevex.Model;

namespace Melvevex.BLL
{
	/// <summary>
	/// 业务逻辑类 FunctionInfo 的摘要说明。
	/// </summary>
	public class FunctionInfoEnter
	{
        private readonly Melvevex.DAL.FunctionInfo dal;
        public FunctionInfoEnter(string constr)
        {
            dal = new Melvevex.DAL.FunctionInfo(constr);
        }

        public Melvevex.Model.FunctionInfo GetModel(string Function_ID)
        {
            return dal.GetModel(Function_ID);
        }

        public List<Melvevex.Model.FunctionInfo> GetList(string strWhere)
        {
            // The filter text reaches the data layer unchanged.
            return dal.GetList(strWhere);
        }

        public bool Delete(int Function_ID)
        {
            return dal.Delete(Function_ID);
        }
        /// <summary>
        /// Success or failure comes only from the data layer's return value.
        /// </summary>
        public bool Add(Melvevex.Model.FunctionInfo model)
        {
            return dal.Add(model);
        }
    }
}
