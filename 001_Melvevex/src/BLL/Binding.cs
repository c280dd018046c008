/*
 * Business-layer wrapper for the external authorization records. Every call goes to one
 * Melvevex.DAL.Binding built from the connection string given to the constructor, and most methods
 * return the data layer's result unchanged. On top of that it converts DataTable rows into models
 * and offers a list query that turns an empty result into null. It also maps a list of external
 * ids to department ids on an all-or-nothing basis. GetErrorMessage reads the ErrorMessage held by
 * that same data-layer instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
	/// <summary>
	/// 外部授权 业务逻辑类,所有不包括cache的都是不经过缓存获取数据
	/// </summary>
	public class Binding
	{
        /// <summary>
        /// The single data-access object that every method uses, so the ErrorMessage read by
        /// GetErrorMessage comes from the same instance the other calls went through.
        /// </summary>
        private readonly Melvevex.DAL.Binding dal;
        public Binding(string constr)
		{
			dal=new Melvevex.DAL.Binding(constr);
		}
       
        #region  成员方法

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Melvevex.Model.Binding model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Melvevex.Model.Binding model)
		{
            return dal.Update(model);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ID)
        {
            return dal.Delete(ID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.Binding GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Melvevex.Model.Binding> GetList(string  strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="vip"></param>
        /// <returns></returns>
        public List<Melvevex.Model.Binding> GetListDis(string strWhere,int vip)
        {
            return dal.GetListDis(strWhere,vip);
        }
        /// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<Melvevex.Model.Binding> GetList(int Top, string strWhere,string filedOrder)
		{
            return dal.GetList(Top, strWhere, filedOrder);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.Binding> GetModelList(string strWhere)
		{
            List<Melvevex.Model.Binding> list = dal.GetList(strWhere);
            // Unlike GetList, an empty result comes back as null rather than an empty list, so
            // callers must check for null before using the count.
            if (list.Count > 0)
            {
                return list;
            }
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.Binding> DataTableToList(DataTable dt)
		{
            List<Melvevex.Model.Binding> list = new List<Melvevex.Model.Binding>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Melvevex.Model.Binding model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Melvevex.Model.Binding();
                    // ID is parsed only when the cell is non-empty, and a DBNull cell also prints
                    // as empty, so a missing ID keeps the model's default. A non-numeric value
                    // makes int.Parse throw. The string columns are copied as text, so missing
                    // values become empty strings.
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    model.DepartmentsID = dt.Rows[n]["DepartmentsID"].ToString();
                    model.Externa = dt.Rows[n]["Externa"].ToString();
                    model.remark = dt.Rows[n]["remark"].ToString();
                    list.Add(model);
                }
            }
            return list;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public List<Melvevex.Model.Binding> GetAllList()
		{
			return GetList("");
		}

        /// <summary>
        /// 返回绑定错误信息
        /// </summary>
        /// <returns></returns>
        public String GetErrorMessage()
        {
            return dal.ErrorMessage;
        }
        /// <summary>
        /// 查询外部授权关联的科室ID
        /// </summary>
        /// <param name="externalidList">传入的科室ID集合</param>
        /// <returns></returns>
        public List<string> GetDepartments_id_List(List<string> externalidList)
        {
            // A null input gives null, which is the same result as an unknown id.
            if (externalidList == null)
            {
                return null;
            }
            List<string> list = new List<string>();
            Melvevex.Model.Binding model;
            // Results keep the input order and repeat for duplicate ids, so ["A","B"] yields A's
            // department then B's. If B has no record, the whole call returns null even though A
            // matched. An empty input list gives an empty list, not null.
            foreach (string id in externalidList)
            {
                model = dal.GetModel(id);
                //如果存在
                if (model != null)
                {
                    list.Add(model.DepartmentsID);
                }
                else//传入的编码里任何一个没有 则显示默认
                {
                    return null;
                }
            }
            return list;

        }

        #endregion  成员方法
    }
}
