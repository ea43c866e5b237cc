using System;

namespace Downloader.Gidora
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public string FileUrl { get; set; }
        /// <summary>
        /// Report sets this to at least Progress, including when the length was unknown.
        /// </summary>
        public long FileLength { get; set; }
        public long Progress { get; set; }
        /// <summary>
        /// Milliseconds since the file's download began, from its own stopwatch.
        /// </summary>
        public long ElapsedMs { get; set; }
    }

    public class DownloadCompletedEventArgs : EventArgs
    {
        public DownloadResult Result { get; set; }
    }

    public class BandwidthEventArgs : EventArgs
    {
        public BandwidthInfo Bandwidth { get; set; }
    }

    public class FileInfoReceivedEventArgs : EventArgs
    {
        public DownloadFileInfo DownloadFileInfo { get; set; }
    }

    public class ExceptionThrownEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
}
