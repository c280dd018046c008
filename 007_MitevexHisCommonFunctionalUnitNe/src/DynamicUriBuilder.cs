/*
 * Builds a Uri from a base URL kept in appSettings. It can extend that URL with the names of the
 * calling class and method, taken from the call stack. GetAppSettingValue does the work, and
 * ToString returns its result as text, or an empty string when the key is missing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Configuration;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    /// <summary>
    /// 动态的URL构造器，在根据AppSettings中配置关键字的Url基础上，自动加上类名和方法名，
    /// 以确保每个方法都可以调到对应的链接
    /// 对类名方法名进行自动添加后删除特定的结尾规则，如类名以Controller结尾、方法名以Get结尾等等
    /// </summary>
    public class DynamicUriBuilder {
        /// <summary>
        /// Web服务的Url配置键
        /// </summary>
        public string AppConfigSettingsKey {
            get;
            set;
        }

        /// <summary>
        /// 调用方法类名 结束 的规则，判断规则简单到判断结尾相同
        /// </summary>
        public string ClassEndRule {
            get;
            set;
        }

        /// <summary>
        /// 调用方法方法名 结束 的规则，判断规则简单到判断结尾相同，
        /// </summary>
        public string MethodEndRule {
            get;
            set;
        }

        /// <summary>
        /// 实例化动态连接构造器
        /// </summary>
        /// <param name="key">webservice配置key键</param>
        public DynamicUriBuilder(string key) {
            this.AppConfigSettingsKey = key;
        }

        /// <summary>
        /// 获取根据AppSettings中配置关键字的Url基础上加上类名和方法名后的Uri
        /// </summary>
        /// <returns>对应结合后的Uri</returns>
        public Uri GetAppSettingValue() {
            // Returns null, not an exception, when the key is missing from appSettings.
            string url = ConfigurationManager.AppSettings.Get(this.AppConfigSettingsKey);
            if (url == null) {
                return null;
            }
            //先去掉两旁的斜杠（/），然后构造StringBuilder
            var sb = new StringBuilder(url.Trim('/'));

            // A null or blank ClassEndRule skips the stack walk. The trimmed base URL is then
            // returned alone, and MethodEndRule is ignored.
            if(!string.IsNullOrWhiteSpace(this.ClassEndRule)) {
                StackTrace stackTrace = new StackTrace(true);
                StackFrame[] sfs = stackTrace.GetFrames(); if (sfs == null) return  new Uri(sb.ToString());
                Int32 counter = sfs.Length;
                // Starts at frame 1 to skip this method itself and stops before the outermost
                // frame. When this method is called through ToString, the search starts at
                // ToString.
                for(Int32 i=1;i<counter-1;i++) {
                    StackFrame sf = stackTrace.GetFrame(i);
                    MethodBase methodBase = sf.GetMethod();
                    if(methodBase.DeclaringType==null) {
                        //DeclaringType可能会出现null情况时的处理
                        continue;
                    }
                    var className = methodBase.DeclaringType.Name;

                    if (className.EndsWith(this.ClassEndRule)) {
                        sb.AppendFormat("/{0}", className.Substring(0, className.Length - this.ClassEndRule.Length));
                        //方法处理
                        if (!string.IsNullOrWhiteSpace(this.MethodEndRule)) {
                            var methodName = methodBase.Name;
                            sb.AppendFormat("/{0}", methodName.EndsWith(this.MethodEndRule) ? methodName.Substring(0, methodName.Length - this.MethodEndRule.Length) : methodName);
                        }
                        // Only the first matching frame is used. With no match, the base URL is
                        // returned without extra segments.
                        break;
                    }
                }
            }
                
            return new Uri(sb.ToString());
        }

        public override string ToString() {
            Uri uri = this.GetAppSettingValue();
            return uri == null ? string.Empty : uri.ToString();
        }
    }
}
