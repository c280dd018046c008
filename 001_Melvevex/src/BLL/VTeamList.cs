/*
 * Thin wrapper that builds a data-access object from a connection string and forwards queue
 * lookups by id to it unchanged.
 */
namespace Melvevex.BLL
{
    using Melvevex.DAL;
    using System.Collections.Generic;

    public class VTeamList
    {
        private Melvevex.DAL.VTeamList vteamlist = null;

        public VTeamList(string connectionStr)
        {
	     this.vteamlist = new Melvevex.DAL.VTeamList(connectionStr);
        }

	public List<Model.VTeamList> GetQueueList(string id)
        {
	    return this.vteamlist.GetVteamList(id);
        }
    }
}
