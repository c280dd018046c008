/*
 * Business-layer access to department call records, forwarding each operation to one
 * Melvevex.DAL.DepartCall built from the constructor's connection string. Add(model) inserts only
 * when a switch read from PDConfig allows it, and that switch is read over a separate connection,
 * SqlHelper.yfConString. The two-argument Add skips that check. GetModelByCache puts a
 * read-through cache in front of GetModel, and DataTableToList turns query rows into models while
 * leaving empty cells at their defaults.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Melvevex.Model;
using Maticsoft.DBUtility;

namespace Melvevex.BLL
{
    /// <summary>
    /// DepartCall
    /// </summary>
    public partial class DepartCall
    {
        private readonly Melvevex.DAL.DepartCall dal;
        private string ISRestaurant = IniHelper.IniReadvalue("System", "ISRestaurant");
        public DepartCall(string connectionStr)
        {
            dal = new Melvevex.DAL.DepartCall(connectionStr); 
        }

        #region  成员方法
        
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int CallID)
        {
            return dal.Exists(CallID);
        }
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.DepartCall model)
        {
            try
            {
                bool res = false;
                
                // The switch is read through SqlHelper.yfConString, not through the connection
                // this object was constructed with.
                PDConfig bll = new PDConfig(SqlHelper.yfConString);

                // Reads the ysziscall entry. If GetModel yields null for it, the ConfValue access
                // throws and the exception reaches the caller through the catch block.
                string isdalouck = bll.GetModel("ysziscall").ConfValue.Trim();
                // Only the exact value "1" after trimming allows the insert. Any other value
                // returns false without touching the call table, so callers cannot tell a disabled
                // switch from a false result of dal.Add.
                if (isdalouck == "1")
                {
                    res = dal.Add(model);
                }
                return res;
            }
            catch (Exception ex)
            {
              
                throw ex;
            }
           
            
            
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.DepartCall model,bool res)
        {
            bool f = res;
            
            

            // The result is whatever dal.Add returns; this overload inserts without consulting the
            // ysziscall switch.
            f = dal.Add(model);
         

            return f;
        }
       

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.DepartCall model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int CallID)
        {
            return dal.Delete(CallID);
        }
        /// <summary>
        ///  根据条件,不是主健删除
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string CallIDealist)
        {
            return dal.DeleteList(CallIDealist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.DepartCall GetModel(int CallID)
        {

            return dal.GetModel(CallID);
        }

        /// <summary>
        /// 得到一个对象实体，从缓存中
        /// </summary>
        public Melvevex.Model.DepartCall GetModelByCache(int CallID)
        {
            // Each CallID gets its own cache entry; for example, CallID 42 uses the key
            // DepartCallModel-42.
            string CacheKey = "DepartCallModel-" + CallID;
            object objModel = Maticsoft.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    // On a miss the record is read from the database. A null result is not cached,
                    // so lookups of a missing CallID go to the database every time.
                    objModel = dal.GetModel(CallID);
                    if (objModel != null)
                    {
                        // The entry expires ModelCache minutes (a configuration value) after it is
                        // stored. It has no sliding renewal because the sliding span is
                        // TimeSpan.Zero.
                        int ModelCache = Maticsoft.Common.ConfigHelper.GetConfigInt("ModelCache");
                        Maticsoft.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            // Any exception during the load is swallowed, so a database error and a missing record
            // both come back as null.
            return (Melvevex.Model.DepartCall)objModel;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得前几行数据WEixnin
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetListwx(int Top, string strWhere, string filedOrder)
        {
            return dal.GetListwx(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetModelList(string strWhere)
        {
            // Runs the same query as GetList(strWhere); an empty result stays an empty list here.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartCall> DataTableToList(DataTable dt)
        {
            List<Melvevex.Model.DepartCall> modelList = new List<Melvevex.Model.DepartCall>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Melvevex.Model.DepartCall model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Melvevex.Model.DepartCall();
                    // Each column is copied only when its cell is non-empty. DBNull prints as
                    // empty, so null cells leave the model's defaults. CallID and TeamState go
                    // through int.Parse and CallTime through DateTime.Parse, and these throw on
                    // text they cannot read.
                    if (dt.Rows[n]["CallID"] != null && dt.Rows[n]["CallID"].ToString() != "")
                    {
                        model.CallID = int.Parse(dt.Rows[n]["CallID"].ToString());
                    }
                    if (dt.Rows[n]["TJcode"] != null && dt.Rows[n]["TJcode"].ToString() != "")
                    {
                        model.TJcode = dt.Rows[n]["TJcode"].ToString();
                    }
                    if (dt.Rows[n]["DepartName"] != null && dt.Rows[n]["DepartName"].ToString() != "")
                    {
                        model.DepartName = dt.Rows[n]["DepartName"].ToString();
                    }
                    if (dt.Rows[n]["DepartmentsID"] != null && dt.Rows[n]["DepartmentsID"].ToString() != "")
                    {
                        model.DepartmentsID = dt.Rows[n]["DepartmentsID"].ToString();
                    }
                    if (dt.Rows[n]["UserID"] != null && dt.Rows[n]["UserID"].ToString() != "")
                    {
                        model.UserID = dt.Rows[n]["UserID"].ToString();
                    }
                    if (dt.Rows[n]["UserName"] != null && dt.Rows[n]["UserName"].ToString() != "")
                    {
                        model.UserName = dt.Rows[n]["UserName"].ToString();
                    }
                    if (dt.Rows[n]["CallTime"] != null && dt.Rows[n]["CallTime"].ToString() != "")
                    {
                        model.CallTime = DateTime.Parse(dt.Rows[n]["CallTime"].ToString());
                    }
                    if (dt.Rows[n]["TeamState"] != null && dt.Rows[n]["TeamState"].ToString() != "")
                    {
                        model.TeamState = int.Parse(dt.Rows[n]["TeamState"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public List<Melvevex.Model.DepartCall> GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 获得数据总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        
        #endregion  成员方法
    }
}
