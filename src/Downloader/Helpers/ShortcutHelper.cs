/*
 * Creates or refreshes desktop shortcuts. It works out which shortcut kinds are needed and passes
 * install paths, app details, the source and the analytics id to PelleDorLauncher.
 * CreateDesktopShortcuts also writes the default icon when the app has no icon URL, then asks the
 * platform utility to refresh shortcuts. UpdateAppShortcut only reruns the launcher. Most errors
 * are logged rather than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using Common.Interfaces;
using Common.Managers;
using Common.Windows.Utils;
using Downloader.Objects;
using log4net;
using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;
using static Common.Windows.Utils.PelleDorLauncher;
using Common.Extensions;

namespace Downloader.Helpers
{
  public class ShortcutHelper
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private readonly IStatistics stats;
    private readonly IPlatformUtility platformUtility;
    private readonly StartupData startupData;
    private readonly ApplicationSettings371 applicationData;
    private readonly CalreLioData calreLioData;
    private readonly IUninstallDataManager uninstallDataManager;
    private readonly IShortcutManager shortcutManager;
    /// <summary>
    /// Not readonly because RunPelleDor builds a new value on every call.
    /// </summary>
    private PelleDorLaunchArgs pelleDorLaunchArgs;
    private readonly System.Drawing.Icon defaultIcon;
    /// <summary>
    /// Used by CreateDesktopShortcuts as the flag that requests recommended shortcuts.
    /// </summary>
    private readonly bool isProductInstalled;

    /// <summary>
    /// Only stores its arguments; nothing is read or written until a public method runs.
    /// </summary>
    public ShortcutHelper(
      IStatistics stats,
      IPlatformUtility platformUtility,
      StartupData startupData,
      ApplicationSettings371 applicationData,
      CalreLioData calreLioData,
      IUninstallDataManager uninstallDataManager,
      IShortcutManager shortcutManager,
      System.Drawing.Icon defaultIcon,
      bool isProductInstalled
    )
    {
      this.stats = stats;
      this.platformUtility = platformUtility;
      this.startupData = startupData;
      this.applicationData = applicationData;
      this.calreLioData = calreLioData;
      this.uninstallDataManager = uninstallDataManager;
      this.shortcutManager = shortcutManager;
      this.defaultIcon = defaultIcon;
      this.isProductInstalled = isProductInstalled;
    }

    /// <summary>
    /// The launcher runs first, then the icon file is prepared, then shortcuts are refreshed.
    /// RunPelleDor catches its own errors, so a launcher failure does not stop the later steps.
    /// </summary>
    public void CreateDesktopShortcuts()
    {
      // The three flags mean app shortcut, Calrelio shortcut (only when upgrading from launcher
      // mode) and recommended shortcuts (only when the product is installed).
      RunPelleDor(CheckIfCreateAppShortcut(), CheckIfUpgradingAppLauncherMode(), isProductInstalled);
      try {
        if (applicationData?.Application != null) {
          // Apps with an APK URL keep the extension of their icon URL, for example ".png" for a
          // URL ending in "icon.png"; all other apps use ".ico".
          var iconExt = !string.IsNullOrEmpty((applicationData.Application as GamestoreApplicationData371)?.ApkUrl)
            ? Path.GetExtension(applicationData.Application.IconUrl)
            : ".ico";
          // For Id "42" and ".png" this gives "42.icon.png", placed in the game's local app data
          // folder.
          var iconName = applicationData.Application.Id + ".icon" + iconExt;
          var iconPath = Path.Combine(StartupDataManager.GetLocalAppDataWithGameNamePath(startupData), iconName);
          // The default icon is written only when no icon URL exists, over any earlier file.
          if (string.IsNullOrEmpty(applicationData.Application.IconUrl)) {
            using(var stream = new FileStream(iconPath, FileMode.Create)) {
              defaultIcon.Save(stream);
            }
          }
        }
        
        // Runs whether or not an icon was written, passing the quiet-mode flag on.
        platformUtility.RefreshShortcuts(startupData.IsQuietMode);
      } catch (Exception ex) {
        log.Error("Can't create desktop icons", ex);
        // This failure is also sent to statistics, while launcher failures are only logged.
        stats.SendException(ex);
      }
    }

    /// <summary>
    /// One flag is always true, so RunPelleDor never takes its early return from here.
    /// </summary>
    public void UpdateAppShortcut()
    {
      // Never requests the Calrelio shortcut; the recommended shortcuts are always refreshed.
      RunPelleDor(CheckIfCreateAppShortcut(), shouldCreateCalrelioShortcut: false, shouldCreateRecommendedShortcuts: true);
    }

    /// <summary>
    /// An app shortcut is only made outside Calrelio mode and only for apps that have an APK URL.
    /// </summary>
    private bool CheckIfCreateAppShortcut()
    {
      // A null applicationData, or an application that is not GamestoreApplicationData371, gives a
      // null ApkUrl and therefore false.
      return startupData.LaunchAppMode != LaunchAppMode.Calrelio &&
        !string.IsNullOrEmpty((applicationData?.Application as GamestoreApplicationData371)?.ApkUrl);
    }

    /// <summary>
    /// True only when the Calrelio is being installed, the user config exists, and it does not yet
    /// record the Calrelio shortcut; any read error counts as false.
    /// </summary>
    private bool CheckIfUpgradingAppLauncherMode()
    {
      if (!startupData.ShouldInstallCalrelio) {
        log.Debug("No need to create a Calrelio shortcut. The app is running in AppLauncher mode.");
        return false;
      }

      try {
        // The config is read from the user's local app data folder, not from the install path.
        var userConfigFilePath = Path.Combine(startupData.LocalAppDataPath, CommonConfigurationManager.ConfigFilename);
        if (!File.Exists(userConfigFilePath)) {
          log.Debug($"The '{userConfigFilePath}' file doesn't exist.");
          return false;
        }

        // A new manager is built on that path just for this single read.
        var configurationManager = new CommonConfigurationManager(userConfigFilePath);
        if (configurationManager.LoadFromFile().CreateCalrelioShortcutOnInstall) {
          log.Debug($"The Calrelio shortcut has already been created.");
          return false;
        }

        return true;
      } catch (Exception ex) {
        log.Warn($"{nameof(CheckIfUpgradingAppLauncherMode)} error", ex);
        return false;
      }
    }
    
    private string GetGoogleAnalyticsId()
    {
      // The common app data value is listed before the application settings value for Coalesce to
      // choose from; the null-conditional operators turn a missing object into a null candidate
      // instead of an exception.
      return new[] { startupData?.CommonAppData?.GoogleAnalyticsId, applicationData?.GoogleAnalyticsId }.Coalesce();
    }
    
    private string GetSource()
    {
      // Three candidates are listed: the common app data source, then the application settings
      // source, then the SourceUrl.
      return new[] { startupData?.CommonAppData?.Source, applicationData?.Source, calreLioData?.SourceUrl }.Coalesce();
    }
    
    private void RunPelleDor(
      bool shouldCreateAppShortcut,
      bool shouldCreateCalrelioShortcut,
      bool shouldCreateRecommendedShortcuts)
    {
      // For example, in Calrelio launch mode with no upgrade and the product not installed, all
      // three flags are false and the launcher is not run.
      if (!shouldCreateAppShortcut && !shouldCreateCalrelioShortcut && !shouldCreateRecommendedShortcuts) {
        log.Debug("No need to create / update shortcuts");
        return;
      }

      try {
        // Every run gets the shared paths and the analytics id; the optional sections below are
        // left unset unless their flag is true.
        pelleDorLaunchArgs = new PelleDorLaunchArgs {
          InstallPath = startupData.InstallPath,
          DesktopPath = startupData.DesktopUserPath,
          LocalAppDataPath = startupData.LocalAppDataPath,
          CalrelioJsonFilePath = startupData.CalrelioJsonFilePath,
          GoogleAnalyticsId = GetGoogleAnalyticsId()
        };

        if (shouldCreateAppShortcut) {
          // Application is non-null here, because both callers pass CheckIfCreateAppShortcut,
          // which requires an APK URL.
          pelleDorLaunchArgs.AppShortcutArgs = new AppShortcutArgs {
            AppId = applicationData.Application.Id,
            AppName = applicationData.Application.Title,
            AppIconUrl = applicationData.Application.IconUrl
          };
        }

        // The Calrelio and recommended sections use the same GameStoreUrl and source.
        if (shouldCreateCalrelioShortcut) {
          pelleDorLaunchArgs.CalrelioShortcutArgs = new CalrelioShortcutArgs {
            ApiUrl = startupData.GameStoreUrl,
            Source = GetSource()
          };
        }

        if (shouldCreateRecommendedShortcuts) {
          pelleDorLaunchArgs.RecommendedShortcutsArgs = new RecommendedShortcutsArgs {
            ApiUrl = startupData.GameStoreUrl,
            Source = GetSource()
          };
        }

        // The returned string is ignored; only a thrown exception is noticed, and it is logged as
        // a warning.
        new PelleDorLauncher(pelleDorLaunchArgs).GetOutputString();
      } catch (Exception ex) {
        log.Warn($"{nameof(RunPelleDor)} error", ex);  
      }
    }
  }
}
