/*
 * Checks an update server for a newer version and, when one is offered, launches a separate
 * updater executable and ends this process. Settings are loaded once, in the static constructor,
 * from a config file beside the application into a shared collection that every settings getter
 * reads. CheckNewVersionSnyc first deletes leftover temp files, then runs the check on a
 * background thread. That thread returns early unless both the updater and the settings file
 * exist, then posts the current version and domain as JSON and either updates at once, asks the
 * user, or does nothing. Any exception inside the check is swallowed.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using RenbeRex.Hospital.Updater.Plugin.Entitys;
using Newtonsoft.Json;
using Mitevex.His.Common.Functional.Unit.NetworkTool;
using Application = System.Windows.Forms.Application;
using Mitevex.His.Common.Functional.Unit.NetworkTool.Models;
using System.Threading;

namespace RenbeRex.Hospital.Updater.Plugin
{
    public class UpdateUtils
    {
        static string _hostUrlKey = "HostUri";
        static string _currVersion = "CurrVersion";
        static string _currVersionDomain = "VersionDemain";
        static string _mainStartPath = "MainExeStartPath";
        static string _updaterSettingsFileName = "UpdaterSettings.config";
        static string _updaterFileName = "updater.exe";
        static string _checkVersionUri = "api/Update";
        /// <summary>
        /// Loaded only once, so later edits to the file, including those written by UpdateVersion,
        /// are not seen through this collection.
        /// </summary>
        static KeyValueConfigurationCollection _settingsObj = null;

        static UpdateUtils()
        {
            // A missing settings file leaves _settingsObj null, so the settings getters throw
            // and the update check is skipped.
            if (_isHasSettingsFile)
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                // The trailing backslash is trimmed before one is appended, so a base of "C:\App\"
                // or "C:\App" both yield "C:\App\UpdaterSettings.config".
                fileMap.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.TrimEnd('\\') + "\\" + _updaterSettingsFileName;
                var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                _settingsObj = config.AppSettings.Settings;
            }
            else
                _settingsObj = null;
        }

        static bool _isHasSettingsFile
        {
            get
            {
                // The name is resolved against the application base, not the process's current
                // directory.
                return File.Exists(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, _updaterSettingsFileName));
            }
        }

        static bool _isHasUpdateFile
        {
            get
            {
                return File.Exists(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, _updaterFileName));
            }
        }

        /// <summary>
        /// 升级服务器地址
        /// </summary>
        public static string HostUrl
        {
            get
            {
                if (_settingsObj != null)
                {
                    // A missing key falls through to the same exception as a missing settings
                    // file.
                    if (_settingsObj.AllKeys.Contains(_hostUrlKey))
                        return _settingsObj[_hostUrlKey].Value.ToString();
                }

                throw new Exception("未找到配置项");
            }
        }

        /// <summary>
        /// 升级服务器版本验证
        /// </summary>
        public static Uri CheckUrl
        {
            get
            {
                return new Uri(HostUrl + "/" + _checkVersionUri);
            }
        }


        /// <summary>
        /// 当前版本号
        /// </summary>
        public static string CurrVersion
        {
            get
            {
                if (_settingsObj != null)
                {
                    if (_settingsObj.AllKeys.Contains(_currVersion))
                        return _settingsObj[_currVersion].Value.ToString();
                }

                throw new Exception("未找到配置项");
            }
        }

        /// <summary>
        /// 当前升级域
        /// </summary>
        public static string CurrVersionDomain
        {
            get
            {
                if (_settingsObj != null)
                {
                    if (_settingsObj.AllKeys.Contains(_currVersionDomain))
                        return _settingsObj[_currVersionDomain].Value.ToString();
                }

                throw new Exception("未找到配置项");
            }
        }

        /// <summary>
        /// 当前程序启动路径
        /// </summary>
        public static string CurrMainExeStartPath
        {
            get
            {
                if (_settingsObj != null)
                {
                    if (_settingsObj.AllKeys.Contains(_mainStartPath))
                        return _settingsObj[_mainStartPath].Value.ToString();
                }

                throw new Exception("未找到配置项");
            }
        }


        /// <summary>
        /// Reopens and saves the file rather than writing through _settingsObj, so CurrVersion
        /// keeps returning the old value for the life of the process. Returns false without writing
        /// when settings were never loaded or the CurrVersion key is absent.
        /// </summary>
        public static bool UpdateVersion(string verNo)
        {
            if (_settingsObj != null)
            {
                if (_settingsObj.AllKeys.Contains(_currVersion))
                {
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.TrimEnd('\\') + "\\" + _updaterSettingsFileName;
                    var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    config.AppSettings.Settings[_currVersion].Value = verNo;
                    config.Save();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        public static void CheckNewVersionSnyc()
        {
            // Runs on the caller's thread, outside the check's catch, so an exception from
            // File.Delete reaches the caller and the check thread is never started.
            var list = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.updater.temp");
            foreach(var item  in list)
            {
                File.Delete(item);
            }

            Thread thread = new Thread(CheckNewVersion);
            // A background thread does not keep the process alive once the foreground threads end.
            thread.IsBackground = true;
            thread.Start();

            
        }

        static void CheckNewVersion()
        {
            // Missing-key exceptions from the settings getters, bad URLs, network and JSON
            // failures all land in the empty catch, leaving the application running unchanged.
            try
            {
                if (!_isHasUpdateFile || !_isHasSettingsFile)
                    return;

                var new_version = CheckHostNewVersion();
                // This test comes before HasNewVersion, so a server reply that disables
                // auto-update stops here even when a newer version exists.
                if (new_version.IsAutoUpdate == (int)YesNo.No)
                    return;

                if (new_version.HasNewVersion)
                {
                    // Forced updates start without asking; otherwise the dialog is shown from this
                    // background thread and only OK starts the update.
                    if (new_version.IsForceUpdate == (int)YesNo.Yes)
                    {
                        StartUpdate();
                    }
                    else
                    {
                        DialogResult dr = MessageBox.Show("检测到新版本，是否更新？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                        if (dr == DialogResult.OK)
                        {
                            StartUpdate();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 启动升级程序
        /// </summary>
        static void StartUpdate()
        {
             Process pro = new Process();

            pro.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, _updaterFileName);
            pro.StartInfo.UseShellExecute = true;

            ArgsBuilder args = new ArgsBuilder();
            // Only the file name of the running executable is passed, quoted by ArgsBuilder:
            // "Main.exe" becomes "\"Main.exe\" ".
            args.Add(Path.GetFileName(Application.ExecutablePath));

            pro.StartInfo.Arguments = args.ToString();
            pro.Start();

            // Ends the whole process, not just the check thread, right after the updater has been
            // started.
            Environment.Exit(0);
        }

        /// <summary>
        /// 获取远程版本号
        /// </summary>
        public static CheckRequest CheckHostNewVersion()
        {
            var result = new CheckRequest() { HasNewVersion=false };
            if (string.IsNullOrEmpty(CheckUrl.Scheme))
            {
                MessageBox.Show("配置文件中更新服务器地址有误！");
                return result;
            }

            // Reading CurrVersion or CurrVersionDomain throws when either key is missing, which
            // ends the check through the caller's catch.
            var para = new GetCheckVersion()
            {
                 CurrenVersion= CurrVersion,
                  UpdateDomain= CurrVersionDomain
            };

            string check_para = JsonConvert.SerializeObject(para);
            // When the post does not succeed, the initial result with HasNewVersion false is
            // returned, so no update starts.
            Mitevex.His.Common.Functional.Unit.NetworkTool.Models.Result res = StaticWebHelper.WebClient.Post(CheckUrl, check_para);
            if (res.Success)
            {
                // Response is turned into a string and parsed as a CheckRequest; fields absent
                // from the JSON keep their defaults.
                result = JsonConvert.DeserializeObject<CheckRequest>(res.Response.ToString());
            }

            return result;
        }
    }
}
