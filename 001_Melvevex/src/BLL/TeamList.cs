/*
 * Business wrapper over Melvevex.DAL.TeamList, whose entries hold UserID, DepartmentsID, a Check
 * flag and a remark. Most methods forward to dal. Add builds the model from plain values, and
 * GetQueueNum counts a department's entries whose Check is 0, signalling a data error with -1.
 * DataTableToList converts raw rows, including textual Check values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
	/// <summary>
	/// TeamList
	/// </summary>
	public class TeamList
	{
		private readonly Melvevex.DAL.TeamList dal;
		public TeamList(string connectionStr)
		{
			dal=new Melvevex.DAL.TeamList(connectionStr);
		}

		#region  BasicMethod

        /// <summary>
        /// 添加一条数据
        /// </summary>
        public bool Add(string userid, string departid, string remark)
        {
            // Only DepartmentsID, UserID and remark are set; ID and Check keep the model's
            // defaults.
            Melvevex.Model.TeamList model = new Model.TeamList();
            model.DepartmentsID = departid;
            model.UserID = userid;
            model.remark = remark;
            return dal.Add(model);
        }

		/// <summary>
        /// 更新一条数据---人工
		/// </summary>
        public bool Update(Melvevex.Model.TeamList model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 人工插队---修改其他符合情况体检者状态
        /// </summary>
        /// <param name="remark"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update(string remark, int id)
        {
            return dal.Update(remark, id);
        }
        /// <summary>
        /// 专家组ID 科室ID
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool Update(string userid, string departid, bool check)
        {
            return dal.Update(userid, departid, check);
        }
        public bool Update(int id, bool check)
        {
            // The DAL method takes its arguments in the reverse order (check, id).
            return dal.UpdateState(check, id);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			return dal.Delete(ID);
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
		public Melvevex.Model.TeamList GetModel(int ID)
		{
			
			return dal.GetModel(ID);
		}
        /// <summary>
        /// 根据科室，获取当前待检人数
        /// </summary>
        /// <param name="departmentsID"></param>
        /// <returns></returns>
        public int GetQueueNum(string departmentsID)
        {
            // Quotes in the department id are doubled so it stays inside the literal, and Check=0
            // keeps only unchecked entries. A non-empty dal.ErrorMessage after the query makes
            // this return -1 instead of the count, so callers must tell -1 apart from 0.
            int num = GetList("[DepartmentsID]='" + (departmentsID ?? "").Replace("'", "''") + "' and [Check]=0").Count;
            if (string.IsNullOrEmpty(dal.ErrorMessage))
            {
                return num;
            }
            else
            {
                return -1;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.TeamList> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public List<Melvevex.Model.TeamList> GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.TeamList> GetModelList(string strWhere)
		{
            List<Melvevex.Model.TeamList> DataList = dal.GetList(strWhere);
			return DataList;
		}
		/// <summary>
		/// 将DataTable转换成list集合
		/// </summary>
		public List<Melvevex.Model.TeamList> DataTableToList(System.Data.DataTable dt)
		{
			List<Melvevex.Model.TeamList> modelList = new List<Melvevex.Model.TeamList>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Melvevex.Model.TeamList model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Melvevex.Model.TeamList();
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(dt.Rows[n]["ID"].ToString());
					}
					model.UserID= dt.Rows[n]["UserID"].ToString();
					model.DepartmentsID= dt.Rows[n]["DepartmentsID"].ToString();
					if(dt.Rows[n]["Check"].ToString()!="")
					{
                        // Check becomes true for "1" or any casing of "true", false for any other
                        // non-empty text, and stays at its default when the value is empty or
                        // DBNull.
                        if (dt.Rows[n]["Check"].ToString() == "1" || dt.Rows[n]["Check"].ToString().ToLower() == "true")
						{
						model.Check=true;
						}
						else
						{
						model.Check=false;
						}
					}
                    model.remark = dt.Rows[n]["remark"].ToString();
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.TeamList> GetAllList()
		{
			return GetList("");
		}

        public string GetErrorMessage()
        {
            return dal.ErrorMessage;
        }
		#endregion  BasicMethod
		
	}
}
