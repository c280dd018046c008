/*
 * Wraps one data-access object built from a connection string. Every team-list query forwards its
 * arguments to that object and returns the list unchanged.
 */
namespace Melvevex.BLL
{
    using System;
    using System.Collections.Generic;
    using Melvevex.DAL;

    public class VDepartTeamList
    {
       private readonly Melvevex.DAL.VDepartTeamList dal = null;

        public VDepartTeamList(string connection)
        {
            this.dal = new Melvevex.DAL.VDepartTeamList(connection);
        }

        public List<Model.VDepartTeamList> SelectTeamList(string departid)
        {
            return this.dal.GetAllTeamList(departid);
        }

        /// <summary>
        /// The parameters are swapped on the way down, because the data layer takes the department
        /// id before the time.
        /// </summary>
        public List<Model.VDepartTeamList> SelectTeamList(DateTime  time, string departid)
        {
            return this.dal.GetAllTeamList(departid, time);
        }

        public List<Model.VDepartTeamList> SelectTeamList_Web(DateTime time, string departid)
        {
            return this.dal.GetAllTeamList_Web(departid, time);
        }
        public List<Model.VDepartTeamList> SelectTeamList()
        {
            return this.dal.GetAllTeamList();
        }
        public List<Model.VDepartTeamList> SelectTeamList(DateTime time)
        {
            return this.dal.GetAllTeamList(time);
        }

        public List<Model.VDepartTeamList> SelectTeamListByName(string name)
        {
            // The time is fixed to the current clock reading rather than passed in.
            return this.dal.GetTeamListByName(name, DateTime.Now);
        }

        public List<Model.VDepartTeamList> SelectEndTeam(DateTime time, string departid)
        {
            // This is the same call as the dated overload, with the fixed string "end" added as a
            // third argument.
            return this.dal.GetAllTeamList(departid, time, "end");      
        }
    }
}
