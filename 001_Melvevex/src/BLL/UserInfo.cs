/*
 * Business wrapper over Melvevex.DAL.UserInfo for examinee records: name, sex, age, tjCode,
 * UserID, time, remark, and the remaining departments in NeedDepart. Most calls forward to dal.
 * Add and Update guard ItemSuitIDName: Add turns a null into an empty string, and Update keeps
 * whatever value the stored record already has.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
	/// <summary>
	/// UserInfo
	/// </summary>
	public class UserInfo  
	{
		private readonly Melvevex.DAL.UserInfo dal;
		public UserInfo(string constr)
		{
			dal=new Melvevex.DAL.UserInfo(constr);
		}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Melvevex.Model.UserInfo model)
		{
            if (model.ItemSuitIDName == null)
            {
                model.ItemSuitIDName = "";
            }
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Melvevex.Model.UserInfo model)
		{
            // Reloads the stored record by UserID and copies its ItemSuitIDName onto model, so a
            // caller cannot change that field through Update; a null stored value is saved as an
            // empty string.
            Melvevex.Model.UserInfo m = dal.GetModel(model.UserID);
            if (m.ItemSuitIDName == null)
            {
                m.ItemSuitIDName = "";
            }
            model.ItemSuitIDName = m.ItemSuitIDName;
			return dal.Update(model);
		}

        public DataTable GetXunHuHS(string where)
        {
            return dal.GetXunHuHS(where);
        }
        public bool updateXunHu(string tjcode)
        {
            return dal.updateXunHu(tjcode);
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
		public Melvevex.Model.UserInfo GetModel(string  ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetModelList(string strWhere)
		{
            List<Melvevex.Model.UserInfo> DataList = dal.GetList(strWhere);
			return DataList;
		}
		/// <summary>
		/// 将DataTable转换成list集合
		/// </summary>
		public List<Melvevex.Model.UserInfo> DataTableToList(System.Data.DataTable dt)
		{
			// ID and Age are parsed only when non-empty, and Time is parsed with DateTime.Parse
			// under the current culture. Text columns use ToString, so DBNull gives an empty
			// string. ItemSuitIDName is not read from the table.
			List<Melvevex.Model.UserInfo> modelList = new List<Melvevex.Model.UserInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Melvevex.Model.UserInfo model;	
                for (int n = 0; n < rowsCount; n++)
				{
					model = new Melvevex.Model.UserInfo();
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(dt.Rows[n]["ID"].ToString());
					}
					model.Name= dt.Rows[n]["Name"].ToString();
					model.Sex= dt.Rows[n]["Sex"].ToString();
					if(dt.Rows[n]["Age"].ToString()!="")
					{
						model.Age=int.Parse(dt.Rows[n]["Age"].ToString());
					}
					model.tjCode= dt.Rows[n]["tjCode"].ToString();
					model.UserID= dt.Rows[n]["UserID"].ToString();
					if(dt.Rows[n]["Time"].ToString()!="")
					{
						model.Time=DateTime.Parse(dt.Rows[n]["Time"].ToString());
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
                    
					model.NeedDepart= dt.Rows[n]["NeedDepart"].ToString();
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.UserInfo> GetAllList()
		{
			return GetList("");
		}

		#endregion  BasicMethod

        #region ExtensionMethod

        #endregion
    }
}
