/*
 * Looks up one value in an INI-style file by scanning the whole file line by line on every call,
 * with no caching.
 */
using System;
using System.IO;

namespace Melvevex
{
    /// <summary>读取程序目录下的配置文件 Melvevex.ini（[节] 键=值）</summary>
    public static class IniHelper
    {
        /// <summary>
        /// This field is public and writable, so callers can point later reads at another file.
        /// </summary>
        public static string IniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melvevex.ini");

        /// <summary>读取一个值；文件、节或键不存在时返回空串</summary>
        public static string IniReadvalue(string section, string key)
        {
            if (!File.Exists(IniPath))
                return "";
            string current = "";
            foreach (string raw in File.ReadAllLines(IniPath))
            {
                string line = raw.Trim();
                // Example: with lines "[Db]" and " Conn = a=b ", IniReadvalue("DB", "conn")
                // returns "a=b". Names compare ignoring case, the key ends at the first '=', and
                // the first match wins.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (line.Contains("=") && current.Equals(section, StringComparison.OrdinalIgnoreCase)
                    && line.Substring(0, line.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }
    }
}
