using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;
using Downloader;
using Downloader.CommonProgressing;
using Downloader.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Downloader's start (S1, D6–D10): the named installer as its own process, or Program.Main in an application
    /// domain of its own (its own settings and statics; Mono's named mutex is shared by the process's domains).
    /// </summary>
    [Collection("store")]
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// The "N" format has no hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "startup-" + Guid.NewGuid().ToString("N"));

        public StartupTests()
        {
            Directory.CreateDirectory(dir);
            // Mono derives the per-user data folders from XDG_DATA_HOME, so what the Downloader
            // writes there stays under dir.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            // A failed cleanup doesn't fail the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void S1_GameSettingsFromStoreMergedWithInstallerName_DefaultUrlWhenRefused()
        {
            var app = Path.Combine(dir, "app");
            // The installer's name supplies the app id, the source "web" and the analytics id
            // "77", which the asserts below find in the saved settings.
            var json = LaunchUntil("Elranex_com.example.game_web_77.exe", Path.Combine(app, "com.example.game", "com.example.game.json"), null,
                "-q", "--app=" + app, "--gameStoreUrl=http://localhost:8901/");
            Assert.Contains("GamestoreApplicationData371", json);
            Assert.Contains("\"Title\":\"Elranex\"", json);
            Assert.Contains("\"ApkUrl\":\"http://127.0.0.1:8901/downloads/com.example.game.apk?source=web\"", json);
            Assert.Contains("\"Source\":\"web\",\"GoogleAnalyticsId\":\"77\"", json);
            // D6: the game's settings come from --gameStoreUrl
            Assert.Contains("'http://localhost:8901/api371/getAppJson/en/com.example.game.json?source=web", ReadShared(Path.Combine(app, "logs", "Downloader.log")));

            // No --gameStoreUrl here. The store refuses this id, and the default game settings are
            // saved instead.
            json = LaunchUntil("Elranex_com.example.refused_web.exe", Path.Combine(app, "com.example.refused", "com.example.refused.json"), null, "-q", "--app=" + app);
            Assert.Contains("\"Id\":\"com.example.refused\",\"Title\":\"Default Game\"", json);
        }

        [Fact]
        public void D6_CommandLineOptionsLandInStartupData()
        {
            // --unknown is ignored. -p and -d are the short forms for the profile and desktop
            // paths.
            var sd = StartupDataManager.ParseStartupArgs(new[] { "-q", "--tmp=/t/tmp", "-p=/t/profile", "-d=/t/desktop", "--app=" + dir,
                "--userSid=S-1-5-21", "--gameStoreUrl=http://localhost:8901/", "--tosa", "--unknown" });
            Assert.True(sd.IsQuietMode && sd.TermsOfServiceAccepted);
            // The path of calrelio.json is derived from --app.
            Assert.Equal(new[] { "/t/tmp", "/t/profile", "/t/desktop", dir, "S-1-5-21", "http://localhost:8901/", Path.Combine(dir, "calrelio.json") },
                new[] { sd.LocalAppDataTempPath, sd.ProfileUserPath, sd.DesktopUserPath, sd.LocalAppDataPath, sd.UserSid, sd.GameStoreUrl, sd.CalrelioJsonFilePath });
            Assert.StartsWith("http://localhost:8901/api371/getAppJson/en/", sd.GameJsonUrl);
            Assert.Equal(2, sd.RetryCount);
        }

        [Fact]
        public void D7_SecondCopySaysInstallingOrMirrorsQuietOwnerUntilDone()
        {
            // Unloaded in finally after Stop, so the mutex and IPC listener don't outlive the
            // test.
            var ownerDomain = Domain("owner");
            var owner = Create<Owner>(ownerDomain);
            try
            {
                owner.Start(quiet: false);
                // While the owner isn't quiet, a second copy shows a message box. Its caption,
                // "Message", is what comes back.
                Assert.Equal("Message", Create<Runner>(Domain("viewer1", ("CommonApp", "false"))).Main(new string[0], null, DialogResult.OK));

                owner.SetQuiet(true);
                // A quiet owner is mirrored instead: status and progress 42, then " closed" once
                // the owner finishes and this copy's Main returns.
                Assert.Equal("Installing the emulator 42 closed", Create<Runner>(Domain("viewer2", ("CommonApp", "false"))).Main(new string[0], owner, DialogResult.None));
            }
            finally
            {
                owner.Stop();
                AppDomain.Unload(ownerDomain);
            }
        }

        [Fact]
        public void D8_NoNetworkAsksRetryOrCancel_CancelEndsTheProgram_RetryGoesOnToTheGameSettings()
        {
            var runner = Create<Runner>(Domain("offline", ("CommonApp", "false"), ("PingServers", "no-such-host.invalid")));
            // The same name as the Owner's mutex. WaitOne(0) succeeds only if the cancelled copy
            // no longer holds it.
            using (var mutex = new Mutex(false, @"Global\DD508370-31EB-4AC3-BE0D-58FBCBCD7BF9"))
            {
                Assert.Equal("No network connection", runner.Main(new string[0], null, DialogResult.Cancel));
                Assert.True(mutex.WaitOne(0), "the cancelled copy released the single-copy mutex");
                mutex.ReleaseMutex();
            }
            // Cancel ends the program before any game settings or calrelio.json are written.
            Assert.False(File.Exists(Path.Combine(dir, "ElranexGame", "calrelio.json")));

            // The machine answers no ping (PingServers is 127.0.0.1) until the dialog is up; then Retry.
            const string noPing = "/proc/sys/net/ipv4/icmp_echo_ignore_all";
            var app = Path.Combine(dir, "app");
            var log = Path.Combine(app, "logs", "Downloader.log");
            // This needs a Linux host and write access to /proc. The finally below turns pings
            // back on even if the test fails.
            File.WriteAllText(noPing, "1");
            try
            {
                var json = LaunchUntil("Elranex_com.example.game_web.exe", Path.Combine(app, "com.example.game", "com.example.game.json"), process =>
                {
                    // Waits up to 30 s (300 × 100 ms) for the log line, then 2 s for the dialog to
                    // show.
                    for (var i = 0; i < 300 && !(File.Exists(log) && ReadShared(log).Contains("No network connection.")); i++) Thread.Sleep(100);
                    Thread.Sleep(2000);
                    // Pings are restored before Retry, so the retried check succeeds.
                    File.WriteAllText(noPing, "0");
                    InstallTests.PressEnter();
                }, "--app=" + app);
                Assert.Contains("\"Title\":\"Elranex\"", json);
            }
            finally { File.WriteAllText(noPing, "0"); }
        }

        [Fact]
        public void D9_MessageBoxTakesInstallerColours_QuietModeShowsNothing()
        {
            // The installing copy's close confirmation, themed by the source settings it loaded.
            var domain = Domain("themed", ("CommonApp", "false"));
            // The hex ARGB values of the confirmation's back colour and of its first visible
            // button's colour.
            try { Assert.Equal("FF202830 FF1E90FF", Create<Runner>(domain).CloseMainWindow(new[] { "--tmp=" + Path.Combine(dir, "resume") })); }
            finally { AppDomain.Unload(domain); }

            // Reset in finally because this instance is shared by the rest of the tests in this
            // domain.
            SilentMessageBox.Instance.IsQuietMode = true;
            try { Assert.False(SilentMessageBox.Instance.ShowError(log4net.LogManager.GetLogger("D9"), "Failed")); }
            finally { SilentMessageBox.Instance.IsQuietMode = false; }
        }

        [Fact]
        public void D10_UninstallerIconDownloadedOnce_CalrelioJsonHoldsItsPath()
        {
            var app = Path.Combine(dir, "app");
            var icon = Path.Combine(app, "app.ico");
            LaunchUntil("Elranex_com.example.game_web.exe", Path.Combine(app, "com.example.game", "com.example.game.json"), null, "-q", "--app=" + app);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Store.Root, "stubs", "store", "data", "icons", "app.ico")), File.ReadAllBytes(icon));
            Assert.Contains("\"UninstallIconUrl\":\"" + icon.Replace("\\", "/") + "\"", File.ReadAllText(Path.Combine(app, "calrelio.json")));
        }

        #region Helpers

        /// <summary>
        /// Runs Downloader.exe under a copy of the Mono runtime named like a downloaded installer (while drives it), until
        /// file is written; returns the file's text.
        /// </summary>
        private string LaunchUntil(string installerName, string file, Action<Process> drive, params string[] args)
        {
            var launcher = Path.Combine(dir, installerName);
            // The current runtime is copied under the installer's name, so the Downloader sees
            // that name as its own process.
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, launcher, true);
            var info = new ProcessStartInfo(launcher, "\"" + Path.Combine(Store.Root, "out", "Downloader.exe") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            // HOME and TMPDIR point into dir so the child writes nothing outside the test folder.
            info.EnvironmentVariables["HOME"] = info.EnvironmentVariables["TMPDIR"] = dir;
            using (var process = Process.Start(info))
            {
                try
                {
                    drive?.Invoke(process);
                    // Waits up to 60 s for the file, then 1 s more so the writer can finish before
                    // it is read.
                    for (var i = 0; i < 600 && !File.Exists(file); i++) Thread.Sleep(100);
                    Thread.Sleep(1000);
                    return File.ReadAllText(file);
                }
                finally { process.Kill(); process.WaitForExit(); }
            }
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite because the running Downloader still holds the log open for
            // writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return reader.ReadToEnd();
        }

        private AppDomain Domain(string name, params (string key, string value)[] settings)
        {
            var file = Path.Combine(dir, name + ".config");
            InstallTests.SaveConfig(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, file, settings);
            // ApplicationBase is the out folder, so the domain loads the Downloader's assemblies
            // with its own config file.
            return AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = Path.Combine(Store.Root, "out"), ConfigurationFile = file });
        }

        /// <summary>
        /// Both types derive from MarshalByRefObject, so this returns a proxy and the code runs
        /// inside domain.
        /// </summary>
        private static T Create<T>(AppDomain domain) => (T) domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);

        /// <summary>
        /// When a form matching match opens, reads it with look and closes it with answer.
        /// </summary>
        private static void Answer(Func<Form, bool> match, Action<Form> look, DialogResult answer)
        {
            new Thread(() =>
            {
                // Polls for 30 s. ToArray takes a snapshot because the open forms can change while
                // the list is read.
                for (var i = 0; i < 300; i++, Thread.Sleep(100))
                {
                    var form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.IsHandleCreated && match(f));
                    if (form == null) continue;
                    // Gives the form time to finish showing before it is read and answered.
                    Thread.Sleep(300);
                    // Setting DialogResult on a modal form closes it.
                    form.Invoke((Action) (() => { look(form); form.DialogResult = answer; }));
                    return;
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A Downloader in a domain of its own that holds the single-copy mutex and publishes its state over IPC.
        /// </summary>
        public class Owner : MarshalByRefObject
        {
            private MainForm form;
            private Thread thread;

            public void Start(bool quiet)
            {
                var ready = new ManualResetEvent(false);
                thread = new Thread(() =>
                {
                    // A mutex belongs to the thread that took it, so it is taken and released on
                    // this one thread.
                    using (var mutex = new Mutex(false, @"Global\DD508370-31EB-4AC3-BE0D-58FBCBCD7BF9"))
                    {
                        mutex.WaitOne();
                        Program.isQuietMode = quiet;
                        Program.applicationData = new ApplicationSettings371 { Application = new GamestoreApplicationData371 { Title = "Owned" }, Source = "web" };
                        Program.calreLioData = new CalreLioData { SourceUrl = "web" };
                        Program.form = form = new MainForm(null, null, null, null, null, Program.applicationData, Program.calreLioData, null, null, null, null, false);
                        form.Shown += (s, e) => { form.SetStatusLabelText("Installing the emulator"); ready.Set(); };
                        ProgressDispatcher.Instance.Update(42);
                        IpcServer.StartListening(9090);
                        Application.Run(form);
                        mutex.ReleaseMutex();
                    }
                });
                thread.Start();
                // Waits at most 30 s for the form to be shown with its status set.
                ready.WaitOne(30000);
            }

            public void SetQuiet(bool quiet) => Program.isQuietMode = quiet;

            /// <summary>
            /// Marks the owner done, which lets a mirroring viewer's Main return.
            /// </summary>
            public void Finish() => typeof(MainForm).GetProperty("ProgressStatus").SetValue(form, ProgressStatus.Done);

            public void Stop()
            {
                // Closed from code with isUserCloseApplication cleared, rather than as a close by
                // the user.
                form.Invoke((Action) (() => { form.isUserCloseApplication = false; form.Close(); }));
                thread.Join(10000);
            }
        }

        /// <summary>
        /// Runs Program.Main in its domain; answers the first message box with answer, or, as a viewer of owner,
        /// reports the mirrored status and progress and then has the owner finish. Returns what it saw.
        /// </summary>
        public class Runner : MarshalByRefObject
        {
            public string Main(string[] args, Owner owner, DialogResult answer)
            {
                string seen = null;
                if (owner == null)
                {
                    Answer(f => true, f => seen = f.Text, answer);
                }
                else
                {
                    new Thread(() =>
                    {
                        // Polls for 30 s, then finishes the owner whether or not the mirrored
                        // state was seen.
                        for (var i = 0; i < 300 && seen == null; i++, Thread.Sleep(100))
                            if (Program.form?.GetStatusText() == "Installing the emulator" && ProgressDispatcher.Instance.ProgressValue == 42)
                                seen = Program.form.GetStatusText() + " " + ProgressDispatcher.Instance.ProgressValue;
                        owner.Finish();
                    }) { IsBackground = true }.Start();
                }
                // Main is private and static, so it is reached by reflection. Windows Forms needs
                // the STA thread set below.
                var main = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }));
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
                // A Main still running after 60 s is reported as "still running".
                return main.Join(60000) ? seen + (owner == null ? "" : " closed") : "still running";
            }

            /// <summary>
            /// Runs Program.Main in its domain and closes its main window; returns the colours of the confirmation asked.
            /// </summary>
            public string CloseMainWindow(string[] args)
            {
                string colours = null;
                // BeginInvoke queues the close, so the Invoke in Answer returns before the
                // confirmation's modal loop starts.
                Answer(f => f is MainForm, f => f.BeginInvoke((Action) f.Close), DialogResult.None);
                Answer(f => f is CustomMessageBox, f => colours = f.BackColor.ToArgb().ToString("X") + " " + f.Controls.OfType<Downloader.Controls.CustomButton>().First(b => b.Visible).EnableColor.ToArgb().ToString("X"), DialogResult.Yes);
                // Gives null when Main didn't end, since the colours may then be incomplete.
                return Main(args, null, DialogResult.None) == "still running" ? null : colours;
            }
        }

        #endregion
    }
}
