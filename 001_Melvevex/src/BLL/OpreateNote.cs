 /*
  * Stores operator notes through Melvevex.DAL.PrateNoteDAL, creating a fresh DAL object on each
  * call, and reports the machine's IPv4 address. Before a note is stored, it is stamped with the
  * server time from NowTeam.GetNowTime and given a fixed prefix. Its single quotes are then
  * removed, and it is extended with the examinee's remaining departments from UserInfo.
  */
 using System; 
using System.Collections.Generic;   
using Maticsoft.DBUtility;
namespace Melvevex.BLL
{
   public  class OpreateNote
    {
       public System.Data.DataTable GetList(string StrWhere)
       {
           List<Melvevex.Model.OpreateNontEnter> OpreList = new List<Model.OpreateNontEnter>();
           System.Data.DataTable dt = new System.Data.DataTable();
           Melvevex.DAL.PrateNoteDAL opre = new DAL.PrateNoteDAL();
           dt=opre.GetList(StrWhere);
           return dt;
       }

       public bool insertOpre(Melvevex.Model.OpreateNontEnter opre)
       {
           bool IsInsertSuccess = false;
           Melvevex.DAL.PrateNoteDAL opreDal = new DAL.PrateNoteDAL();
          NowTeam drop = new NowTeam(SqlHelper.yfConString);
            UserInfo us=new UserInfo(SqlHelper.yfConString);
           opre.OperateTime = drop.GetNowTime();
           // An empty note is not stored, and the method returns false.
           if (opre != null && opre.OperateNote != "")
           {
               opre.OperateNote = "v7.1"+opre.OperateNote;
               if (opre.OperateNote.Contains("问题排查"))
               {
               }
               // Appends NeedDepart of the first UserInfo row whose tjcode matches UserID. If that
               // lookup fails (e.g. no matching row), the exception is swallowed and the note is
               // stored without the suffix. Quotes are stripped from the note before the suffix is
               // added.
               try
               {
                   opre.OperateNote = opre.OperateNote.Replace("'", "");
                   opre.OperateNote = opre.OperateNote + "；剩余科室" +us.GetModelList(" tjcode='" + (opre.UserID ?? "").Replace("'", "''") + "'")[0].NeedDepart ;
               }
               catch (Exception ex)
               { }
               IsInsertSuccess = opreDal.insertOpre(opre);
           }
           return IsInsertSuccess;
       }
      public bool delete(string opre)
      {
          bool IsInsertSuccess = false;
          Melvevex.DAL.PrateNoteDAL opreDal = new DAL.PrateNoteDAL();
          IsInsertSuccess = opreDal.delete(opre);
          return IsInsertSuccess;
      }

       /// <summary>
      /// 获取客户端IP地址
       /// </summary>
       /// <returns></returns>
      public string GetLocalIp()
        {
            string localip = "";
            try
            {
                string hostname = System.Net.Dns.GetHostName();//获取本机名
                System.Net.IPHostEntry localhost = System.Net.Dns.GetHostEntry(hostname);//获取本机地址信息
                // Loops over every address, so the last IPv4 one wins; an empty string is returned
                // if there is none or if name resolution throws.
                for (int i = 0; i < localhost.AddressList.Length; i++)
                {
                    if (localhost.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) //AddressFamily.InterNetwork表示此IP为IPv4,
                    {
                        localip = localhost.AddressList[i].ToString();
                    }
                }
            }
            catch (Exception ex)
            {

                return localip;

            }
         

            return localip;
        }
    }
}
