/*
 * Each case writes UpdaterSettings.config with HostUri aimed at the fixture server, then runs a
 * static job in a new AppDomain. The job stores its answer as JSON in that domain's "result" data
 * slot, and Run reads it back before unloading the domain.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using RenbeRex.Hospital.Updater.Plugin;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// UpdateUtils reads UpdaterSettings.config once, in its static constructor: each case lays the file down
    /// beside the tests (the current directory is moved there too, unless a case names another folder) and
    /// runs in a fresh AppDomain.
    /// </summary>
    [Collection("server")]
    public class UpdaterTests
    {
        static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Settings = Path.Combine(Base, "UpdaterSettings.config");
        readonly ServerFixture _server;

        public UpdaterTests(ServerFixture server) { _server = server; }

        string Run(string version, string domain, CrossAppDomainDelegate job, string folder = null)
        {
            // HostUri gets no trailing slash; keys such as VersionDemain are spelled as they are
            // read.
            File.WriteAllText(Settings, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
                + "<add key=\"HostUri\" value=\"" + _server.Url.ToString().TrimEnd('/') + "\" />"
                + "<add key=\"CurrVersion\" value=\"" + version + "\" /><add key=\"VersionDemain\" value=\"" + domain + "\" />"
                + "<add key=\"MainExeStartPath\" value=\"Host.exe\" /></appSettings></configuration>");
            string cwd = Directory.GetCurrentDirectory();
            // The same setup information lets the new domain load the test assemblies from this
            // folder.
            AppDomain domainOfCase = AppDomain.CreateDomain("updater", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The current directory belongs to the process, so the new domain sees it too; the
                // finally block puts it back.
                Directory.SetCurrentDirectory(folder ?? Base);
                domainOfCase.DoCallBack(job);
                // Only the JSON string comes back across the domain boundary.
                return (string)domainOfCase.GetData("result");
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                AppDomain.Unload(domainOfCase);
            }
        }

        /// <summary>
        /// These are static, so the delegate can run in the other domain without carrying a test
        /// instance with it.
        /// </summary>
        static void Result(object value) => AppDomain.CurrentDomain.SetData("result", JsonConvert.SerializeObject(value));
        static void Check() => Result(UpdateUtils.CheckHostNewVersion());
        static void Update() => Result(UpdateUtils.UpdateVersion("1.0.1"));

        [Fact]
        public void CheckHostNewVersionComparesWithServer()
        {
            // The server builds Uri as its host plus packages/domain/version.zip, and _server.Url
            // already ends in "/". The flags and note come from the RenbeRex.Hospital.Host line in
            // versions.txt.
            Assert.Equal("{\"HasNewVersion\":true,\"Uri\":\"" + _server.Url + "packages/RenbeRex.Hospital.Host/1.0.1.zip\",\"NewVersionNo\":\"1.0.1\",\"Note\":\"Queue display fixed\",\"IsAutoUpdate\":1,\"IsForceUpdate\":1}",
                Run("1.0.0", "RenbeRex.Hospital.Host", Check));
            Assert.StartsWith("{\"HasNewVersion\":false,", Run("1.0.1", "RenbeRex.Hospital.Host", Check));
            // The server's 404 for an unknown domain is expected to give an empty answer: nulls
            // and zero flags.
            Assert.Equal("{\"HasNewVersion\":false,\"Uri\":null,\"NewVersionNo\":null,\"Note\":null,\"IsAutoUpdate\":0,\"IsForceUpdate\":0}",
                Run("1.0.0", "Unknown.Domain", Check));
        }

        [Fact]
        public void CheckHostNewVersionFindsSettingsWhenStartedFromAnotherFolder()
        {
            // With the current directory moved to the temp folder, the settings file must still be
            // found beside the tests.
            Assert.StartsWith("{\"HasNewVersion\":true,", Run("1.0.0", "RenbeRex.Hospital.Host", Check, Path.GetTempPath()));
        }

        [Fact]
        public void UpdateVersionWritesSettingsFile()
        {
            Assert.Equal("true", Run("1.0.0", "RenbeRex.Hospital.Host", Update));
            // The new version is written back into the settings file.
            Assert.Contains("<add key=\"CurrVersion\" value=\"1.0.1\" />", File.ReadAllText(Settings));
        }
    }
}
