using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Common.Windows.Utils
{
    /// <summary>
    /// Wrapper for the PelleDor.exe allowing to execute the needed tasks (see PelleDorLaunchArgs)
    /// </summary>
    public class PelleDorLauncher : Common.Utils.UtilLauncherBase
    {
        #region Constants & Statics
        private const string ChildExecutableName = "PelleDor.exe";
        private const int BaseExecutionDurationInMilliseconds = 5000;
        #endregion

        #region Properties
        private readonly PelleDorLaunchArgs launchArgs;
        protected override Encoding OutputEncoding { get { return Encoding.UTF8; } }
        #endregion

        #region Constructors
        public PelleDorLauncher(PelleDorLaunchArgs launchArgs) : base(ChildExecutableName, BaseExecutionDurationInMilliseconds)
        {
            this.launchArgs = launchArgs;
        }
        #endregion

        #region Overriden Methods
        public override string GetOutputString() { return RunUtil(launchArgs.GetArgsString()); }
        #endregion

        #region Classes
        /// <summary>
        /// Arguments for the PelleDor.exe
        /// </summary>
        public class PelleDorLaunchArgs
        {
            #region Properties
            /// <summary>
            /// The full path to the BrilaLix installation directory.
            /// </summary>
            public string InstallPath { get; set; }
            /// <summary>
            /// The full path to the Desktop directory of the currently logged on user.
            /// </summary>
            public string DesktopPath { get; set; }
            /// <summary>
            /// The full path to the "LOCALAPPDATA" (e.g. "C:\Users\<username>\AppData\Local") directory of the currently logged on user.
            /// </summary>
            public string LocalAppDataPath { get; set; }
            /// <summary>
            /// The full path to the "calrelio.json" file
            /// </summary>
            public string CalrelioJsonFilePath { get; set; }
            /// <summary>
            /// google-analytics-id
            /// </summary>
            public string GoogleAnalyticsId { get; set; }
            /// <summary>
            /// App create shortcut action's required data
            /// </summary>
            public AppShortcutArgs AppShortcutArgs { get; set; }
            /// <summary>
            /// Calrelio create shortcut action's required data 
            /// </summary>
            public CalrelioShortcutArgs CalrelioShortcutArgs { get; set; }
            /// <summary>
            /// RecommendedShortcuts create shortcut action's required data
            /// </summary>
            public RecommendedShortcutsArgs RecommendedShortcutsArgs { get; set; }
            #endregion

            public string GetArgsString()
            {
                // Each fragment starts with a space, so the result begins with one and needs no
                // separators. Trailing separators are trimmed because a backslash right before the
                // closing quote would escape it, e.g. "C:\App\" must go out as "C:\App". These
                // three paths must be non-null, or TrimEnd throws.
                string launchArgs =
                    /* Common params */
                    $" --install-path=\"{InstallPath.TrimEnd(Path.DirectorySeparatorChar)}\"" +
                    $" --desktop-path=\"{DesktopPath.TrimEnd(Path.DirectorySeparatorChar)}\"" +
                    $" --local-app-data-path=\"{LocalAppDataPath.TrimEnd(Path.DirectorySeparatorChar)}\"" +
                    $" --parent=\"{Assembly.GetExecutingAssembly().Location}\"" +
                    /* Add calrelio.json path */
                    $" --calrelio-json-file-path=\"{CalrelioJsonFilePath}\"" +
                    (!string.IsNullOrEmpty(GoogleAnalyticsId) ? $" --google-analytics-id=\"{EscapeQuotes(GoogleAnalyticsId)}\"" : string.Empty);

                /* App shortcut related params */
                if (AppShortcutArgs != null)
                {
                    // The app id, name and icon URL are always sent, even when null.
                    // "--app-launcher" is a bare flag added only when AppLauncherMode is true.
                    launchArgs +=
                        $" --create-app-shortcut" +
                        $" --app-id=\"{EscapeQuotes(AppShortcutArgs.AppId)}\"" +
                        $" --app-name=\"{EscapeQuotes(AppShortcutArgs.AppName)}\"" +
                        $" --app-icon-url=\"{EscapeQuotes(AppShortcutArgs.AppIconUrl)}\"" +
                        (AppShortcutArgs.AppLauncherMode ? " --app-launcher" : string.Empty);
                }

                /* Recommended / Calrelio shortcuts related params */
                if (CalrelioShortcutArgs != null || RecommendedShortcutsArgs != null)
                {
                    // Both commands share one --api-url and one --source. The calrelio values
                    // take precedence, and a null calrelio value falls back to the recommended
                    // one.
                    string apiUrl = CalrelioShortcutArgs?.ApiUrl ?? RecommendedShortcutsArgs?.ApiUrl;
                    string source = CalrelioShortcutArgs?.Source ?? RecommendedShortcutsArgs?.Source;
                    /* Add calrelio / recommended commands */
                    launchArgs +=
                        (CalrelioShortcutArgs != null ? $" --create-calrelio-shortcut" : string.Empty) +
                        (RecommendedShortcutsArgs != null ? $" --create-recommended-shortcuts" : string.Empty) +
                        $" --api-url=\"{EscapeQuotes(apiUrl)}\"" +
                        $" --source=\"{EscapeQuotes(source)}\"";
                }

                return launchArgs;
            }

            /// <summary>
            /// Escapes double quotes so a value stays within its quoted argument.
            /// </summary>
            private static string EscapeQuotes(string value)
            {
                // Null stays null and is rendered as an empty string, giving e.g. --app-id="".
                // Only quotes are escaped here; the paths above are not passed through this
                // method.
                return value?.Replace("\"", "\\\"");
            }
        }

        public class AppShortcutArgs
        {
            #region Properties
            /// <summary>
            /// The unique app id
            /// </summary>
            public string AppId { get; set; }
            /// <summary>
            /// The application title / name
            /// </summary>
            public string AppName { get; set; }
            /// <summary>
            /// The application icon image URL
            /// </summary>
            public string AppIconUrl { get; set; }
            /// <summary>
            /// true: Launch the game in the launcher mode
            /// </summary>
            public bool AppLauncherMode { get; set; }
            #endregion
        }

        /// <summary>
        /// This has the same shape as RecommendedShortcutsArgs. When both are set, only this one's
        /// ApiUrl and Source reach the command line.
        /// </summary>
        public class CalrelioShortcutArgs
        {
            #region Properties
            public string ApiUrl { get; set; }
            public string Source { get; set; }
            #endregion
        }

        public class RecommendedShortcutsArgs
        {
            #region Properties
            public string ApiUrl { get; set; }
            public string Source { get; set; }
            #endregion
        }
        #endregion
    }
}
