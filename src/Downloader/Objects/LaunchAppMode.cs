namespace Downloader.Objects
{
    /// <summary>
    /// What the Downloader launches when it is done: the game, or the store (Calrelio).
    /// </summary>
    public enum LaunchAppMode
    {
        App,
        Calrelio
    }
}
