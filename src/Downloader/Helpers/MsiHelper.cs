/*
 * Fetches a JSON document describing an MSI update and reads three download URLs and a version
 * from it. Version text is turned into a Version, with VersionZero as the fallback. A failed
 * download or parse is logged, shown through SilentMessageBox, and returned to the caller as null.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Downloader.Objects;
using log4net;
using Newtonsoft.Json.Linq;

namespace Downloader.Helpers
{
  public class MsiHelper
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public static readonly Version VersionZero = new Version();

    public static UpdateData GetMsiUrl(string url)
    {
      log.Info("Getting MSI download url from: " + url);
      UpdateData data = new UpdateData();
      try
      {
        // A random query value is appended, so the requested URL differs from call to call.
        using(var client = new WebClient())
        using (var memoryStream = new  MemoryStream(
          client.DownloadData(url + "?q=" + new Random().Next())))
        {
          using (StreamReader sr = new StreamReader(memoryStream))
          {
            JObject json = JObject.Parse(sr.ReadToEnd());
            // A missing key casts to a null string; a missing version reaches ParseVersion as
            // null.
            data.DownloadUrl = (string)json["downloadUrl"];
            data.DownloadUrlx86 = (string)json["downloadUrlx86"];
            data.DownloadUrlX64AndroidX64 = (string)json["downloadUrlX64AndroidX64"];
            data.Version = ParseVersion((string)json["version"]);
          }
        }
      }
      catch (Exception ex)
      {
        log.Error("Can't get json on address: '" + url + "'.", ex);
        SilentMessageBox.Instance.ShowError(
          log,
          "Can't get json on address: " + url + Environment.NewLine + "Reason:" + Environment.NewLine + ex.Message);
        // Null tells the caller that the fetch or the parse failed; a non-null result may still
        // hold null URLs.
        return null;
      }
      return data;
    }

    public static Version ParseVersion(string input)
    {
      Version result;
      try
      {
        // Version needs two to four numeric parts: "1.2.3" parses, while "1", empty text, null or
        // "abc" throw and yield VersionZero (0.0).
        result = new Version(input);
      }
      catch (Exception)
      {
        log.Warn("Can't parse '" + input + "'. Wrong version in json.");
        result = VersionZero;
      }
      return result;
    }
  }
}
