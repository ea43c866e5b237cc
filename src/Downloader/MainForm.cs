using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Api30;
using Calrelio.ServiceModel.Types.Api371;
using Common.Extensions;
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using Common.StatisticsMessaging;
using Common.Windows.Managers;
using Common.Utils;
using Common.Windows.Utils;
using Downloader.CommonProgressing;
using Downloader.Extensions;
using Downloader.Helpers;
using Downloader.Managers;
using Downloader.Objects;
using log4net;

namespace Downloader
{
    /// <summary>
    /// The installer's window: the set-up page (terms, install path, Continue) and the progress page. In
    /// view-only mode it shows only the progress page, which Program fills from the copy that installs.
    /// </summary>
    public class MainForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This is static and never reset, so after a stop every later check in this process stops
        /// too.
        /// </summary>
        private static bool isDownloadStopped;

        private readonly Statistics stats;
        private readonly IPlatformUtility platformUtility;
        private readonly ResumeServiceManager resumeManager;
        private readonly StartupData startupData;
        private readonly EnvironmentData envData;
        private readonly ApplicationSettings371 applicationData;
        private readonly CalreLioData calreLioData;
        private readonly SourceSettingsData30 sourceSettings;
        private readonly WinApiMsiDataProvider msiDataProvider;
        private readonly IUninstallDataManager uninstallDataManager;
        private readonly IShortcutManager shortcutManager;
        private readonly bool isViewOnly;
        private readonly ISystemApiBridge winApi = new WinApiBridge();
        /// <summary>
        /// Written by the dispatcher's thread and read when painting. It holds a percentage from 0
        /// to 100.
        /// </summary>
        private int progressValue;
        private TbUtil tbUtil;
        private readonly Dictionary<DownloadType, string> downloadedFiles = new Dictionary<DownloadType, string>();
        /// <summary>
        /// Only required downloads set this. When several fail, the last one reported wins.
        /// </summary>
        private DownloadType? failedDownload;

        /// <summary>
        /// True while a close comes from the user (the close button); Program clears it before it closes the window.
        /// </summary>
        public bool isUserCloseApplication = true;

        public ProgressStatus ProgressStatus { get; private set; } = ProgressStatus.Initial;

        public MainForm(Statistics stats, IPlatformUtility platformUtility, ResumeServiceManager resumeManager, StartupData startupData,
            EnvironmentData envData, ApplicationSettings371 applicationData, CalreLioData calreLioData, SourceSettingsData30 sourceSettings,
            WinApiMsiDataProvider msiDataProvider, IUninstallDataManager uninstallDataManager, IShortcutManager shortcutManager, bool isViewOnly)
        {
            this.stats = stats;
            this.platformUtility = platformUtility;
            this.resumeManager = resumeManager;
            this.startupData = startupData;
            this.envData = envData;
            this.applicationData = applicationData;
            this.calreLioData = calreLioData;
            this.sourceSettings = sourceSettings;
            this.msiDataProvider = msiDataProvider;
            this.uninstallDataManager = uninstallDataManager;
            this.shortcutManager = shortcutManager;
            this.isViewOnly = isViewOnly;

            InitializeComponent();

            var title = new[] {applicationData?.Application?.Title, startupData?.CommonAppData?.GameTitle, calreLioData?.Caption, sourceSettings?.ProductName}.Coalesce();
            caption.Text = title;
            labelAppTitle.Text = title;
            Text = title;
            textBoxInstallPath.Text = startupData?.InstallPath;
            // An installed emulator keeps its folder.
            customCheckBoxCustomSettings.Enabled = msiDataProvider?.IsProductInstalled != true;
            if (startupData?.TermsOfServiceAccepted == true)
                customCheckBoxTerms.Checked = true;
            // Continue is enabled only while the terms box is checked.
            customButtonContinue.Enabled = customCheckBoxTerms.Checked;

            panelSetup.Visible = !isViewOnly;
            panelProgress.Visible = isViewOnly;
            if (startupData?.IsMinimizedWindow == true)
                WindowState = FormWindowState.Minimized;
            // The dispatcher is process-wide. OnFormClosing removes these handlers; otherwise the
            // closed window would keep receiving events.
            ProgressDispatcher.Instance.ProgressChanged += OnProgressChanged;
            ProgressDispatcher.Instance.HideRequested += OnHideRequested;
        }

        /// <summary>
        /// The terms page is skipped when the terms were accepted on the command line (-tosa), the source turns them
        /// off, or the run is quiet.
        /// </summary>
        private bool IsTermsPageSkipped => startupData?.TermsOfServiceAccepted == true || sourceSettings?.TermsOfServiceEnabled == false || startupData?.IsQuietMode == true;

        /// <summary>
        /// Stops the downloads of the window; the install flow checks it before each step.
        /// </summary>
        public static void StopDownload()
        {
            log.Warn("Download is stopped.");
            isDownloadStopped = true;
        }

        #region Thread-safe state

        /// <summary>
        /// These go through SafeInvoke because the install flow calls them from its worker thread.
        /// </summary>
        public string GetStatusText() => this.SafeInvoke(() => labelStatus.Text);

        public string GetDownloadSpeedText() => this.SafeInvoke(() => labelDownloadSpeed.Text);

        public string GetTimeRemainingText() => this.SafeInvoke(() => labelTimeRemaining.Text);

        public void SetStatusLabelText(string text) => this.SafeInvoke(() => labelStatus.Text = text);

        public void SetDownloadSpeedText(string text) => this.SafeInvoke(() => labelDownloadSpeed.Text = text);

        public void SetDownloadSpeedTextVisibility(bool visible) => this.SafeInvoke(() => labelDownloadSpeed.Visible = visible);

        public void SetTimeRemainingText(string text) => this.SafeInvoke(() => labelTimeRemaining.Text = text);

        #endregion

        #region Event handlers redefinition

        protected override void OnLoad(EventArgs e)
        {
            // Colours are applied before base.OnLoad, so Load handlers and the first paint see
            // them.
            UpdateColorScheme();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A quiet run is never shown, so OnShown doesn't fire for it, and SetVisibleCore
            // starts its flow instead. This keeps the flow to a single start.
            if (!isViewOnly && IsTermsPageSkipped)
                StartInstallation();
        }

        /// <summary>
        /// A quiet run never shows its window: the handle is made for the flow's calls, and the flow starts at once.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (startupData?.IsQuietMode == true && !isViewOnly)
            {
                // SetVisibleCore can run more than once. Only the first call starts the flow. The
                // handle must exist first for TbUtil and SafeInvoke.
                if (!IsHandleCreated)
                {
                    CreateHandle();
                    StartInstallation();
                }
                value = false;
            }
            base.SetVisibleCore(value);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The question is asked only for user closes in the installing copy, before Done.
            // Closes from the flow or from Program set isUserCloseApplication to false and skip
            // it.
            if (isUserCloseApplication && !isViewOnly && ProgressStatus != ProgressStatus.Done)
            {
                DialogResult answer;
                using (var messageBox = new CustomMessageBox("Do you really want to cancel the installation?", Text, new KeyValuePair<string, DialogResult>("Yes", DialogResult.Yes),
                    new KeyValuePair<string, DialogResult>("No", DialogResult.No), CustomMessageBox.Sound.Question))
                    answer = messageBox.ShowDialog(this);
                if (answer != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
                stats.ActionLog(Status.UserCancellation);
                // The worker leaves at its next check of the stop flag, while the window closes
                // now.
                StopDownload();
            }
            ProgressDispatcher.Instance.ProgressChanged -= OnProgressChanged;
            ProgressDispatcher.Instance.HideRequested -= OnHideRequested;
            base.OnFormClosing(e);
        }

        #endregion

        #region Event handlers

        private void OnProgressChanged(object sender, int value)
        {
            // This runs on the dispatcher's thread. Only the repaint is marshalled to the UI
            // thread.
            progressValue = value;
            panelProgressBar.SafeInvoke(panelProgressBar.Invalidate);
            tbUtil?.UpdateProgress(value);
        }

        private void OnHideRequested(object sender, EventArgs e)
        {
            this.SafeInvoke(Hide);
        }

        private void OnDownloadProgressChanged(object sender, DownloadManagerProgressChangedEventArgs e)
        {
            // A zero total is skipped. For example, 30 MB of 120 MB gives 25.
            if (e.TotalBytes > 0)
                ProgressDispatcher.Instance.Update((int) (e.DownloadedBytes * 100 / e.TotalBytes));
            SetDownloadSpeedText(e.Bandwidth.HasValue ? $"{e.Bandwidth.Value.BytesToReadableSizeString()}/s" : string.Empty);
            SetDownloadSpeedTextVisibility(e.Bandwidth.HasValue);
            // hh is the hours part only. For example, 90,000 ms shows 00:01:30, but a day or more
            // loses its days.
            SetTimeRemainingText(e.RemainingMs.HasValue ? $"{TimeSpan.FromMilliseconds(e.RemainingMs.Value):hh\\:mm\\:ss} left" : string.Empty);
        }

        private void OnDownloadFileCompleted(object sender, DownloadManagerDownloadFileCompletedEventArgs e)
        {
            var info = e.DownloadInfo;
            // An optional file that fails is ignored. The stored paths are what the install steps
            // read.
            if (info.DownloadResult?.Success == true)
                downloadedFiles[info.DownloadType] = info.DownloadResult.FilePath;
            else if (!info.IsOptional)
                failedDownload = info.DownloadType;
        }

        private void CloseByUser(object sender, EventArgs e)
        {
            isUserCloseApplication = true;
            Close();
        }

        private void MoveWindow(object sender, MouseEventArgs e)
        {
            // This blocks the UI thread until the left button is released.
            if (e.Button == MouseButtons.Left) winApi.MoveWindow(Handle);
        }

        private void TermsCheckedChanged(object sender, EventArgs e)
        {
            customButtonContinue.Enabled = customCheckBoxTerms.Checked;
        }

        private void CustomSettingsCheckedChanged(object sender, EventArgs e)
        {
            // The install path is read only when custom settings are checked, so it is shown only
            // then.
            textBoxInstallPath.Visible = customButtonBrowse.Visible = customCheckBoxCustomSettings.Checked;
        }

        private void OpenTerms(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(applicationData?.DownloaderOptions?.TermsOfServiceUrl ?? sourceSettings?.TermsOfServiceUrl);
        }

        private void OpenHelp(object sender, EventArgs e)
        {
            OpenUrl(sourceSettings?.FaqUrl ?? startupData?.DefaultFaqUrl);
        }

        private void Browse(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = textBoxInstallPath.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxInstallPath.Text = dialog.SelectedPath;
            }
        }

        private void Continue(object sender, EventArgs e)
        {
            stats.ActionLog(Status.UserAcceptedTermsOfService);
            StartInstallation();
        }

        private void PaintProgressBar(object sender, PaintEventArgs e)
        {
            // One pixel is taken off so the border's right and bottom edges fall inside the panel.
            var bounds = new Rectangle(0, 0, panelProgressBar.Width - 1, panelProgressBar.Height - 1);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var fill = new SolidBrush(progressBarColor))
            using (var border = new Pen(progressBarBorderColor, 1f))
            using (var text = new SolidBrush(progressBarTextColor))
            {
                // The fill width is a fraction: 45 gives 0.45 of the bar.
                e.Graphics.FillRoundedRectangleLeftPart(fill, bounds, 8f, 1f, progressValue / 100f);
                e.Graphics.DrawRoundedRectangle(border, bounds, 8f, 1f);
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                e.Graphics.DrawString($"{progressValue}%", Font, text, bounds, format);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The window turns to its progress page, where the install flow (download, install, shortcuts, launch) runs.
        /// </summary>
        private void StartInstallation()
        {
            // Without custom settings, the start-up install path stands.
            if (customCheckBoxCustomSettings.Checked)
            {
                startupData.InstallPath = textBoxInstallPath.Text;
                shortcutManager.ChangeInstallPath(startupData.InstallPath);
            }
            panelSetup.Visible = false;
            panelProgress.Visible = true;
            ProgressStatus = ProgressStatus.Downloading;
            try
            {
                // TbUtil needs the window handle. If it fails, tbUtil stays null and progress
                // skips the taskbar.
                tbUtil = new TbUtil(Handle);
            }
            catch (Exception e)
            {
                log.Warn("The taskbar can't show the progress.", e);
            }
            // A background thread keeps the UI responsive and doesn't hold the process open once
            // the window is gone.
            new Thread(Install) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Downloads, then installs .NET 4.5.1 when it is missing and the emulator when it needs an update, the
        /// third-party software, the shortcuts, and launches the game or the store; then closes the window.
        /// </summary>
        private void Install()
        {
            try
            {
                SetStatusLabelText("Downloading...");
                var downloadManager = new DownloadManager(stats, startupData, envData, applicationData, calreLioData, Program.msiUrl, Program.DotNetFramework451Url);
                downloadManager.ProgressChanged += OnDownloadProgressChanged;
                downloadManager.DownloadFileCompleted += OnDownloadFileCompleted;
                var downloads = downloadManager.StartDownloadAsync();
                // The wait is polled every 500 ms, so a stop ends it. The finally block below
                // still closes the window.
                while (!downloads.Wait(500))
                {
                    if (isDownloadStopped) return;
                }
                if (failedDownload != null)
                {
                    if (failedDownload == DownloadType.NetFramework) stats.ActionLog(Status.DownloaderDotNetDownloadingFailed);
                    SilentMessageBox.Instance.ShowError(log, $"Can't download the {failedDownload.Value.GetDescription()}.", this);
                    return;
                }

                ProgressStatus = ProgressStatus.Installing;
                SetDownloadSpeedTextVisibility(false);
                SetTimeRemainingText(string.Empty);
                // This is read before InstallEmulator sets IsEmulatorInstalled, because it picks
                // between updating and creating shortcuts.
                var wasEmulatorInstalled = envData.IsEmulatorInstalled;
                // These read the paths OnDownloadFileCompleted stored. A missing entry throws and
                // ends in the catch below.
                if (!envData.SysInfo.HasDotNetFramework451 && !InstallDotNet(downloadedFiles[DownloadType.NetFramework])) return;
                if (envData.EmulatorNeedsUpdate && !InstallEmulator(downloadedFiles[DownloadType.MsiInstaller])) return;
                // This is checked again after the installs, since a cancel can come while they
                // run.
                if (isDownloadStopped) return;
                Program.thirdPartySoftwareManager?.Install(stats, startupData.ThirdPartyExe, startupData.ThirdPartyExeArg);

                SetStatusLabelText("Creating shortcuts...");
                var shortcutHelper = new ShortcutHelper(stats, platformUtility, startupData, applicationData, calreLioData, uninstallDataManager, shortcutManager, Icon,
                    msiDataProvider.IsProductInstalled);
                if (wasEmulatorInstalled)
                    shortcutHelper.UpdateAppShortcut();
                else
                    shortcutHelper.CreateDesktopShortcuts();

                Launch();
                // The status passes through WaitingForUserLogin before Done. Done is also what
                // lets the window close without the cancel question.
                ProgressStatus = ProgressStatus.WaitingForUserLogin;
                ProgressDispatcher.Instance.ProgressComplete();
                ProgressStatus = ProgressStatus.Done;
                stats.ActionLog(Status.DownloaderInstallationFinished);
            }
            catch (Exception e)
            {
                log.Error("The installation failed.", e);
                stats.SendException(e);
                SilentMessageBox.Instance.ShowError(log, $"The installation failed: {e.Message}", this);
            }
            finally
            {
                // A restart resumes the emulator's install, so its resume files stay.
                if (!Program.MsiNeedsResume)
                {
                    resumeManager.Stop();
                    resumeManager.DeleteFiles(startupData.IsQuietMode);
                }
                // Closes on the UI thread with isUserCloseApplication false, so no cancel question
                // is asked.
                this.SafeInvoke(() =>
                {
                    isUserCloseApplication = false;
                    Close();
                });
            }
        }

        private bool InstallDotNet(string installer)
        {
            SetStatusLabelText("Installing .NET Framework 4.5.1...");
            stats.ActionLog(Status.DownloaderDotNetStartInstallation);
            // Success is judged by HasDotNetFramework451 after the run. The exit code only goes
            // into the error message.
            var exitCode = Run(installer, $"/q /norestart /log \"{Path.Combine(startupData.LocalAppDataPath, ArtifactsCollector.DotNetLogFileName)}\"");
            if (envData.SysInfo.HasDotNetFramework451)
            {
                stats.ActionLog(Status.DownloaderDotNetCompleteInstallation);
                return true;
            }
            stats.ActionLog(Status.DownloaderDotNetInstallationFailed);
            SilentMessageBox.Instance.ShowError(log, $"Can't install .NET Framework 4.5.1 (exit code {exitCode}).", this);
            return false;
        }

        /// <summary>
        /// Installs the emulator's package with the Windows Installer into the install path; the installed version
        /// must then be the offered one.
        /// </summary>
        private bool InstallEmulator(string msi)
        {
            SetStatusLabelText("Installing the emulator...");
            // /qn runs without UI and /norestart defers any reboot. /l*v writes a verbose log for
            // the artifacts.
            var exitCode = (MsiError) Run("msiexec", $"/i \"{msi}\" INSTALLDIR=\"{startupData.InstallPath}\" /qn /norestart " +
                                                     $"/l*v \"{Path.Combine(startupData.LocalAppDataPath, ArtifactsCollector.MsiLogFileName)}\"");
            var version = MsiHelper.ParseVersion(MsiInterop.GetProductVersion(Program.ProductName));
            log.Info($"msiexec: {exitCode}; emulator version: {version}");
            // The finally block in Install reads this to keep the resume files for the restart.
            Program.MsiNeedsResume = exitCode == MsiError.ERROR_SUCCESS_REBOOT_REQUIRED;
            if (Program.MsiNeedsResume)
            {
                SilentMessageBox.Instance.ShowWarn(log, "Please restart the computer: the installation goes on after the restart.", this);
                return false;
            }
            // Both a success code and at least the offered version are required; either alone
            // fails.
            if (exitCode == MsiError.ERROR_SUCCESS && version >= startupData.UpdateData.Version)
            {
                envData.IsEmulatorInstalled = true;
                envData.EmulatorNeedsUpdate = false;
                return true;
            }
            // The failure is logged as a permission problem when the process isn't admin.
            stats.ActionLog(platformUtility.IsRunningUnderAdmin() ? Status.MSIInstallationError : Status.MsiInstallerInsufficientPermission);
            SilentMessageBox.Instance.ShowError(log, $"Can't install the emulator ({exitCode}).", this);
            return false;
        }

        /// <summary>
        /// Starts the store (store-only installs, or LaunchAppMode Calrelio when the store is installed) or the game,
        /// as their shortcuts do; a quiet run passes SilentMode and SilentModeArg on.
        /// </summary>
        private void Launch()
        {
            var source = new[] {startupData.CommonAppData?.Source, applicationData?.Source, calreLioData?.SourceUrl}.Coalesce();
            var googleAnalyticsId = new[] {startupData.CommonAppData?.GoogleAnalyticsId, applicationData?.GoogleAnalyticsId, calreLioData?.GoogleAnalyticsId}.Coalesce();
            // && binds tighter than ||, so the launch mode counts only when the store is also to
            // be installed.
            var isCalrelio = startupData.IsCalreLioLaunching || startupData.LaunchAppMode == LaunchAppMode.Calrelio && startupData.ShouldInstallCalrelio;
            var type = isCalrelio ? ShortcutType.Calrelio : ShortcutType.Communicator;
            var arguments = isCalrelio
                ? shortcutManager.GetArguments("", startupData.CalrelioJsonFilePath, source, googleAnalyticsId, false, type)
                : shortcutManager.GetArguments(applicationData?.Application?.Id, startupData.GameJsonFilePath, source, googleAnalyticsId);
            if (startupData.IsQuietMode)
                arguments += $" --silent-mode={startupData.SilentMode} {startupData.SilentModeArg}";

            SetStatusLabelText("Launching...");
            stats.ActionLog(isCalrelio ? Status.CalreLioLaunched : Status.LaunchCommunicator);
            Process.Start(new ProcessStartInfo(shortcutManager.GetTargetPath(type), arguments.Trim())
                { UseShellExecute = false, WorkingDirectory = shortcutManager.GetWorkingDir(type) })?.Dispose();
        }

        /// <summary>
        /// Runs an installer and waits for it; returns its exit code.
        /// </summary>
        private static int Run(string fileName, string arguments)
        {
            log.Info($"Running '{fileName} {arguments}'.");
            // WaitForExit has no timeout, so a hanging installer holds the flow.
            using (var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static void OpenUrl(string url)
        {
            try
            {
                // A URL goes to the shell, which opens it in the default browser. An empty one
                // does nothing, and failures are only logged.
                if (!string.IsNullOrEmpty(url)) Process.Start(url);
            }
            catch (Exception e)
            {
                log.Warn($"Can't open '{url}'.", e);
            }
        }

        /// <summary>
        /// The source settings' installer colours; a missing key keeps the designer's colour.
        /// </summary>
        private void UpdateColorScheme()
        {
            var settings = sourceSettings;
            BackColor = settings.TryGetColor(ColorSchemeType.WindowBackColor) ?? BackColor;
            ForeColor = settings.TryGetColor(ColorSchemeType.WindowTextColor) ?? ForeColor;
            caption.ForeColor = ForeColor;
            customCloseButton.ActiveColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonColor) ?? customCloseButton.ActiveColor;
            customCloseButton.MouseOverColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonMouseOverColor) ?? customCloseButton.MouseOverColor;
            customCloseButton.MouseClickColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonMouseClickColor) ?? customCloseButton.MouseClickColor;

            customCheckBoxTerms.BoxBackColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsBackColor) ?? customCheckBoxTerms.BoxBackColor;
            customCheckBoxTerms.BorderColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsBorderColor) ?? customCheckBoxTerms.BorderColor;
            customCheckBoxTerms.CheckedBoxBackColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsCheckedBackColor) ?? customCheckBoxTerms.CheckedBoxBackColor;
            customCheckBoxTerms.CheckedBorderColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsCheckedBorderColor) ?? customCheckBoxTerms.CheckedBorderColor;
            customCheckBoxTerms.MouseOverBoxBackColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsMouseOverBackColor) ?? customCheckBoxTerms.MouseOverBoxBackColor;
            customCheckBoxTerms.CheckmarkColor = settings.TryGetColor(ColorSchemeType.CheckBoxTermsCheckmarkColor) ?? customCheckBoxTerms.CheckmarkColor;
            linkLabelTerms.LinkColor = settings.TryGetColor(ColorSchemeType.TermsLinkTextColor) ?? linkLabelTerms.LinkColor;
            linkLabelTerms.ActiveLinkColor = settings.TryGetColor(ColorSchemeType.TermsLinkActiveTextColor) ?? linkLabelTerms.ActiveLinkColor;
            linkLabelTerms.VisitedLinkColor = settings.TryGetColor(ColorSchemeType.TermsLinkVisitedTextColor) ?? linkLabelTerms.VisitedLinkColor;

            customCheckBoxCustomSettings.ForeColor = settings.TryGetColor(ColorSchemeType.CustomSettingsTextColor) ?? customCheckBoxCustomSettings.ForeColor;
            customCheckBoxCustomSettings.BoxBackColor = settings.TryGetColor(ColorSchemeType.CustomSettingsCheckBoxBackColor) ?? customCheckBoxCustomSettings.BoxBackColor;
            customCheckBoxCustomSettings.CheckedBoxBackColor = settings.TryGetColor(ColorSchemeType.CustomSettingsCheckBoxCheckedBackColor) ?? customCheckBoxCustomSettings.CheckedBoxBackColor;
            customCheckBoxCustomSettings.CheckmarkColor = settings.TryGetColor(ColorSchemeType.CustomSettingsCheckBoxCheckmarkColor) ?? customCheckBoxCustomSettings.CheckmarkColor;
            customCheckBoxCustomSettings.MouseOverBoxBackColor = settings.TryGetColor(ColorSchemeType.CustomSettingsCheckBoxMouseOverBackColor) ?? customCheckBoxCustomSettings.MouseOverBoxBackColor;
            textBoxInstallPath.BackColor = settings.TryGetColor(ColorSchemeType.InstallationPathBackColor) ?? textBoxInstallPath.BackColor;
            textBoxInstallPath.ForeColor = settings.TryGetColor(ColorSchemeType.InstallationPathTextColor) ?? textBoxInstallPath.ForeColor;

            ThemeButton(customButtonBrowse, settings.TryGetColor(ColorSchemeType.BrowseButtonTextColor), null, settings.TryGetColor(ColorSchemeType.BrowseButtonEnableColor),
                settings.TryGetColor(ColorSchemeType.BrowseButtonEnableBorderColor), settings.TryGetColor(ColorSchemeType.BrowseButtonMouseOverBackColor),
                settings.TryGetColor(ColorSchemeType.BrowseButtonMouseOverBorderColor), settings.TryGetColor(ColorSchemeType.BrowseButtonMouseClickColor),
                settings.TryGetColor(ColorSchemeType.BrowseButtonMouseClickBorderColor));
            ThemeButton(customButtonHelp, settings.TryGetColor(ColorSchemeType.HelpButtonTextColor), null, settings.TryGetColor(ColorSchemeType.HelpButtonEnableColor),
                settings.TryGetColor(ColorSchemeType.HelpButtonEnableBorderColor), settings.TryGetColor(ColorSchemeType.HelpButtonMouseOverColor),
                settings.TryGetColor(ColorSchemeType.HelpButtonMouseOverBorderColor), settings.TryGetColor(ColorSchemeType.HelpButtonMouseClickColor),
                settings.TryGetColor(ColorSchemeType.HelpButtonMouseClickBorderColor));
            ThemeButton(customButtonContinue, settings.TryGetColor(ColorSchemeType.ContinueButtonTextColor), settings.TryGetColor(ColorSchemeType.ContinueButtonDisableColor),
                settings.TryGetColor(ColorSchemeType.ContinueButtonEnableColor), settings.TryGetColor(ColorSchemeType.ContinueButtonEnableBorderColor),
                settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverColor), settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverBorderColor),
                settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickColor), settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickBorderColor));

            labelProgressAppTitle.ForeColor = settings.TryGetColor(ColorSchemeType.ProgressAppTitleTextColor) ?? labelProgressAppTitle.ForeColor;
            labelDownloadSpeed.ForeColor = settings.TryGetColor(ColorSchemeType.ProgressDownloadSpeedTextColor) ?? labelDownloadSpeed.ForeColor;
            // These fields are read in PaintProgressBar, not by a control, so they are set here
            // directly.
            progressBarColor = settings.TryGetColor(ColorSchemeType.ProgressBarColor) ?? progressBarColor;
            progressBarBorderColor = settings.TryGetColor(ColorSchemeType.ProgressBarBorderColor) ?? progressBarBorderColor;
            progressBarTextColor = settings.TryGetColor(ColorSchemeType.ProgressBarTextColor) ?? progressBarTextColor;
        }

        /// <summary>
        /// A null colour keeps the button's current colour.
        /// </summary>
        private static void ThemeButton(Controls.CustomButton button, Color? text, Color? disable, Color? enable, Color? enableBorder,
            Color? mouseOver, Color? mouseOverBorder, Color? mouseClick, Color? mouseClickBorder)
        {
            button.ForeColor = text ?? button.ForeColor;
            button.DisableColor = disable ?? button.DisableColor;
            button.EnableColor = enable ?? button.EnableColor;
            button.EnableBorderColor = enableBorder ?? button.EnableBorderColor;
            button.MouseOverBackColor = mouseOver ?? button.MouseOverBackColor;
            button.MouseOverBorderColor = mouseOverBorder ?? button.MouseOverBorderColor;
            button.MouseClickBackColor = mouseClick ?? button.MouseClickBackColor;
            button.MouseClickBorderColor = mouseClickBorder ?? button.MouseClickBorderColor;
        }

        #endregion

        #region Disposing

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Controls.CustomCloseButton customCloseButton;
        private PictureBox pictureBoxIcon;
        private Label caption;
        private Label labelAppTitle;
        private Panel panelSetup;
        private Controls.CustomCheckBox customCheckBoxTerms;
        private LinkLabel linkLabelTerms;
        private Controls.CustomCheckBox customCheckBoxCustomSettings;
        private TextBox textBoxInstallPath;
        private Controls.CustomButton customButtonBrowse;
        private Controls.CustomButton customButtonHelp;
        private Controls.CustomButton customButtonContinue;
        private Panel panelProgress;
        private Label labelProgressAppTitle;
        private Panel panelProgressBar;
        private Label labelStatus;
        private Label labelDownloadSpeed;
        private Label labelTimeRemaining;
        /// <summary>
        /// These defaults hold until UpdateColorScheme finds a colour in the source settings.
        /// </summary>
        private Color progressBarColor = Color.FromArgb(244, 123, 34);
        private Color progressBarBorderColor = Color.FromArgb(68, 68, 68);
        private Color progressBarTextColor = Color.White;

        private void InitializeComponent()
        {
            customCloseButton = new Controls.CustomCloseButton();
            pictureBoxIcon = new PictureBox();
            caption = new Label();
            labelAppTitle = new Label();
            panelSetup = new Panel();
            customCheckBoxTerms = new Controls.CustomCheckBox();
            linkLabelTerms = new LinkLabel();
            customCheckBoxCustomSettings = new Controls.CustomCheckBox();
            textBoxInstallPath = new TextBox();
            customButtonBrowse = new Controls.CustomButton();
            customButtonHelp = new Controls.CustomButton();
            customButtonContinue = new Controls.CustomButton();
            panelProgress = new Panel();
            labelProgressAppTitle = new Label();
            panelProgressBar = new Panel();
            labelStatus = new Label();
            labelDownloadSpeed = new Label();
            labelTimeRemaining = new Label();
            ((System.ComponentModel.ISupportInitialize) pictureBoxIcon).BeginInit();
            panelSetup.SuspendLayout();
            panelProgress.SuspendLayout();
            SuspendLayout();
            // 
            // customCloseButton
            // 
            customCloseButton.ActiveColor = Color.FromArgb(68, 68, 68);
            customCloseButton.LineWidth = 3F;
            customCloseButton.Location = new Point(535, 6);
            customCloseButton.MouseClickColor = Color.FromArgb(192, 41, 213);
            customCloseButton.MouseOverColor = Color.FromArgb(244, 123, 34);
            customCloseButton.Size = new Size(15, 15);
            customCloseButton.TabStop = false;
            customCloseButton.Click += CloseByUser;
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Image = Properties.Resources.icon;
            pictureBoxIcon.Location = new Point(10, 4);
            pictureBoxIcon.Size = new Size(20, 20);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // caption
            // 
            caption.Font = new Font("Arial", 9.6F);
            caption.ForeColor = Color.White;
            caption.Location = new Point(35, 4);
            caption.Size = new Size(490, 20);
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.MouseDown += MoveWindow;
            // 
            // labelAppTitle
            // 
            labelAppTitle.Font = new Font("Arial", 16F, FontStyle.Bold);
            labelAppTitle.Location = new Point(20, 20);
            labelAppTitle.Size = new Size(520, 40);
            labelAppTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // customCheckBoxTerms
            // 
            customCheckBoxTerms.Font = new Font("Arial", 9.6F);
            customCheckBoxTerms.Location = new Point(20, 100);
            customCheckBoxTerms.Size = new Size(120, 24);
            customCheckBoxTerms.Text = "I accept the";
            customCheckBoxTerms.CheckedChanged += TermsCheckedChanged;
            // 
            // linkLabelTerms
            // 
            linkLabelTerms.Font = new Font("Arial", 9.6F);
            linkLabelTerms.LinkColor = Color.FromArgb(244, 123, 34);
            linkLabelTerms.Location = new Point(140, 104);
            linkLabelTerms.Size = new Size(200, 20);
            linkLabelTerms.Text = "Terms of Service";
            linkLabelTerms.LinkClicked += OpenTerms;
            // 
            // customCheckBoxCustomSettings
            // 
            customCheckBoxCustomSettings.Font = new Font("Arial", 9.6F);
            customCheckBoxCustomSettings.Location = new Point(20, 135);
            customCheckBoxCustomSettings.Size = new Size(200, 24);
            customCheckBoxCustomSettings.Text = "Custom settings";
            customCheckBoxCustomSettings.CheckedChanged += CustomSettingsCheckedChanged;
            // 
            // textBoxInstallPath
            // 
            textBoxInstallPath.BorderStyle = BorderStyle.FixedSingle;
            textBoxInstallPath.Font = new Font("Arial", 9.6F);
            textBoxInstallPath.Location = new Point(20, 170);
            textBoxInstallPath.Size = new Size(410, 24);
            textBoxInstallPath.Visible = false;
            // 
            // customButtonBrowse
            // 
            customButtonBrowse.BorderWidth = 2F;
            customButtonBrowse.CornerRadius = 5;
            customButtonBrowse.FlatStyle = FlatStyle.Flat;
            customButtonBrowse.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonBrowse.Location = new Point(440, 167);
            customButtonBrowse.Size = new Size(95, 30);
            customButtonBrowse.Text = "Browse";
            customButtonBrowse.Visible = false;
            customButtonBrowse.Click += Browse;
            // 
            // customButtonHelp
            // 
            customButtonHelp.BorderWidth = 2F;
            customButtonHelp.CornerRadius = 5;
            customButtonHelp.FlatStyle = FlatStyle.Flat;
            customButtonHelp.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonHelp.Location = new Point(20, 260);
            customButtonHelp.Size = new Size(30, 30);
            customButtonHelp.Text = "?";
            customButtonHelp.Click += OpenHelp;
            // 
            // customButtonContinue
            // 
            customButtonContinue.BorderWidth = 2F;
            customButtonContinue.CornerRadius = 5;
            customButtonContinue.FlatStyle = FlatStyle.Flat;
            customButtonContinue.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonContinue.Location = new Point(420, 255);
            customButtonContinue.Size = new Size(115, 35);
            customButtonContinue.Text = "Continue";
            customButtonContinue.Click += Continue;
            // 
            // panelSetup
            // 
            panelSetup.Controls.Add(customButtonContinue);
            panelSetup.Controls.Add(customButtonHelp);
            panelSetup.Controls.Add(customButtonBrowse);
            panelSetup.Controls.Add(textBoxInstallPath);
            panelSetup.Controls.Add(customCheckBoxCustomSettings);
            panelSetup.Controls.Add(linkLabelTerms);
            panelSetup.Controls.Add(customCheckBoxTerms);
            panelSetup.Controls.Add(labelAppTitle);
            panelSetup.Location = new Point(0, 30);
            panelSetup.Size = new Size(560, 310);
            // 
            // labelProgressAppTitle
            // 
            labelProgressAppTitle.Font = new Font("Arial", 14F, FontStyle.Bold);
            labelProgressAppTitle.Location = new Point(20, 40);
            labelProgressAppTitle.Size = new Size(520, 40);
            labelProgressAppTitle.Text = "Installing";
            labelProgressAppTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelProgressBar
            // 
            panelProgressBar.Location = new Point(20, 110);
            panelProgressBar.Size = new Size(520, 26);
            panelProgressBar.Paint += PaintProgressBar;
            // 
            // labelStatus
            // 
            labelStatus.Font = new Font("Arial", 9.6F);
            labelStatus.Location = new Point(20, 145);
            labelStatus.Size = new Size(520, 20);
            // 
            // labelDownloadSpeed
            // 
            labelDownloadSpeed.Font = new Font("Arial", 9.6F);
            labelDownloadSpeed.Location = new Point(20, 170);
            labelDownloadSpeed.Size = new Size(250, 20);
            // 
            // labelTimeRemaining
            // 
            labelTimeRemaining.Font = new Font("Arial", 9.6F);
            labelTimeRemaining.Location = new Point(290, 170);
            labelTimeRemaining.Size = new Size(250, 20);
            labelTimeRemaining.TextAlign = ContentAlignment.TopRight;
            // 
            // panelProgress
            // 
            panelProgress.Controls.Add(labelTimeRemaining);
            panelProgress.Controls.Add(labelDownloadSpeed);
            panelProgress.Controls.Add(labelStatus);
            panelProgress.Controls.Add(panelProgressBar);
            panelProgress.Controls.Add(labelProgressAppTitle);
            panelProgress.Location = new Point(0, 30);
            panelProgress.Size = new Size(560, 310);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(21, 12, 29);
            ClientSize = new Size(560, 340);
            Controls.Add(panelProgress);
            Controls.Add(panelSetup);
            Controls.Add(caption);
            Controls.Add(pictureBoxIcon);
            Controls.Add(customCloseButton);
            DoubleBuffered = true;
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize) pictureBoxIcon).EndInit();
            panelSetup.ResumeLayout(false);
            panelProgress.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
