/*
 * Keeps one CalreLioData instance in a field and fills it either from the constructor or lazily
 * from the local JSON file. The title and icon getters share that lazy load.
 * TryReadCalrelioDataFromServer downloads the JSON to the same local path and re-reads it,
 * retrying after a pause. On success it replaces the cached instance, so later getters see the
 * downloaded data.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;
using Common.Interfaces;
using Common.Objects;
using ServiceStack;
using ServiceStack.Text;

namespace Common.Managers
{
    /// <summary>
    /// Caches CalreLioData, loading it lazily from the local JSON file on first access.
    /// </summary>
    public class CalrelioDataProvider : ICalrelioDataProvider
    {
        #region Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private readonly IFileSystemManager fileSystemManager;
        private readonly string localAppDataPath;
        private readonly string localCalrelioJsonPath;
        /// <summary>
        /// Stays null until a read succeeds, so each getter keeps re-checking the file until data
        /// is found.
        /// </summary>
        private CalreLioData calrelioData;

        public CalrelioDataProvider(string localAppDataPath, string localCalrelioJsonPath)
        :this(new FileSystemManager(), localAppDataPath, localCalrelioJsonPath)
        {
        }

        /// <summary>
        /// This overload leaves localCalrelioJsonPath null.
        /// </summary>
        public CalrelioDataProvider(string localAppDataPath, CalreLioData calrelioData)
        : this(new FileSystemManager(), localAppDataPath, calrelioData)
        {
        }

        public CalrelioDataProvider(IFileSystemManager fileSystemManager, string localAppDataPath, string localCalrelioJsonPath)
        {
            this.fileSystemManager = fileSystemManager;
            this.localAppDataPath = localAppDataPath;
            this.localCalrelioJsonPath = localCalrelioJsonPath;
        }

        /// <summary>
        /// The data is stored up front, so GetCalrelioData returns it without touching the file
        /// system.
        /// </summary>
        public CalrelioDataProvider(IFileSystemManager fileSystemManager, string localAppDataPath, CalreLioData calrelioData)
        {
            this.fileSystemManager = fileSystemManager;
            this.localAppDataPath = localAppDataPath;
            this.calrelioData = calrelioData;
        }

        /// <summary>
        /// Returns null when nothing was preset and the JSON file does not exist.
        /// </summary>
        public CalreLioData GetCalrelioData()
        {
            if (this.calrelioData == null)
            {
                this.calrelioData = this.ReadCalrelioJsonFromFile(this.localCalrelioJsonPath);
            }
            return this.calrelioData;
        }

        public string GetEmulatorWindowTitle()
        {
            if (this.calrelioData == null)
                this.calrelioData = this.ReadCalrelioJsonFromFile(this.localCalrelioJsonPath);
            return this.calrelioData?.Caption ?? string.Empty;
        }

        public string GeEmulatorWindowLocalIconPath()
        {
            if (this.calrelioData == null)
                this.calrelioData = this.ReadCalrelioJsonFromFile(this.localCalrelioJsonPath);

            // The result is only a path built from names; the icon file's existence is not
            // checked. For an IconUrl ending in "img/icon.png", the result is localAppDataPath
            // combined with "icon.png".
            if (string.IsNullOrEmpty(this.localAppDataPath) || string.IsNullOrEmpty(this.calrelioData?.IconUrl))
                return string.Empty;

            return Path.Combine(this.localAppDataPath, Path.GetFileName(this.calrelioData.IconUrl));
        }

        public CalreLioData TryReadCalrelioDataFromServer(string jsonUrl, int retryCount = 100)
        {
            log.Info($"Download calrelio data from: '{jsonUrl}'");

            // The counter is tested before it is incremented, so the loop makes up to retryCount +
            // 1 attempts; the default of 100 allows 101.
            var retryRead = 0;
            CalreLioData calrelioData = null;
            while (calrelioData == null)
            {
                // This local shadows the cached field, and the field is only updated after a
                // non-null result.
                if (retryRead > retryCount) break;
                retryRead++;
                try
                {
                    using (var webClient = new WebClient())
                    {
                        webClient.DownloadFile(new Uri(jsonUrl), this.localCalrelioJsonPath);
                    }

                    calrelioData = this.ReadCalrelioJsonFromFile(this.localCalrelioJsonPath);
                }
                catch (Exception ex)
                {
                    log.Error($"Failed to read calrelio data from: '{jsonUrl}'", ex);
                    // The 10-second pause runs only after an exception.
                    Thread.Sleep(10000);
                }
            }

            if (calrelioData != null)
            {
                //use default property serializer
                log.Info("Calrelio data:\n" + calrelioData.ToJson());
                // A failed run leaves any previously cached data in place.
                this.calrelioData = calrelioData;
            }

            return calrelioData;
        }

        private CalreLioData ReadCalrelioJsonFromFile(string filename)
        {
            if (!this.fileSystemManager.FileExists(filename))
            {
                return null;
            }

            // The existence check goes through the injected file system manager, but the text is
            // read straight from disk.
            var json = File.ReadAllText(filename);

            return JsonSerializer.DeserializeFromString<CalreLioData>(json);
        }
    }
}
