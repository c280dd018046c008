using System;

namespace RenbeRex.Hospital.Updater.Plugin.Entitys
{
    /// <summary>
    /// Serialized as-is into the check request, so the spelling of CurrenVersion is the field name
    /// the server receives.
    /// </summary>
    public class GetCheckVersion
    {
        /// <summary>
        /// 升级域
        /// </summary>
        public string UpdateDomain { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        public string CurrenVersion { get; set; }
    }

    /// <summary>
    /// Deserialized from the server reply. IsAutoUpdate and IsForceUpdate are compared against
    /// YesNo values.
    /// </summary>
    public class CheckRequest
    {
        /// <summary>
        /// 是否检测到新版本
        /// </summary>
        public bool HasNewVersion { get; set; }

        public string Uri { get; set; }

        /// <summary>
        /// 新版本号
        /// </summary>
        public string NewVersionNo { get; set; }

        /// <summary>
        /// 版本升级内容备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 是否开启自动升级
        /// </summary>
        public int IsAutoUpdate { get; set; }

        /// <summary>
        /// 是否强制升级
        /// </summary>
        public int IsForceUpdate { get; set; }
    }
}
