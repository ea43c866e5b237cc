using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Api371;
using Common.Interfaces;
using Downloader.Objects;
using log4net;
using ServiceStack.Text;

namespace Downloader.Managers
{
    /// <summary>
    /// Reads a game's settings from the store (GetAppJson371).
    /// </summary>
    public class ApplicationDataProvider
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string gameStoreUrl;
        private readonly ApkPlatform platform;
        private readonly StartupData startupData;

        static ApplicationDataProvider()
        {
            // The settings name their Application's type (__type); only the store's own types are taken.
            JsConfig.AllowRuntimeType = type => type.Namespace?.StartsWith("Calrelio.ServiceModel") == true;
        }

        public ApplicationDataProvider(string gameStoreUrl, ApkPlatform platform, StartupData startupData, IFileSystemManager fileSystemManager)
        {
            this.gameStoreUrl = gameStoreUrl;
            this.platform = platform;
            this.startupData = startupData;
        }

        /// <summary>
        /// Null when the store answers nothing; InvalidOperationException when it refuses the app (an error status).
        /// </summary>
        public async Task<ApplicationSettings371> GetApplicationSettingsAsync(string appId)
        {
            var uri = new Uri(new Uri(gameStoreUrl), $"/api371/getAppJson/en/{appId}.json?source={startupData.CommonAppData?.Source}&platform={platform}");
            log.Info($"Reading application settings: '{uri}'");
            string json;
            try
            {
                using (var webClient = new WebClient())
                {
                    // Off the calling thread: the callers wait on .Result, on the window thread once a dialog was shown.
                    json = await Task.Run(() => webClient.DownloadString(uri)).ConfigureAwait(false);
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                throw new InvalidOperationException($"The store refused application '{appId}': {(int) response.StatusCode} {response.StatusDescription}", e);
            }

            return string.IsNullOrWhiteSpace(json) ? null : JsonSerializer.DeserializeFromString<ApplicationSettings371>(json);
        }
    }
}
