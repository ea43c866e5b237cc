namespace Common.Objects
{
    /// <summary>
    /// What an installer's file name says: the game, its source and analytics id, or the store alone.
    /// </summary>
    public class CommonAppData
    {
        public string GameTitle { get; set; }
        public string AppId { get; set; }
        public string Source { get; set; }
        public string GoogleAnalyticsId { get; set; }
        public bool IsCalrelioOnly { get; set; }
    }
}
