/*
 * Business-layer access to department records through one Melvevex.DAL.DepartmentsInfo, whose
 * connection string is also kept in strcom. Most methods forward to the data layer.
 * GetModel(string) turns a department id into an escaped condition and returns the first match.
 * GetFreeNeedDepartList decides which department to recommend. It takes candidates from the data
 * layer, asks a NowTeam data object for related department ids and their queue counts, and weighs
 * the least-loaded of those against the first candidate. ToQuotedIdList builds the quoted id lists
 * that method puts into IN conditions.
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
    /// DepartmentsInfo
    /// </summary>
    public partial class DepartmentsInfo
    {
        private readonly Melvevex.DAL.DepartmentsInfo dal;
        /// <summary>
        /// Created afresh from strcom on each GetFreeNeedDepartList call; no other method uses it.
        /// </summary>
        Melvevex.DAL.NowTeam  bllnowteam;
        String strcom = "";
        public DepartmentsInfo(string connectionStr)
		{
			dal=new Melvevex.DAL.DepartmentsInfo(connectionStr);
            // Kept so GetFreeNeedDepartList can open a NowTeam data object on the same database.
            strcom = connectionStr;
        }
        
        #region  成员方法
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.DepartmentsInfo model)
        {
            return dal.Add(model);
        }
        
        /// <summary>
        /// 获取顾客绑的科室列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetNeedDepartList(string sqlwhere)
        {
            return dal.GetNeedDepartList(sqlwhere);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Melvevex.Model.DepartmentsInfo model)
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
        /// 删除一条数据，根据打印机名称、所属打印机顺序码
        /// </summary>
        public bool Delete(string Name, string DepartmentsID)
        {
            return dal.Delete(Name, DepartmentsID);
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
        public Melvevex.Model.DepartmentsInfo GetModel(int ID)
        {
            
            return dal.GetModel(ID);
        }
         /// <summary>
        /// 通过科室代码得到一个对象实体
        /// </summary>
        public Melvevex.Model.DepartmentsInfo GetModel(string departID)
        {
            // Single quotes are doubled so the id stays inside the literal; for example, O'K
            // becomes [DepartmentsID]='O''K'. A null id becomes an empty literal. Only the first
            // match is returned, or null if there is none.
            List<Melvevex.Model.DepartmentsInfo> listDepart = dal.GetList("[DepartmentsID]='" + (departID ?? "").Replace("'", "''") + "'");
            if (listDepart.Count > 0)
            {
                return listDepart[0];
            }
            else
            {
                return null;
            }

        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 取科室全部关联
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetListwr(string strWhere)
        {
            return dal.GetListwr(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetModelList(string strWhere)
        {
            List<Melvevex.Model.DepartmentsInfo> list = dal.GetList(strWhere);

            return list;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> DataTableToList(DataTable dt)
        {
            List<Melvevex.Model.DepartmentsInfo> modelList = new List<Melvevex.Model.DepartmentsInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Melvevex.Model.DepartmentsInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Melvevex.Model.DepartmentsInfo();
                    // ID and Maxnum are parsed only when non-empty and otherwise keep their
                    // defaults. Name, DepartmentsID and ClassID are copied as text.
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.DepartmentsID = dt.Rows[n]["DepartmentsID"].ToString();
                    if (dt.Rows[n]["Maxnum"].ToString() != "")
                    {
                        model.Maxnum = int.Parse(dt.Rows[n]["Maxnum"].ToString());
                    }
                    model.ClassID = dt.Rows[n]["ClassID"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetAllList()
        {
            return GetList("");
        }
        /// <summary>
        /// 获取推荐的另外一个科室
        /// </summary>
        /// <returns></returns>
        public List<Melvevex.Model.DepartmentsInfo> GetFreeNeedDepartList(string departid, int sex, int vip, string ISVIPIndepe)
        {
            
           // An empty id is replaced by the two-character text '' before it reaches the data
           // layer.
           if(departid=="")
           {
               departid = "''";
            }
            
            bllnowteam = new Melvevex.DAL.NowTeam(strcom);
            List<Melvevex.Model.DepartmentsInfo> list = new List<Melvevex.Model.DepartmentsInfo>();
            List<Melvevex.Model.DepartmentsInfo> Needdepartlist = dal.GetFreeNeedDepartList(departid, sex, vip, ISVIPIndepe);
           
            // Having no candidates, whether null or empty, returns that value unchanged, so
            // callers can receive null.
            if(Needdepartlist==null||Needdepartlist.Count<=0)
            {
                return Needdepartlist;
            }
            // Any exception below ends with the full candidate list being returned. One example is
            // a count that is not a number or does not fit in Int16.
            try
            {
           string externalIDList = "";
           foreach (Melvevex.Model.DepartmentsInfo model in Needdepartlist)
           {
               //循环取单位ID、

               externalIDList = "'" + model.DepartmentsID + "',";
           }
           externalIDList = externalIDList.TrimEnd(',');
           if (externalIDList == "")
           {
               externalIDList = "''";
           }
           
                //返回 所有关联科室的ID
                   String Needdidlist = bllnowteam.OneDeparttmentIDByUserDepartmentNote(Needdepartlist[0].DepartmentsID,sex,vip,ISVIPIndepe);
                   //先假设第一个候排数量最少，查出数量之后，往后继续比较
                   Int16 heaperCount = 0;
                 
                   Int16 beforeheaperCount = 0;
                   // Quotes are stripped so that splitting on commas yields bare ids; for example,
                   // 'A','B' becomes A,B.
                   Needdidlist = Needdidlist.Replace("'", "");
                   // No exam records today for these rooms leaves nothing to balance by: the free rooms stand.
                   if (Needdidlist == "") return Needdepartlist;
                   //科室ID
                   String  departsID = "" ;
                   //循环科室个数
                for (int i = 0; i < Needdidlist.Replace("'", "").Split(',').Length; i++)
                    {
                        
                        //得到此科室候排数量
                        heaperCount = Convert.ToInt16(bllnowteam.getCountByID(Needdidlist.Replace("'", "").Split(',')[i]));
                        //因为是第一次循环 所有让heapercount作为最小值
                        if (i == 0)
                        {
                            // The first related id seeds the minimum. Later ids replace it only
                            // with a strictly smaller count, so on a tie the earliest wins: counts
                            // A=3, B=1, C=1 pick B.
                            departsID = Needdidlist.Replace("'", "").Split(',')[i];
                            beforeheaperCount = heaperCount;
                        }
                        //如果此科室小于候排 直接替换最少上一个科室 候排个数 科室顺序ID
                        if (heaperCount < beforeheaperCount)
                        {
                            beforeheaperCount = heaperCount;
                            departsID = Needdidlist.Replace("'", "").Split(',')[i];
                        }
                        
                        
                    }
                String nowcount = "";
                String othercount = "";
                int result = 0;

                // Gets the first candidate's queue count so it can be compared with the
                // least-loaded related department's count.
                nowcount = bllnowteam.getCountByID(Needdepartlist[0].DepartmentsID);
                
                
                
                othercount = bllnowteam.getCountByID(departsID);
                
                // result is the least-loaded count minus the first candidate's count; for example,
                // 5 there and 2 here gives 3.
                result = Convert.ToInt16(othercount) - Convert.ToInt16(nowcount);


                // departsID stays empty only when the first split entry is empty, such as a list
                // starting with a comma. In that case every related department is returned, and if
                // that query throws the first candidate's id is used instead.
                if (departsID == "")
                    {
                        try
                        {
                            list = dal.GetList(" DepartmentsID in (" + ToQuotedIdList(Needdidlist) + ") ");
                            return list;
                        }
                        catch (Exception)
                        {
                            list = dal.GetList(" DepartmentsID in (" + ToQuotedIdList(Needdepartlist[0].DepartmentsID) + ") ");
                            return list;
                           
                        }
                       
                    }
                    // The first candidate is kept only when the least-loaded related department
                    // has at least two more waiting, for example 2 here against 5 there. For a
                    // difference of 1 or less, including negatives (4 here and 2 there gives -2),
                    // the least-loaded department is returned.
                    if (result > 1)
                    {
                        list.Add(Needdepartlist[0]);
                        return list;
                    }
                    else
                    {
                        //查询出 真的排队行数据
                        Melvevex.Model.DepartmentsInfo NeedModel = GetModel(departsID);
                        // GetModel returns null for an id with no record, and in that case the
                        // list holds a single null entry.
                        list.Add(NeedModel);
                        return list;
                    }
            }
            catch (Exception)
            {
                // On any failure the caller still gets the unfiltered candidates.
                return Needdepartlist;
                
            }
        }
        /// <summary>
        /// 将逗号分隔的科室ID转换为带引号的SQL列表
        /// </summary>
        private static string ToQuotedIdList(string idList)
        {
            // Each comma-separated id is trimmed, has its quotes doubled and is wrapped in quotes,
            // so "A, B" becomes 'A','B'. A null or empty input gives a single empty literal ''.
            List<string> items = new List<string>();
            foreach (string id in (idList ?? "").Split(','))
            {
                items.Add("'" + id.Trim().Replace("'", "''") + "'");
            }
            return string.Join(",", items);
        }
        /// <summary>
        /// 返回绑定错误信息
        /// </summary>
        /// <returns></returns>
        public String GetErrorMessage()
        {
            return dal.ErrorMessage;
        }
        #endregion  成员方法
    }
}
