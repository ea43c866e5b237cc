/*
 * Starts the downloader and decides whether this process becomes the primary installer or a
 * view-only mirror of one already running. It sets up logging and statistics from the startup
 * arguments, then tries to take a machine-wide named mutex. If another process holds the mutex,
 * this one connects to it over IPC on DownloaderStatePort, copies its application and calreLio
 * data, and InterfaceLoop polls the other process into a MainForm until that process stops.
 * Otherwise Main checks the network, loads application data through GetApplicationData and
 * calreLio data from the server, and loads source settings. It then starts the IPC server, runs
 * Initialization to choose the MSI URL and work out the emulator state, and shows MainForm. The
 * static fields applicationData, calreLioData, envData, form and remoteProgressClient are filled
 * in Main before Initialization, DownloadUninstallerIcon and InterfaceLoop read them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net;
using log4net.Config;
using System.Net;
using System.Xml;
using Newtonsoft.Json;
using ServiceStack;
using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;
using Common.Managers;
using Common.Extensions;
using Common.StatisticsMessaging;
using Downloader.Managers;
using Downloader.Objects;
using Downloader.Helpers;
using Downloader.CommonProgressing;
using Downloader.CommonProgressing.RemoteDownloaderInfo;
using Downloader.ThirdPartySoftware;
using Common.Interfaces;
using Common.Windows.Managers;
using Common.Windows.Utils;
using Common.Utils;
using Calrelio.ServiceModel.Types;
using Common.Managers.SourceSettings;
using Calrelio.ServiceModel.Types.Api30;

namespace Downloader
{
    static partial class Program
  {
    private static readonly ILog log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);
    public const string ProductVersion = "1.0.0.0";
    private static string bandwidth = string.Empty;
    /// <summary>
    /// Built from ProductName; its IsProductInstalled flag decides the APK platform in Main and
    /// blocks mismatched 64-bit applications in Initialization.
    /// </summary>
    public static readonly WinApiMsiDataProvider WinApiMsiDataProvider = new WinApiMsiDataProvider(ProductName);
    /// <summary>
    /// Filled either from the server by GetApplicationData or from the running instance in
    /// view-only mode; stays null when no GameJsonUrl is given, and Initialization then treats the
    /// application as not 64-bit.
    /// </summary>
    public static ApplicationSettings371 applicationData = null;
    /// <summary>
    /// Set from the server or from the running instance; DownloadUninstallerIcon serializes this
    /// static field to the calreLio JSON file.
    /// </summary>
    public static CalreLioData calreLioData = null;
    public static IPlatformUtility platformUtility = new PlatformUtility();
    public static bool MsiNeedsResume = false;
    /// <summary>
    /// Assigned by Initialization from the startup update data; empty until Initialization runs.
    /// </summary>
    public static string msiUrl = string.Empty;
    public const int EstimationTimeout = 40000;

    public const string DotNetFramework451Url = "http://downloads.example/installer/NDP451-KB2858728-x86-x64-AllOS-ENU.exe";
    private const string APPGUID = "DD508370-31EB-4AC3-BE0D-58FBCBCD7BF9";

    /// <summary>
    /// The primary instance listens on this port through IpcServer, and a second instance connects
    /// to it through RemoteDownloaderInfoClient, so both sides rely on this one value.
    /// </summary>
    private const int DownloaderStatePort = 9090;
    /// <summary>
    /// Milliseconds slept between polls of the running instance in InterfaceLoop, so the mirrored
    /// form refreshes about twice a second.
    /// </summary>
    private const int UpdateRemoteDownloaderStatusInterval = 500;
    /// <summary>
    /// Used both as a Thread.Sleep pause in milliseconds before some exits and as the argument
    /// passed to stats.Stop after the form closes.
    /// </summary>
    private const int DownloaderQuitDelay = 8000;
    public static MainForm form;
    public static ThirdPartySoftwareManager thirdPartySoftwareManager;
    public static RemoteDownloaderInfoClient remoteProgressClient;
    private static EnvironmentData envData = new EnvironmentData();
    public static ApplicationDataProvider ApplicationDataProvider;
    /// <summary>
    /// Assigned in Main's using block and also read by the unhandled-exception handler, which may
    /// run on any thread.
    /// </summary>
    private static Mutex mutex;

    /// <summary>
    /// Copy of the startup quiet flag, read by Initialization to decide whether it may show dialogs
    /// or copy resume files.
    /// </summary>
    public static bool isQuietMode = false;

    public static string ProductName
    {
      get
      {
        return "ElranexGame";
      }
    }

        [STAThread]
        static void Main(string[] args)
        {
            // Stays null unless the view-only path or the CalrelioJsonUrl branch loads it, and is
            // handed to MainForm as it is.
            SourceSettingsData30 sourceSettings = null;
            // log4net is configured from the application config before the first log call, so the
            // start banner below is written to the configured appenders.
            XmlConfigurator.Configure();
            GlobalContext.Properties["pid"] = Process.GetCurrentProcess().Id;
            log.InfoFormat("--------------- Downloader started v. {0} ---------------", Application.ProductVersion);

            StartupData startupData = StartupDataManager.ParseStartupArgs(args);
            SilentMessageBox.Instance.IsQuietMode = startupData.IsQuietMode;
            isQuietMode = startupData.IsQuietMode;

            // The local data folder is created first because the log folder passed on the next
            // line is a subfolder of it.
            platformUtility.SafeCreateDirectory(startupData.LocalAppDataPath);
            ConfigureLog4Net(Path.Combine(startupData.LocalAppDataPath, "logs"));

            string localAppDataWithGameNamePath = StartupDataManager.GetLocalAppDataWithGameNamePath(startupData);
            platformUtility.SafeCreateDirectory(localAppDataWithGameNamePath);

            // Setting the current directory to the executable's folder makes later relative paths
            // resolve there, wherever the process was launched from.
            Directory.SetCurrentDirectory(Application.StartupPath);
            log.Debug("Current directory: " + Application.StartupPath);
            string installId = platformUtility.GetInstallId(startupData.LocalAppDataPath);
            SetLogglyProperties(platformUtility.GetPlatformName(), Application.ProductVersion, startupData.Hwid, installId);

            // The virtualization result is discarded here through the out parameter; only the
            // returned value is stored in the statistics.
            Statistics stats = new Statistics(startupData.StatisticsUrl, Application.ProductVersion,
                platformUtility, "Downloader", startupData.Hwid, installId,
                platformUtility.CheckVirtualization(Application.StartupPath, out _),
                LogglyQueue.GetLogglyConfig(System.Configuration.ConfigurationManager.GetSection("log4net") as XmlElement))
            {
                // Null-conditional access because CommonAppData is null for non-common launches; a
                // common launch with null data is rejected just below.
                ApkPackageName = startupData.CommonAppData?.AppId,
                SourceUrl = startupData.CommonAppData?.Source,
                GoogleAnalyticsId = startupData.CommonAppData?.GoogleAnalyticsId
            };
            stats.ActionLog(Status.DownloaderInitialization, null);
            if (startupData.IsQuietMode) stats.ActionLog(Status.DownloaderEnterSilentMode, null);

            // A common-application launch that lacks its data stops here, before any mutex is
            // taken or any form is created.
            if (startupData.IsCommonApp && startupData.CommonAppData == null)
            {
                log.Error($"Failed to initialize common application.");
                SilentMessageBox.Instance.ShowError(log, "Failed to initialize application.");
                return;
            }

            UninstallDataManager uninstallDataManager = new UninstallDataManager(Path.Combine(startupData.LocalAppDataPath, UninstallDataManager.UninstallDataFilename));
            ShortcutManager shortcutManager = new ShortcutManager(stats, uninstallDataManager, platformUtility, 
                startupData.InstallPath, startupData.DesktopUserPath,  
                new ShortcutLinkCreatorFactory().GetShortcutLinkCreators(), startupData.IsQuietMode);

            // An existing install keeps the platform of its current files; a fresh install gets
            // X64 when the install path allows Android x64, and X32 otherwise.
            var platform = WinApiMsiDataProvider.IsProductInstalled ? platformUtility.GetApkPlatform(startupData.InstallPath) :
                platformUtility.IsPossibleToInstallAndroidX64(startupData.InstallPath) ? ApkPlatform.X64 : ApkPlatform.X32;
            ApplicationDataProvider = new ApplicationDataProvider(startupData.GameStoreUrl, platform, startupData, new FileSystemManager());

            envData.SysInfo = new SysInfo(platformUtility, Application.StartupPath, startupData.IsQuietMode);

      // Handles exceptions on the UI thread: it stops the download, then logs and reports the
      // error, and the process keeps running.
      Application.ThreadException += new ThreadExceptionEventHandler((sender, exceptionEventArgs) =>
      {
        MainForm.StopDownload();
        log.Error("Error in UIThreadException.", exceptionEventArgs.Exception);
        stats.ActionLog(Status.GeneralError);
        stats.SendException(exceptionEventArgs.Exception);
      });
      // CatchException sends Windows Forms thread exceptions to the handler above instead of
      // letting them reach the AppDomain handler below.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      // Catches exceptions from any thread; ExceptionObject may not be an Exception, so the
      // message uses null-conditional access.
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((sender, eventArgs) =>
      {
        Exception exceptionObject = eventArgs.ExceptionObject as Exception;
        log.Error("Current Domain unhandled exception.", exceptionObject);
        stats.ActionLog(Status.GeneralError);
        stats.SendException(exceptionObject);
        SilentMessageBox.Instance.ShowError(log, $"Exception: {exceptionObject?.Message}. At: {exceptionObject?.StackTrace}.");
        // Only the thread that owns the mutex can release it; on any other thread it is left to the process's exit.
        try { mutex?.ReleaseMutex(); } catch (ApplicationException) { }
      });
      // Whenever the progress dispatcher asks for error reports, artifacts from the install and
      // profile paths are collected and passed on with the statistics.
      ProgressDispatcher.Instance.ErrorReportsCollecting += (s, e) => ArtifactsCollector.CollectArtifacts(stats, platformUtility, startupData.InstallPath, startupData.ProfileUserPath);
      log.Info("Entering into global mutex");
      // The named mutex lives in the Global namespace, so it is shared across all sessions on the
      // machine.
      using (mutex = new Mutex(false, $"Global\\{APPGUID}"))
      {
        log.Info("Downloader entered into mutex block");
        // With neither JSON URL there is nothing to install; the process waits DownloaderQuitDelay
        // and leaves without ever waiting on the mutex.
        if (string.IsNullOrEmpty(startupData.GameJsonUrl) && string.IsNullOrEmpty(startupData.CalrelioJsonUrl))
        {
          log.Error("Game's json urls are not specified, quit.");
          Thread.Sleep(DownloaderQuitDelay);
        }
        else
        {          
          // WaitOne with a zero timeout tries once without blocking; false means another process
          // owns the mutex and this one must not install.
          if (!mutex.WaitOne(0, false))
          {
            // A quiet second instance exits silently, without showing a dialog and without
            // connecting to the running one.
            if (startupData.IsQuietMode)
            {
              log.Warn("Can not start Downloader in Quiet mode when another installation in progress.");
              return;
            }
            try
            {
              remoteProgressClient = new RemoteDownloaderInfoClient();
              remoteProgressClient.Connect(DownloaderStatePort);
              // If the running instance is interactive, this one tells the user to wait and exits;
              // it continues into view-only mode only when the running instance is quiet.
              if (!remoteProgressClient.IsQuiteMode() && MessageBox.Show("The application currently is installing. Please wait!", "Message",
                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
              {
                log.Warn("Can not start Downloader when another instance running in not Silent mode.");
                return;
              }

              // This PID is the only signal InterfaceLoop uses to tell when the running instance
              // has ended.
              uint remoteDownloaderPid = (uint) remoteProgressClient.GetProcessId();
              log.Debug($"Detected another instance of Downloader with PID='{remoteDownloaderPid}'.");
              applicationData = remoteProgressClient.GetApplicationData();
              calreLioData = remoteProgressClient.GetCalrelioData();
              log.Debug($"Application data and Play Store data have been read from another instance of Downloader.");
              UpdateStatsProperties(stats, applicationData, calreLioData);
              // Candidates go to Coalesce in this order: common-app source, application data
              // source, calreLio source URL.
              var source = new [] {startupData?.CommonAppData?.Source, applicationData?.Source, calreLioData?.SourceUrl}.Coalesce();
              sourceSettings = new SourceSettingsProvider(
                          new SourceSettingsBackupManager
                          (
                            Path.Combine(startupData.LocalAppDataPath, "sourcesettings.json"),
                            new FileSystemManager(),
                            false),
                      source,
                      startupData.GameStoreUrl,
                      startupData.DefaultFaqUrl).
                  GetSourceSettings();
              CustomMessageBox.SetupAll(sourceSettings);
              Application.EnableVisualStyles();
              Application.SetCompatibleTextRenderingDefault(false);
                // The final true marks this form as the mirror of another instance; the primary
                // path passes false.
                form = new MainForm(stats, platformUtility,
                    new ResumeServiceManager(stats, platformUtility, startupData, envData, applicationData),
                    startupData, envData, applicationData, calreLioData, sourceSettings, WinApiMsiDataProvider, uninstallDataManager, shortcutManager, true);
              log.Debug($"Downloader interface form has been created.");

              // The polling thread is a background thread, so it cannot keep the process alive
              // once Application.Run returns; it starts after form is assigned because
              // InterfaceLoop exits at once when form is null.
              new Thread(delegate () { InterfaceLoop(remoteDownloaderPid); })
                        { IsBackground = true }
                          .Start();
              
              log.Debug($"Downloader starting in interface mode.");
              Application.Run(form);
              return;
            }
            catch (TimeoutException timeoutException)
            {
              log.Error(timeoutException);
              SilentMessageBox.Instance.ShowWarn(log, "Another instance already running!");
              return;
            }
            catch (Exception exception)
            {
              log.Error(exception);
              SilentMessageBox.Instance.ShowWarn(log, "Another instance already running!");
              return;
            }
          }

          if (!startupData.IsQuietMode)
          {
            // PingServers comes from appSettings and is null when the key is missing; that null is
            // passed to CheckNetworkConnection as it is.
            string[] pingServers = System.Configuration.ConfigurationManager.AppSettings["PingServers"]?.Split(',');
            // Repeats the check after each Retry, so an interactive user can fix the connection
            // without restarting; quiet mode skips the check entirely.
            while (!NetworkUtility.CheckNetworkConnection(pingServers))
            {
              if (MessageBox.Show("Please enable your Internet connection.", "No network connection",
                      MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
              {
                log.Info("No network connection. User has closed Downloader.");
                // This path passed WaitOne, so it owns the mutex and releases it before returning.
                mutex.ReleaseMutex();
                return;
              }
            }
          }

          if (!string.IsNullOrEmpty(startupData.GameJsonUrl))
          {
            // Returns null after all retries fail or when the user cancels the error dialog; both
            // lead to the exit below.
            applicationData = GetApplicationData(startupData.CommonAppData?.AppId, startupData.IsCommonApp, 
                startupData.RetryCount, startupData.LocalAppDataPath, startupData.DefaultUrl);
            if (applicationData == null)
            {
              string message = $"Failed to read application data of: '{startupData.GameJsonUrl}', quit.";
              stats.SendException(new ApplicationException(message));
              SilentMessageBox.Instance.ShowError(log, message);
              mutex.ReleaseMutex();
              return;
            }

            // For common applications the APK URL template is filled from the common-app data,
            // empty fields fall back to common-app values, and the merged settings are saved to
            // GameJsonFilePath.
            if (startupData.IsCommonApp)
            {
              if (applicationData.Application is GamestoreApplicationData371 application)
              {
                application.ApkUrl = CommonAppDataManager.ParseTemplateUrl(startupData.CommonAppData, application.ApkUrl);
              }
              applicationData.Application.Id = new[] {applicationData.Application.Id, startupData.CommonAppData?.AppId}.Coalesce();
              applicationData.Application.Title = new[] {applicationData.Application.Title, startupData.CommonAppData?.GameTitle}.Coalesce();
              applicationData.Source = new[] {applicationData.Source, startupData.CommonAppData?.Source}.Coalesce();
              applicationData.GoogleAnalyticsId = new[] {applicationData.GoogleAnalyticsId, startupData.CommonAppData?.GoogleAnalyticsId}.Coalesce();
              platformUtility.ForceSaveFile(startupData.GameJsonFilePath, applicationData.ToJson());
            }
            UpdateStatsProperties(stats, applicationData, calreLioData);
          }

          if (!string.IsNullOrEmpty(startupData.CalrelioJsonUrl))
          {
            // With no application data, only the calreLio JSON URL was given, so this launch is
            // flagged as a calreLio launch.
            if (applicationData == null)
            {
              startupData.IsCalreLioLaunching = true;
            }

            CalrelioDataProvider calrelioDataProvider = new CalrelioDataProvider(startupData.LocalAppDataPath, startupData.CalrelioJsonFilePath);
            calreLioData = calrelioDataProvider.TryReadCalrelioDataFromServer(startupData.CalrelioJsonUrl, startupData.RetryCount);
            if (calreLioData == null)
            {
              SilentMessageBox.Instance.ShowError(log, $"Failed to read calrelio data of: '{startupData.CalrelioJsonUrl}', quit.");
              mutex.ReleaseMutex();
              return;
            }

            var source = new[] {startupData?.CommonAppData?.Source, applicationData?.Source, calreLioData?.SourceUrl}.Coalesce();
            sourceSettings = new SourceSettingsProvider(
                new SourceSettingsBackupManager(
                        Path.Combine(startupData.LocalAppDataPath, "sourcesettings.json"),
                        new FileSystemManager(),
                        false),
                source,
                startupData.GameStoreUrl,
                startupData.DefaultFaqUrl).GetSourceSettings();
            CustomMessageBox.SetupAll(sourceSettings);
            // Runs after source settings are loaded because the icon URL comes from them.
            DownloadUninstallerIcon(startupData, calreLioData, sourceSettings);

            // Called again because calreLio data now exists; when applicationData is null, the
            // statistics take their values from calreLio data.
            UpdateStatsProperties(stats, applicationData, calreLioData);
          }

          // Started only on the primary path and before Initialization, so a later second instance
          // can read this instance's state on DownloaderStatePort.
          IpcServer.StartListening(DownloaderStatePort);

          if (string.IsNullOrEmpty(startupData.GameJsonFilePath) && string.IsNullOrEmpty(startupData.CalrelioJsonFilePath))
          {
            log.Error("Failed to read application data: no JSON file is specified, quit.");
            mutex.ReleaseMutex();
            return;
          }

          ResumeServiceManager resumeManager = new ResumeServiceManager(stats, platformUtility, startupData, envData, applicationData);
          // A failed Initialization stops the resume manager and deletes its files, then waits
          // DownloaderQuitDelay before releasing the mutex.
          if (!Initialization(resumeManager, startupData))
          {
            resumeManager.Stop();
            resumeManager.DeleteFiles(startupData.IsQuietMode);
            log.Error("Initialization failed, quit.");
            Thread.Sleep(DownloaderQuitDelay);
            mutex.ReleaseMutex();
          }
          else
          {
            thirdPartySoftwareManager = new ThirdPartySoftwareManager(platformUtility);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
                        form = new MainForm(stats, platformUtility, resumeManager, startupData, envData, applicationData, calreLioData, sourceSettings, WinApiMsiDataProvider,
                            uninstallDataManager, shortcutManager, false);
            // Application.Run blocks until the form closes; statistics are stopped and the mutex
            // released only after that.
            Application.Run(form);
            stats.Stop(DownloaderQuitDelay);
            mutex.ReleaseMutex();
          }
        }
      }
    }

    /// <summary>
    /// Makes up to retryCount + 1 attempts, sleeping 10 seconds after each failed one. With
    /// retryCount 2, attempts 1 to 3 run, then the next pass sees 3 &gt; 2 and returns null. A null
    /// result with ShowError returning true ends the loop early with null.
    /// </summary>
    private static ApplicationSettings371 GetApplicationData(string appId, bool isCommonApp, int retryCount, string localAppData, string defaultUrl)
    {
      var currentRetryCount = 0;
      ApplicationSettings371 applicationData = null;
      while (applicationData == null)
      {
        if (currentRetryCount > retryCount) return null;
        currentRetryCount++;
        try
        {
          // Result blocks and wraps any failure in an AggregateException, which is why the filter
          // below examines InnerException.
          applicationData = ApplicationDataProvider.GetApplicationSettingsAsync(appId).Result;
          if (applicationData == null && SilentMessageBox.Instance.ShowError(log, "Can't read application data from server."))
          {
            return null;
          }
        }
        catch (AggregateException exception) when (isCommonApp && exception.InnerException is InvalidOperationException)
        {
          // For common applications, an InvalidOperationException from the server call switches to
          // downloading defaultUrl and reading it locally. Each step logs and swallows its own
          // errors, so the loop just retries.
          log.Debug($"Downloading json from '{defaultUrl}'");
          string tempFileName = Path.Combine(localAppData, Path.GetFileName(defaultUrl));
          try
          {
            using (WebClient webClient = new WebClient())
            {
              webClient.DownloadFileWithoutRemovingIfFail(defaultUrl, tempFileName);
            }
          }
          catch (Exception e)
          {
            log.Warn($"Unable to download file from '{defaultUrl}' to '{tempFileName}'", e);
          }
          log.Debug($"Reading json from '{tempFileName}'");
          try
          {
            // Any file already at this path is read even when the download above threw.
            if (File.Exists(tempFileName))
            {
              using (FileStream fileStream = File.OpenRead(tempFileName))
              {
                applicationData =
                  ServiceStack.Text.JsonSerializer.DeserializeFromStream<ApplicationSettings371>(fileStream);
              }
            }
          }
          catch (Exception e)
          {
            log.Warn($"Unable to read file from '{tempFileName}'", e);
          }
        }
        catch (Exception ex)
        {
          // All other failures are logged with the attempt number, and the loop continues to the
          // sleep and the retry check.
          log.Error($"GetApplicationData error. Attempt {currentRetryCount} out of {retryCount}", ex);
        }
        if (applicationData == null)
        {
          Thread.Sleep(10 * 1000);
        }        
      }
      if (applicationData != null)
      {
        log.Info($"Application data:\n{ applicationData.ToJson() }");
      }
      return applicationData;
    }

    /// <summary>
    /// Runs only when UninstallIconUrl is a well-formed absolute URL and no icon file exists yet.
    /// It downloads the icon into LocalAppDataPath, points UninstallIconUrl at the local file, and
    /// rewrites the calreLio JSON with null values left out. When the icon already exists, the JSON
    /// is not rewritten. All exceptions become warnings, so a failure here never stops the install.
    /// </summary>
    private static void DownloadUninstallerIcon(StartupData startupData, CalreLioData calrelioData, SourceSettingsData30 sourceSettings)
    {
        try
        {
            log.Debug("The uninstaller icon download process is started.");

            if (string.IsNullOrEmpty(sourceSettings?.UninstallIconUrl) || (!Uri.IsWellFormedUriString(sourceSettings.UninstallIconUrl, UriKind.Absolute)))
            {
                log.Warn($"Bad UninstallIconUrl from SourceSettings: '{sourceSettings?.UninstallIconUrl}'.");

                return;
            }

            var iconFileName = Path.GetFileName(sourceSettings.UninstallIconUrl);
            // A URL ending in /icons/app.ico gives app.ico in LocalAppDataPath; a URL ending in a
            // slash has an empty file name and uses UninstallIcon.ico.
            var uninstallerIconPath = Path.Combine(startupData.LocalAppDataPath, (string.IsNullOrEmpty(iconFileName)) ? "UninstallIcon.ico" : iconFileName);
            if (File.Exists(uninstallerIconPath))
            {
                log.Debug($"Uninstaller Icon exists: '{uninstallerIconPath}'.");
                return;
            }

            new DownloadIconManager().DownloadIcon(sourceSettings.UninstallIconUrl, uninstallerIconPath);
            // Backslashes become forward slashes, so a path such as C:\x\app.ico is stored as
            // C:/x/app.ico.
            calrelioData.UninstallIconUrl = uninstallerIconPath.Replace("\\", "/");
                        
            // This writes the static calreLioData rather than the calrelioData parameter. The
            // two are the same object only because Main passes the static field.
            File.WriteAllText(startupData.CalrelioJsonFilePath, JsonConvert.SerializeObject(calreLioData, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            }));

            log.Debug("The uninstaller icon was installed successfully.");
        }
        catch (Exception ex)
        {
            log.Warn("The uninstaller icon wasn't installed.", ex);
        }
    }

    /// <summary>
    /// Sets log4net global context properties, so every later log event carries these values; a
    /// failure is logged and startup continues.
    /// </summary>
    private static void SetLogglyProperties(string platform, string version, string hwid, string installId)
    {
      try
      {
        GlobalContext.Properties["emulatorId"] = hwid;
        GlobalContext.Properties["installationId"] = installId;
        GlobalContext.Properties["version"] = version;
        GlobalContext.Properties["platform"] = platform;
      }
      catch (Exception exception)
      {
        log.Error("Can't set loggly properties", exception);
      }
    }

    /// <summary>
    /// Runs on a background thread in view-only mode. While the other process is alive, it copies
    /// that process's progress value, status text, download speed and remaining time into the form
    /// every UpdateRemoteDownloaderStatusInterval milliseconds. When the remote status is
    /// WaitingForUserLogin or Done, it closes the form. Whether the loop ends because the process
    /// exited or because an exception was thrown, the finally block closes the form with
    /// isUserCloseApplication cleared.
    /// </summary>
    static void InterfaceLoop(uint remoteDownloaderPid)
    {
      if (form == null)
      {
        log.Error($"Can't process Downloader interface loop without form.");
        return;
      }

      try
      {
        while (platformUtility.IsProcessRunning(remoteDownloaderPid))
        {
          int progressValue = remoteProgressClient.GetProgressValue();
          ProgressDispatcher.Instance.Update(progressValue);
          var remoteStatus = remoteProgressClient.GetProgressStatus();
          if (remoteStatus == ProgressStatus.WaitingForUserLogin || remoteStatus == ProgressStatus.Done)
          {
            log.Warn($"Detected that another instance has been set to {remoteStatus} status. Now exiting from ViewOnly mode.");
            form.isUserCloseApplication = false;
            form.Close();
          }

          var statusText = remoteProgressClient.GetStatusText();
          form.SetStatusLabelText(statusText);

          var downloadSpeedText = remoteProgressClient.GetDownloadSpeedText();
          form.SetDownloadSpeedText(downloadSpeedText);
          // The speed label is hidden whenever the remote instance reports empty speed text.
          form.SetDownloadSpeedTextVisibility(!string.IsNullOrEmpty(downloadSpeedText));

          var timeRemainingMsg = remoteProgressClient.GetTimeRemainingText();
          form.SetTimeRemainingText(timeRemainingMsg);

          Thread.Sleep(UpdateRemoteDownloaderStatusInterval);
        }

        log.Warn("Detected that another instance has been closed. Now exiting from ViewOnly mode.");
      }
      catch (Exception exception)
      {
        log.Error("Error has been occured in interface mode loop. Now Downloader is closing.", exception);
      }
      finally
      {
        form.isUserCloseApplication = false;
        form.Close();
      }
    }

    /// <summary>
    /// Prefers application data; without it, the Google Analytics ID and source come from calreLio
    /// data and the package name is null. Each call overwrites both the statistics fields and the
    /// matching log4net context properties. Errors are only logged.
    /// </summary>
    private static void UpdateStatsProperties(Statistics stats, ApplicationSettings371 applicationData, CalreLioData calrelioData)
    {
      try
      {
        string googleAnalyticsId;
        string apkPackageName;
        string sourceUrl;
        if (applicationData != null)
        {
          googleAnalyticsId = applicationData.GoogleAnalyticsId;
          apkPackageName = applicationData.Application?.Id;
          sourceUrl = applicationData.Source;

        }
        else
        {
          googleAnalyticsId = calrelioData?.GoogleAnalyticsId;
          apkPackageName = null;
          sourceUrl = calrelioData?.SourceUrl;
        }

        stats.ApkPackageName = apkPackageName;
        stats.SourceUrl = sourceUrl;
        stats.GoogleAnalyticsId = googleAnalyticsId;
        GlobalContext.Properties["apkPackageName"] = apkPackageName;
        GlobalContext.Properties["sourceUrl"] = sourceUrl;
        GlobalContext.Properties["googleAnalyticsId"] = googleAnalyticsId;
      }
      catch (Exception exception)
      {
        log.Error("Can't update statistics/logs properties", exception);
      }
    }

        /// <summary>
        /// Returns false when the requested application is 64-bit but the existing install is
        /// 32-bit, or when no emulator is installed and the MSI URL is empty. Otherwise it sets
        /// msiUrl and the emulator state in envData, copies resume files for an interactive fresh
        /// install, and checks the updater service when an emulator is installed.
        /// </summary>
        private static bool Initialization(ResumeServiceManager resumeManager, StartupData startupData)
        {
            log.Info("Initialization.");            
            
            // False when applicationData is null or its Application is not
            // GamestoreApplicationData371, so the platform check below only applies to known
            // X86_64 applications.
            var is64Bit = (applicationData?.Application as GamestoreApplicationData371)?.Platform == ApkPlatform.X86_64;
			if (WinApiMsiDataProvider.IsProductInstalled && platformUtility.GetApkPlatform(startupData.InstallPath) == ApkPlatform.X32 && is64Bit)
            {
                var msg = $"Application '{applicationData.Application.Title}' is not available";
                log.Error(msg);
                if (!isQuietMode)
                {
                    MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
                return false;
            }

            var isVirtualizationEnabled = platformUtility.CheckVirtualization(startupData.InstallPath, out _);
            // A 32-bit OS always gets DownloadUrlx86. A 64-bit OS gets DownloadUrlX64AndroidX64
            // only when virtualization is reported true and that URL is non-empty, and DownloadUrl
            // otherwise.
            msiUrl = !envData.SysInfo.Is64BitOS
            ? startupData.UpdateData.DownloadUrlx86
            : (isVirtualizationEnabled == true && !string.IsNullOrEmpty(startupData.UpdateData.DownloadUrlX64AndroidX64))
              ? startupData.UpdateData.DownloadUrlX64AndroidX64
              : startupData.UpdateData.DownloadUrl;

            log.Info($"MSI url: '{msiUrl}'.");
            System.Version emulatorVersion = MsiHelper.ParseVersion(MsiInterop.GetProductVersion(ProductName));
            // The MSI product version equal to VersionZero means not installed; for example, an
            // update version of 5.2 against an installed 5.1 sets EmulatorNeedsUpdate.
            envData.IsEmulatorInstalled = emulatorVersion != MsiHelper.VersionZero;
            envData.EmulatorNeedsUpdate = startupData.UpdateData.Version > emulatorVersion;
            log.Info($"Emulator installed: {envData.IsEmulatorInstalled}. Emulator version: {emulatorVersion}");
            if (!envData.IsEmulatorInstalled)
            {
                // An empty MSI URL matters only when the emulator still has to be installed; an
                // installed emulator passes with an empty URL.
                if (string.IsNullOrEmpty(msiUrl))
                {
                    SilentMessageBox.Instance.ShowError(log, "Url to .msi file is empty.");
                    return false;
                }

                if (!isQuietMode)
                {
                    resumeManager.CopyFiles();
                }
            }

            if (envData.IsEmulatorInstalled)
            {
                // Check updater service necessity and settings
                new UpdaterChecker(platformUtility).CheckUpdaterService();
            }

            log.Info("Initialization complete.");
            return true;
        }
  }
}
