using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Common.Interfaces;
using Common.StatisticsMessaging;
using log4net;

namespace Downloader.ThirdPartySoftware
{
    /// <summary>
    /// Installs the third-party program the config names (ThirdPartyExe, ThirdPartyExeArg) during the install flow.
    /// </summary>
    public class ThirdPartySoftwareManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPlatformUtility platformUtility;

        public ThirdPartySoftwareManager(IPlatformUtility platformUtility)
        {
            this.platformUtility = platformUtility;
        }

        /// <summary>
        /// Runs the installer (a path relative to the Downloader's folder) and waits for it; exit code 0 is success.
        /// Nothing is done when no installer is named.
        /// </summary>
        public bool Install(Statistics stats, string exe, string arg)
        {
            if (string.IsNullOrEmpty(exe))
                return false;

            stats.ActionLog(Status.ThirdPartySoftwareStartInstallation);
            try
            {
                using (var process = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), arg) { UseShellExecute = false }))
                {
                    process.WaitForExit();
                    log.Info($"'{exe} {arg}' exit code: {process.ExitCode}");
                    if (process.ExitCode == 0)
                    {
                        stats.ActionLog(Status.ThirdPartySoftwareInstalled);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.Warn($"Can't install '{exe}'.", e);
            }
            stats.ActionLog(Status.ThirdPartySoftwareFailed);
            return false;
        }
    }
}
