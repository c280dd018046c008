/*
 * Wraps WebClientExpert in GET, POST and file-upload calls that report HTTP failures in a Result
 * instead of throwing them. WebHelper holds the settings all its calls share: cookie container,
 * bearer token, encoding and timeouts. Each call gets a fresh client from GetWebClient and runs
 * one WebClient operation inside a using block. On a WebException it copies the server's status
 * into the Result, plus the body for protocol errors. StaticWebHelper exposes one shared WebHelper
 * for code that does not keep its own.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.IO;
using System.Text;
using Mitevex.His.Common.Functional.Unit.NetworkTool.Models;
using System.Security.Cryptography.X509Certificates;

namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    public static class StaticWebHelper {
        /// <summary>
        /// Runs once, before the first use of the class, so WebClient starts out as a WebHelper
        /// with no token, cookies or timeouts set. The setter can replace it, and every caller of
        /// the shared instance sees the same cookies, token and timeouts.
        /// </summary>
        static StaticWebHelper() {
            if(StaticWebHelper.WebClient==null)
                StaticWebHelper.WebClient = new WebHelper();
        }
        public static WebHelper WebClient {
            get;set;
        }
    }
    /// <summary>
    /// Web 帮助
    /// </summary>
    public class WebHelper {
        /// <summary>
        /// Cookie容器，用于保存Cookie
        /// </summary>
        public CookieContainer Cookie {
            // When set, the same container goes to every client GetWebClient builds. Cookies a
            // response sets, such as a login session, are stored in it and sent on later calls.
            // Left null, no cookies are kept between calls.
            get;
            set;
        }

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 服务器及Http请求返回消息的编码
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// Http操作超时时间，不能大于100秒，常用于Get或Post操作
        /// </summary>
        public Int32? Timeout {
            // Copied to each request's Timeout, in milliseconds, only when it has a value; null
            // keeps the request's default.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置读取或写入流的超时值，以毫秒为单位
        /// </summary>
        public Int32? ReadWriteTimeout {
            get;
            set;
        }

        public WebClientExpert GetWebClient() {
            GC.Collect(); 
            // Builds a new client on every call, which the caller owns and must dispose, as each
            // method below does with using. Encoding falls back to UTF-8 and is used both to
            // encode request strings and to decode responses, error bodies included. A null Proxy
            // makes requests go straight to the server instead of through the system proxy.
            WebClientExpert webClient = new WebClientExpert(){
                Encoding = this.Encoding ?? Encoding.UTF8,
                Proxy = null,
                UseDefaultCredentials = false
            };
            //保存登录信息
            if (this.Cookie != null) {
                webClient.Cookie = this.Cookie;
            }
            // A null or blank Token sends no Authorization header. Otherwise the header is "Bearer
            // " followed by the token, e.g. "Bearer abc123".
            if (!string.IsNullOrWhiteSpace(this.Token)) {
                webClient.Headers.Set(HttpRequestHeader.Authorization, Scheme.Bearer + " " + Token);
            }

            // Only timeouts that have a value are handed on, and WebClientExpert in turn applies
            // only non-null ones to the request.
            if (this.Timeout.HasValue) {
                webClient.Timeout = Timeout;
            }

            if(this.ReadWriteTimeout.HasValue) {
                webClient.ReadWriteTimeout = this.ReadWriteTimeout;
            }

            return webClient;
        }

        /// <summary>
        /// 服务器POST请求并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Post(Uri url) {
            GC.Collect();
            // Every call starts from this state. Success false with StatusCode -1 is what remains
            // when no HTTP response arrived at all, for example on a timeout or a failed name
            // lookup. So -1 marks a transport failure, not a server answer.
            Result result = new Result() {
                Success=false,
                Response=new StringBuilder(),
                StatusCode=-1,
                StatusDescription=new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                // Only WebException is caught. Any other exception, such as ArgumentNullException
                // for a null url, reaches the caller unchanged.
                try {
                    // POSTs an empty body. Any reply that raises no WebException is stored as
                    // status 200 whatever code the server sent, for example 201, and its body is
                    // kept untrimmed.
                    result.Response.Append(webClient.UploadString(url, "POST", string.Empty));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // ProtocolError means the server did answer, with a status such as 404 or 500.
                    // Its body is read with the client's encoding, trimmed and appended to
                    // Response, while Success stays false. Callers can tell server errors from
                    // transport failures because StatusCode is then not -1.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            // Without an HttpWebResponse there is nothing to copy, so the Result
                            // goes back with StatusCode -1. This return bypasses the GC.Collect at
                            // the end, while using still disposes the client.
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                // A null stream is skipped, leaving Response empty while the
                                // status is still recorded below.
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        // Trim strips leading and trailing whitespace, so an error
                                        // body of only newlines becomes empty.
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            // Records the numeric code and the reason phrase the server sent, e.g.
                            // 404 with "Not Found", after the body has been read.
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    } else {
                        // Other statuses, such as ConnectFailure or Timeout, usually carry no
                        // response and return with -1. When a response is present, its code and
                        // description are copied but its body is not read.
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// 服务器POST请求，一般post都是json并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="json">Json字符串</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Post(Uri url,string json) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                // The JSON Content-Type is set on this client only, so it does not carry over to
                // other calls. UploadString encodes json with the client's Encoding, which is
                // UTF-8 unless WebHelper.Encoding is set.
                webClient.Headers.Set(HttpRequestHeader.ContentType, MediaTypeNamesExtend.Application.Json);
                try {
                    // A null json makes WebClient throw ArgumentNullException, which is not
                    // caught; an empty string posts an empty body. A reply without a WebException
                    // is recorded as 200, as in the other calls.
                    result.Response.Append(webClient.UploadString(url, "POST", json));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // A server rejecting the JSON, e.g. with 400, leaves its error body in
                    // Response and 400 in StatusCode, so the message can be shown although Success
                    // is false.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        // The error body is decoded with the same Encoding used to
                                        // send the json, UTF-8 by default.
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    } else {
                        // Without a protocol error, the body is not read; only the code and
                        // description of a present response are copied.
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// 服务器POST请求并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="query">查询字符串键/值对的 NameValueCollection</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Post(Uri url, NameValueCollection query) {
            GC.Collect();
            Result result = new Result() {
                Success=false,
                Response=new StringBuilder(),
                StatusCode=-1,
                StatusDescription=new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                try {
                    // The pairs are added to the client's QueryString, which WebClient appends to
                    // url when it builds the request. They travel in the URL while the body stays
                    // empty. A null query posts to url as given.
                    if (query != null) webClient.QueryString.Add(query);
                    result.Response.Append(webClient.UploadString(url, "POST", string.Empty));//UTF8用在此处可以导致乱码
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // Protocol errors yield the trimmed body plus code and description. Other
                    // failures yield only what a present response holds, and -1 when there is
                    // none.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    } else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            // Response stays empty on this path even when a response exists, since
                            // only its status line is copied.
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// HttpPost请求加载Json格式数据并返回请求
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="query">查询字符串键/值对的 NameValueCollection</param>
        /// <param name="json">Json字符串</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Post(Uri url, NameValueCollection query,string json) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                // Combines the other two forms: the JSON Content-Type and json body as in
                // Post(Uri, string), and the query pairs appended to the URL as in Post(Uri,
                // NameValueCollection).
                webClient.Headers.Set(HttpRequestHeader.ContentType, MediaTypeNamesExtend.Application.Json);
                try {
                    if (query != null) webClient.QueryString.Add(query);
                    result.Response.Append(webClient.UploadString(url, "POST", json));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            // As elsewhere, a missing response returns early with StatusCode -1
                            // and an empty Response.
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    } else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// Obsolete without the error flag, so existing callers still compile, with a warning. Its
        /// body repeats Post(Uri, string): JSON Content-Type, json encoded with the client's
        /// Encoding, and the same Result rules.
        /// </summary>
        [Obsolete("此方法已经废弃，请使用POST方法。")]
        public Result PostJsonString(Uri url, string json){
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                webClient.Headers.Set(HttpRequestHeader.ContentType, MediaTypeNamesExtend.Application.Json);
                try {
                    // The string is sent exactly as given, so the caller is responsible for it
                    // holding JSON.
                    result.Response.Append(webClient.UploadString(url, "POST", json));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // A protocol error yields the trimmed error body, code and description. Any
                    // other WebException yields at most the code and description.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// 服务器POST请求并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="query">查询字符串键/值对的 NameValueCollection</param>
        /// <returns>Http服务器响应消息</returns>
        [Obsolete("此方法已经废弃，请使用POST方法。")]
        public Result PostNameValues(Uri url, NameValueCollection query) {
            // Obsolete as a warning only. It behaves as Post(Uri, NameValueCollection), sending
            // the pairs in the query string with an empty body.
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                try {
                    if (query != null) webClient.QueryString.Add(query);
                    result.Response.Append(webClient.UploadString(url, "POST", string.Empty));//UTF8用在此处可以导致乱码
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // Only protocol errors have their body read; for other failures Response stays
                    // empty.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream,webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }

        /// <summary>
        /// 服务器GET请求并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Get(Uri url) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };
            using (WebClientExpert webClient = this.GetWebClient()) {
                try {
                    // DownloadString sends a GET and decodes the reply with the client's Encoding.
                    // The text is stored untrimmed, unlike error bodies, and 200 stands for any
                    // status that raised no WebException.
                    result.Response.Append(webClient.DownloadString(url));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // A 404, for instance, gives StatusCode 404, the server's reason phrase and
                    // the trimmed error page; a timeout gives -1 and empty text.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        // Error bodies of GET replies are decoded with the
                                        // client's Encoding and trimmed, like those of POST
                                        // replies.
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 服务器GET请求并返回结果
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="query">查询字符串键/值对的 NameValueCollection</param>
        /// <returns>Http服务器响应消息</returns>
        public Result Get(Uri url,NameValueCollection query) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };
            using (WebClientExpert webClient = this.GetWebClient()) {
                if (query != null) webClient.QueryString.Add(query);
                try {
                    result.Response.Append(webClient.DownloadString(url));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // Server errors bring back their trimmed body, code and description; transport
                    // failures leave StatusCode -1.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }

                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 服务器上传文件到一个指定的Uri
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="fileName">需要上传文件的文件名</param>
        /// <returns>Http服务器响应消息</returns>
        public Result UploadFile(Uri url, String fileName) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                try {
                    // WebClient.UploadFile reads fileName from disk and POSTs it; with no
                    // Content-Type set, it sends the file as multipart/form-data. The reply bytes
                    // are decoded with the client's Encoding and stored untrimmed, with StatusCode
                    // 200.
                    byte[] responseByte = webClient.UploadFile(url, "POST", fileName);
                    result.Response.Append(webClient.Encoding.GetString(responseByte));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // If the server refuses the upload with an error status, its trimmed body,
                    // code and description are kept in the Result.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }

                            // An upload rejected with, say, 413 records 413 and the server's
                            // reason phrase here.
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            // A failure with no response, such as a refused connection, returns
                            // here with StatusCode -1.
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }

            GC.Collect();
            return result;
        }

        /// <summary>
        /// 服务器上传文件（带查询的Key/Value键值对）到一个指定的Uri
        /// </summary>
        /// <param name="url">统一资源定位器</param>
        /// <param name="fileName">需要上传文件的文件名</param>
        /// <param name="query">查询字符串键/值对的 NameValueCollection</param>
        /// <returns>Http服务器响应消息</returns>
        public Result UploadFile(Uri url,String fileName,NameValueCollection query) {
            GC.Collect();
            Result result = new Result() {
                Success = false,
                Response = new StringBuilder(),
                StatusCode = -1,
                StatusDescription = new StringBuilder()
            };

            using (WebClientExpert webClient = this.GetWebClient()) {
                // The pairs are appended to url by WebClient while the file travels in the request
                // body, so the server receives both the query values and the file.
                if (query != null) webClient.QueryString.Add(query);
                try {
                    var responseByte = webClient.UploadFile(url, "POST", fileName);
                    // The reply is decoded with the client's Encoding, so a reply in another
                    // charset needs WebHelper.Encoding set to match.
                    result.Response.Append(webClient.Encoding.GetString(responseByte));
                    result.Success = true;
                    result.StatusCode = 200;
                } catch (WebException webException) {
                    // Protocol errors keep the trimmed body, code and description; other failures
                    // keep at most the code and description.
                    if (webException.Status == WebExceptionStatus.ProtocolError) {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;

                            using (Stream responseStream = httpWebResponse.GetResponseStream()) {
                                if (responseStream != null) {
                                    using (StreamReader streamReader = new StreamReader(responseStream, webClient.Encoding)) {
                                        result.Response.Append(streamReader.ReadToEnd().Trim());
                                        streamReader.Close();
                                    }
                                    responseStream.Close();
                                }
                            }

                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }else {
                        using (HttpWebResponse httpWebResponse = webException.Response as HttpWebResponse) {
                            if (httpWebResponse == null) return result;
                            result.StatusCode = (Int32)httpWebResponse.StatusCode;
                            result.StatusDescription.Append(httpWebResponse.StatusDescription);
                            httpWebResponse.Close();
                        }
                    }
                }
            }
            GC.Collect();
            return result;
        }
    }
}
