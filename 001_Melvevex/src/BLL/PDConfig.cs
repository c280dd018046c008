/*
 * Business wrapper over Melvevex.DAL.PDConfig, a configuration table keyed by ConfKey. Every
 * method except GetModelByCache forwards directly to dal; GetModelByCache adds a read-through
 * cache in Maticsoft.Common.DataCache.
 */
using System;
using System.Collections.Generic;
using Maticsoft.Common;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
	/// <summary>
	/// PDConfig
	/// </summary>
	public class PDConfig
	{
       
		private readonly Melvevex.DAL.PDConfig dal;
       
		public PDConfig(string connectionStr)
		{
			dal=new Melvevex.DAL.PDConfig(connectionStr);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string ConfKey)
		{
			return dal.Exists(ConfKey);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Melvevex.Model.PDConfig model)
		{   
            
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Melvevex.Model.PDConfig model)
		{
			return dal.Update(model);
		}

		/// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ConfKey"></param>
        /// <returns></returns>
		public bool Delete(string ConfKey)
		{
			
			return dal.Delete(ConfKey);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string ConfKeylist )
		{       
			return dal.DeleteList(ConfKeylist );
		}
 
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Melvevex.Model.PDConfig GetModel(string ConfKey)
		{             
            
			return dal.GetModel(ConfKey);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public Melvevex.Model.PDConfig GetModelByCache(string ConfKey)
		{            
			// Entries are cached under "PDConfigModel-" plus the key, so each ConfKey gets its own
			// slot.
			string CacheKey = "PDConfigModel-" + ConfKey;
			object objModel = Maticsoft.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// On a miss, the model is loaded and cached with an absolute expiry of ModelCache
				// minutes from now (a config setting) and no sliding expiry. A null model is not
				// cached, so a missing key queries dal on every call; any exception is swallowed
				// and null is returned.
				try
				{
					objModel = dal.GetModel(ConfKey);
					if (objModel != null)
					{
						int ModelCache = Maticsoft.Common.ConfigHelper.GetConfigInt("ModelCache");
						Maticsoft.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (Melvevex.Model.PDConfig)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PDConfig> GetList(string strWhere)
		{   
			return dal.GetList(strWhere);
		}

		/// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <param name="Top"></param>
        /// <param name="strWhere"></param>
        /// <param name="filedOrder"></param>
        /// <returns></returns>
		public List<Melvevex.Model.PDConfig> GetList(int Top, string strWhere, string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PDConfig> GetModelList(string strWhere)
		{   
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Melvevex.Model.PDConfig> GetAllList()
		{
			// Passes an empty condition; what that selects is up to dal.GetList.
			return GetList("");
		}

        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// Returns the error text dal stored, if any; the methods here never check it themselves.
        /// </summary>
        public string GetErrorMessage()
        {
            return dal.ErrorMessage;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
