using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Common.Managers.UserActivity;
using Common.StatisticsMessaging;
using Common.Utils;
using Common.Windows.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every class in the "store" collection shares one Store instance, so all of them write to one
    /// post log. Posted therefore filters by installId.
    /// </summary>
    [Collection("store")]
    public class StatisticsTests
    {
        private readonly Store store;
        /// <summary>
        /// xunit builds a new instance for each test, so each test gets its own installId and reads
        /// back only the messages it sent.
        /// </summary>
        private readonly string installId = Guid.NewGuid().ToString();

        public StatisticsTests(Store store)
        {
            this.store = store;
        }

        private Statistics NewStatistics(string url, LogglyConfig loggly = null)
        {
            return new Statistics(url, "1.2.3", new PlatformUtility(), "Downloader", "hwid-1", installId, true, loggly)
            { ApkPackageName = "com.example.game", SourceUrl = "web", GoogleAnalyticsId = "UA-1" };
        }

        // The bodies this test's Statistics posted to the route, in order.
        private JObject[] Posted(string route)
        {
            // Each log line is the route, one space, then the JSON body. The space in the match
            // keeps "/stats/action" from matching a longer route.
            return store.Posts().Split('\n').Where(p => p.StartsWith(route + " ") && p.Contains(installId))
                .Select(p => JObject.Parse(p.Substring(route.Length + 1))).ToArray();
        }

        [Fact]
        public void ActionsAndExceptionsReachStatisticsAndLoggly()
        {
            var section = new XmlDocument();
            section.LoadXml("<log4net><appender name='Loggly' type='log4net.loggly.LogglyAppender, log4net-loggly'><rootUrl value='" + Store.Url +
                            "/loggly/'/><inputKey value='token-1'/><tag value='Downloader'/></appender></log4net>");
            var stats = NewStatistics(Store.Url + "/stats", LogglyQueue.GetLogglyConfig(section.DocumentElement));

            stats.ActionLog(Status.DownloaderInitialization);
            stats.SendException(new InvalidOperationException("disk gone"));
            // The post log is read only after Stop returns.
            stats.Stop(8000);

            // Each message must arrive twice: once on the statistics route and once on the Loggly
            // route. The Loggly route is built from the rootUrl, inputKey and tag values in the
            // config above.
            foreach (var route in new[] { "/stats/", "/loggly/inputs/token-1/tag/Downloader," })
            {
                var action = Posted(route + "action").Single();
                Assert.Equal((int)Status.DownloaderInitialization, (int)action["Status"]);
                Assert.Equal("com.example.game", (string)action["ApkPackageName"]);
                foreach (var message in new[] { action, Posted(route + "exception").Single() })
                {
                    Assert.Equal(new[] { "hwid-1", installId, "1.2.3", "web", "UA-1", "Downloader" },
                        new[] { "Hwid", "InstallId", "Version", "SourceUrl", "GoogleAnalyticsId", "EmulatorType" }.Select(k => (string)message[k]));
                }
                Assert.Contains("disk gone", (string)Posted(route + "exception").Single()["Exception"]);
            }
        }

        [Fact]
        public void UnreachableServerNeitherThrowsNorBlocksPastTheTimeout()
        {
            var section = new XmlDocument();
            section.LoadXml("<log4net><appender name='File' type='log4net.Appender.FileAppender'/></log4net>");
            // A log4net section without a Loggly appender gives no config, so this Statistics
            // posts to the statistics URL alone.
            Assert.Null(LogglyQueue.GetLogglyConfig(section.DocumentElement));

            // Nothing listens on port 1 of the loopback address, so every send fails.
            var stats = NewStatistics("http://127.0.0.1:1/stats");
            stats.ActionLog(Status.GeneralError);
            var watch = Stopwatch.StartNew();
            stats.Stop(1000);
            // The bound is twice the Stop timeout, which leaves slack for thread scheduling.
            Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
        }

        [Fact]
        public void CollectArtifactsSendsTheInstallerLogsThatExist()
        {
            var profile = Path.Combine(Path.GetTempPath(), "artifacts-" + installId);
            // This is LocalApplicationData relative to UserProfile, rebuilt under the temp
            // profile. The Substring assumes the first path starts with the second.
            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                .Substring(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile).Length).TrimStart(Path.DirectorySeparatorChar);
            var product = Path.Combine(profile, localAppData, "ElranexGame");
            Directory.CreateDirectory(Path.Combine(product, "logs"));
            File.WriteAllText(Path.Combine(product, ArtifactsCollector.MsiLogFileName), "msi log");
            File.WriteAllText(Path.Combine(product, "logs", "downloader.log"), "downloader log");
            try
            {
                // The install folder is never created; only the two logs under the profile exist.
                ArtifactsCollector.CollectArtifacts(NewStatistics(Store.Url + "/stats"), new PlatformUtility(), Path.Combine(profile, "install"), profile);

                var files = store.Posts().Split('\n').Where(p => p.StartsWith("/stats/file?") && p.Contains(installId)).ToArray();
                // One upload for each log written above.
                Assert.Equal(2, files.Length);
                Assert.Contains(files, p => p.Contains("type=MsiLog&name=msi.log") && p.EndsWith(" msi log"));
                Assert.Contains(files, p => p.Contains("type=ArtifactsLog&name=downloader.log") && p.EndsWith(" downloader log"));
            }
            finally
            {
                // Recursive, so the logs and their folders go too.
                Directory.Delete(profile, true);
            }
        }

        [Fact]
        public void UserActivityIntervalsAreSentOnSwitchAndStop()
        {
            var stats = NewStatistics(Store.Url + "/stats");
            var manager = new UserActivityManager(stats, "com.example.game");

            manager.Activate();
            Thread.Sleep(50);
            manager.Idle();
            Thread.Sleep(50);
            manager.Activate();
            Thread.Sleep(50);
            manager.Stop();

            // An idle gap under its threshold: the two active intervals are sent as one at Stop.
            var merging = new UserActivityManager(stats, "com.example.merged", null, TimeSpan.FromHours(1));
            merging.Activate();
            Thread.Sleep(100);
            merging.Idle();
            Thread.Sleep(20);
            merging.Activate();
            Thread.Sleep(50);
            merging.Stop();
            stats.Stop(8000);

            var activities = Posted("/stats/activity");
            // The first manager sends active, idle, active. The merging manager adds one active at
            // Stop.
            Assert.Equal(new[] { "active", "active", "idle", "active" }, activities.Select(a => (string)a["Type"]));
            Assert.All(activities, a => Assert.True((DateTime)a["StartDate"] < (DateTime)a["StopDate"]));
            // The merged interval spans at least 100 + 20 + 50 = 170 ms of sleep. The 160 ms bound
            // leaves 10 ms for timer resolution.
            Assert.True(((DateTime)activities[3]["StopDate"] - (DateTime)activities[3]["StartDate"]).TotalMilliseconds >= 160);
        }
    }
}
