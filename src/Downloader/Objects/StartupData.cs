using Common.Objects;

namespace Downloader.Objects
{
    /// <summary>
    /// The Downloader's settings: folders, server URLs and options from the config file, the installer's
    /// own name and the command line.
    /// </summary>
    public class StartupData
    {
        /// <summary>
        /// Nothing is set here: strings and objects start null, flags false and RetryCount zero
        /// until filled in.
        /// </summary>
        public string LocalAppDataPath { get; set; }
        /// <summary>
        /// CopyFiles puts the installer copy here and DeleteFiles removes the whole folder
        /// recursively, so nothing else kept here survives cleanup.
        /// </summary>
        public string LocalAppDataTempPath { get; set; }
        public string ProfileUserPath { get; set; }
        public string DesktopUserPath { get; set; }
        public string InstallPath { get; set; }
        public string GameStoreUrl { get; set; }
        public string StatisticsUrl { get; set; }
        public string InstallerUrl { get; set; }
        public UpdateData UpdateData { get; set; }
        public bool IsCommonApp { get; set; }
        public string GameJsonUrl { get; set; }
        public string GameJsonFilePath { get; set; }
        public string Hwid { get; set; }
        public string CalrelioJsonUrl { get; set; }
        public string CalrelioJsonFilePath { get; set; }
        public bool ShouldInstallCalrelio { get; set; }
        public string DefaultUrl { get; set; }
        public string DefaultFaqUrl { get; set; }
        public int RetryCount { get; set; }
        public string SilentMode { get; set; }
        public string SilentModeArg { get; set; }
        public bool IsMinimizedWindow { get; set; }
        public LaunchAppMode LaunchAppMode { get; set; }
        public string ThirdPartyExe { get; set; }
        public string ThirdPartyExeArg { get; set; }
        public string ExeFileName { get; set; }
        public CommonAppData CommonAppData { get; set; }
        public bool IsQuietMode { get; set; }
        public string UserSid { get; set; }
        public bool TermsOfServiceAccepted { get; set; }
        public bool IsCalreLioLaunching { get; set; }
    }
}
