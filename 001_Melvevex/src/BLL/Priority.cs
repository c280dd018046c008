/*
 * Business wrapper over Melvevex.DAL.Priority for department priority records (ID, DepartmentsID,
 * Priority, Custom, Remark). Nearly all methods forward to dal unchanged. The one with its own
 * logic, DataTableToList, maps DataTable rows to PriorityInfo objects.
 */
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
	/// <summary>
	/// Priority
	/// </summary>
	public class Priority
	{
		private readonly Melvevex.DAL.Priority dal;
		public Priority(string connectionStr)
		{
			dal=new Melvevex.DAL.Priority(connectionStr);
		}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据输入数量
		/// </summary>
		public bool Add(Melvevex.Model.PriorityInfo model)
		{  
			return dal.Add(model);
		}

		/// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
		public bool Update(Melvevex.Model.PriorityInfo model)
		{  
            
			return dal.Update(model);
		}
        /// <summary>
        /// 删除一条数据户输入数量
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
		public bool Delete(int ID)
		{
			
			return dal.Delete(ID);
		}
        /// <summary>
        /// 删除用户输入编号 数量
         /// </summary>
         /// <param name="DepartmentsID"></param>
         /// <returns></returns>
        public bool Delete(string DepartmentsID)
        {
            
            // Deletes by department id rather than by record ID. The overload is chosen by
            // argument type, so an int argument goes to Delete(int) instead.
            return dal.Delete(DepartmentsID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist )
		{   
     
			return dal.DeleteList(IDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Melvevex.Model.PriorityInfo GetModel(int  ID)
		{  	
	 
			return dal.GetModel(ID);
		}




		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PriorityInfo> GetList(string strWhere)
		{   
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public List<Melvevex.Model.PriorityInfo> GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PriorityInfo> GetModelList(string strWhere)
		{
            List<Melvevex.Model.PriorityInfo> DataList = dal.GetList(strWhere);
			return DataList;
		}
		/// <summary>
		/// 将DataTable转换成list集合
		/// </summary>
		public List<Melvevex.Model.PriorityInfo> DataTableToList(System.Data.DataTable dt)
		{
			// Numeric columns (ID, Priority, Custom) are parsed only when non-empty, so DBNull or
			// an empty value leaves the model default, while non-numeric text makes int.Parse
			// throw. Text columns use ToString, which turns DBNull into an empty string.
			List<Melvevex.Model.PriorityInfo> modelList = new List<Melvevex.Model.PriorityInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Melvevex.Model.PriorityInfo model;	
                for (int n = 0; n < rowsCount; n++)
				{
					model = new Melvevex.Model.PriorityInfo();
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(dt.Rows[n]["ID"].ToString());
					}
					model.DepartmentsID= dt.Rows[n]["DepartmentsID"].ToString();
					if(dt.Rows[n]["Priority"].ToString()!="")
					{
						model.Priority=int.Parse(dt.Rows[n]["Priority"].ToString());
					}
                    if (dt.Rows[n]["Custom"].ToString() != "")
					{
                        model.Custom=int.Parse(dt.Rows[n]["Custom"].ToString());
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PriorityInfo> GetAllList()
		{
			// Passes an empty condition; which rows come back depends on dal.GetList.
			return GetList("");
		}

		/// <summary>
        /// 获取输入顺序的科室优先级别表
        /// </summary>
        public List<Melvevex.Model.PriorityInfo> GetSortList()
        {
            // The ordered list comes from dal.GetOrderList, where the ordering rule lives.
            return dal.GetOrderList();
        }

        public string GetErrorMessage()
        {
            // Exposes dal's last error text so callers can check it after a call.
            return dal.ErrorMessage;
        }
		#endregion  BasicMethod
		#region  ExtensionMethod

		#endregion  ExtensionMethod
	}
}
