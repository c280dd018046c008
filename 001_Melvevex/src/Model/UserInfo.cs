using System;
namespace Melvevex.Model
{
    /// <summary>体检人档案 UserInfo</summary>
    public class UserInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public int Age { get; set; }
        public string WdCode { get; set; }
        public string tjCode { get; set; }
        public string UserID { get; set; }
        public DateTime Time { get; set; }
        public string Remark { get; set; }
        public string NeedDepart { get; set; }
        public int Vip { get; set; }
        public int TeamOrder { get; set; }
        public byte[] Picture { get; set; }
        public string needDepart2 { get; set; }
        public string ItemSuitIDName { get; set; }
        public string jcfrom { get; set; }
    }
}
