using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The install flow (D1–D5, D12): the installer as its own process (a copy of the Mono runtime named like a downloaded
    /// installer) in a folder of its own, against the store, Windows Installer, .NET and third-party installer stand-ins.
    /// </summary>
    [Collection("store")]
    public class InstallTests : IDisposable
    {
        private readonly Store store;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is where local app data ends up, since HOME is dir and XDG_DATA_HOME is cleared in
        /// Isolated.
        /// </summary>
        private string Local => Path.Combine(dir, ".local", "share", "ElranexGame");
        private string Emulator => Path.Combine(dir, "app", "ElranexGame");
        private string Desktop => Path.Combine(dir, "Desktop");

        public InstallTests(Store store)
        {
            this.store = store;
            Directory.CreateDirectory(Desktop);
        }

        public void Dispose()
        {
            // A deletion error is ignored, so a folder still in use can be left behind.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void D1_D4_D12_CommonAppThroughTheWindow_NetAndEmulatorInstalled_ShortcutsLaunchResumeThirdParty()
        {
            // A user who ran the app launcher before: the store's shortcut comes with the upgrade (ShortcutHelper).
            Directory.CreateDirectory(Local);
            File.WriteAllText(Path.Combine(Local, "userconfig.json"), "{}");
            string resumeDuringRun = null;
            var statuses = Install("Elranex_com.example.game_web.exe", new[] { ("LaunchAppMode", "App"),
                ("ThirdPartyExe", Path.Combine(Store.Root, "stubs", "thirdparty", "ThirdPartySetup.exe")), ("ThirdPartyExeArg", "/S") }, process =>
            {
                var window = WaitForWindow(process);
                // There must be exactly one file: the installer copied into the resume folder
                // while it runs.
                resumeDuringRun = Directory.GetFiles(Path.Combine(dir, "ElranexGame_resume")).Single();
                Click(window, 30, 142);   // the terms box
                Click(window, 477, 302);  // Continue
            });

            Assert.Equal(Path.Combine(dir, "ElranexGame_resume", "Elranex_com.example.game_web.exe"), resumeDuringRun);
            // The resume folder is removed once the install has finished.
            Assert.False(Directory.Exists(Path.Combine(dir, "ElranexGame_resume")));
            Assert.Contains("Release 378675", File.ReadAllText(Path.Combine(Local, "dotnet.log")));
            Assert.Contains("ElranexGame\tVersionString=3.1.0.0", File.ReadAllText(Path.Combine(dir, "products.txt")));
            Assert.Equal("Communicator.exe --appId=com.example.game --source=web --hide --from-shortcut --google-analytics-id=12345",
                File.ReadAllText(Path.Combine(Emulator, "started.log")).Trim());
            // All four shortcuts must also be recorded in UninstallData.xml, one FilePath each.
            Assert.Equal(new[] { "Chess.lnk", "Elranex.lnk", "Maps.lnk", "Play Store.lnk" }, Directory.GetFiles(Desktop).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(4, Regex.Matches(File.ReadAllText(Path.Combine(Local, "UninstallData.xml")), "<FilePath>").Count);
            Assert.Equal("/S", File.ReadAllText(Path.Combine(dir, "ThirdPartySetup.exe.log")).Trim());
            AssertInOrder(statuses, Status.UserAcceptedTermsOfService, Status.DownloaderDotNetInstallationRequired, Status.DownloadProcessBegin,
                Status.DownloaderDotNetStartDownloading, Status.DownloadMsiBegin, Status.DownloaderDotNetStartInstallation, Status.DownloaderDotNetCompleteInstallation,
                Status.ThirdPartySoftwareStartInstallation, Status.ThirdPartySoftwareInstalled, Status.LaunchCommunicator, Status.DownloaderInstallationFinished);
        }

        [Fact]
        public void D2_StoreOnly_EmulatorAndStoreShortcutThenTheStoreLaunched()
        {
            // -q runs with no window, and CommonApp false keeps the run to the store.
            var statuses = Install("Elranex_web.exe", new[] { ("CommonApp", "false") }, null, "-q");
            Assert.Equal($"calrelio/calrelio.exe --calrelio-json={Local}/calrelio.json --source=web --google-analytics-id=12345 --silent-mode=InstallApp",
                File.ReadAllText(Path.Combine(Emulator, "started.log")).Trim());
            // There is no game folder, because only the store was set up.
            Assert.False(Directory.Exists(Path.Combine(Local, "com.example.game")));
            AssertInOrder(statuses, Status.DownloadMsiBegin, Status.CalreLioLaunched, Status.DownloaderInstallationFinished);
        }

        [Fact]
        public void D3_UpToDateEmulatorKept_OlderOneUpdated_X32EmulatorRefusesX64App()
        {
            var package = File.ReadAllText(Path.Combine(Store.Root, "stubs", "store", "data", "installer", "Elranex.msi"));
            // This installs the version the store serves, so the run that follows downloads no
            // MSI.
            Msiexec(package);
            var statuses = Install("Elranex_com.example.game_web.exe", new (string, string)[0], null, "-q");
            Assert.DoesNotContain(Status.DownloadMsiBegin, statuses);
            Assert.False(File.Exists(Path.Combine(Local, "msi.log")));
            Assert.Contains(Status.DownloaderInstallationFinished, statuses);

            Msiexec(package.Replace("ProductVersion=3.1.0.0", "ProductVersion=3.0.0.0"));
            statuses = Install("Elranex_com.example.game_web.exe", new (string, string)[0], null, "-q");
            AssertInOrder(statuses, Status.DownloadMsiBegin, Status.DownloaderInstallationFinished);
            Assert.Contains("VersionString=3.1.0.0", File.ReadAllText(Path.Combine(dir, "products.txt")));

            // The absence of this file afterwards shows that nothing was launched.
            File.Delete(Path.Combine(Emulator, "started.log"));
            Msiexec(package.Replace("ApkPlatform=X64", "ApkPlatform=X32"));
            // An X32 emulator refuses the x64 game, and the Downloader stops before downloading
            // anything.
            statuses = Install("Elranex_com.example.x64game_web.exe", new (string, string)[0], null, "-q");
            Assert.Contains("Application 'X64 Game' is not available", File.ReadAllText(Path.Combine(Local, "logs", "Downloader.log")));
            Assert.DoesNotContain(Status.DownloadProcessBegin, statuses);
            Assert.False(File.Exists(Path.Combine(Emulator, "started.log")));
        }

        [Fact]
        public void D5_QuietRunShowsNoWindowAndInstallsAsD1()
        {
            // This records .NET 4.5.1 as installed, so no .NET install status is sent.
            Run(Path.Combine(Store.Root, "out", "NDP451-KB2858728-x86-x64-AllOS-ENU.exe"), "");   // .NET 4.5.1 is there
            var statuses = Install("Elranex_com.example.game_web.exe", new[] { ("LaunchAppMode", "App") }, process =>
            {
                // This polls every 200 ms until the installer exits; no window may appear at any
                // point.
                while (!process.WaitForExit(200))
                    Assert.Null(FindWindow());
            }, "-q");
            Assert.StartsWith("Communicator.exe --appId=com.example.game", File.ReadAllText(Path.Combine(Emulator, "started.log")));
            Assert.Contains("Elranex.lnk", Directory.GetFiles(Desktop).Select(Path.GetFileName));
            Assert.DoesNotContain(Status.DownloaderDotNetInstallationRequired, statuses);
            AssertInOrder(statuses, Status.DownloaderEnterSilentMode, Status.DownloadProcessBegin, Status.DownloadMsiBegin, Status.DownloaderInstallationFinished);
        }

        #region Helpers

        /// <summary>
        /// Runs the installer named installerName with the given settings and arguments until it ends (while drives it);
        /// returns the statistics' actions it sent.
        /// </summary>
        private Status[] Install(string installerName, (string key, string value)[] settings, Action<Process> drive, params string[] args)
        {
            var app = Directory.CreateDirectory(Path.Combine(dir, "app")).FullName;
            SaveConfig(Path.Combine(Store.Root, "out", "Downloader.exe.config"), Path.Combine(app, "Downloader.exe.config"), settings);
            File.Copy(Path.Combine(Store.Root, "out", "Downloader.exe"), Path.Combine(app, "Downloader.exe"), true);   // Mono reads a linked exe's config beside its target
            // Everything not copied above is symlinked.
            foreach (var file in Directory.GetFiles(Path.Combine(Store.Root, "out")).Where(f => !File.Exists(Path.Combine(app, Path.GetFileName(f)))))
                Run("ln", $"-s \"{file}\" \"{app}\"");
            var launcher = Path.Combine(dir, installerName);
            // The file name carries the app id and source that the run is checked against.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, launcher, true);

            // These are the posts seen before this run; only later ones are parsed.
            var posts = store.Posts().Length;
            using (var process = Process.Start(Isolated(new ProcessStartInfo(launcher, $"\"{app}/Downloader.exe\" " + string.Join(" ", args)))))
            {
                try
                {
                    // drive runs while the installer is alive; if it throws, the finally block
                    // still runs.
                    drive?.Invoke(process);
                    Assert.True(process.WaitForExit(90000));
                }
                finally
                {
                    // This keeps a hung installer from outliving the test.
                    if (!process.HasExited) process.Kill();
                }
            }
            // The status numbers come from the statistics posts, in the order they were sent.
            return Regex.Matches(store.Posts().Substring(posts), "/statistics/action .*\"Status\":(\\d+)").Cast<Match>()
                .Select(m => (Status) int.Parse(m.Groups[1].Value)).ToArray();
        }

        /// <summary>
        /// Saves the config file source as target, with the given appSettings values.
        /// </summary>
        internal static void SaveConfig(string source, string target, (string key, string value)[] settings)
        {
            var config = XDocument.Load(source);
            foreach (var (key, value) in settings)
                config.Descendants("add").First(a => (string) a.Attribute("key") == key).SetAttributeValue("value", value);
            config.Save(target);
        }

        /// <summary>
        /// The test's own home, temp folder, registry and installed products; the .NET installer's URL (not the store's)
        /// reaches the store through the proxy setting.
        /// </summary>
        private ProcessStartInfo Isolated(ProcessStartInfo info)
        {
            info.UseShellExecute = false;
            // Without XDG_DATA_HOME, Mono puts local app data under HOME/.local/share, where Local
            // expects it.
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            // TMPDIR also points to dir, which is where the resume folder appears.
            info.EnvironmentVariables["HOME"] = info.EnvironmentVariables["TMPDIR"] = dir;
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            info.EnvironmentVariables["MSI_PRODUCTS_FILE"] = Path.Combine(dir, "products.txt");
            info.EnvironmentVariables["http_proxy"] = Store.Url;
            // Requests to the store go to it directly rather than through the proxy.
            info.EnvironmentVariables["no_proxy"] = "127.0.0.1";
            return info;
        }

        private void Run(string fileName, string arguments)
        {
            using (var process = Process.Start(Isolated(new ProcessStartInfo(fileName, arguments))))
                process.WaitForExit();
        }

        /// <summary>
        /// Installs package (the Windows Installer stand-in's text) where the Downloader finds the emulator.
        /// </summary>
        private void Msiexec(string package)
        {
            var file = Path.Combine(dir, "Elranex.msi");
            File.WriteAllText(file, package);
            Run("msiexec", $"/i \"{file}\" INSTALLDIR=\"{Emulator}\" /qn");
        }

        private static void AssertInOrder(Status[] statuses, params Status[] expected)
        {
            // This is a subsequence check: other statuses may come between the expected ones.
            var at = 0;
            foreach (var status in statuses)
                if (at < expected.Length && status == expected[at]) at++;
            // The message is built even when the check passes, so Math.Min keeps the index in
            // range once all statuses are found.
            Assert.True(at == expected.Length, $"{expected[Math.Min(at, expected.Length - 1)]} missing or out of order in {string.Join(", ", statuses)}");
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, int[] attributes);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, ulong delay);

        /// <summary>
        /// x, y, width and height of the shown top-level window (the installer's), or null.
        /// </summary>
        private static int[] FindWindow()
        {
            var display = XOpenDisplay(null);
            try
            {
                XQueryTree(display, XDefaultRootWindow(display), out _, out _, out var children, out var count);
                var attributes = new int[64];   // XWindowAttributes: x, y, width, height, ...; map_state at byte 92 (64-bit)
                // The first viewable top-level window wins; a count of 0 gives null.
                for (var i = 0; i < count; i++)
                    if (XGetWindowAttributes(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), attributes) != 0 && attributes[23] == 2)
                        return attributes.Take(4).ToArray();
                return null;
            }
            finally { XCloseDisplay(display); }
        }

        private static int[] WaitForWindow(Process process)
        {
            // This waits up to 600 × 100 ms = 60 s, ending early if the installer exits.
            for (var i = 0; i < 600 && !process.HasExited; i++, Thread.Sleep(100))
            {
                var window = FindWindow();
                if (window != null)
                {
                    // This gives the window a second to finish showing before it is clicked.
                    Thread.Sleep(1000);
                    return window;
                }
            }
            throw new TimeoutException("No window");
        }

        /// <summary>
        /// Clicks the window at a point of its designer's layout (560x340; Mono scales it to its font).
        /// </summary>
        private static void Click(int[] window, int x, int y)
        {
            var display = XOpenDisplay(null);
            // Multiplying before dividing matters: in a window 700 px wide, x = 477 becomes 477 ×
            // 700 / 560 = 596, while dividing first would give 0.
            XTestFakeMotionEvent(display, -1, window[0] + x * window[2] / 560, window[1] + y * window[3] / 340, 0);
            // XSync flushes each event to the X server before the next one is sent.
            XSync(display, false);
            XTestFakeButtonEvent(display, 1, true, 0);
            XSync(display, false);
            Thread.Sleep(100);
            XTestFakeButtonEvent(display, 1, false, 0);
            XSync(display, false);
            XCloseDisplay(display);
            // This gives the window half a second to react before the next click.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Presses Enter in the window that has the focus (a dialog's default button).
        /// </summary>
        internal static void PressEnter()
        {
            var display = XOpenDisplay(null);
            // The Return keysym is mapped to this display's keycode, which depends on the keyboard
            // map.
            var enter = XKeysymToKeycode(display, (IntPtr) 0xff0d);
            XTestFakeKeyEvent(display, enter, true, 0);
            XTestFakeKeyEvent(display, enter, false, 0);
            XSync(display, false);
            XCloseDisplay(display);
        }

        #endregion
    }
}
