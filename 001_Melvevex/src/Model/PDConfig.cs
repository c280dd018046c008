using System;
namespace Melvevex.Model
{
    /// <summary>排队配置 PDConfig</summary>
    public class PDConfig
    {
        public string ConfKey { get; set; }
        public string ConfName { get; set; }
        public string ConfValue { get; set; }
        public string ConfRamk { get; set; }
    }
}
