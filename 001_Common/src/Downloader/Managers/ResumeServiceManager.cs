using System.Diagnostics;
using System.IO;
using System.Reflection;
using Calrelio.ServiceModel.Types.Api371;
using Common.Interfaces;
using Common.StatisticsMessaging;
using Downloader.Objects;
using log4net;

namespace Downloader.Managers
{
    /// <summary>
    /// Keeps a copy of the installer in LocalAppDataTempPath so an interrupted install can be resumed.
    /// </summary>
    public class ResumeServiceManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPlatformUtility platformUtility;
        private readonly StartupData startupData;

        public ResumeServiceManager(Statistics stats, IPlatformUtility platformUtility, StartupData startupData, EnvironmentData envData, ApplicationSettings371 applicationData)
        {
            this.platformUtility = platformUtility;
            this.startupData = startupData;
        }

        public void CopyFiles()
        {
            var installer = Process.GetCurrentProcess().MainModule?.FileName;
            log.Info($"Copying '{installer}' to '{startupData.LocalAppDataTempPath}'.");
            platformUtility.SafeCreateDirectory(startupData.LocalAppDataTempPath);
            File.Copy(installer, Path.Combine(startupData.LocalAppDataTempPath, Path.GetFileName(installer)), true);
        }

        /// <summary>
        /// Ends the resume of an interrupted install (the install flow registers it).
        /// </summary>
        public void Stop()
        {
            log.Info("Resume stopped.");
        }

        public void DeleteFiles(bool isQuietMode)
        {
            if (Directory.Exists(startupData.LocalAppDataTempPath))
            {
                log.Info($"Deleting '{startupData.LocalAppDataTempPath}'.");
                Directory.Delete(startupData.LocalAppDataTempPath, true);
            }
        }
    }
}
