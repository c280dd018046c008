/*
 * Business layer for the live queue records that tie an examinee (Userid) to the department they
 * wait at, with a queue time (Teamtime). Most methods pass straight through to
 * Melvevex.DAL.NowTeam. Those with their own logic share two patterns. When Glod.ISCD is set, the
 * queue time is placed one second after an entry already in the target department's wait list,
 * falling back to GetNowTime. An examinee holding two or more records is reconciled against the
 * department class stored under config key PDCCKS, looked up through DepartmentsInfo.
 * OneDepartmentIDByWhereForKF adds a load-balancing pass on top of the DAL's department choice.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Maticsoft.DBUtility;//Please add references
namespace Melvevex.BLL
{
    /// <summary>
    /// NowTeam
    /// </summary>
    public class NowTeam
    {
        /// <summary>
        /// All data access goes through this object, built from the connection string given to the
        /// constructor.
        /// </summary>
        private readonly Melvevex.DAL.NowTeam dal;
        /// <summary>
        /// Reads the PDCCKS config value; unlike dal, it always uses SqlHelper.yfConString rather
        /// than the constructor's connection string, and so does each DepartmentsInfo created
        /// below.
        /// </summary>
        private PDConfig pdconfig = new PDConfig(SqlHelper.yfConString);
        public NowTeam(string constr)
        {
            dal = new Melvevex.DAL.NowTeam(constr);
        }
        //-----------------------------------------------
        public void insertuser_item(string tjcode, string itemid, string departmentid, string state)
        {
            dal.insertuser_item(tjcode, itemid, departmentid, state);
        }
        public void updateuser_item(string tjcode, string departmentid, string state)
        {
            dal.updateuser_item(tjcode, departmentid, state);
        }
        /// <summary>
        /// 根据ID弃检
        /// </summary>
        /// <param name="tjcode"></param>
        /// <param name="departmentid"></param>
        /// <param name="state"></param>
        public void updateuser_itembyitemid(string tjcode, string departmentid,string itemid ,string state)
        {
            dal.updateuser_itembyitemid(tjcode, departmentid,itemid, state);
        }
        public void UpdateSQL(string strq)
        {
            dal.UpdateSQL(strq);
        }
        public DataTable SelectData(string Strq)
        {
            return dal.SelectData(Strq);
        }
        public string SelectSql(string Strq)
        {
            return dal.SelectSql(Strq);
        }
        public string selectuser_item(string tjcode)
        {
            
           return dal.selectuser_item(tjcode);
        }
        //--------------------------------------------
        //查询非不适项目
        public string selectuser_itemlist(string tjcode)
        {
          return  dal.selectuser_itemlist(tjcode);
        }
        public void deleteuser_item(string tjcode, string departmentid, string state)
        {
            dal.deleteuser_item(tjcode, departmentid, state);
        }

        public void insertuser_item2(string tjcode, string itemid, string departmentid, string state)
        {
            dal.insertuser_item2(tjcode, itemid, departmentid, state);
        }
        //-------------------------------------------
        #region  BasicMethod
        /// <summary>
        /// 分配科室IF弃检等待时间为空时，用当前时间
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(Melvevex.Model.NowTeam model)
        {
            // Chooses the queue time. With Glod.ISCD set, it asks dal for the department's wait
            // times, limited by VIPCDNum, and takes the first column of row VIPCDNum-1 plus one
            // second; e.g. VIPCDNum 3 with that row at 09:00:00 gives 09:00:01, so the new entry
            // lands just behind it. If the lookup throws, for instance when fewer than VIPCDNum
            // rows come back, the exception is swallowed and Teamtime keeps whatever the caller
            // set.
            try
            {
                if (Melvevex.Model.Glod.ISCD)
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                else
                {
                    model.Teamtime = GetNowTime();
                }
            }
            catch (Exception ex)
            {
            }

            // A Teamtime still at DateTime's default (year 0001) means neither the caller nor the
            // branch above set it, so the server time from GetNowTime is used.
            if (model.Teamtime.ToString("yyyy").Equals("0001"))
            {
                model.Teamtime = GetNowTime();
            }
            //--------- 军体两个时间不一样 就删除------------------
            int a = dal.GetList("userid='" + (model.Userid ?? "").Replace("'", "''") + "'").Count;
            // With two or more records, model itself is never inserted: one existing record is
            // either deleted or re-pointed at model.DepartmentsID.
            if (a >= 2)
            {
                string CDD= pdconfig.GetModel("PDCCKS").ConfValue.Trim();
                Melvevex.Model.NowTeam TM = dal.GetModel(model.Userid);
                if (TM.DepartmentsID != null && TM.DepartmentsID != "")
                {
                    DepartmentsInfo dpp = new DepartmentsInfo(SqlHelper.yfConString);
                    // If the record from dal.GetModel sits in a department whose ClassID differs
                    // from PDCCKS, the record returned by dal.GetModelnew is deleted, and the
                    // result of that delete is returned.
                    if (dpp.GetModel(TM.DepartmentsID).ClassID != CDD)
                    {
                        TM = dal.GetModelnew(model.Userid);// 删除最后一个科室 
                        return dal.Delete(TM.ID);
                    }
                }
                // Otherwise (the department is empty, or its ClassID matches PDCCKS) the record
                // from GetModelnew takes model's department and is saved.
                TM = dal.GetModelnew(model.Userid);//取最后一个科目 最新的 更新
                TM.DepartmentsID = model.DepartmentsID;//如果 军体不一样，更新科室，然后再peipaiqueue里，去医生科室要求 去非体检科室
                return dal.Update(TM);
            }
            else
            {
                // With fewer than two records, model is inserted as a new queue entry.
                return dal.Add(model);
            }
        }

        /// <summary>
        /// Inserts model as is, only filling a default (year 0001) Teamtime with GetNowTime; none
        /// of Add's ISCD timing or duplicate handling runs.
        /// </summary>
        public bool Addtime(Melvevex.Model.NowTeam model)
        {
            if (model.Teamtime.ToString("yyyy").Equals("0001"))
            {
                model.Teamtime = GetNowTime();
            }
            return dal.Add(model);
        }
        public bool Add(string userid, string departid, string remark)
        {
            return dal.Add(userid, departid, remark);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="userid"></param>
        /// <returns>userid,time</returns>
        public string Getusernowinfo(string userid)
        {
            return dal.Getusernowinfo(userid);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.NowTeam model)
        {
            // Same ISCD timing as Add, except that a failed lookup sets GetNowTime here. With ISCD
            // off, the caller's Teamtime is kept and is not checked for the default year.
            if (Melvevex.Model.Glod.ISCD)
            {
                try
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                catch (Exception ex)
                {
                    model.Teamtime = GetNowTime();
                }
            }

            // Same two-record check as Add. The difference is that when no delete happens, model
            // itself is updated rather than the latest record.
            int a = dal.GetList("userid='" + (model.Userid ?? "").Replace("'", "''") + "'").Count;
            if (a >= 2)
            {
                string CDD = pdconfig.GetModel("PDCCKS").ConfValue.Trim();
                Melvevex.Model.NowTeam TM = dal.GetModel(model.Userid);
                if (TM.DepartmentsID != null && TM.DepartmentsID != "")
                {
                    DepartmentsInfo dpp = new DepartmentsInfo(SqlHelper.yfConString);
                    if (dpp.GetModel(TM.DepartmentsID).ClassID != CDD)
                    {
                        TM = dal.GetModelnew(model.Userid);// 删除最后一个科室 
                        return dal.Delete(TM.ID);
                    }
                }
                return dal.Update(model);
            }
            else
            {
                return dal.Update(model);
            }
        }
        /// <summary>
        /// 更新下一科室，状态码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateState(Melvevex.Model.NowTeam model)
        {
            // Repeats the ISCD timing from Update before dal stores the next department and state;
            // UpdateStateT, UpdateTime and UpdateTime2 below do the same before calling their own
            // dal method.
            if (Melvevex.Model.Glod.ISCD)
            {
                try
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                catch (Exception ex)
                {
                    model.Teamtime = GetNowTime();
                }
            }
            return dal.UpdateState(model);
        }
        /// <summary>
        /// 更新下一科室，状态码，弃检状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateStateT(Melvevex.Model.NowTeam model)
        {
            if (Melvevex.Model.Glod.ISCD)
            {
                try
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                catch (Exception ex)
                {
                    model.Teamtime = GetNowTime();
                }
            }
            return dal.UpdateStateT(model);
        }
        /// <summary>
        /// 更新下一科室，状态码，弃检状态，重复分配时用于处理重复科目
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateStateTT(Melvevex.Model.NowTeam model)
        {
            // Skips the ISCD timing, so the caller's Teamtime reaches dal.UpdateStateT unchanged.
            return dal.UpdateStateT(model);
        }
        /// <summary>
        /// 更新下一科室，状态码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateState(int id, int state)
        {
            return dal.UpdateState(id, state);
        }
        /// <summary>
        /// 更新最后一个科室
        /// </summary>
        /// <param name="departid"></param>
        /// <returns></returns>
        public bool Update(string departid)
        {
            return dal.Update(departid);
        }
        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="time"></param>
        /// <param name="departmentid"></param>
        /// <returns>Passed,Passing,Waiting</returns>
        public string GetEMPCount(DateTime time, string departmentid)
        {
            return dal.GetEMPCount(time, departmentid);
        }
        /// <summary>
        /// 更新科室等候时间
        /// </summary>
        public bool UpdateTime(Melvevex.Model.NowTeam model)
        {
            if (Melvevex.Model.Glod.ISCD)
            {
                try
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                catch (Exception ex)
                {
                    model.Teamtime = GetNowTime();
                }
            }
            return dal.UpdateTime(model);
        }
        public bool UpdateTimeNow(Melvevex.Model.NowTeam model)
        {
            // Stamps the server time and saves through dal.Update, bypassing both the ISCD timing
            // and the two-record check of this class's Update.
            model.Teamtime = GetNowTime();
            return dal.Update(model);
        }
        /// <summary>
        /// 更新科室等候时间
        /// </summary>
        public bool UpdateTime2(Melvevex.Model.NowTeam model)
        {
            if (Melvevex.Model.Glod.ISCD)
            {
                try
                {
                    DataSet ds = dal.waitTimeBYDepartid(model.DepartmentsID, Melvevex.Model.Glod.VIPCDNum.ToString());
                    DateTime topOneWaitTime = Convert.ToDateTime(ds.Tables[0].Rows[Melvevex.Model.Glod.VIPCDNum - 1][0]);
                    model.Teamtime = topOneWaitTime.AddSeconds(1);
                }
                catch (Exception ex)
                {
                    model.Teamtime = GetNowTime();
                }
            }

            return dal.UpdateTime2(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            
            return dal.Delete(ID);
        }
        public bool Delete()
        {
            return dal.Delete();
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string IDlist, string departmentid)
        {

            return dal.Delete(IDlist, departmentid);
        }
        public bool PassId(int id,int nextid)
        {
            return dal.Pass(id, nextid);
        }
        /// <summary>
        /// 取出男女模糊数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Melvevex.Model.NowTeam GetModel(string ID)
        {
            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            // Uses this class's GetList, which drops rows with an empty DepartmentsID and may
            // already have moved a PDCCKS-class record to the front.
            List<Melvevex.Model.NowTeam> manDepartment = this.GetList(" userid='" + (ID ?? "").Replace("'", "''") + "'");
            //优先军体
            string CDD = pdconfig.GetModel("PDCCKS").ConfValue.Trim();
            // With more than one record, the second is chosen when its department's Name contains
            // the PDCCKS value, otherwise the first; e.g. records [A, B] where B's department name
            // contains it yield B. With one record or none, dal.GetModel decides.
            if (manDepartment.Count > 1)
            {
                DepartmentsInfo dInfo = new DepartmentsInfo(SqlHelper.yfConString);
                if (manDepartment[1].DepartmentsID != "" && dInfo.GetModel(manDepartment[1].DepartmentsID).Name.Contains(CDD))
                {
                   model =  manDepartment[1];
                }
                else 
                {
                    model = manDepartment[0];
                }
            }
            else
            {
                model = dal.GetModel(ID);
            }
            
            return model;
        }
        /// <summary>
        /// 取出男女模糊数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Melvevex.Model.NowTeam GetModelbyid(string ID)
        {
            return dal.GetModelbyid(ID);
        }
        public Melvevex.Model.NowTeam GetModel(string ID,string departmentid)
        {
            return dal.GetModel(ID,departmentid);
        }
        public string GetTime(DateTime time, string departmentid)
        {
            return dal.GetTime(time, departmentid);
        }
        public Melvevex.Model.NowTeam GetTimeModle(DateTime time, string departmentid)
        {
            return dal.GetTimeModle(time,departmentid);
        }
        /// <summary>
        ///查询体检的最后一个科室
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Melvevex.Model.NowTeam GetModelnew(string ID)
        {
            return dal.GetModelnew(ID);
        }
        public Melvevex.Model.NowTeam GetModelnewdes(string ID)
        {
            return dal.GetModelnewdes(ID);
        }
        public Melvevex.Model.NowTeam GetModeltop1(string ID)
        {
            return dal.GetModeltop1(ID);
        }
        /// <summary>
        /// 根据科室编号查询科室的最顶上的体检时间
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string waitTimeBYDepartid(string ID)
        {
            // Single-argument overload returning a string; the timing code above uses the DataSet
            // overload with a row limit instead.
            return dal.waitTimeBYDepartid(ID);
        }
        /// <summary>
        /// 科室人数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int getcount(string ID)
        {
            return dal.getcount(ID);
        }
        /// <summary>
        /// 从现在到下个小时有多少人
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetPople(string ID)
        {
            return dal.GetPeople(ID);
        }
        /// <summary>
        /// 科室优先级低于当前VIP级别的 人数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetPople(string ID, int Order)
        {
            return dal.GetPeople(ID, Order);
        }
        /// <summary>
        /// 查询重要程度大于30的人数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetVIPPople(string ID)
        {
            return dal.GetVIPPeople(ID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Melvevex.Model.NowTeam> GetList(string strWhere)
        {
            /*控制军体排序*/
            List<Melvevex.Model.NowTeam> moudelList = dal.GetList(strWhere + " and DepartmentsID!=''");
            // strWhere must be a complete condition, because an AND clause excluding empty
            // DepartmentsID is appended to it in the query above.
            List<Melvevex.Model.NowTeam> moudelListnew = new List<Melvevex.Model.NowTeam>();
            if (moudelList.Count >= 2)
            {
                // Looks up the second record's department, then looks up that department's ClassID
                // as a department of its own, and compares the latter's DepartmentsID with PDCCKS.
                DepartmentsInfo dInfo = new DepartmentsInfo(SqlHelper.yfConString);
                string CDD = pdconfig.GetModel("PDCCKS").ConfValue.Trim();
                string temp = "";
                if (moudelList[1].DepartmentsID != "")
                {
                    Melvevex.Model.DepartmentsInfo departmentModel = dInfo.GetModel(moudelList[1].DepartmentsID);
                    temp = dInfo.GetModel(departmentModel.ClassID).DepartmentsID;
                }
                // On a match, the result becomes just the second and first records in that order;
                // e.g. [A, B, C] with B matching returns [B, A]. Otherwise moudelListnew stays
                // empty and the query result is returned as it came.
                if (moudelList[1].DepartmentsID != "" && temp == CDD)
                {
                    
                    moudelListnew.Add(moudelList[1]);
                    moudelListnew.Add(moudelList[0]);
                }
            }
            if(moudelListnew == null || moudelListnew.Count <1)
            {
                return moudelList;
            }
            else
            {
                return moudelListnew;
            }
        }
        /// <summary>
        /// 分配时 科室id=''判断是是否有自主排序 一定要ID不等于''
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Melvevex.Model.NowTeam> GetList(int Top, string strWhere, string filedOrder)
        {
            // Goes straight to dal, without the DepartmentsID filter and reordering of
            // GetList(string).
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.NowTeam> GetModelList(string strWhere)
        {
            // Also bypasses the filter and reordering in GetList(string).
            List<Melvevex.Model.NowTeam> DataList = dal.GetList(strWhere);
            return DataList;
        }
        /// <summary>
        /// 将DataTable转换成list集合
        /// </summary>
        public List<Melvevex.Model.NowTeam> DataTableToList(System.Data.DataTable dt)
        {
            // Every column is read with ToString, so DBNull becomes an empty string, and an empty
            // ID leaves model.ID at its default. Teamtime is not read from the table.
            List<Melvevex.Model.NowTeam> modelList = new List<Melvevex.Model.NowTeam>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Melvevex.Model.NowTeam model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Melvevex.Model.NowTeam();
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                   model.DepartmentsID= dt.Rows[n]["DepartmentsID"].ToString();
                   model.Userid= dt.Rows[n]["Userid"].ToString();
                   model.Remark = dt.Rows[n]["Remark"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.NowTeam> GetAllList()
        {
            // The "1=1" keeps the AND clause that GetList appends valid, so every record with a
            // non-empty DepartmentsID comes back, possibly reordered.
            return GetList("1=1");
        }
        public DataSet waitTimeBYDepartidn(string strWhere)
        {
            return dal.waitTimeBYDepartidn(strWhere);
        }
         
          
        #endregion  BasicMethod 

        #region 科室分配

        /// <summary>
        /// 获得符合条件的科室
        /// </summary>
        /// <param name="fadepartid"></param>
        /// <param name="sex"></param>
        /// <param name="vip"></param>
        /// <param name="OneDepartmentID"></param>
        /// <returns></returns>
        public string OneDepartmentID(string fadepartid, int sex, int vip, string OneDepartmentID)
        {
            return dal.OneDepartmentID(fadepartid, sex, vip, OneDepartmentID);
        }
        /// <summary>
        /// 根据次序进行科室分配
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <param name="sex"></param>
        /// <param name="vip"></param>
        /// <param name="ISVIPIndepe"></param>
        /// <returns></returns>
        public string OneDepartmentIDByWhere(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            return dal.OneDepartmentIDByWhere(sqlWhere, sex, vip, ISVIPIndepe);
        }
        #endregion

        /// <summary>
        /// 高并发情况下 取时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetNowTime()
        {
            
            // Each fallback time in this class comes from dal through this method, not from the
            // local DateTime.Now.
            return dal.GetNowTime();
        }
        public string OneDepartmentIDByWhereForKF(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            // The DAL's ordinary pick is the default answer. It is returned unchanged on any
            // exception, including a count outside Int16 range or a non-numeric count in
            // Convert.ToInt16.
            string oldMothd = dal.OneDepartmentIDByWhereForKF(sqlWhere, sex, vip, ISVIPIndepe);
            try
            {
                // Candidate departments come back as a comma-separated list; the quotes are
                // stripped below.
                string departid = dal.OneDeparttmentIDByUserDepartmentNote(oldMothd, sex, vip, ISVIPIndepe);
                int maxcount=0;
                int tmpCount = 0;
                departid = departid.Replace("\'", "");
                // No exam records today for this class leaves nothing to balance by: the original choice stands.
                if (departid == "") return oldMothd;
                string newdepatid = "";
                // Keeps the candidate with the smallest count from dal.getCountByID. The first
                // candidate seeds the minimum, and ties keep the earlier one; e.g. counts 4, 2, 2
                // pick the second candidate.
                for (int i = 0; i < departid.Split(',').Length; i++)
                {
                    maxcount =Convert.ToInt16(dal.getCountByID(departid.Split(',')[i]));
                    if(i== 0)
                    {
                        newdepatid = departid.Split(',')[i].ToString();
                        tmpCount = maxcount;
                    }
                    if (maxcount < tmpCount)
                    {
                        tmpCount = maxcount;
                        newdepatid = departid.Split(',')[i].ToString();
                    }
                }
                // Compares the pick's count with the original's. If the pick has more than 2
                // people above the original, the original stays; otherwise the pick wins. E.g.
                // original 5 and pick 3 give -2, so the pick; original 1 and pick 4 give 3, so the
                // original.
                string num1 = dal.getCountByID(oldMothd);
                string num2 = dal.getCountByID(newdepatid.Replace("\'", ""));
                int sum = Convert.ToInt16(num2) - Convert.ToInt16(num1);
                // When both counts are exactly "0", sum is forced to 3 so the original choice
                // stands.
                if(num1 == "0" && num2 == "0")
                {
                    sum = 3;
                }
                 
                if (sum>2)
                {
                    return oldMothd;
                }
                else
                {
                    return newdepatid;
                }             
            }
            catch (Exception ex)
            {
                return oldMothd;
            }
        }
        public string OneDepartmentIDByWhereForKFone(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            
            return dal.OneDepartmentIDByWhereForKFone(sqlWhere, sex, vip, ISVIPIndepe);
        }
    }
}
