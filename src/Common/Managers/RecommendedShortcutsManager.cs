/*
 * Creates desktop shortcuts for the apps that the source settings ask to pin, and records each new
 * one in the uninstall data. For each entry it skips nulls, entries lacking a title, id or icon
 * URL, and apps that already have a desktop shortcut file or an uninstall record. For the rest it
 * prepares a local icon path, downloads the icon and asks the shortcut manager to create the
 * shortcut. Uninstall data is read once, added to in memory, and written once at the end only if a
 * shortcut was created. Errors are logged and never reach the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Extensions;
using Common.Interfaces;
using Common.Objects;
using log4net;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Managers
{
    public class RecommendedShortcutsManager : IRecommendedShortcutsManager
    {
        private readonly IDownloadIconManager downloadIconManager;
        private readonly IFileSystemManager fileSystemManager;
        private readonly string googleAnalyticsId;
        private readonly string jsonPath;
        private readonly string localAppDataPath;
        private readonly IShortcutManager shortcutManager;
        private readonly string source;
        private readonly SourceSettingsData30 sourceSettings;
        private readonly IUninstallDataManager uninstallDataManager;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public RecommendedShortcutsManager(IDownloadIconManager downloadIconManager, IFileSystemManager fileSystemManager, string googleAnalyticsId, string jsonPath, string localAppDataPath, string source, IShortcutManager shortcutManager, SourceSettingsData30 sourceSettings, IUninstallDataManager uninstallDataManager)
        {
            this.downloadIconManager = downloadIconManager;
            this.fileSystemManager = fileSystemManager;
            this.googleAnalyticsId = googleAnalyticsId;
            this.jsonPath = jsonPath;
            this.localAppDataPath = localAppDataPath;
            this.shortcutManager = shortcutManager;
            this.source = source;
            this.sourceSettings = sourceSettings;
            this.uninstallDataManager = uninstallDataManager;
        }

        public void CreateRecommendedShortcuts()
        {
            try
            {
                if (sourceSettings.PinToDesktopApplications.IsEmpty())
                {
                    log.Debug("Recommended shortcuts is null or empty");
                    return;
                }

                // Read once before the loop; each created shortcut is appended to this object and
                // saved in one Write after the loop.
                var uninstallData = uninstallDataManager.Read();
                var isUninstallDataNeedsToBeSaved = false;
                foreach (var shortcut in sourceSettings.PinToDesktopApplications)
                {
                    if (shortcut == null)
                    {
                        log.Warn("Empty recommended shortcut detected");
                        continue;
                    }

                    if (string.IsNullOrEmpty(shortcut.Title)
                        || string.IsNullOrEmpty(shortcut.Id)
                        || string.IsNullOrEmpty(shortcut.IconUrl))
                    {
                        log.Warn($"Bad recommended shortcut detected: title='{shortcut.Title}' appId='{shortcut.Id}' iconUrl='{shortcut.IconUrl}'");
                        continue;
                    }

                    var desktopShortcutPath = shortcutManager.GetDektopShortcutPath(shortcut.Title);
                    // Matches app ids ignoring case and tolerates null entries, so "Abc" is
                    // skipped when "abc" is already recorded.
                    var isManageableShortcutFound = uninstallData.Shortcuts.Any(s => string.Equals(s?.AppId, shortcut.Id, StringComparison.OrdinalIgnoreCase));
                    if (fileSystemManager.FileExists(desktopShortcutPath) || isManageableShortcutFound)
                    {
                        log.Info($"An existing shortcut was found for appId '{shortcut.Id}'. The recommended shortcut won't be created");
                        continue;
                    }

                    // An empty path means the icon folder could not be prepared, and the app is
                    // skipped.
                    var localIconPath = GetLocalIconPathForAppId(shortcut.Id);
                    if (string.IsNullOrEmpty(localIconPath))
                    {
                        continue;
                    }

                    var iconDownloadResult = downloadIconManager.DownloadIcon(shortcut.IconUrl, localIconPath);
                    // The download result is only logged; the shortcut is still created when the
                    // icon download fails.
                    log.Info($"Icon download ('{shortcut.IconUrl}' -> '{localIconPath}') {(iconDownloadResult ? "success" : "fail")}.");

                    // updateUninstallData is false because this method records the shortcut itself
                    // below, under the desktop path computed earlier.
                    var shortcutCreationResult = shortcutManager.UpdateShortcut(shortcut.Id,
                        shortcut.Title,
                        localIconPath,
                        jsonPath,
                        source,
                        googleAnalyticsId,
                        isRecommended: true,
                        shortcutType: ShortcutType.Communicator,
                        updateUninstallData: false);

                    log.Info($"{(shortcutCreationResult ? "Successfully" : "Unsuccessfully")} created the recommended shortcut for app: {shortcut.Id}");
                    if (shortcutCreationResult)
                    {
                        // Recorded as an application shortcut in the NotInstalled state, which
                        // also makes the check above skip this app on later runs.
                        uninstallData.Shortcuts.Add(new Shortcut
                        {
                            AppId = shortcut.Id,
                            FilePath = desktopShortcutPath,
                            Type = UninstallShortcutType.Application,
                            State = UninstallDataAppState.NotInstalled
                        });
                        isUninstallDataNeedsToBeSaved = true;
                    }
                }

                if (isUninstallDataNeedsToBeSaved)
                {
                    uninstallDataManager.Write(uninstallData);
                }
            }
            catch (Exception e)
            {
                log.Warn("CreateRecommendedShortcuts error", e);
            }
        }

        /// <summary>
        /// Example: localAppDataPath "Data" and appId "a1" give the folder "Data\a1" and the icon
        /// path "Data\a1\a1.icon" on Windows; any failure, such as an app id with invalid path
        /// characters, returns an empty string.
        /// </summary>
        private string GetLocalIconPathForAppId(string appId)
        {
            try
            {
                var targetDirectory = Path.Combine(localAppDataPath, appId);
                if (!fileSystemManager.DirectoryExists(targetDirectory))
                {
                    // Created when absent so that the icon download has a folder to write into.
                    fileSystemManager.CreateDirectory(targetDirectory);
                }

                return Path.Combine(targetDirectory, appId + ".icon");
            }
            catch (Exception e)
            {
                log.Warn($"GetLocalIconPathForAppId error. AppId='{appId}'", e);
                return string.Empty;
            }
        }
    }
}
