using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Interfaces;
using Common.StatisticsMessaging;
using log4net;

namespace Common.Utils
{
    /// <summary>
    /// Sends the error reports: the installers' logs and the log files of the product's local
    /// app-data and install folders.
    /// </summary>
    public static class ArtifactsCollector
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The installers write their logs under these names in the product's local app-data folder.
        /// </summary>
        public const string MsiLogFileName = "msi.log";
        public const string DotNetLogFileName = "dotnet.log";
        private const string ProductFolderName = "ElranexGame";

        public static void CollectArtifacts(IStatistics stats, IPlatformUtility platformUtility, string installPath, string profileUserPath)
        {
            // The logged user's local app-data lies under their profile as this process's lies under its own.
            var ownProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Substring(ownProfile.Length).TrimStart(Path.DirectorySeparatorChar);
            var productPath = Path.Combine(profileUserPath, localAppData, ProductFolderName);

            var files = new List<KeyValuePair<string, UploadFileType>>
            {
                new KeyValuePair<string, UploadFileType>(Path.Combine(productPath, MsiLogFileName), UploadFileType.MsiLog),
                new KeyValuePair<string, UploadFileType>(Path.Combine(productPath, DotNetLogFileName), UploadFileType.DotNetLog)
            };
            foreach (var folder in new[] { Path.Combine(productPath, "logs"), Path.Combine(installPath, "logs") }.Where(Directory.Exists))
                files.AddRange(Directory.GetFiles(folder).Select(f => new KeyValuePair<string, UploadFileType>(f, UploadFileType.ArtifactsLog)));

            foreach (var file in files)
            {
                if (!File.Exists(file.Key))
                {
                    log.Info($"No {file.Value} at '{file.Key}'.");
                    continue;
                }

                log.Info($"Sending {file.Value} '{file.Key}'.");
                stats.SendFile(file.Key, file.Value);
            }
        }
    }
}
