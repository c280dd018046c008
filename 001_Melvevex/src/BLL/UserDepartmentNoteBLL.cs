/*
 * Thin business wrapper over Melvevex.DAL.UserDepartmentNote. It inserts records, deletes by the
 * given string, and runs select, selectqc and KSCount with a caller-built condition, passing each
 * result straight through from dal.
 */
using System.Data;
namespace Melvevex.BLL
{   
    /// <summary>
    /// UserDepartmentNote
    /// </summary>
    public class UserDepartmentNoteBLL
    {
        private readonly Melvevex.DAL.UserDepartmentNote dal;
        public UserDepartmentNoteBLL(string connectionStr)
        {
            dal = new Melvevex.DAL.UserDepartmentNote(connectionStr);
        }

        #region  BasicMethod

        public bool InsertIntoBLL(Melvevex.Model.UserDepartmentNoteEnter us)
        {
            bool IsPtrateOK = false;
            // The returned flag is whatever dal.InsertInto reports; the false above is only its
            // starting value.
            IsPtrateOK = dal.InsertInto(us);         
            return IsPtrateOK;
        } 
        public bool delete(string us)
        {
            bool IsPtrateOK = false;
            IsPtrateOK = dal.delete(us);
            return IsPtrateOK;
        }
         
        public DataTable select(string where)
       {
                return dal.select(where);
       }
        public DataTable selectqc(string where)
        {
            return dal.selectqc(where);
        }

        public DataTable KSCount(string where)
        {
            return dal.KSCount(where);
        }

        #endregion 
    }


}
