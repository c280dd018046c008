using System;
namespace Melvevex.Model
{
    /// <summary>视图 VMessage：科室排队消息</summary>
    public class VMessage
    {
        public string Name { get; set; }
        public bool Enable { get; set; }
        public string DepatementsID { get; set; }
        public string Username { get; set; }
        public string Userid { get; set; }
        public string Tjcode { get; set; }
    }
}
