/*
 * Runs the queueing flow on top of business-layer classes that are all created with the connection
 * string given to the constructor. AddQueueUser stores a customer and writes one waiting row
 * flagged "0" for each department bound to the given device IDs. StartQueueList later moves
 * waiting rows into the current queue for departments that are enabled, listed by priority and not
 * full, and flags those rows "1"; GetDepartmentsSortList and GetDepartmentsState supply the
 * department list and fullness test it relies on. Failures are reported through ErrorStr, which
 * each failing step overwrites and no method resets.
 */
using System;
using System.Collections.Generic;
namespace jalsavia.QueueCore
{
    /// <summary>
    /// 排队核心层
    /// </summary>
    public class Corecs
    {
        /// <summary>
        /// Business-layer objects shared by StartQueueList; the other methods create their own
        /// instances on each call.
        /// </summary>
        private Melvevex.BLL.NowTeam _nowTeam = null;
        private Melvevex.BLL.VDepartTeamList _vdepartTeamList = null;
        private string _constr = string.Empty;
        private Melvevex.BLL.TeamList _teamlistbll = null;
        #region 构造函数
        /// <param name="constr">数据库连接字符串</param>
        public Corecs(string constr)
        {
            this._constr = constr;
            _nowTeam = new Melvevex.BLL.NowTeam(_constr);
            _vdepartTeamList = new Melvevex.BLL.VDepartTeamList(_constr);
            _teamlistbll = new Melvevex.BLL.TeamList(_constr);
        }
        #endregion

        /// <summary>
        /// 错误消息信息
        /// </summary>
        private string _errorStr = string.Empty;
        /// <summary>
        /// 错误消息信息
        /// </summary>
        public string ErrorStr
        {
            get { return _errorStr; }
            set { _errorStr = value; }
        }

        /// <summary>
        /// 向用户档案表插入用户
        /// </summary>
        /// <param name="userinfobean">用户基本信息</param>
        public bool AddQueueUser(Melvevex.Model.UserInfo userinfobean, List<string> externalidList)
        {
            // Maps the device IDs to department IDs; a null result is the only binding failure
            // detected, while an empty list passes and adds the user with no waiting rows.
            Melvevex.BLL.Binding bingBll = new Melvevex.BLL.Binding(_constr);
            //根据仪器ID绑定对应的科室
            List<string> depid_list = bingBll.GetDepartments_id_List(externalidList);
            if (depid_list != null)//科室绑定正常
            {
                Melvevex.BLL.UserInfo userbll = new Melvevex.BLL.UserInfo(_constr);
                Melvevex.BLL.TeamList teamBll = new Melvevex.BLL.TeamList(_constr);
                //向客户档案表新增一个用户
                string userid = string.Empty;
                // The user ID comes from the bean, and only when Add reports success; a successful
                // Add whose bean has an empty UserID is still reported as a failure.
                userid = userbll.Add(userinfobean) ? userinfobean.UserID : string.Empty;
                if (userid.Length > 0)//插入用户基本信息成功
                {
                    foreach (string depart_id in depid_list)
                    {
                        //向排队列表插入一条用户科室，等待科室可以向 现在排队列表 插入应该存在的记录
                        Melvevex.Model.TeamList teambean = new Melvevex.Model.TeamList();
                        teambean.UserID = userid;
                        teambean.DepartmentsID = depart_id;
                        // Flag "0" marks the row as waiting; StartQueueList changes it to "1" once
                        // the department takes the user.
                        teamBll.Add(userid, depart_id, "0");
                    }
                    //返回true标识一切正常完成功能
                    return true;
                }
                else
                {
                    //返回false标识插入用户基本信息失败
                    _errorStr = "插入用户基本信息时异常";
                    return false;
                }
            }
            else//科室绑定异常
            {
                _errorStr = "科室ID绑定异常";
                return false;
            }
        }

        //将排队列表的内容放入到现在列表供玻璃显示
        public void StartQueueList(string userid, string needDepartment)
        {
            #region 0.得到当前 现在排队列表表，科室维护表和诊前排队列表表
            Melvevex.BLL.NowTeam nowteam_bll = new Melvevex.BLL.NowTeam(_constr);
            #endregion

            #region 1.得到需要插入玻璃服务端的科室ID列表
            //0.得到所有科室信息（集合以科室显示状态排序）
            List<Melvevex.Model.DepartmentsInfo> list_departs_info = GetDepartmentsSortList();

            //1.判断科室列表是否能继续向现在排队插入科室
            //（如果科室数量为0代表本次没有需要处理的科室，退出操作）
            if (list_departs_info.Count == 0)
            {
                //退出处理
                return;
            }
            #endregion

            //3.获取诊前队列中等待的诊前排队人员
            List<Melvevex.Model.VDepartTeamList> list_dengdaipaidui = _vdepartTeamList.SelectTeamList(DateTime.Now);//等待玻璃排队列表

            //4.将上述队列结果按UID分类列表
            Dictionary<string, List<Melvevex.Model.VDepartTeamList>> dickeyvalues = getUserQueueInfoDic(list_dengdaipaidui);

            //5.对一个用户的各个科室分别判断，科室是否满员，
            //遍历每个UID的等待队列
            Melvevex.Model.NowTeam nowteambean;
            // Rows are handled user by user, and within a user in the order the waiting-list query
            // returned them; an empty department list has already ended the method before this
            // point.
            foreach (KeyValuePair<string, List<Melvevex.Model.VDepartTeamList>> item in dickeyvalues)
            {
                List<Melvevex.Model.VDepartTeamList> _dengdaiPaidui = item.Value;//获取一个用户的等待排队科室列表
                                                                             //遍历一个用户的等待科室列表
                foreach (Melvevex.Model.VDepartTeamList departinfo in _dengdaiPaidui)
                {
                    //得到计算后的科室信息
                    Melvevex.Model.DepartmentsInfo depart_info_cal = GetDepartmentsInfo(list_departs_info, departinfo.DepartmentsID);//从科室信息列表list_departs_info中得到用户的科室信息对象
                    // Fullness is decided per row: a department missing from the sorted list gives
                    // null and counts as full, so rows for disabled or unprioritised departments
                    // stay waiting. With Maxnum 5, a count of 3 moves the row, 5 leaves it, and 0
                    // also moves it because GetDepartmentsState treats a zero count as a failed
                    // query and answers not full.
                    if (GetDepartmentsState(depart_info_cal) == false)//如果科室状态判断科室满员，不处理该科室，否则处理科室
                    {
                        nowteambean = new Melvevex.Model.NowTeam();
                        nowteambean.DepartmentsID = departinfo.DepartmentsID;
                        nowteambean.Userid = item.Key;
                        nowteambean.Remark = "One";
                        // The waiting row is identified by its own Id, so only this department
                        // entry of the user is flagged "1".
                        _nowTeam.Add(nowteambean);
                        //处理后，将待排队列表中的科室换为排队在诊队列
                        _teamlistbll.Update("1", departinfo.Id);//科室插入到现在排队队列后，将诊前排队队列的科室标示改为"1"
                    }
                }
            }
        }

        /// <summary>
        /// 得到成功排序的科室信息列表(科室列表以排队分类列表次序显示)
        /// </summary>
        private Melvevex.Model.DepartmentsInfo GetDepartmentsInfo(List<Melvevex.Model.DepartmentsInfo> list, string departid)
        {
            // Linear search returning the first entry whose DepartmentsID equals departid, or null
            // when none matches; StartQueueList treats null as a full department.
            foreach (Melvevex.Model.DepartmentsInfo info in list)
            {
                if (info.DepartmentsID.Equals(departid))//判断的用户的科室状态
                {
                    return info;//得到用户的科室信息对象
                }
            }
            return null;
        }

        /// <summary>
        /// 将结果分类为字典形式，用于是技术科室状态时使用，一个key对应一个用户，其余为科室ID列表
        /// </summary>
        private Dictionary<string, List<Melvevex.Model.VDepartTeamList>> getUserQueueInfoDic(List<Melvevex.Model.VDepartTeamList> dengdaipaiduilist)
        {
            //将用户排队分类到字典
            //定义key为用户id,value为科室对象集合，这样就可以根据接线的结果推算那些科室针对于等待排队的科室有用
            Dictionary<string, List<Melvevex.Model.VDepartTeamList>> dic = new Dictionary<string, List<Melvevex.Model.VDepartTeamList>>();
            // Groups waiting rows by Userid, keeping each user's rows in input order: rows (A,d1),
            // (B,d2), (A,d3) give A mapped to [d1, d3] and B to [d2]. An empty input yields an
            // empty dictionary.
            foreach (var info in dengdaipaiduilist)
            {
                //如果存在key则表示已经建立集合，则添加科室到该key队列中
                if (dic.ContainsKey(info.Userid))
                {
                    dic[info.Userid].Add(info);
                }
                else
                {   //如果key不存在则，建立一个新的等待排队科室队列
                    List<Melvevex.Model.VDepartTeamList> dengdaiPaidui = new List<Melvevex.Model.VDepartTeamList>();
                    dengdaiPaidui.Add(info);
                    dic.Add(info.Userid, dengdaiPaidui);
                }
            }
            return dic;
        }

        /// <summary>
        /// 得到当前排序的科室信息列表
        /// </summary>
        public List<Melvevex.Model.DepartmentsInfo> GetDepartmentsSortList()
        {
            Melvevex.BLL.Priority departsort_bll = new Melvevex.BLL.Priority(_constr);
            Melvevex.BLL.DepartmentsInfo departs_bll = new Melvevex.BLL.DepartmentsInfo(_constr);
            Melvevex.BLL.LoginInfo depart_login = new Melvevex.BLL.LoginInfo(_constr);


            //实例化科室列表，换冲主要装载科室
            List<Melvevex.Model.DepartmentsInfo> listDepart = new List<Melvevex.Model.DepartmentsInfo>();

            List<Melvevex.Model.PriorityInfo> departPrioritys_list = new List<Melvevex.Model.PriorityInfo>();

            // The priority list fixes the order of the result; a department is kept only where
            // GetEnable is true for its ID.
            departPrioritys_list = departsort_bll.GetSortList();//得到排队级别分类集合，为下面使用usercardIP的科室權限做filter
            if (departPrioritys_list.Count > 0)
            {
                Melvevex.Model.DepartmentsInfo departbean;
                //判断科室是否满员
                foreach (var item in departPrioritys_list)
                {
                    // A department listed twice in the priority list is looked up and added twice.
                    departbean = departs_bll.GetModel(item.DepartmentsID);
                    if (depart_login.GetEnable(departbean.DepartmentsID) == true)//得到当前ip客户端语音分配管理的科室集合
                    {
                        listDepart.Add(departbean);
                    }
                }
                // When priorities exist but none is enabled, the list is empty and no error is
                // set, unlike the no-priority case below.
                return listDepart;
            }
            else
            {
                // With no priorities, the business layer's error message is copied to ErrorStr and
                // an empty list is returned, which makes StartQueueList exit.
                _errorStr = departsort_bll.GetErrorMessage();
                return new List<Melvevex.Model.DepartmentsInfo>();
            }
        }

        /// <summary>
        /// 根据科室信息得到科室的状态(如果用户的科室信号为null，默认返回满员（不参与排队），分别：科室为null,科室超时，)
        /// </summary>
        public bool GetDepartmentsState(Melvevex.Model.DepartmentsInfo departmentsInfo)
        {
            //1.判断传过来的departmenrInfo是否是null，是null返回满员
            if (departmentsInfo == null) { _errorStr = "null"; return true; }
            Melvevex.BLL.VnowTeam nowteam_bll = new Melvevex.BLL.VnowTeam(_constr);
            // The count is queried afresh on each call. Positive counts are compared with Maxnum:
            // with Maxnum 5, a count of 4 gives false (room) and 5 or more gives true (full); a
            // Maxnum of 0 or less makes every positive count full.
            int queuenum = nowteam_bll.GetQueueNum(departmentsInfo.DepartmentsID);
            //2.得到当前科室的排队人数，
            if (queuenum > 0)
            {
                //3.判断当前排队人数是否小于最大排队人数
                //如果小于最大人数返回false，否则返回true
                if (queuenum < departmentsInfo.Maxnum)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else//当前科室查询失败
            {
                // A count of 0 or less lands here, so an empty department also overwrites ErrorStr
                // with the business layer's message while being reported as not full.
                _errorStr = nowteam_bll.GetErrorMessage();
                return false;
            }
        }

    }
}
