/*
 * Reads the launcher's options, checks that they are complete, and only then points log4net at a
 * file under the local app data folder and starts a Statistics session. Each shortcut kind that
 * was asked for is then handled in turn through one shared ShortcutManager and
 * UninstallDataManager, and any successful kind marks the run as Success. An exception in that
 * work is logged and reported and gives FatalError, and in every case the statistics session is
 * stopped at the end.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Common.Interfaces;
using Common.Managers;
using Common.StatisticsMessaging;
using Common.Windows.Utils;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Mono.Options;

namespace PelleDor
{
    /// <summary>
    /// Creates the app, store and recommended shortcuts that PelleDorLauncher asks for, and keeps
    /// the uninstall record in step; the exit code is an ErrorCode.
    /// </summary>
    internal static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static int Main(string[] args)
        {
            // With no arguments the program returns before logging is set up, so this exit leaves
            // no log file.
            if (args.Length == 0)
                return (int)ErrorCode.EmptyInputArgs;

            string installPath = null, desktopPath = null, localAppDataPath = null, parent = null, calrelioJsonFilePath = null,
                googleAnalyticsId = null, appId = null, appName = null, appIconUrl = null, apiUrl = null, source = null;
            // The flag options have no "=", so v != null turns the mere presence of the flag into
            // true; the list of unrecognised arguments that Parse returns is discarded.
            bool createAppShortcut = false, appLauncher = false, createCalrelioShortcut = false, createRecommendedShortcuts = false;
            new OptionSet
            {
                { "install-path=", v => installPath = v },
                { "desktop-path=", v => desktopPath = v },
                { "local-app-data-path=", v => localAppDataPath = v },
                { "parent=", v => parent = v },
                { "calrelio-json-file-path=", v => calrelioJsonFilePath = v },
                { "google-analytics-id=", v => googleAnalyticsId = v },
                { "create-app-shortcut", v => createAppShortcut = v != null },
                { "app-id=", v => appId = v },
                { "app-name=", v => appName = v },
                { "app-icon-url=", v => appIconUrl = v },
                { "app-launcher", v => appLauncher = v != null },
                { "create-calrelio-shortcut", v => createCalrelioShortcut = v != null },
                { "create-recommended-shortcuts", v => createRecommendedShortcuts = v != null },
                { "api-url=", v => apiUrl = v },
                { "source=", v => source = v },
            }.Parse(args);

            // The three paths are always required, and each shortcut kind that is asked for also
            // needs its own inputs; as with the empty-args exit, these returns happen before
            // logging exists.
            if (string.IsNullOrEmpty(installPath) || string.IsNullOrEmpty(desktopPath) || string.IsNullOrEmpty(localAppDataPath)
                || (createAppShortcut && (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(appName)))
                || (createCalrelioShortcut && string.IsNullOrEmpty(calrelioJsonFilePath))
                || (createRecommendedShortcuts && string.IsNullOrEmpty(apiUrl)))
                return (int)ErrorCode.IncompleteData;
            // At least one shortcut kind must be requested, otherwise there is nothing to do.
            if (!createAppShortcut && !createCalrelioShortcut && !createRecommendedShortcuts)
                return (int)ErrorCode.NoShortcuts;

            var fileAppender = new FileAppender { File = Path.Combine(localAppDataPath, "logs", "PelleDor.log"), Layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline") };
            fileAppender.ActivateOptions();
            BasicConfigurator.Configure(fileAppender);
            log.Info($"PelleDor started by '{parent}': {string.Join(" ", args)}");

            var platformUtility = new PlatformUtility();
            // The hardware and install ids are derived from localAppDataPath, so runs that share
            // that folder report the same ids.
            var stats = new Statistics(ConfigurationManager.AppSettings["StatisticsUrl"], Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                platformUtility, "PelleDor", platformUtility.GetHwid(localAppDataPath), platformUtility.GetInstallId(localAppDataPath),
                platformUtility.CheckVirtualization(installPath, out _), null) { SourceUrl = source, GoogleAnalyticsId = googleAnalyticsId };
            try
            {
                var uninstallDataManager = new UninstallDataManager(Path.Combine(localAppDataPath, UninstallDataManager.UninstallDataFilename));
                var shortcutManager = new ShortcutManager(stats, uninstallDataManager, platformUtility, installPath, desktopPath,
                    new ShortcutLinkCreatorFactory().GetShortcutLinkCreators(), true);
                var downloadIconManager = new DownloadIconManager();
                // This becomes true once any shortcut kind produces something; it stays false if
                // every requested kind yields nothing, and the result is then NoShortcuts.
                var created = false;

                if (createAppShortcut)
                {
                    // The Downloader looks for the icon at the same path (ShortcutHelper).
                    var iconPath = Path.Combine(localAppDataPath, appId, appId + ".icon" + (string.IsNullOrEmpty(appIconUrl) ? ".ico" : Path.GetExtension(new Uri(appIconUrl).LocalPath)));
                    // Example: appId "x" with an icon URL whose path ends in .png gives
                    // localAppDataPath\x\x.icon.png. Without a URL the name ends in .ico and
                    // nothing is downloaded. The folder is created first so the download can write
                    // into it.
                    Directory.CreateDirectory(Path.GetDirectoryName(iconPath));
                    if (!string.IsNullOrEmpty(appIconUrl))
                        downloadIconManager.DownloadIcon(appIconUrl, iconPath);
                    // Because of |=, a later kind can't reset a success from an earlier one;
                    // appLauncher picks between the AppLauncher and Communicator types.
                    created |= shortcutManager.UpdateShortcut(appId, appName, iconPath, calrelioJsonFilePath, source, googleAnalyticsId,
                        shortcutType: appLauncher ? ShortcutType.AppLauncher : ShortcutType.Communicator, updateUninstallData: true);
                }

                if (createCalrelioShortcut)
                {
                    var calrelioDataProvider = new CalrelioDataProvider(localAppDataPath, calrelioJsonFilePath);
                    var iconPath = calrelioDataProvider.GeEmulatorWindowLocalIconPath();
                    // The icon is downloaded only when no file is already at that path.
                    if (!File.Exists(iconPath))
                        downloadIconManager.DownloadIcon(calrelioDataProvider.GetCalrelioData().IconUrl, iconPath);
                    created |= shortcutManager.UpdateShortcut("", ShortcutManager.CalrelioShortcutName, iconPath, calrelioJsonFilePath, source, googleAnalyticsId,
                        shortcutType: ShortcutType.Calrelio, updateUninstallData: true);
                }

                if (createRecommendedShortcuts)
                {
                    var sourceSettings = new SourceSettingsDataProvider().GetSourceSettings(apiUrl, source);
                    // When no source settings come back, this kind is skipped silently and created
                    // keeps its value.
                    if (sourceSettings != null)
                    {
                        new RecommendedShortcutsManager(downloadIconManager, new FileSystemManager(), googleAnalyticsId, calrelioJsonFilePath,
                            localAppDataPath, source, shortcutManager, sourceSettings, uninstallDataManager).CreateRecommendedShortcuts();
                        // This counts as success however many recommended shortcuts were actually
                        // made.
                        created = true;
                    }
                }

                return (int)(created ? ErrorCode.Success : ErrorCode.NoShortcuts);
            }
            catch (Exception ex)
            {
                // Any failure in the shortcut work ends the run with FatalError after it is logged
                // and sent to statistics.
                log.Error("PelleDor error", ex);
                stats.SendException(ex);
                return (int)ErrorCode.FatalError;
            }
            finally
            {
                // This runs on every return from the try block as well as after the catch.
                stats.Stop();
            }
        }
    }
}
