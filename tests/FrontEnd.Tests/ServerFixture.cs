/*
 * Runs UpdateServer.exe under mono on a free loopback port, once for every test class in the
 * "server" collection, and kills it when they are done.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>Starts stubs/UpdateServer (copied beside the tests) with mono on a free 127.0.0.1 port.</summary>
    public class ServerFixture : IDisposable
    {
        public readonly Uri Url;
        public readonly string Uploads = Path.Combine(Path.GetTempPath(), "FrontEnd.Tests.uploads");
        readonly Process _server;

        public ServerFixture()
        {
            // Port 0 lets the system choose a free port; the probe is stopped at once so the
            // server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The uploads path is quoted in case it contains spaces.
            _server = Process.Start(new ProcessStartInfo("mono", "UpdateServer.exe " + port + " \"" + Uploads + "\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the server prints its first line, written after listener.Start, so no
            // test sends a request too early.
            _server.StandardOutput.ReadLine(); // "listening on …"
            Url = new Uri("http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
