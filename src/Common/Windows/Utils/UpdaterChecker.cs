using System.Diagnostics;
using System.Reflection;
using Common.Interfaces;
using log4net;

namespace Common.Windows.Utils
{
    /// <summary>
    /// Makes sure the installed emulator's updater service runs, through the service control manager (sc.exe).
    /// </summary>
    public class UpdaterChecker
    {
        #region Logger
        /// <summary>
        /// The logger is named after the declaring type, so log4net settings for this class apply
        /// to its messages.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public const string UpdaterServiceName = "ElranexGameUpdater";
        private readonly IPlatformUtility platformUtility;

        public UpdaterChecker(IPlatformUtility platformUtility)
        {
            this.platformUtility = platformUtility;
        }

        public void CheckUpdaterService()
        {
            // RunSc returns null for any failure: a nonzero exit code from sc.exe or sc.exe not
            // starting at all. Each of these is logged as "not installed".
            var state = RunSc("query");
            if (state == null)
            {
                log.Warn($"The updater service '{UpdaterServiceName}' is not installed.");
            }
            else if (!state.Contains("RUNNING") && platformUtility.IsRunningUnderAdmin())
            {
                // Starting a service needs admin rights, so a run without them leaves a stopped
                // service as it is. When the start fails, the logged answer is empty.
                log.Info($"Starting the updater service: {RunSc("start")}");
            }
        }

        /// <summary>
        /// The answer of sc.exe, or null when it fails (no such service).
        /// </summary>
        private static string RunSc(string command)
        {
            try
            {
                using (var sc = Process.Start(new ProcessStartInfo("sc.exe", $"{command} {UpdaterServiceName}")
                           { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true }))
                {
                    // The output is read to its end before WaitForExit, so a full output pipe
                    // can't block sc.exe while this side waits for it to exit.
                    var output = sc.StandardOutput.ReadToEnd();
                    sc.WaitForExit();
                    return sc.ExitCode == 0 ? output : null;
                }
            }
            catch (System.Exception e)
            {
                log.Warn("sc.exe failed.", e);
                return null;
            }
        }
    }
}
