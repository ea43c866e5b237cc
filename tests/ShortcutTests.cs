using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using Common.Windows.Utils;
using Xunit;

namespace Tests
{
    [Collection("store")]
    public class ShortcutTests
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "shortcuts-" + Path.GetRandomFileName());
        private readonly string desktop;
        private readonly UninstallDataManager uninstallData;

        /// <summary>
        /// Runs once per test, so every test starts with an empty Desktop and empty uninstall data.
        /// </summary>
        public ShortcutTests()
        {
            desktop = Directory.CreateDirectory(Path.Combine(home, "Desktop")).FullName;
            uninstallData = new UninstallDataManager(Path.Combine(Directory.CreateDirectory(Path.Combine(home, "Local")).FullName, UninstallDataManager.UninstallDataFilename));
        }

        private ShortcutManager NewShortcutManager()
        {
            return new ShortcutManager(null, uninstallData, new PlatformUtility(), Path.Combine(home, "Program"), desktop,
                new ShortcutLinkCreatorFactory().GetShortcutLinkCreators(), true);
        }

        private string[] Link(string name)
        {
            return File.ReadAllLines(Path.Combine(desktop, name + ".lnk"));
        }

        [Fact]
        public void ShortcutManagerCreatesUpdatesAndDeletesShortcutsInStepWithUninstallData()
        {
            var manager = NewShortcutManager();
            var icon = Path.Combine(home, "maps.png");
            File.Copy(Path.Combine(Store.Root, "stubs/store/data/icons/app.png"), icon);

            // The slash is dropped from the file name and the colon kept: "Maps: Go/Now" becomes
            // "Maps: GoNow.lnk".
            Assert.True(manager.UpdateShortcut("com.example.maps", "Maps: Go/Now", icon, "game.json", "web", "42", updateUninstallData: true));
            Assert.Contains("TargetPath=" + Path.Combine(home, "Program", "Communicator.exe"), Link("Maps: GoNow"));
            Assert.Contains("Arguments=--appId=com.example.maps --source=\"web\" --hide --from-shortcut --google-analytics-id=42", Link("Maps: GoNow"));
            // The PNG was rewritten in place as a 48-pixel icon.
            using (var converted = new Icon(icon))
                Assert.Equal(48, converted.Width);

            // Only shortcuts made after this call use the new install path.
            manager.ChangeInstallPath(Path.Combine(home, "Moved"));
            Assert.True(manager.UpdateShortcut("", ShortcutManager.CalrelioShortcutName, icon, "calrelio.json", "web", null, shortcutType: ShortcutType.Calrelio, updateUninstallData: true));
            Assert.Contains("WorkingDirectory=" + Path.Combine(home, "Moved", "calrelio"), Link("Play Store"));
            var recorded = uninstallData.Read().Shortcuts;
            // Records keep their creation order. The store shortcut's AppId is empty.
            Assert.Equal(new[] { "com.example.maps:Application:Installed", ":Calrelio:Installed" }, recorded.Select(s => s.AppId + ":" + s.Type + ":" + s.State));

            // A recorded shortcut whose file the user deleted isn't made again.
            File.Delete(Path.Combine(desktop, "Maps: GoNow.lnk"));
            Assert.False(manager.UpdateShortcut("com.example.maps", "Maps: Go/Now", icon, "game.json", "web", null));

            manager.DeleteShortcut("com.example.maps");
            // This removes the store shortcut by type and state, with no app id needed.
            manager.DeleteShortcuts(UninstallShortcutType.Calrelio, UninstallDataAppState.Installed);
            Assert.Empty(Directory.GetFiles(desktop));
            Assert.Empty(uninstallData.Read().Shortcuts);

            // An icon that isn't an image is kept as it was.
            var svg = Path.Combine(home, "vector.svg");
            File.WriteAllText(svg, "<svg xmlns=\"http://www.w3.org/2000/svg\"/>");
            Assert.True(manager.UpdateShortcut("com.example.vector", "Vector", svg, "game.json", "web", null));
            // The file is left byte for byte as it was, and the shortcut is still made.
            Assert.Equal("<svg xmlns=\"http://www.w3.org/2000/svg\"/>", File.ReadAllText(svg));
        }

        [Fact]
        public void UninstallDataManagerKeepsItsRules()
        {
            var data = uninstallData.Read();
            uninstallData.AddFileIfNotExist(data, "/a/Game.lnk", "com.example.game");
            // The path differs only in case from the one before, so it adds no record.
            uninstallData.AddFileIfNotExist(data, "/A/game.LNK");
            uninstallData.AddFileIfNotExist(data, "/a/folder");
            uninstallData.AddExeNameIfNotExist(data, "Game.exe");
            uninstallData.AddExeNameIfNotExist(data, "Game.exe");
            uninstallData.SetShortcutUrl(data, "first", UninstallDataManager.SetRule.IfNotExist);
            // IfNotExist keeps "first".
            uninstallData.SetShortcutUrl(data, "second", UninstallDataManager.SetRule.IfNotExist);
            Assert.True(uninstallData.Write(data));

            // The app id matches case-insensitively. The record keeps its lower-case id and takes
            // the new path and state.
            Assert.True(uninstallData.AddOrUpdateAppId("COM.EXAMPLE.GAME", "/a/New.lnk", UninstallDataAppState.NotInstalled));
            uninstallData.ChangeAppsState(new Dictionary<string, UninstallDataAppState> { { "com.example.game", UninstallDataAppState.Installed } });
            var read = uninstallData.Read();
            // "/a/folder" is recorded with the type Directory.
            Assert.Equal(new[] { "com.example.game:/a/New.lnk:Application:Installed", ":/a/folder:Directory:Installed" },
                read.Shortcuts.Select(s => s.AppId + ":" + s.FilePath + ":" + s.Type + ":" + s.State));
            Assert.Equal(new[] { "Game.exe" }, read.ExeNames);
            Assert.Equal("first", read.TaskbarUrl);

            // Records added at once from several threads are all kept.
            Enumerable.Range(0, 16).AsParallel().WithDegreeOfParallelism(16).ForAll(i => uninstallData.AddOrUpdateAppId("com.example.app" + i, "/a/" + i + ".lnk"));
            // 2 earlier records + 16 new ones = 18.
            Assert.Equal(18, uninstallData.Read().Shortcuts.Count);

            File.WriteAllText(uninstallData.UninstallDataPath, "<broken");
            // A file that can't be parsed reads as empty data rather than throwing.
            Assert.Empty(uninstallData.Read().Shortcuts);
        }

        [Fact]
        public void RecommendedShortcutsAreCreatedExceptRecordedOnes()
        {
            var local = Path.GetDirectoryName(uninstallData.UninstallDataPath);
            // Chess is already recorded at another file name, so its recommended shortcut is
            // skipped.
            uninstallData.AddOrUpdateAppId("com.example.chess", Path.Combine(desktop, "Old chess.lnk"));
            var settings = new SourceSettingsDataProvider().GetSourceSettings(Store.Url, "web");
            // An icon that answers 404 between two good ones: only logged, its shortcut is still made.
            settings.PinToDesktopApplications.Insert(1, new Calrelio.ServiceModel.Types.Api30.ApplicationShortDetails31 { Id = "com.example.lost", Title = "Lost", IconUrl = Store.Url + "/icons/lost.png" });
            settings.PinToDesktopApplications.Add(new Calrelio.ServiceModel.Types.Api30.ApplicationShortDetails31 { Id = "com.example.cards", Title = "Cards", IconUrl = Store.Url + "/icons/app.ico" });

            new RecommendedShortcutsManager(new DownloadIconManager(), new FileSystemManager(), "42", "game.json", local, "web",
                NewShortcutManager(), settings, uninstallData).CreateRecommendedShortcuts();

            // No Chess.lnk, because a recorded app is left out. Cards takes an .ico icon URL.
            Assert.Equal(new[] { "Cards.lnk", "Lost.lnk", "Maps.lnk" }, Directory.GetFiles(desktop).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Contains("Arguments=--appId=com.example.maps --source=\"web\" --hide --from-shortcut --google-analytics-id=42 --pinned-shortcut", Link("Maps"));
            // Constructing the Icon throws unless the stored file, which has no extension, is a
            // readable icon.
            using (new Icon(Path.Combine(local, "com.example.maps", "com.example.maps.icon"))) { }
            // Sorted, because the test doesn't depend on the order the records were written in.
            Assert.Equal(new[] { "com.example.cards:NotInstalled", "com.example.chess:Installed", "com.example.lost:NotInstalled", "com.example.maps:NotInstalled" },
                uninstallData.Read().Shortcuts.Select(s => s.AppId + ":" + s.State).OrderBy(s => s));
        }
    }
}
