namespace Common.Objects
{
    /// <summary>
    /// Where a Downloader is in its work; a second copy mirroring it closes at WaitingForUserLogin or Done.
    /// </summary>
    public enum ProgressStatus
    {
        Initial,
        Downloading,
        Installing,
        WaitingForUserLogin,
        Done
    }
}
