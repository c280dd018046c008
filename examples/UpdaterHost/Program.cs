using System;
using System.Threading;
using Newtonsoft.Json;
using RenbeRex.Hospital.Updater.Plugin;
using RenbeRex.Hospital.Updater.Plugin.Entitys;

namespace UpdaterHost
{
    /// <summary>
    /// The program being updated: at start-up it asks the update server through the plug-in. Started with the
    /// argument "updated" it plays the start after updater.exe has installed the new version, and records it.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("UpdaterHost {0} ({1}), update check at {2}", UpdateUtils.CurrVersion, UpdateUtils.CurrVersionDomain, UpdateUtils.CheckUrl);
            CheckRequest check = UpdateUtils.CheckHostNewVersion();
            Console.WriteLine("CheckHostNewVersion: " + JsonConvert.SerializeObject(check));

            if (args.Length > 0 && args[0] == "updated")
            {
                Console.WriteLine("UpdateVersion({0}): {1}", check.NewVersionNo, UpdateUtils.UpdateVersion(check.NewVersionNo));
                return;
            }

            Console.WriteLine("CheckNewVersionSnyc: a new version makes it start updater.exe and exit");
            UpdateUtils.CheckNewVersionSnyc();
            Thread.Sleep(5000);
            Console.WriteLine("No update started: UpdaterHost {0} goes on running", UpdateUtils.CurrVersion);
        }
    }
}
