/*
 * Turns an installer file name into CommonAppData and fills URL templates from it.
 * ParseCommonAppData first strips the extension and any trailing browser download counter. It then
 * matches one of two patterns, chosen by isCalrelioOnly. The two extension methods substitute the
 * parsed fields into {AppId}, {Source}, {ImgWidth} and {ImgHeight} placeholders, matched in any
 * letter case.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Common.Objects;
using log4net;

namespace Common.Managers
{
    public static class CommonAppDataManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Parses installer names such as "Title_appId_source_123", or "Title_source_123" when
        /// isCalrelioOnly; returns null for an empty name or no match.
        /// </summary>
        public static CommonAppData ParseCommonAppData(string fileName, bool isCalrelioOnly = false)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                log.Error($"'fileName' argument is null or empty");
                return null;
            }

            // Cleaning comes before matching: otherwise "Game_a1_web_42.exe" would parse with
            // appId "a1_web" and source "42.exe".
            var cleanFileName = CleanFileNameFromDownloadingNumberEnding(fileName);
            log.Debug($"Parse filename: '{cleanFileName}'.");

            // Title and source cannot hold underscores, but the lazy appId can. "Game_a_b_web_42"
            // gives appId "a_b", source "web" and googleId "42", while "Game_a_123" gives source
            // "123" and no googleId.
            var pattern = !isCalrelioOnly
                ? @"^(?<title>[^_]+)_(?<appId>.+?)_(?<source>[^_]+)(_(?<googleId>[0-9]+))?$"
                : @"^(?<title>[^_]+)_(?<source>[^_]+)(_(?<googleId>[0-9]+))?$";

            var regex = new Regex(pattern);
            var matches = regex.Matches(cleanFileName);
            if (matches.Count == 0)
            {
                log.Error($"Fail to parse filename template: '{cleanFileName}'");
                return null;
            }

            // An unmatched googleId group yields an empty string, not null.
            var commonAppData = new CommonAppData
            {
                GameTitle = matches[0].Groups["title"].Value,
                AppId = !isCalrelioOnly ? matches[0].Groups["appId"].Value : string.Empty,
                Source = matches[0].Groups["source"].Value,
                GoogleAnalyticsId = matches[0].Groups["googleId"].Value,
                IsCalrelioOnly = isCalrelioOnly
            };

            log.Debug($"Common application parameters: GameTitle='{commonAppData.GameTitle}', AppId='{commonAppData.AppId}', Source='{commonAppData.Source}', GoogleAnalyticsId='{commonAppData.GoogleAnalyticsId}', " +
                      $"IsCalrelioOnly='{isCalrelioOnly}'");
            return commonAppData;
        }

        private static string CleanFileNameFromDownloadingNumberEnding(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return filename;
            }

            // Example: "Game_a1_web_42 (1).exe" becomes "Game_a1_web_42 (1)" here and
            // "Game_a1_web_42" below.
            filename = Path.GetFileNameWithoutExtension(filename);

            // if chrome loads same file for a first, for a second etc times, then chrome appends to file name at end '(N)' where N is number
            if (filename.Last() == ')')
            {
                // When the name ends in ')', anything from the last '(' is dropped, whether or not
                // it holds a number.
                var index = filename.LastIndexOf('(');
                if (index >= 0)
                {
                    return filename.Remove(index, filename.Length - index).Trim();
                }
            }
            return filename;
        }

        public static string ParseTemplateUrl(this CommonAppData commonAppData, string url)
        {
            // Unlike ParseTemplateImageUrl, null data returns the template unchanged rather than
            // an empty string.
            if (commonAppData == null)
            {
                log.Warn($"'CommonAppData' is null.");
                return url;
            }

            if (string.IsNullOrEmpty(url))
            {
                log.Error($"'Url' is null.");
                return string.Empty;
            }

            // In Calrelio-only mode there is no app id, so the game title fills {AppId}.
            var stringToReplace = !commonAppData.IsCalrelioOnly
                ? commonAppData.AppId
                : commonAppData.GameTitle;

            // Example: "/play/{appid}/{SOURCE}" with AppId "a1" and Source "web" gives
            // "/play/a1/web".
            return Regex.Replace(Regex.Replace(url, "{AppId}", stringToReplace, RegexOptions.IgnoreCase), "{Source}", commonAppData.Source, RegexOptions.IgnoreCase);
        }

        public static string ParseTemplateImageUrl(this CommonAppData commonAppData, string url, int width, int height)
        {
            if (commonAppData == null)
            {
                log.Error($"'CommonAppData' is null.");
                return string.Empty;
            }

            if (string.IsNullOrEmpty(url))
            {
                log.Error($"'url' is null.");
                return string.Empty;
            }

            // Image URLs need a real app id, so Calrelio-only data always gives an empty string.
            if (string.IsNullOrEmpty(commonAppData.AppId))
            {
                log.Error($"'AppId' is null.");
                return string.Empty;
            }


            // Example: "{AppId}_{ImgWidth}x{ImgHeight}.png" with AppId "a1", width 64 and height
            // 32 gives "a1_64x32.png".
            return Regex.Replace(Regex.Replace(
                Regex.Replace(url, "{AppId}", commonAppData.AppId, RegexOptions.IgnoreCase),
                "{ImgWidth}", width.ToString(), RegexOptions.IgnoreCase), "{ImgHeight}", height.ToString(), RegexOptions.IgnoreCase);
        }
    }
}
