using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace HomeTaxMaster.Tests
{
    /// <summary>
    /// Starts the site stand-in (stubs/sites/server.py) on a free port with a data folder of its own, for
    /// the tests of the web jobs; the driver stand-in finds the port in SITES_PORT.
    /// </summary>
    public sealed class SitesFixture : IDisposable
    {
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "sites-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process server;

        public SitesFixture()
        {
            var probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            Port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("SITES_PORT", Port.ToString());
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --data \"{2}\"",
                Path.Combine(root, "stubs", "sites", "server.py"), Port, DataDir)) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("the site stand-in did not start");
        }

        /// <summary>Writes a data file that the pages and site_*.py read.</summary>
        public void WriteData(string name, string text)
        {
            File.WriteAllText(Path.Combine(DataDir, name), text);
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    [CollectionDefinition("Sites")]
    public class SitesCollection : ICollectionFixture<SitesFixture> { }
}
