// Stands in for Maticsoft.Common (not served): DataCache over MemoryCache, ConfigHelper over appSettings.
using System;
using System.Configuration;
using System.Runtime.Caching;

namespace Maticsoft.Common
{
    public static class DataCache
    {
        public static object GetCache(string CacheKey)
        {
            return MemoryCache.Default.Get(CacheKey);
        }

        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            CacheItemPolicy policy = new CacheItemPolicy();
            if (slidingExpiration > TimeSpan.Zero)
                policy.SlidingExpiration = slidingExpiration;
            else
                policy.AbsoluteExpiration = absoluteExpiration;
            MemoryCache.Default.Set(CacheKey, objObject, policy);
        }
    }

    public static class ConfigHelper
    {
        /// <summary>An appSettings value as a number; 0 when it is missing or not a number.</summary>
        public static int GetConfigInt(string key)
        {
            int value;
            int.TryParse(ConfigurationManager.AppSettings[key], out value);
            return value;
        }
    }
}
