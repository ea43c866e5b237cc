namespace Downloader.Gidora
{
    /// <summary>
    /// A download's speed in bytes per second, the mean of its last minute.
    /// </summary>
    public class BandwidthInfo
    {
        public string FileUrl { get; set; }
        public long Mean1Minute { get; set; }
    }
}
