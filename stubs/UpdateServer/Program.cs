// Stand-in for the hospital web server that NetworkTool (007) talks to and that the updater plug-in (008)
// asks for new versions. Usage: UpdateServer.exe <port> [upload folder]; listens on 127.0.0.1 only.
// POST /api/Update answers CheckRequest's JSON from versions.txt beside the exe; every other path answers
// what it was sent (method, URL with query, Authorization, Content-Type, body) or stores a multipart upload.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class Program
{
    static string _uploads;

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        _uploads = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "UpdateServer");
        Directory.CreateDirectory(_uploads);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("UpdateServer listening on http://127.0.0.1:" + port + "/, uploads in " + _uploads);
        while (true)
        {
            var context = listener.GetContext();
            int status = 200;
            string text;
            try { text = Answer(context.Request, ref status); }
            catch (Exception e) { status = 400; text = e.Message; }
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    static string Answer(HttpListenerRequest request, ref int status)
    {
        var body = new MemoryStream();
        request.InputStream.CopyTo(body);
        if (request.HttpMethod == "POST" && request.Url.AbsolutePath.TrimEnd('/').Equals("/api/Update", StringComparison.OrdinalIgnoreCase))
            return Check(Encoding.UTF8.GetString(body.ToArray()), request.Url.GetLeftPart(UriPartial.Authority), ref status);

        var text = new StringBuilder(request.HttpMethod + " " + request.RawUrl + "\n");
        if (request.Headers["Authorization"] != null) text.Append("Authorization: " + request.Headers["Authorization"] + "\n");
        if (request.ContentType != null) text.Append("Content-Type: " + request.ContentType + "\n");
        if (request.ContentType != null && request.ContentType.StartsWith("multipart/form-data"))
            return text.Append(Store(body.ToArray(), request.ContentType)).ToString();
        return text.Append(Encoding.UTF8.GetString(body.ToArray())).ToString();
    }

    // {"UpdateDomain":"…","CurrenVersion":"…"} -> CheckRequest; 404 for an unknown domain, 400 for a bad body.
    static string Check(string json, string host, ref int status)
    {
        var request = JObject.Parse(json);
        string domain = (string)request["UpdateDomain"];
        var current = new Version((string)request["CurrenVersion"]);
        var newest = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.txt"))
            .Select(l => l.Split(new[] { ' ' }, 5)).Where(f => f.Length == 5 && f[0] == domain)
            .OrderByDescending(f => new Version(f[1])).FirstOrDefault();
        if (newest == null)
        {
            status = 404;
            return "unknown update domain: " + domain;
        }
        return JsonConvert.SerializeObject(new
        {
            HasNewVersion = new Version(newest[1]) > current,
            Uri = host + "/packages/" + domain + "/" + newest[1] + ".zip",
            NewVersionNo = newest[1],
            Note = newest[4],
            IsAutoUpdate = int.Parse(newest[2]),
            IsForceUpdate = int.Parse(newest[3])
        });
    }

    // Keeps the first part of a multipart/form-data body as a file and answers its name and size.
    static string Store(byte[] body, string contentType)
    {
        var latin1 = Encoding.GetEncoding(28591);
        string raw = latin1.GetString(body);
        string boundary = "\r\n--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
        int start = raw.IndexOf("\r\n\r\n") + 4;
        string name = Path.GetFileName(Regex.Match(raw.Substring(0, start), "filename=\"([^\"]*)\"").Groups[1].Value);
        string data = raw.Substring(start, raw.IndexOf(boundary, start) - start);
        File.WriteAllBytes(Path.Combine(_uploads, name), latin1.GetBytes(data));
        return "stored " + name + " " + data.Length + " bytes";
    }
}
