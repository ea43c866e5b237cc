using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Calrelio.ServiceModel.Types.Api371;
using Common.Interfaces;
using Common.StatisticsMessaging;
using Downloader.Objects;
using log4net;
using Microsoft.Win32;

namespace Downloader.Managers
{
    /// <summary>
    /// Keeps a copy of the installer in LocalAppDataTempPath, started again at the user's next logon (RunOnce), so an
    /// interrupted install can be resumed.
    /// </summary>
    public class ResumeServiceManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string RunOnceKey = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";

        private readonly IPlatformUtility platformUtility;
        private readonly StartupData startupData;

        public ResumeServiceManager(Statistics stats, IPlatformUtility platformUtility, StartupData startupData, EnvironmentData envData, ApplicationSettings371 applicationData)
        {
            this.platformUtility = platformUtility;
            this.startupData = startupData;
        }

        public void CopyFiles()
        {
            // If MainModule is null, installer is null and Path.Combine throws before any copy is
            // made.
            var installer = Process.GetCurrentProcess().MainModule?.FileName;
            var copy = Path.Combine(startupData.LocalAppDataTempPath, Path.GetFileName(installer));
            log.Info($"Copying '{installer}' to '{startupData.LocalAppDataTempPath}'.");
            // File.Copy creates no folders, so the target folder must exist first.
            platformUtility.SafeCreateDirectory(startupData.LocalAppDataTempPath);
            File.Copy(installer, copy, true);
            // RunOnce values run once at the next logon, then Windows removes them; the path is
            // quoted for spaces and Skip(1) drops the executable's own path.
            using (var key = Registry.CurrentUser.CreateSubKey(RunOnceKey))
                key.SetValue(Program.ProductName, $"\"{copy}\" " + string.Join(" ", Environment.GetCommandLineArgs().Skip(1)));
        }

        /// <summary>
        /// Ends the resume of an interrupted install: the copy is no longer started at logon.
        /// </summary>
        public void Stop()
        {
            log.Info("Resume stopped.");
            // A missing key gives null and DeleteValue with false ignores a missing value, so this
            // also works when nothing is registered.
            using (var key = Registry.CurrentUser.OpenSubKey(RunOnceKey, true))
                key?.DeleteValue(Program.ProductName, false);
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
