/*
 * Business-layer access to employee records through one Melvevex.DAL.Employee, with most methods
 * forwarding directly. It adds a login lookup that tries the user id first and then the name. It
 * also adds an in-memory filter that keeps only the rows matching the requested tjcode.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.Common;
using Melvevex.Model;
using System.Linq;
namespace Melvevex.BLL
{
    /// <summary>
    /// Employee
    /// </summary>
    public partial class Employee
    {
        private readonly Melvevex.DAL.Employee dal;
        public Employee(string constr)
		{
			dal=new Melvevex.DAL.Employee(constr);
		}
        
        #region  成员方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Melvevex.Model.Employee GetModel(string userid, string password)
        {
            Melvevex.Model.Employee model = dal.GetModel(userid, password);
            // When no employee matches by user id, the same credentials are tried against the
            // name, so either one can be used to sign in.
            if (model == null)
            {
                model = dal.GetModelbyName(userid, password);
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.Employee> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        #endregion  成员方法

        public bool Update(Model.Employee emp)
        {
            return dal.Update(emp);
        }

        public bool Delete(string emp)
        {
            return dal.Delete(emp);
        }
        public bool Delete()
        {
            return dal.Delete();
        }

        public bool Add(Model.Employee emp)
        {
            return dal.Add(emp);
        }

        public DataTable GetEmpByWaittime(int WaitTime)
        {
            return dal.GetEmpByWaittime(WaitTime);
        }

        public string GetWaittime(string depart)
        {
            return dal.GetWaittime(depart);
        }



        public string GetDepartmentWaitTime(string depart,DateTime time)
        {
            return dal.GetDepartmentWaitTime(depart, time);
        }
       /// <summary>
        /// //内部操作员代码，正常操作
        /// </summary>
        /// <param name="tjcode"></param>
        /// <returns></returns>
        public DataTable GetEmpByUser(string tjcode)
        {
            DataTable table = dal.GetEmpByUser(tjcode);

            // The data layer's rows are filtered again in memory by exact tjcode. Quotes are
            // doubled for DataTable.Select, so A'1 becomes tjcode='A''1'.
            DataRow[] sortedList = table.Select("tjcode='" + (tjcode ?? "").Replace("'", "''") + "'");

            // Clone copies the schema without any rows, so no match yields an empty table with the
            // same columns. ImportRow then copies each matching row into it.
            DataTable dt = table.Clone();

            foreach (DataRow dr in sortedList)
            {
                dt.ImportRow(dr);
            }
            return dt;
        }

        public DataSet GetDepartmentWaitTimeAndcount(string DeapartID, DateTime time)
        {
            DataSet ds = dal.GetDepartmentWaitTimeAndcount(DeapartID, time);

           
            return ds;
        }
        public DataSet GetDepartmentWaitTimeAndcounttwo(string DeapartID, DateTime time)
        {
           
            DataSet ds = dal.GetDepartmentWaitTimeAndcounttwo(DeapartID, time);
            
            
            return ds;
        }
    }
}
