/*
 * Builds the StartupData record the downloader runs on, from the logged-in user's folders, the MSI
 * install properties, the app config and, optionally, command-line switches. GetDefaultStartupData
 * reads the settings in a dependent order: the installer URL yields the update data, which decides
 * the Android platform, which is put into the game JSON template URL, which is resolved against
 * CommonAppData parsed from the exe name. UpdateJsonPath then derives the local JSON file paths.
 * ParseStartupArgs starts from those defaults, applies switches, recomputes the hardware id and
 * reruns UpdateJsonPath so the paths follow any changed folder. Errors are logged, not thrown, and
 * callers get whatever was built so far, possibly null.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Common.Extensions;
using Common.Managers;
using Common.Windows.Managers;
using Common.Windows.Utils;
using Downloader.Helpers;
using Downloader.Objects;
using log4net;
using Mono.Options;
using Calrelio.ServiceModel.Types;

namespace Downloader
{
    public static class StartupDataManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null if anything throws before the object is created, such as reading the MSI
        /// install location. A later failure returns the object with the fields up to that point
        /// filled.
        /// </summary>
        public static StartupData GetDefaultStartupData()
        {
            StartupData startupData = null;
            try
            {
                WinApiMsiDataProvider winApiMsiDataProvider = Program.WinApiMsiDataProvider;
                // An empty or missing InstallLocation makes InstallPath fall back to the
                // ProductName folder under Program Files.
                string installedDir = winApiMsiDataProvider.GetPropertyValue("InstallLocation");

                // The "_resume" temp folder is separate from the "_temp" folder that
                // DownloadManager downloads into.
                startupData = new StartupData
                {
                    LocalAppDataPath = Path.Combine(
                        UsersPathUtility.GetLoggedUserLocalApplicationDataPath(),
                        Program.ProductName),
                    LocalAppDataTempPath = Path.Combine(
                        UsersPathUtility.GetLoggedUserLocalApplicationDataTempPath(),
                        Program.ProductName + "_resume"),
                    ProfileUserPath = UsersPathUtility.GetLoggedUserProfilePath(),
                    DesktopUserPath = UsersPathUtility.GetLoggedUserDesktopPath(),
                    InstallPath = !string.IsNullOrEmpty(installedDir)
                                      ? installedDir
                                      : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                                                     Program.ProductName)
                };

                // A missing key gives null here with no fallback, unlike DefaultUrl below. A null
                // GameStoreUrl makes the Uri construction in the non-PS-Only branch throw.
                startupData.GameStoreUrl =
                    ConfigurationManager.AppSettings[nameof(startupData.GameStoreUrl)];
                log.Info($"GameStoreUrl: {startupData.GameStoreUrl}");
                startupData.StatisticsUrl =
                    ConfigurationManager.AppSettings[nameof(startupData.StatisticsUrl)];
                log.Info($"{nameof(startupData.StatisticsUrl)}: {startupData.StatisticsUrl}");
                startupData.InstallerUrl =
                    ConfigurationManager.AppSettings[nameof(startupData.InstallerUrl)];
                log.Info($"{nameof(startupData.InstallerUrl)}: {startupData.InstallerUrl}");

                ApkPlatform platform;
                PlatformUtility platformUtility = new PlatformUtility();

                // UpdateData supplies both the MSI version compared with the installed one and the
                // x64 download URL checked next.
                startupData.UpdateData = MsiHelper.GetMsiUrl(startupData.InstallerUrl);
                // x64 is chosen only when the machine supports it and the update data offers an
                // x64 download URL.
                var isPossibleToInstallAndroidX64 = platformUtility.IsPossibleToInstallAndroidX64(startupData.InstallPath) &&
                                                    !String.IsNullOrEmpty(startupData.UpdateData.DownloadUrlX64AndroidX64);
                log.Debug($"IsPossibleToInstallAndroidX64: {isPossibleToInstallAndroidX64}");

                // For example, installed 1.2.0 and MSI 1.3.0 picks X64 or X32 from the capability
                // check. An MSI of 1.2.0 or older keeps the platform that GetApkPlatform reads
                // from the install folder.
                if (winApiMsiDataProvider.IsProductInstalled)
                {
                    Version installedVersion;
                    try
                    {
                        installedVersion = new Version(winApiMsiDataProvider.GetPropertyValue("VersionString"));
                    }
                    catch (Exception ex)
                    {
                        log.Warn($"Get product version error", ex);
                        // An unreadable version becomes 0.0, so any MSI version compares as newer
                        // and an update is chosen.
                        installedVersion = new Version();
                    }

                    log.Debug($"InstalledVersion: {installedVersion}; MsiVersion: {startupData.UpdateData.Version}");
                    // A newer MSI means the emulator will be reinstalled, so its platform is
                    // chosen fresh. Otherwise the platform of the existing install is kept.
                    platform = startupData.UpdateData.Version > installedVersion
                                   ? (isPossibleToInstallAndroidX64 ? ApkPlatform.X64 : ApkPlatform.X32)
                                   : platformUtility.GetApkPlatform(startupData.InstallPath);
                }
                else
                {
                    // With nothing installed, only the x64 capability check decides the platform.
                    platform = isPossibleToInstallAndroidX64 ? ApkPlatform.X64 : ApkPlatform.X32;
                }

                // bool.Parse throws when the key is missing or invalid. The outer catch then
                // returns a partly filled StartupData instead of null.
                startupData.IsCommonApp = bool.Parse(ConfigurationManager.AppSettings["CommonApp"]);
                log.Info($"CommonApp: {startupData.IsCommonApp}");

                // CommonApp set to false means PS Only mode. The game JSON template URL is then
                // not built here and GameJsonUrl stays unset until template parsing.
                var psOnly = !startupData.IsCommonApp;
                log.Info($"PS Only: {psOnly}");
                if (psOnly)
                {
                    log.Info("GameJsonUrl wont be set because app is running in PS Only mode");
                }
                else
                {
                    // The braces are doubled so that literal {AppId} and {Source} placeholders
                    // stay in the URL. ParseTemplateUrl fills them in later.
                    startupData.GameJsonUrl = new Uri(new Uri(startupData.GameStoreUrl),
                        $"/api371/getAppJson/en/{{AppId}}.json?source={{Source}}&platform={platform}")
                        .ToString();

                    // The platform is written by its enum name, as in platform=X64. The path
                    // starts with a slash, so it replaces any path already in GameStoreUrl.
                    log.Info($"GameJsonTemplateUrl: {startupData.GameJsonUrl}");
                }

                // The hardware id depends on LocalAppDataPath, which is why ParseStartupArgs
                // computes it again after the options.
                startupData.Hwid = platformUtility.GetHwid(startupData.LocalAppDataPath);

                // The config key is CalreLioUrl, not the property name. A missing key leaves null,
                // and UpdateJsonPath then leaves CalrelioJsonFilePath null, which DownloadManager
                // skips.
                startupData.CalrelioJsonUrl =
                    ConfigurationManager.AppSettings["CalreLioUrl"];
                log.Info($"CalrelioJsonUrl: {startupData.CalrelioJsonUrl}");

                // Like CommonApp and MinimizedWindow, this key is required, and a missing or
                // non-boolean value aborts the rest of the loading.
                startupData.ShouldInstallCalrelio =
                    bool.Parse(ConfigurationManager.AppSettings["InstallCalrelio"]);
                log.Info($"InstallCalrelio: {startupData.ShouldInstallCalrelio}");

                // Optional text settings fall back to a default instead of null: empty here and
                // for DefaultFaqUrl and SilentModeArg, and "InstallApp" for SilentMode.
                startupData.DefaultUrl = ConfigurationManager.AppSettings[nameof(startupData.DefaultUrl)] ??
                                         String.Empty;
                log.Info($"DefaultUrl: {startupData.DefaultUrl}");

                startupData.DefaultFaqUrl = ConfigurationManager.AppSettings[nameof(startupData.DefaultFaqUrl)] ??
                                         String.Empty;
                log.Info($"DefaultFaqUrl: {startupData.DefaultFaqUrl}");

                int retryCount;
                // A missing or non-numeric value gives 5, so "3" gives 3 and "abc" gives 5. Any
                // integer, including zero or a negative one, is taken as is. DownloadManager uses
                // it as the downloader's retry limit.
                startupData.RetryCount = int.TryParse(ConfigurationManager.AppSettings[nameof(startupData.RetryCount)],
                                                      out retryCount)
                                             ? retryCount
                                             : 5;
                log.Info($"{nameof(startupData.RetryCount)}: {startupData.RetryCount}");

                startupData.SilentMode = ConfigurationManager.AppSettings[nameof(startupData.SilentMode)] ??
                                         "InstallApp";
                log.Info($"SilentMode: {startupData.SilentMode}");

                startupData.SilentModeArg = ConfigurationManager.AppSettings[nameof(startupData.SilentModeArg)] ??
                                            String.Empty;
                log.Info($"SilentModeArg: {startupData.SilentModeArg}");

                startupData.IsMinimizedWindow =
                    bool.Parse(ConfigurationManager.AppSettings["MinimizedWindow"]);
                log.Info($"MinimizedWindow: {startupData.IsMinimizedWindow}");

                try
                {
                    // On a missing or unknown value, LaunchAppMode keeps its default and only a
                    // warning is logged.
                    startupData.LaunchAppMode = (LaunchAppMode)Enum.Parse(typeof(LaunchAppMode),
                                                            ConfigurationManager.AppSettings[nameof(startupData.LaunchAppMode)]);
                }
                catch (Exception e) when (e is ArgumentException || e is ArgumentNullException || e is OverflowException)
                {
                    // The raw setting is read again so the log shows the rejected text, or an
                    // empty quote when the key is missing.
                    log.Warn($"LaunchAppMode '{ConfigurationManager.AppSettings["LaunchAppMode"]}' not in allowed range of values. Default value will be used.");
                }
                log.Info($"LaunchAppMode: {startupData.LaunchAppMode}");

                // ThirdPartyExe stays null when missing, while its argument string falls back to
                // empty.
                startupData.ThirdPartyExe =
                    ConfigurationManager.AppSettings[nameof(startupData.ThirdPartyExe)];
                log.Info($"ThirdPartyExe: {startupData.ThirdPartyExe}");

                startupData.ThirdPartyExeArg =
                    ConfigurationManager.AppSettings[nameof(startupData.ThirdPartyExeArg)] ?? String.Empty;
                log.Info($"ThirdPartyExeArg: {startupData.ThirdPartyExeArg}");

                // If MainModule is null, Path.GetFileName receives null and returns null, so
                // ExeFileName is null.
                startupData.ExeFileName = Path.GetFileName(Process.GetCurrentProcess().MainModule?.FileName);
                log.Info($"ExeFileName: {startupData.ExeFileName}");

                // The exe file name is the input from which CommonAppData, including the AppId
                // used for the per-game folder, is parsed.
                startupData.CommonAppData =
                    CommonAppDataManager.ParseCommonAppData(startupData.ExeFileName, psOnly);

                // This runs even in PS Only mode, when GameJsonUrl was never set.
                startupData.GameJsonUrl = CommonAppDataManager.ParseTemplateUrl(startupData.CommonAppData,
                                                                                startupData.GameJsonUrl);
                log.Info($"GameJsonUrl: {startupData.GameJsonUrl}");

                // This must follow the CommonAppData assignment, because the game JSON folder is
                // built from its AppId.
                UpdateJsonPath(startupData);
            }
            catch (Exception ex)
            {
                log.Error("Wrong configuration in downloader.config", ex);
            }

            return startupData;
        }

        /// <summary>
        /// For example, LocalAppDataPath X with AppId 42 gives X\42. A null startupData returns
        /// null instead of throwing.
        /// </summary>
        public static string GetLocalAppDataWithGameNamePath(StartupData startupData)
        {
            // Without an app id, files go straight under LocalAppDataPath, with no per-game
            // subfolder.
            if (string.IsNullOrEmpty(startupData?.CommonAppData?.AppId))
            {
                return startupData?.LocalAppDataPath;
            }

            return Path.Combine(startupData.LocalAppDataPath, startupData.CommonAppData.AppId);
        }

        /// <summary>
        /// Mutates and returns the same instance. If it throws, for example on a GameJsonUrl that
        /// is not a valid URI, the error is logged and the file paths set so far are kept.
        /// </summary>
        public static StartupData UpdateJsonPath(StartupData startupData)
        {
            try
            {
                var localAppDataPath = GetLocalAppDataWithGameNamePath(startupData);
                // The local file name comes from the URL path alone, so the query string is
                // dropped.
                startupData.GameJsonFilePath =
                    !String.IsNullOrEmpty(startupData.GameJsonUrl) ?
                        Path.Combine(localAppDataPath, Path.GetFileName(new Uri(startupData.GameJsonUrl).LocalPath)) :
                        null;
                log.Info($"GameJsonFilePath: {startupData.GameJsonFilePath}");

                // The Calrelio JSON always goes to the fixed name calrelio.json directly under
                // LocalAppDataPath, never under the per-game folder.
                startupData.CalrelioJsonFilePath =
                    !String.IsNullOrEmpty(startupData.CalrelioJsonUrl) ?
                        Path.Combine(startupData.LocalAppDataPath, "calrelio.json") :
                        null;
                log.Info($"CalrelioJsonFilePath: {startupData.CalrelioJsonFilePath}");
            }
            catch (Exception ex)
            {
                log.Error("Wrong configuration in downloader.config", ex);
            }

            return startupData;
        }

        /// <summary>
        /// Returns the defaults overlaid with the command-line options. After an exception it
        /// returns whatever was built, which may be null or partly overridden.
        /// </summary>
        public static StartupData ParseStartupArgs(string[] args)
        {
            StartupData startupData = null;
            try
            {
                // If the defaults failed to load, startupData is null here and the option
                // callbacks would throw. The catch below then returns null.
                startupData = GetDefaultStartupData();
                foreach (var s in args)
                {
                    // Each raw argument is logged before parsing, so the log shows it even if
                    // parsing fails.
                    log.Info("Command-line argument: " + s);
                }

                // With no arguments, the path update is repeated and returns the same object that
                // GetDefaultStartupData already built.
                if (args.Length == 0)
                {
                    return UpdateJsonPath(startupData);
                }

                // Names ending in "=" need a value. "q" and "tosa" are flags, and Mono.Options
                // passes a non-null value when a flag is set, which the quiet-mode callback relies
                // on.
                var p = new OptionSet()
                            .Add("q|quite", "quite mode", v =>
                                {
                                    log.Info("Downloader works in " + (v != null ? "silent" : "normal") + " mode.");
                                    startupData.IsQuietMode = v != null;
                                })
                            .Add("tmp|localAppDataTempPath=", "Temp Path", v =>
                                {
                                    log.Info("localAppDataTempPath: " + v);
                                    startupData.LocalAppDataTempPath = v;
                                })
                            .Add("p|profileUserPath=", "Profile User Path", v =>
                                {
                                    log.Info("profileUserPath: " + v);
                                    startupData.ProfileUserPath = v;
                                })
                            .Add("d|desktopUserPath=", "Desktop User Path", v =>
                                {
                                    log.Info("desktopUserPath: " + v);
                                    startupData.DesktopUserPath = v;
                                })
                            .Add("app|localAppDataPath=", "LocalAppData Path", v =>
                                {
                                    log.Info("localAppDataPath: " + v);
                                    startupData.LocalAppDataPath = v;
                                })
                            .Add("userSid=", "User Sid", v =>
                                {
                                    log.Info("User Sid: " + v);
                                    startupData.UserSid = v;
                                })
                            .Add("gameStoreUrl=", "Game Store Url", v =>
                                {
                                    log.Info("Game Store Url: " + v);
                                    // Options run in argument order, and GameJsonUrl is already
                                    // resolved by the defaults. Only the scheme, host and port are
                                    // swapped: a JSON URL on host A with store host B keeps its
                                    // path and query on host B.
                                    startupData.GameStoreUrl = v;
                                    // The game's JSON comes from the store given here too.
                                    if (!string.IsNullOrEmpty(startupData.GameJsonUrl))
                                        startupData.GameJsonUrl = new Uri(new Uri(v), new Uri(startupData.GameJsonUrl).PathAndQuery).ToString();
                                })
                            .Add("tosa", "Terms of Service accepted", v =>
                                {
                                    log.Info("Terms of Service accepted = true");
                                    // The callback ignores the value, so any form of the switch
                                    // sets acceptance to true.
                                    startupData.TermsOfServiceAccepted = true;
                                })
                    ;

                log.Info("Reading configuration arguments.");
                // Unknown arguments are only logged, not rejected.
                var extra = p.Parse(args);
                // Arguments that matched no option are returned by Parse and end up here.
                foreach (var arg in extra)
                {
                    log.Info("Extra argument: " + arg);
                }

                var platformUtility = new PlatformUtility();

                // The hardware id is recomputed because the app option may have changed
                // LocalAppDataPath. UpdateJsonPath must also run after the options so the file
                // paths follow the new folder.
                startupData.Hwid = platformUtility.GetHwid(startupData.LocalAppDataPath);

                return UpdateJsonPath(startupData);
            }
            catch (Exception ex)
            {
                log.Error("Can't get startup data", ex);
            }

            // Reached only after an exception. The object may be null, or the defaults only partly
            // overridden without the refreshed hardware id and paths.
            return startupData;
        }
    }
}
