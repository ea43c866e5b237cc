using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api30.Application;
using Common.BrowserProxy;
using Common.Extensions;
using Common.Managers;
using Common.Objects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the "store" collection share the store fixture and never run in parallel with each
    /// other.
    /// </summary>
    [Collection("store")]
    public class CommonTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "common-" + Path.GetRandomFileName())).FullName;

        [Fact]
        public void AdCampaignsComeWithPlaceholdersFilledAndBrowserExtensions()
        {
            var provider = new AdCampaignDataProvider(Store.Url, "web", "hw-1");
            var unit = (AdBrowserUnit30)provider.GetAdCampaigns()[0].Units[0];
            // The placeholders are filled from the app id given here and the hardware id given to
            // the provider.
            Assert.Equal(Store.Url + "/ad?app=com.example.game&hw=hw-1", provider.ReplaceTargetUrlPlaceholders(unit.TargetUrl, "com.example.game"));
            Assert.Equal("abcdefghijklmnop", provider.GetAdBrowserExtensions()[0].ExtensionId);
        }

        [Fact]
        public void DownloadBitmapManagerGivesEachImageOrNull()
        {
            // URLs matching the predicate are skipped; their slots stay null and the order is
            // kept.
            var manager = new DownloadBitmapManager(new[] { "/images/1.png", "/images/2.png", "/images/skipped.png" }.Select(u => Store.Url + u),
                url => url.EndsWith("skipped.png"));
            manager.DownloadBitmaps();
            Assert.Equal(new Size(64, 40), manager[0].Size);
            Assert.Equal(new Size(40, 64), manager[1].Size);
            Assert.Null(manager[2]);
        }

        [Fact]
        public void BrowserProxyOpensTheUrlWithItsExecutable()
        {
            var browser = Path.Combine(temp, "browser");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > \"$0.opened\"\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            var proxy = new MozillaFirefoxBrowserProxy(BrowserBrand.Firefox, browser);

            // The space and the & must reach the browser as a single argument.
            proxy.OpenUrl("http://127.0.0.1/?a=1&b=two words");
            // This waits up to 50 × 100 ms = 5 s for the script to run.
            for (var i = 0; i < 50 && !File.Exists(browser + ".opened"); i++) Thread.Sleep(100);
            // The file can exist before echo has finished writing to it.
            Thread.Sleep(100);
            Assert.Equal("http://127.0.0.1/?a=1&b=two words\n", File.ReadAllText(browser + ".opened"));
            Assert.False(proxy.IsAnyOfExtensionsInstalled(new List<string> { "abcdefghijklmnop" }));
        }

        [Fact]
        public void ConfigurationIsSavedAndLoadedAndDefaultsWhenMissingOrBroken()
        {
            // The "sub" folder doesn't exist yet, so SaveToFile has to create it.
            var path = Path.Combine(temp, "sub", CommonConfigurationManager.ConfigFilename);
            var manager = new CommonConfigurationManager(path);
            // A missing file loads the defaults.
            Assert.False(manager.LoadFromFile().CreateCalrelioShortcutOnInstall);
            Assert.True(manager.SaveToFile(new CommonConfiguration { CreateCalrelioShortcutOnInstall = true, DisableQuickLaunch = true }));
            var loaded = manager.LoadFromFile();
            Assert.True(loaded.CreateCalrelioShortcutOnInstall && loaded.DisableQuickLaunch && !loaded.ShowAdOnGameStart);

            File.WriteAllText(path, "{\"DisableQuickLaunch\": nope");
            // Assert.Throws needs exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => manager.LoadFromFile());
            // With throwOnError false, the broken file gives the defaults instead of throwing.
            Assert.False(new JsonDataManager<CommonConfiguration>(path, throwOnError: false).LoadFromFile().DisableQuickLaunch);
        }

        [Fact]
        public void WrappersDownloadWatchAndReturnErrorStatuses()
        {
            using (var client = new WebClientFactory().CreateWebClient())
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(Store.Root, "stubs/store/data/images/1.png")), client.DownloadData(Store.Url + "/images/1.png"));
                Assert.Throws<WebException>(() => client.DownloadFile(Store.Url + "/missing", Path.Combine(temp, "missing")));
            }

            var file = Path.Combine(temp, "watched.txt");
            File.WriteAllText(file, "a");
            var changed = new ManualResetEvent(false);
            using (var watcher = new FileSystemWatcherFactory().CreateFileSystemWatcher(file))
            {
                watcher.Changed += (s, e) => changed.Set();
                watcher.EnableRaisingEvents = true;
                File.AppendAllText(Path.Combine(temp, "other.txt"), "b");
                File.AppendAllText(file, "b");
                Assert.True(changed.WaitOne(5000));
            }

            // HttpWebRequest throws WebException on a 404; this wrapper's response carries the
            // status instead.
            using (var response = new HttpWebRequestFactory().WebRequestCreate(Store.Url + "/missing").GetResponse())
                Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            using (var response = new HttpWebRequestFactory().WebRequestCreate(Store.Url + "/calrelio/calrelio.json").GetResponse())
                Assert.True(response.IsSuccessStatusCode);
        }

        [Fact]
        public void ExtensionsKeepTheirRules()
        {
            Assert.Equal("main.12.a.b.obb", new AdditionalFile { ObbType = "main", VersionCode = 12 }.GetFilename("a.b"));
            Assert.Equal("main", "main.12.a.b.obb".GetObbFileType());
            // 1023 stays in bytes, 1536 gives "1.5 KB", -2 MiB gives "2 MB" with the sign dropped,
            // and 3 << 30 gives "3 GB".
            Assert.Equal(new[] { "1023 BYTES", "1.5 KB", "2 MB", "3 GB" },
                new[] { 1023L, 1536L, -2L * 1024 * 1024, 3L << 30 }.Select(b => b.BytesToReadableSizeString()));
            // -2 climbs two levels, so temp/x/y becomes temp.
            Assert.Equal(temp, Path.Combine(temp, "x", "y").GetParentNodePath(-2));
            var stream = new MemoryStream(new byte[] { 1, 2, 3 }) { Position = 2 };
            // ReadToEnd reads from the start whatever the position is, and leaves the position at
            // 2.
            Assert.Equal(new byte[] { 1, 2, 3 }, stream.ReadToEnd());
            Assert.Equal(2, stream.Position);
            Assert.True(new List<string> { "http://x/a", "http://x/{APPID}" }.ContainsUrlWithAppIdTemplate());
            // A null list counts as empty.
            Assert.True(((List<int>)null).EmptyOrContains(i => false) && new List<int>().IsEmpty() && !new List<int> { 1 }.EmptyOrContains(i => i > 1));
            Assert.Equal(new[] { "None", "/pintb" }, new[] { PinAction.None, PinAction.PinToTaskbar }.Select(a => a.GetDescription()));
            var settings = new SourceSettingsData30 { InstallerColorOptions = { new ColorOption { SchemeItem = ColorSchemeType.WindowBackColor, Color = "#1E90FF" }, new ColorOption { SchemeItem = ColorSchemeType.WindowTextColor, Color = "blue" } } };
            Assert.Equal(Color.FromArgb(255, 30, 144, 255), settings.TryGetColor(ColorSchemeType.WindowBackColor));
            // "blue" is not a #RRGGBB value, so no color is returned.
            Assert.Null(settings.TryGetColor(ColorSchemeType.WindowTextColor));
            using (var bitmap = new Bitmap(40, 20))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // A ratio of 0.5 fills the left half of the 40 px, so (10,10) is red and (30,10)
                // is empty; radius 5 leaves the corner pixel (0,0) clear.
                graphics.FillRoundedRectangleLeftPart(Brushes.Red, new Rectangle(0, 0, 40, 20), 5, 0, 0.5f);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
                Assert.Equal(0, bitmap.GetPixel(30, 10).A);
                Assert.Equal(0, bitmap.GetPixel(0, 0).A);
                graphics.Clear(Color.Transparent);
                // With radius 0 it still fills only the left half.
                graphics.FillRoundedRectangleLeftPart(Brushes.Red, new Rectangle(0, 0, 40, 20), 0, 0, 0.5f);
                Assert.Equal(new[] { Color.Red.ToArgb(), 0 }, new[] { bitmap.GetPixel(10, 10).ToArgb(), bitmap.GetPixel(30, 10).ToArgb() });
            }
        }

        [Fact]
        public void CalrelioDataIsReadFromTheServerAndItsFile()
        {
            var json = Path.Combine(temp, "calrelio.json");
            var provider = new CalrelioDataProvider(temp, json);
            // The first provider fetches the file and saves it at json; the second one only reads
            // that file.
            Assert.Equal("Play Store", provider.TryReadCalrelioDataFromServer(Store.Url + "/calrelio/calrelio.json", 1).Caption);
            var fromFile = new CalrelioDataProvider(temp, json);
            Assert.Equal("Play Store", fromFile.GetEmulatorWindowTitle());
            Assert.Equal(Path.Combine(temp, "store.png"), fromFile.GeEmulatorWindowLocalIconPath());
            // A server error with no local file gives null.
            Assert.Null(new CalrelioDataProvider(temp, Path.Combine(temp, "none.json")).TryReadCalrelioDataFromServer(Store.Url + "/missing.json", 0));
        }

        [Fact]
        public void CommonAppDataParsesInstallerNamesAndFillsTemplates()
        {
            // The " (2)" suffix doesn't end up in GoogleAnalyticsId, which stays "123".
            var app = CommonAppDataManager.ParseCommonAppData("Elranex_com.example.game_web_123 (2).exe");
            Assert.Equal("Elranex|com.example.game|web|123", string.Join("|", app.GameTitle, app.AppId, app.Source, app.GoogleAnalyticsId));
            // Template names match case-insensitively.
            Assert.Equal("http://x/com.example.game/web", app.ParseTemplateUrl("http://x/{appid}/{Source}"));
            // In store mode there is no app id or analytics id, and {AppId} takes the game title
            // instead.
            var store = CommonAppDataManager.ParseCommonAppData("Elranex_web.exe", true);
            Assert.Equal("|web|", string.Join("|", store.AppId, store.Source, store.GoogleAnalyticsId));
            Assert.Equal("http://x/Elranex/web", store.ParseTemplateUrl("http://x/{AppId}/{Source}"));
            // A name without underscore-separated parts gives null.
            Assert.Null(CommonAppDataManager.ParseCommonAppData("Elranex.exe"));
        }

        [Fact]
        public void SourceSettingsAreReadAndAServerErrorGivesNull()
        {
            var settings = new SourceSettingsDataProvider().GetSourceSettings(Store.Url, "web");
            Assert.Equal("Elranex", settings.ProductName);
            Assert.Equal("com.example.chess", settings.PinToDesktopApplications[1].Id);
            // An unknown source is a server error and gives null.
            Assert.Null(new SourceSettingsDataProvider().GetSourceSettings(Store.Url, "unknown"));
        }
    }
}
