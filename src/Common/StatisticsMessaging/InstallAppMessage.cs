namespace Common.StatisticsMessaging
{
    /// <summary>
    /// A game was installed.
    /// </summary>
    public class InstallAppMessage : StatisticsMessage
    {
        public string GameTitle { get; set; }
    }
}
