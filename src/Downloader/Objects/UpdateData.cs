using System;

namespace Downloader.Objects
{
    /// <summary>
    /// The installer update JSON: the emulator MSI's download URLs per platform and its version.
    /// </summary>
    public class UpdateData
    {
        public string DownloadUrl { get; set; }
        public string DownloadUrlx86 { get; set; }
        public string DownloadUrlX64AndroidX64 { get; set; }
        public Version Version { get; set; }
    }
}
