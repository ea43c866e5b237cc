using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;
using Common.StatisticsMessaging;
using Common.Windows.Utils;
using Downloader;
using Downloader.Objects;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    [Collection("store")]
    public class DownloadTests : IDisposable
    {
        private const string DotNetKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "downloads-" + Guid.NewGuid().ToString("N"));
        private readonly List<DownloadManagerProgressChangedEventArgs> progress = new List<DownloadManagerProgressChangedEventArgs>();
        private readonly List<DownloadManagerCompletedEventArgs> completions = new List<DownloadManagerCompletedEventArgs>();
        private readonly ManualResetEvent completed = new ManualResetEvent(false);
        /// <summary>
        /// This is true only when the constructor added Release, so Dispose removes nothing it
        /// didn't add.
        /// </summary>
        private readonly bool dotNetRecorded;
        private readonly string msiUrl = Url("part-a.bin");
        private DownloadManager manager;

        public DownloadTests()
        {
            Directory.CreateDirectory(dir);
            // .NET 4.5.1 is recorded as installed where SysInfo looks, so only the files a test names are queued.
            using (var key = Registry.LocalMachine.CreateSubKey(DotNetKey))
                if (key.GetValue("Release") == null)
                {
                    // This is the DotNet451Release value that SysInfo checks.
                    key.SetValue("Release", 378675);
                    dotNetRecorded = true;
                }
        }

        public void Dispose()
        {
            if (dotNetRecorded)
                using (var key = Registry.LocalMachine.OpenSubKey(DotNetKey, true))
                    key.DeleteValue("Release");
            if (manager != null)
                File.Delete(Path.Combine(manager.DownloaderPath, "part-a.bin"));
            Directory.Delete(dir, true);
        }

        private static string Url(string name) => Store.Url + "/downloads/" + name;

        private static byte[] Data(string name) => File.ReadAllBytes(Path.Combine(Store.Root, "stubs", "store", "data", "downloads", name));

        private List<Downloader.Gidora.DownloadResult> Download(StartupData startupData, bool emulatorNeedsUpdate,
                                                                ApplicationSettings371 applicationData, CalreLioData calreLioData)
        {
            var platformUtility = new PlatformUtility();
            var stats = new Statistics(Store.Url, "1.0.0.0", platformUtility, "Downloader", "hwid", "install", null, null);
            var envData = new EnvironmentData {SysInfo = new SysInfo(platformUtility, dir, false), EmulatorNeedsUpdate = emulatorNeedsUpdate};
            startupData.LocalAppDataPath = dir;
            manager = new DownloadManager(stats, startupData, envData, applicationData, calreLioData, msiUrl, Url("part-b.bin"));
            // The handlers can run on other threads, so the lists are locked.
            manager.ProgressChanged += (s, e) => { lock (progress) progress.Add(e); };
            manager.DownloadCompleted += (s, e) => { lock (completions) completions.Add(e); completed.Set(); };
            // The task can end before DownloadCompleted fires, so the event is awaited too.
            Assert.True(manager.StartDownloadAsync().Wait(30000));
            Assert.True(completed.WaitOne(5000));
            // A second DownloadCompleted arriving in this pause would fail Assert.Single.
            Thread.Sleep(300);
            return Assert.Single(completions).Results;
        }

        [Fact]
        public void DownloadsQueuedFilesInSegmentsWithProgress()
        {
            var startupData = new StartupData {RetryCount = 2, GameJsonUrl = Url("part-b.bin"), GameJsonFilePath = Path.Combine(dir, "app.json")};

            var results = Download(startupData, true, new ApplicationSettings371(), null);

            // Completion order isn't fixed, so the URLs are sorted; msiUrl is queued because
            // emulatorNeedsUpdate is true.
            Assert.Equal(new[] {msiUrl, startupData.GameJsonUrl}, results.Select(r => r.FileUrl).OrderBy(u => u));
            Assert.All(results, r => Assert.True(r.Success));
            Assert.Equal(Data("part-a.bin"), File.ReadAllBytes(Path.Combine(manager.DownloaderPath, "part-a.bin")));
            Assert.Equal(Data("part-b.bin"), File.ReadAllBytes(startupData.GameJsonFilePath));
            long total = Data("part-a.bin").Length + Data("part-b.bin").Length;
            Assert.Equal(new[] {total, total}, new[] {manager.DownloadedBytes, manager.TotalBytes});
            // At least one report must come midway with time left, and a final one at the full
            // total with none.
            Assert.Contains(progress, p => p.DownloadedBytes < p.TotalBytes && p.RemainingMs > 0);
            Assert.Contains(progress, p => p.DownloadedBytes == total && p.RemainingMs == 0);
        }

        [Fact]
        public void SkipsExistingFileAndCompletesFailedOptionalOne()
        {
            var startupData = new StartupData {RetryCount = 2, CalrelioJsonUrl = Url("part-b.bin"), CalrelioJsonFilePath = Path.Combine(dir, "calrelio.json")};
            File.WriteAllText(startupData.CalrelioJsonFilePath, "{}");
            var iconUrl = Url("missing.png");
            var watch = Stopwatch.StartNew();

            var results = Download(startupData, true, null, new CalreLioData {IconUrl = iconUrl});

            // The existing file is kept, not downloaded again, and gives no result.
            Assert.Equal("{}", File.ReadAllText(startupData.CalrelioJsonFilePath));
            // There are only two results: the MSI and the icon.
            Assert.Equal(2, results.Count);
            Assert.True(results.Single(r => r.FileUrl == msiUrl).Success);
            var icon = results.Single(r => r.FileUrl == iconUrl);
            Assert.False(icon.Success);
            Assert.IsType<WebException>(icon.Exception);
            // A failed icon leaves no partial file behind.
            Assert.Empty(Directory.GetFiles(dir, "calrelio.icon*"));
            // RetryCount 2 means two tries, about a second apart.
            Assert.True(watch.ElapsedMilliseconds >= 1000, "the failed file was tried twice, a second apart");
        }

        [Fact]
        public void NothingQueuedCompletesWithNoResults()
        {
            // With no emulator update and no URLs, nothing is queued, but completion still fires.
            Assert.Empty(Download(new StartupData {RetryCount = 2}, false, null, null));
        }
    }
}
