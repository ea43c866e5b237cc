using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Common.Interfaces;
using log4net;

namespace Common.Managers
{
    /// <summary>
    /// Downloads icons: to a file, or in the background to an Icon handed to a callback.
    /// </summary>
    public class DownloadIconManager : IDownloadIconManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns false, without throwing, when the download fails.
        /// </summary>
        public bool DownloadIcon(string iconUrl, string iconPath)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    webClient.DownloadFile(iconUrl, iconPath);
                }

                log.Debug($"Icon downloaded from '{iconUrl}' to '{iconPath}'.");
                return true;
            }
            catch (Exception e)
            {
                log.Warn($"Unable to download the icon from '{iconUrl}' to '{iconPath}'.", e);
                return false;
            }
        }

        /// <summary>
        /// The callback runs on a pool thread, with null when the download or the icon fails.
        /// </summary>
        public void DownloadIconAsync(string iconUrl, Action<Icon> setIconCallback)
        {
            Task.Run(() =>
            {
                Icon icon = null;
                try
                {
                    using (var webClient = new WebClient())
                    {
                        icon = new Icon(new MemoryStream(webClient.DownloadData(iconUrl)));
                    }
                }
                catch (Exception e)
                {
                    log.Warn($"Unable to download the icon from '{iconUrl}'.", e);
                }

                setIconCallback(icon);
            });
        }
    }
}
