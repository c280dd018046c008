/*
 * Tests NetHelper, NameValueCollectionExpert and DynamicUriBuilder with no server, and WebHelper
 * against the UpdateServer process from the "server" collection fixture. That server answers most
 * requests by echoing the method, the raw URL with its query, the Authorization and Content-Type
 * headers, and the body. Each assertion therefore reads back exactly what WebHelper put on the
 * wire.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;
using Mitevex.His.Common.Functional.Unit.NetworkTool;
using Mitevex.His.Common.Functional.Unit.NetworkTool.Models;
using Xunit;

namespace FrontEnd.Tests
{
    public class NetworkToolTests
    {
        /// <summary>
        /// The class and method names are what is under test: with "Controller" and "Get" cut off
        /// they give "Patient/Query".
        /// </summary>
        class PatientController
        {
            /// <summary>
            /// NoInlining keeps QueryGet as its own stack frame, so the builder can still find the
            /// calling class and method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Uri QueryGet() => new DynamicUriBuilder("HisApi") { ClassEndRule = "Controller", MethodEndRule = "Get" }.GetAppSettingValue();
        }

        [Fact]
        public void NetHelperFindsRouteOrReason()
        {
            Assert.False(string.IsNullOrEmpty(NetHelper.GetHostName()));
            Assert.Equal("127.0.0.1", NetHelper.GetLocalIpByRemoteHost("127.0.0.1"));
            Assert.True(NetHelper.Exist("127.0.0.1", out string reason));
            Assert.Null(reason);
            // The reserved .invalid domain never resolves, so the test expects false and a reason
            // text.
            Assert.False(NetHelper.Exist("bad.invalid", out reason));
            Assert.NotNull(reason);
        }

        [Fact]
        public void NameValueCollectionExpertJoinsPairsUnencoded()
        {
            var query = new NameValueCollectionExpert { { "a", "1 2" }, { "b", "x" }, { "b", "y" } };
            // Values stay unencoded ("1 2"), and the repeated key b becomes one pair whose values
            // are joined by a comma.
            Assert.Equal("a=1 2&b=x,y", query.ToString());
            Assert.Equal("", new NameValueCollectionExpert().ToString());
        }

        [Fact]
        public void DynamicUriBuilderAddsCallerClassAndMethod()
        {
            Assert.Equal("http://127.0.0.1/his/api/Patient/Query", new PatientController().QueryGet().ToString());
            Assert.Equal("http://127.0.0.1/his/api", new DynamicUriBuilder("HisApi").ToString());
            // An app setting key that does not exist gives an empty string rather than a throw.
            Assert.Equal("", new DynamicUriBuilder("NoSuchKey").ToString());
        }
    }

    [Collection("server")]
    public class WebHelperTests
    {
        readonly ServerFixture _server;
        readonly NameValueCollection _query = new NameValueCollection { { "id", "7" }, { "name", "a b" } };

        public WebHelperTests(ServerFixture server) { _server = server; }

        /// <summary>
        /// Url ends in "/", so a relative path is added to it and does not replace the last
        /// segment.
        /// </summary>
        Uri At(string path) => new Uri(_server.Url, path);

        /// <summary>
        /// Checks for success and status 200, then hands back the echoed text for comparison.
        /// </summary>
        static string Ok(Result result)
        {
            Assert.True(result.Success);
            Assert.Equal(200, result.StatusCode);
            return result.Response.ToString();
        }

        [Fact]
        public void GetSendsQueryAndBearerToken()
        {
            var web = new WebHelper();
            Assert.Equal("GET /patients\n", Ok(web.Get(At("patients"))));
            // The space in "a b" is sent percent-encoded as %20.
            Assert.Equal("GET /patients?id=7&name=a%20b\n", Ok(web.Get(At("patients"), _query)));
            web.Token = "t0ken";
            Assert.Equal("GET /patients\nAuthorization: Bearer t0ken\n", Ok(web.Get(At("patients"))));
        }

        [Fact]
        public void PostSendsJsonQueryOrBoth()
        {
            var web = new WebHelper();
            Assert.Equal("POST /save\n", Ok(web.Post(At("save"))));
            // A JSON body adds the Content-Type header, with the capitalisation WebHelper sends.
            Assert.Equal("POST /save\nContent-Type: Application/Json\n{\"a\":1}", Ok(web.Post(At("save"), "{\"a\":1}")));
            Assert.Equal("POST /save?id=7&name=a%20b\n", Ok(web.Post(At("save"), _query)));
            Assert.Equal("POST /save?id=7&name=a%20b\nContent-Type: Application/Json\n{\"a\":1}", Ok(web.Post(At("save"), _query, "{\"a\":1}")));
        }

        [Fact]
        public void UploadFileSendsTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "report.txt");
            File.WriteAllText(file, "queue 12");
            // "queue 12" is 8 bytes; EndsWith skips the echoed request line and headers that come
            // first.
            Assert.EndsWith("stored report.txt 8 bytes", Ok(new WebHelper().UploadFile(At("upload"), file)));
            Assert.StartsWith("POST /upload?id=7", Ok(new WebHelper().UploadFile(At("upload"), file, _query)));
            Assert.Equal("queue 12", File.ReadAllText(Path.Combine(_server.Uploads, "report.txt")));
        }

        [Fact]
        public void ErrorStatusAndRefusedConnection()
        {
            // This path reaches the server's update check, which answers 404 with a reason for an
            // unknown domain.
            Result result = new WebHelper().Post(At("api/Update"), "{\"UpdateDomain\":\"Nowhere\",\"CurrenVersion\":\"1.0\"}");
            Assert.False(result.Success);
            Assert.Equal(404, result.StatusCode);
            Assert.Equal("Not Found", result.StatusDescription.ToString());
            Assert.Equal("unknown update domain: Nowhere", result.Response.ToString());

            // The test expects nothing to listen on port 1, and a refused connection to give
            // StatusCode -1.
            result = new WebHelper().Get(new Uri("http://127.0.0.1:1/"));
            Assert.False(result.Success);
            Assert.Equal(-1, result.StatusCode);
        }
    }
}
