/*
 * Fetches source settings as JSON from a path relative to apiUrl and deserializes them with
 * Newtonsoft.Json. Any failure returns null, with the URL and the raw response logged at debug
 * level.
 */
using System;
using System.IO;
using System.Reflection;
using Common.Interfaces;
using log4net;
using Newtonsoft.Json;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Managers
{
    public class SourceSettingsDataProvider : ISourceSettingsDataProvider
    {
        public const string SourceSettingsRelativeUrl = "api30/getSourceSettingsData.json";
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SourceSettingsData30 GetSourceSettings(string apiUrl, string source)
        {
            var sourceSettingsJsonContent = string.Empty;
            Uri sourceSettingsUri = null;
            try
            {
                // Relative resolution keeps apiUrl's path only up to its last '/': a base path
                // ending "/api/" gives "/api/api30/...", while one ending "/api" gives
                // "/api30/...". An empty source omits the query.
                sourceSettingsUri = new Uri(new Uri(apiUrl), string.IsNullOrEmpty(source) ? SourceSettingsRelativeUrl : $"{SourceSettingsRelativeUrl}?source={source}");
                var request = new HttpWebRequestFactory().WebRequestCreate(sourceSettingsUri.AbsoluteUri);
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var streamReader = new StreamReader(stream))
                {
                    sourceSettingsJsonContent = streamReader.ReadToEnd();
                }

                // The response text is kept in a local first so that the catch can log it when
                // parsing fails.
                return JsonConvert.DeserializeObject<SourceSettingsData30>(sourceSettingsJsonContent);
            }
            catch (Exception e)
            {
                log.Debug($"Unable to get Source Settings data. apiUrl: '{apiUrl}'" +
                          $"source: '{source}'" +
                          $"sourceSettingsUri: '{sourceSettingsUri}'" +
                          $"sourceSettingsJsonContent: '{sourceSettingsJsonContent}'", e);
            }

            return null;
        }
    }
}
