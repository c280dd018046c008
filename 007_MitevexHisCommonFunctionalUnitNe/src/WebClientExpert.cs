/*
 * Extends WebClient so each request it creates carries a shared cookie container, optional
 * timeouts and client certificates. The settings live in properties, and GetWebRequest copies them
 * onto the HttpWebRequest; WebClient calls that method for every operation. The static constructor
 * raises the process-wide connection limit per host to 500 the first time the type is used.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    /// <summary>
    /// WebClient高级扩展
    /// </summary>
    public class WebClientExpert : WebClient {
        /// <summary>
        /// Cookie容器，用于保存Cookie
        /// </summary>
        public CookieContainer Cookie {
            get;
            set;
        }

        /// <summary>
        /// Http操作超时时间，不能大于100秒，常用于Get或Post操作
        /// </summary>
        public int? Timeout {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置读取或写入流的超时值，以毫秒为单位
        /// </summary>
        public int? ReadWriteTimeout {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置 Expect100Continue 属性的值。
        /// 注：.Net Framework 4.0 后没有这个属性
        /// </summary>
        [Obsolete(".Net Framework 4.0 后没有这个属性。",true)]
        public Int32? ContinueTimeout {
            // Marked obsolete as an error, so any code that reads or writes this property fails to
            // compile.
            get;set;
        }

        /// <summary>
        /// 设置X509证书证书
        /// </summary>
        public X509Certificate2 X509Certificate2 {
            get;
            set;
        }

        /// <summary>
        /// SSL认证
        /// </summary>
        public X509CertificateCollection ClientCertificates {
            get;
            set;
        }

        protected override WebRequest GetWebRequest(Uri address) {
            GC.Collect();
            WebRequest wr = base.GetWebRequest(address);
            // Requests for non-HTTP schemes, such as file URIs, are returned untouched, and none
            // of the settings apply to them.
            if (!(wr is HttpWebRequest)) return wr;

            HttpWebRequest request = wr as HttpWebRequest;
            // Null properties leave the request's defaults in place. A shared Cookie container
            // also receives the cookies that responses set.
            if (this.Cookie != null) {
                request.CookieContainer = this.Cookie;
            }

            if (this.Timeout.HasValue) {
                request.Timeout = this.Timeout.Value;
            }

            if(this.ReadWriteTimeout.HasValue) {
                request.ReadWriteTimeout = this.ReadWriteTimeout.Value;
            }

            // X509Certificate2 is added before the ClientCertificates collection, and both may be
            // set at the same time.
            if (this.X509Certificate2 != null) {
                request.ClientCertificates.Add(this.X509Certificate2);
            }

            if (this.ClientCertificates != null) {
                request.ClientCertificates.AddRange(this.ClientCertificates);
            }
            return wr;
        }
        static WebClientExpert() {
            ServicePointManager.DefaultConnectionLimit = 500;
        } 
    }
}
