namespace Downloader.Gidora
{
    /// <summary>
    /// What the server says of a file before it is fetched; a FileLength of -1 means unknown.
    /// </summary>
    public class DownloadFileInfo
    {
        public string FileUrl { get; set; }
        public long FileLength { get; set; }
        public bool AcceptRanges { get; set; }
    }
}
