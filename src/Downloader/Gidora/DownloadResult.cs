using System;

namespace Downloader.Gidora
{
    /// <summary>
    /// How a download ended: the file written from the URL, or the error that stopped it.
    /// </summary>
    public class DownloadResult
    {
        public string FileUrl { get; set; }
        public string FilePath { get; set; }
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }
}
