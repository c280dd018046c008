/*
 * Business-layer access to the per-department login records, each of which carries an Enable flag.
 * Every call forwards to one Melvevex.DAL.LoginInfo built from the constructor's connection
 * string. Beyond plain forwarding, it sets the flag for one department, for a list of departments
 * or through bulk overloads. It reads a department's flag, treating a missing record as disabled,
 * and converts DataTable rows into models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Melvevex.Model;
namespace Melvevex.BLL
{
    /// <summary>
    /// LoginInfo
    /// </summary>
    public partial class LoginInfo
    {
        private readonly Melvevex.DAL.LoginInfo dal;
        public LoginInfo(string connectionStr)
		{
			dal=new Melvevex.DAL.LoginInfo(connectionStr);
		}
        

        
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.LoginInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据的打卡状态
        /// </summary>
        public bool UpdateEnable(string departid, bool enable)
        {
            // Only DepartmentsID and Enable are set on the model passed to dal.Update; every other
            // property keeps its default.
            Model.LoginInfo model = new Model.LoginInfo();
            model.DepartmentsID = departid;
            model.Enable = enable;
            return dal.Update(model);
        }
        /// <summary>
        /// 重置所有打卡状态
        /// </summary>
        public bool UpdateEnable(bool enable)
        {
            // Both bulk overloads hand the flag to the data layer unchanged, and which rows each
            // one touches is decided there.
            return dal.Update(enable);
        }
        /// <summary>
        /// 重置所有打卡状态
        /// </summary>
        public bool UpdateFalse(bool enable)
        {

            return dal.UpdateFalse(enable);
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
        public bool Delete(string DepartmentsID)
        {
            return dal.Delete(DepartmentsID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 根据科室长度查询科室是否在线
        /// </summary>
        /// <param name="departID"></param>
        /// <returns></returns>
        public Boolean GetEnable(string departID)
        {
            // A department with no login record counts as not enabled, which is the same answer as
            // one whose flag is false.
            Melvevex.Model.LoginInfo loginInfoModel = dal.GetModel(departID);
            if (loginInfoModel != null)
            {
                return loginInfoModel.Enable;
            }
            else
            {
                return false;
            }
        }


       

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表科室名称
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetListdptName(string strWhere)
        {
            return dal.GetListdptName(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetModelList(string strWhere)
        {
            // The data layer's list is returned as is, whether empty or not.
            List<Melvevex.Model.LoginInfo> list = dal.GetList(strWhere);
            return list;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> DataTableToList(DataTable dt)
        {
            List<Melvevex.Model.LoginInfo> modelList = new List<Melvevex.Model.LoginInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Melvevex.Model.LoginInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Melvevex.Model.LoginInfo();
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    model.DepartmentsID = dt.Rows[n]["DepartmentsID"].ToString();
                    // Enable becomes true for "1" or any casing of "true" and false for any other
                    // non-empty value. It keeps its default when the cell is empty. ID is likewise
                    // parsed only when non-empty.
                    if (dt.Rows[n]["Enable"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Enable"].ToString() == "1") || (dt.Rows[n]["Enable"].ToString().ToLower() == "true"))
                        {
                            model.Enable = true;
                        }
                        else
                        {
                            model.Enable = false;
                        }
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 返回绑定错误信息
        /// </summary>
        /// <returns></returns>
        public String GetErrorMessage()
        {
            // Reads the ErrorMessage held by the same data-layer instance that the other calls
            // used.
            return dal.ErrorMessage;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.LoginInfo> GetEnableList()
        {
            return dal.GetLoginList();
        }
        public List<Melvevex.Model.LoginInfo> GetListorderbyname(string strWhere)
        {
            
        return dal.GetListorderbyname(strWhere);
        
        }

        public Boolean UpdateEnable(List<string> departidList, bool enable)
        {
            // An empty list returns false without calling the data layer, while a null list throws
            // when Count is read.
            if (departidList.Count > 0)
            {
                return dal.Update(departidList,enable);
            }
            else { return false; }
        }
        #endregion  成员方法
    }
}
