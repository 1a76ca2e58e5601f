/*
 * Helpers the tests share for the config and log files, a local licence-server URL, the typed-URL
 * registry key and polling. Because tests share these files and keys, the assembly runs them one
 * at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using notracks.client.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace notracks.client.Tests
{
    internal static class Settings
    {
        public const string TypedUrls = "Software\\Microsoft\\Internet Explorer\\TypedURLs";

        public static void Write(string lines)
        {
            Directory.CreateDirectory(ConfigManager.Folder);
            File.WriteAllText(Path.Combine(ConfigManager.Folder, "config.txt"), lines);
            // Removing the old log lets each test read only the lines it caused; a missing file is
            // not an error.
            File.Delete(Path.Combine(ConfigManager.Folder, "log.txt"));
        }

        public static string Log()
        {
            try
            {
                return File.ReadAllText(Path.Combine(ConfigManager.Folder, "log.txt"));
            }
            catch (IOException)
            {
                // Not written yet, or being written.
                return "";
            }
        }

        // A URL on a free port of this machine; the stand-in is started there when asked.
        public static string Server(bool start)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://localhost:" + ((IPEndPoint) probe.LocalEndpoint).Port + "/";
            probe.Stop();

            if (start)
                LicenseServer.Program.Start(url);

            return url;
        }

        public static void TypedUrlsWithTwoValues()
        {
            // Deleting the whole IE key first, with no error if it is absent, keeps values from
            // earlier tests out of the count.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Microsoft\\Internet Explorer", false);
            var key = Registry.CurrentUser.CreateSubKey(TypedUrls);
            key.SetValue("url1", "http://example.org/");
            key.SetValue("url2", "http://example.net/");
            key.Close();
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();

            // Polls every 50 ms until the condition holds or time runs out, then checks once more,
            // so 5000 allows about 100 polls.
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
                Thread.Sleep(50);

            return condition();
        }
    }
}
