using System.Diagnostics;
using System.IO;
using System.Linq;
using Calrelio.ServiceModel.Types.Api371;
using Common.Managers;
using Common.Objects;
using Common.Windows.Utils;
using Downloader.Helpers;
using Downloader.Objects;
using Xunit;
using static Common.Windows.Utils.PelleDorLauncher;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never overlap with
    /// others using the store.
    /// </summary>
    [Collection("store")]
    public class PelleDorTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own random home.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "pelledor-" + Path.GetRandomFileName());

        private static int Run(string args)
        {
            // Starts PelleDor.exe under mono. The quoted path comes first and the arguments follow
            // it.
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Store.Root, "out", "PelleDor.exe") + "\" " + args) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void PelleDorCreatesTheAppStoreAndRecommendedShortcutsWithTheirRecords()
        {
            var local = Directory.CreateDirectory(Path.Combine(home, "Local")).FullName;
            var desktop = Directory.CreateDirectory(Path.Combine(home, "Desktop")).FullName;
            File.Copy(Path.Combine(Store.Root, "stubs/store/data/calrelio/calrelio.json"), Path.Combine(local, "calrelio.json"));
            new PelleDorLauncher(new PelleDorLaunchArgs
            {
                InstallPath = Path.Combine(home, "Program"),
                DesktopPath = desktop,
                LocalAppDataPath = local,
                CalrelioJsonFilePath = Path.Combine(local, "calrelio.json"),
                GoogleAnalyticsId = "12345",
                AppShortcutArgs = new AppShortcutArgs { AppId = "com.example.game", AppName = "Game", AppIconUrl = Store.Url + "/icons/app.png", AppLauncherMode = true },
                CalrelioShortcutArgs = new CalrelioShortcutArgs { ApiUrl = Store.Url, Source = "web" },
                RecommendedShortcutsArgs = new RecommendedShortcutsArgs { ApiUrl = Store.Url, Source = "web" }
            }).GetOutputString();

            // The app and store shortcuts come from the launch arguments. Chess and Maps are the
            // recommended shortcuts from the store's settings.
            Assert.Equal(new[] { "Chess.lnk", "Game.lnk", "Maps.lnk", "Play Store.lnk" }, Directory.GetFiles(desktop).Select(Path.GetFileName).OrderBy(f => f));
            // The flags appear in this order. --app-launcher comes from AppLauncherMode and the
            // analytics id comes last.
            Assert.Contains("Arguments=--appId=com.example.game --source=\"web\" --hide --from-shortcut --app-launcher --google-analytics-id=12345", File.ReadAllLines(Path.Combine(desktop, "Game.lnk")));
            Assert.True(File.Exists(Path.Combine(local, "com.example.game", "com.example.game.icon.png")));
            Assert.True(File.Exists(Path.Combine(local, "store.png")));
            var records = new UninstallDataManager(Path.Combine(local, UninstallDataManager.UninstallDataFilename)).Read().Shortcuts;
            // Records are kept in creation order. The store shortcut has an empty AppId, and the
            // recommended ones are NotInstalled.
            Assert.Equal(new[] { "com.example.game:Installed", ":Installed", "com.example.maps:NotInstalled", "com.example.chess:NotInstalled" }, records.Select(s => s.AppId + ":" + s.State));
        }

        [Fact]
        public void DownloaderRunsPelleDorForTheAppAndStoreShortcuts()
        {
            var local = Directory.CreateDirectory(Path.Combine(home, "Local")).FullName;
            File.Copy(Path.Combine(Store.Root, "stubs/store/data/calrelio/calrelio.json"), Path.Combine(local, "calrelio.json"));
            File.WriteAllText(Path.Combine(local, "userconfig.json"), "{}");
            var startupData = new StartupData
            {
                InstallPath = Path.Combine(home, "Program"),
                DesktopUserPath = Directory.CreateDirectory(Path.Combine(home, "Desktop")).FullName,
                LocalAppDataPath = local,
                CalrelioJsonFilePath = Path.Combine(local, "calrelio.json"),
                GameStoreUrl = Store.Url,
                ShouldInstallCalrelio = true,
                CommonAppData = new CommonAppData { AppId = "com.example.game", Source = "web" }
            };
            var game = new GamestoreApplicationData371 { Id = "com.example.game", Title = "Game", IconUrl = Store.Url + "/icons/app.png", ApkUrl = Store.Url + "/game.apk" };
            var uninstallDataManager = new UninstallDataManager(Path.Combine(local, UninstallDataManager.UninstallDataFilename));

            // These settings give only the app and store shortcuts, with no recommended ones.
            new ShortcutHelper(null, new PlatformUtility(), startupData, new ApplicationSettings371 { Application = game }, null, uninstallDataManager, null, null, false).CreateDesktopShortcuts();

            Assert.Equal(new[] { "Game.lnk", "Play Store.lnk" }, Directory.GetFiles(startupData.DesktopUserPath).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(2, uninstallDataManager.Read().Shortcuts.Count);
        }

        [Fact]
        public void PelleDorExitCodesTellMissingInputAndNothingToDo()
        {
            var paths = $"--install-path=\"{home}\" --desktop-path=\"{home}\" --local-app-data-path=\"{home}\"";
            // With no arguments at all the exit code is 254. An app shortcut with only a name
            // gives 2. Paths with no action give 1.
            Assert.Equal(254, Run(""));
            Assert.Equal(2, Run(paths + " --create-app-shortcut --app-name=Game"));
            Assert.Equal(1, Run(paths));
            // The runs that failed or had nothing to do created no directory under home.
            Assert.False(Directory.Exists(home));
            // An unset ApiUrl is still written, as an empty quoted value.
            Assert.EndsWith(" --create-calrelio-shortcut --api-url=\"\" --source=\"web\"",
                new PelleDorLaunchArgs { InstallPath = home, DesktopPath = home, LocalAppDataPath = home, CalrelioShortcutArgs = new CalrelioShortcutArgs { Source = "web" } }.GetArgsString());
        }
    }
}
