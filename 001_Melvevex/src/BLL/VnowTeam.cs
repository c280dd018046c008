/*
 * Wraps one data-access object for team data and forwards each query to it. It returns lists,
 * single models or a count exactly as the data layer produces them. GetErrorMessage exposes that
 * object's ErrorMessage, which is shared by all calls made through this instance.
 */
namespace Melvevex.BLL
{
    using Melvevex.DAL;
    using System;
    using System.Collections.Generic;

    public class VnowTeam
    {
        private Melvevex.DAL.VnowTeam dal = null;

        public VnowTeam(string connection)
        {
            this.dal = new Melvevex.DAL.VnowTeam(connection);
        }     

        public List<Model.VnowTeam> SelectTeamList(string departid)
        {
            // The list is kept in a local only to be returned as is.
            List<Model.VnowTeam> s = this.dal.GetVteamList(departid);
            return s;
        }

        /// <summary>
        /// As in the other team-list wrapper, the arguments reach the data layer with the
        /// department id first and the time second.
        /// </summary>
        public List<Model.VnowTeam> SelectTeamList(DateTime time, string departid)
        {
            return this.dal.GetVteamList(departid, time);
        }

        public Model.VnowTeam GetTeamModel(string departid)
        {
            return this.dal.GetTeamModel(departid);
        }

        public Model.VnowTeam GetNowTeamModel(string departid)
        {
            return this.dal.GetNowTeamModel(departid);
        }

        public List<Model.VnowTeam> GetNowVteamList(string departid)
        {
            return this.dal.GetNowVteamList(departid);
        }
        public List<Model.VnowTeam> GetNowVIPVteamList(string departid)
        {
            return this.dal.GetNowVIPVteamList(departid);
        }

        public List<Model.VnowTeam> SelectTeamList()
        {
            return this.dal.GetVteamList();
        }

        public List<Model.VnowTeam> SelectNowTeamList()
        {
            // Unlike the parameterless SelectTeamList, this goes to GetVteamListMain.
            return this.dal.GetVteamListMain();
        }

        public List<Model.VnowTeam> SelectTeamList(DateTime time)
        {
            return this.dal.GetVteamList(time);
        }

        public List<Model.VnowTeam> SelectTeamListByStr(string strWhere)
        {
            return this.dal.GetVteamListByStr(strWhere);
        }

        public List<Model.VnowTeam> GetVteamListByStrALL(string strWhere)
        {
            return this.dal.GetVteamListByStrALL(strWhere);
        }

        public string GetErrorMessage()
        {
            // This comes from the shared data object's property rather than from any method's
            // return value.
            return this.dal.ErrorMessage;
        }

        public int GetQueueNum(string departid)
        {

            // The count is returned as the data layer gives it, and the department id is not
            // checked here.
            return this.dal.GetQueueNum(departid);
        }

    }
}
