/*
 * Exercises the NetworkTool library: NetHelper host and address lookups, an API address built from
 * app settings by DynamicUriBuilder, then GET, POST and file-upload calls that all return a Result
 * printed by Print. Most calls share StaticWebHelper.WebClient, one uses a separate WebHelper
 * carrying a bearer token, and the last targets a loopback port just released, to show what a
 * failed request returns.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Mitevex.His.Common.Functional.Unit.NetworkTool;
using Mitevex.His.Common.Functional.Unit.NetworkTool.Models;

namespace NetworkToolExample
{
    /// <summary>Calls what a controller of the hospital client calls: its address comes from DynamicUriBuilder.</summary>
    class PatientController
    {
        public Result QueryGet(NameValueCollectionExpert query)
        {
            // The address is rebuilt on every call from the HisApi setting, with both rules set
            // before GetAppSettingValue runs.
            Uri uri = new DynamicUriBuilder("HisApi") { ClassEndRule = "Controller", MethodEndRule = "Get" }.GetAppSettingValue();
            Console.WriteLine("DynamicUriBuilder: " + uri);
            return StaticWebHelper.WebClient.Get(uri, query);
        }
    }

    static class Program
    {
        static void Print(string call, Result result)
        {
            // The response text is trimmed and each newline indented by two spaces, so multi-line
            // bodies stay under their call heading.
            Console.WriteLine("{0}\n  Success={1} StatusCode={2} StatusDescription={3}\n  {4}", call, result.Success, result.StatusCode,
                result.StatusDescription, result.Response.ToString().TrimEnd().Replace("\n", "\n  "));
        }

        static void Main()
        {
            // One out variable serves both Exist calls and is printed right after each.
            string reason;
            Console.WriteLine("NetHelper.GetHostName: " + NetHelper.GetHostName());
            Console.WriteLine("NetHelper.GetLocalIpByRemoteHost(127.0.0.1): " + NetHelper.GetLocalIpByRemoteHost("127.0.0.1"));
            Console.WriteLine("NetHelper.Exist(127.0.0.1): " + NetHelper.Exist("127.0.0.1", out reason) + " " + reason);
            // The reserved .invalid domain never resolves, so this shows the failing path and its
            // reason.
            Console.WriteLine("NetHelper.Exist(bad.invalid): " + NetHelper.Exist("bad.invalid", out reason) + " " + reason);

            // The collection initializer calls Add once per pair; the name value contains a space.
            var query = new NameValueCollectionExpert { { "id", "7" }, { "name", "Li Ming" } };
            Console.WriteLine("NameValueCollectionExpert: " + query);

            Print("PatientController.QueryGet", new PatientController().QueryGet(query));

            Uri api = new DynamicUriBuilder("HisApi").GetAppSettingValue();
            Uri patient = new Uri(api + "/Patient");
            string json = "{\"Name\":\"Li Ming\",\"Room\":3}";
            WebHelper web = StaticWebHelper.WebClient;
            Print("Get", web.Get(patient));
            Print("Post", web.Post(patient));
            Print("Post json", web.Post(patient, json));
            Print("Post query", web.Post(patient, query));
            Print("Post query+json", web.Post(patient, query, json));

            // The temp file is overwritten on every run.
            string file = Path.Combine(Path.GetTempPath(), "queue-report.txt");
            File.WriteAllText(file, "room 3: 12 waiting");
            Print("UploadFile", web.UploadFile(new Uri(api + "/Upload"), file));
            Print("UploadFile query", web.UploadFile(new Uri(api + "/Upload"), file, query));

            Print("Post json to api/Update", web.Post(new Uri(api + "/Update"), "{\"UpdateDomain\":\"RenbeRex.Hospital.Host\",\"CurrenVersion\":\"1.0.0\"}"));
            Print("Post bad json to api/Update", web.Post(new Uri(api + "/Update"), "not json"));

            // A separate instance holds the token, so the shared StaticWebHelper.WebClient is left
            // without one.
            var bearer = new WebHelper() { Token = "token-of-the-session" };
            Print("Get with Bearer token", bearer.Get(patient));

            // Port 0 lets the system pick a free port; stopping the listener releases it, so the
            // request below meets a port with nothing listening.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Print("Get where nothing listens (port " + port + ")", web.Get(new Uri("http://127.0.0.1:" + port + "/api/Patient")));
        }
    }
}
