/*
 * Forwards message queries to a data-access object built from the connection string. Each query
 * returns a dictionary of message lists keyed by string, exactly as the data layer produces it.
 */
namespace Melvevex.BLL
{
    using Melvevex.DAL;
    using System;
    using System.Collections.Generic;

    public class Vmessage
    {
        private Melvevex.DAL.Vmessage dal = null;

        public Vmessage(string constr)
        {
            this.dal = new Melvevex.DAL.Vmessage(constr);
        }

        public Dictionary<string, List<Model.VMessage>> GetListData(DateTime date)
        {
            return this.dal.GetDataList(date);
        }
        public Dictionary<string, List<Model.VMessage>> GetListData()
        {
            return this.dal.GetDataList();
        }

        /// <summary>
        /// wherestr is passed down unchanged.
        /// </summary>
        public Dictionary<string, List<Model.VMessage>> GetNeedListData(string wherestr)
        {
            return this.dal.GetNeedDataList(wherestr);
        }
    }
}
