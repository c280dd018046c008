// Stand-in for WinSCP .NET's Session, SessionOptions and remote listing types: only what
// SqlBackupV2's GetDirectorySizeFTP calls, done over System.Net.FtpWebRequest (FTP only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace WinSCP
{
    public enum Protocol { Ftp }

    public class SessionOptions
    {
        public Protocol Protocol { get; set; }
        /// <summary>Host name, optionally with ":port".</summary>
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class RemoteFileInfo
    {
        public long Length { get; set; }
    }

    public class RemoteDirectoryInfo
    {
        public List<RemoteFileInfo> Files { get; } = new List<RemoteFileInfo>();
    }

    public class Session
    {
        SessionOptions options;

        public bool Opened { get; private set; }

        /// <summary>Logs in (asks for the working directory); a refused login throws.</summary>
        public void Open(SessionOptions sessionOptions)
        {
            options = sessionOptions;
            using (Request("/", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse()) { }
            Opened = true;
        }

        /// <summary>
        /// Lists a remote folder ('\' or '/' separated). As its caller counts entries minus one,
        /// the listing starts with the parent entry "..", then one entry per file or folder.
        /// </summary>
        public RemoteDirectoryInfo ListDirectory(string path)
        {
            var info = new RemoteDirectoryInfo();
            info.Files.Add(new RemoteFileInfo());
            using (var response = Request(path.Replace('\\', '/').TrimEnd('/') + "/", WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Unix listing: "-rw-r--r-- 1 owner group SIZE Mon DD HH:MM NAME"
                    string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    string name = parts.Length < 9 ? "" : string.Join(" ", parts, 8, parts.Length - 8);
                    if (name == "" || name == "." || name == "..") continue;
                    info.Files.Add(new RemoteFileInfo { Length = parts[0].StartsWith("d") ? 0 : long.Parse(parts[4]) });
                }
            }
            return info;
        }

        public void Close() { Opened = false; }

        FtpWebRequest Request(string path, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + options.HostName + "/" + path.TrimStart('/'));
            request.Method = method;
            request.Credentials = new NetworkCredential(options.UserName, options.Password);
            return request;
        }
    }
}
