namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The Loggly appender's settings from the log4net section: the endpoint, the customer token
    /// and the tags (comma-separated).
    /// </summary>
    public class LogglyConfig
    {
        public string RootUrl { get; set; }
        public string InputKey { get; set; }
        public string Tag { get; set; }
    }
}
