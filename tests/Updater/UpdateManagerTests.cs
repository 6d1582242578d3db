using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Ionic.Zip;
using MITEVEX.LANNERO.ScaleIntegration.Updater;
using Xunit;

namespace Backend.Tests.Updater
{
    public class UpdateManagerTests
    {
        [Fact]
        public void InstallsANewerZipFromTheUpdateServer()
        {
            // A Guid in "N" format names a fresh temporary root for this run.
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var served = Directory.CreateDirectory(Path.Combine(root, "served")).FullName;
            var install = Directory.CreateDirectory(Path.Combine(root, "install")).FullName;
            File.WriteAllText(Path.Combine(served, "version.txt"), "1.2.0.0");
            // The old file shows below that installing replaces existing content.
            File.WriteAllText(Path.Combine(install, "client.txt"), "old");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("client.txt", "new");
                // The entry under "Data/" checks that subfolders are created on extract.
                zip.AddEntry("Data/settings.txt", "x");
                zip.Save(Path.Combine(served, "ScaleClient.zip"));
            }

            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Each request is answered with the served file that its path names.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    // The leading slash is trimmed because Path.Combine drops served when the
                    // second path is rooted, as "/version.txt" would be.
                    var bytes = File.ReadAllBytes(Path.Combine(served, context.Request.Url.AbsolutePath.TrimStart('/')));
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            try
            {
                var server = new Uri("http://127.0.0.1:" + port + "/");
                var version = UpdateManager.CheckForUpdates(new Uri(server, "version.txt"));
                Assert.True(VersionHelper.ParseVersionValue(version) > VersionHelper.ParseVersionValue(new Version(1, 1, 0, 0)));
                Assert.True(VersionHelper.ParseVersionValue(new Version(2, 0, 0, 0)) > VersionHelper.ParseVersionValue(new Version(1, 10, 0, 0)));

                UpdateManager.UpdateScaleFiles(new Uri(server, "ScaleClient.zip"), install);

                Assert.Equal("new", File.ReadAllText(Path.Combine(install, "client.txt")));
                Assert.True(File.Exists(Path.Combine(install, "Data", "settings.txt")));
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port, which is read back and released
        /// so HttpListener can take it.
        /// </summary>
        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
