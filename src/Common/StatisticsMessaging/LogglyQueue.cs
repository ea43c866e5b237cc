using System.Reflection;
using System.Xml;
using log4net;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// Sends the same messages to Loggly as JSON events, tagged with the configured tags and the
    /// message's route.
    /// </summary>
    public class LogglyQueue : StatisticsMessagingQueue
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly LogglyConfig config;

        public LogglyQueue(LogglyConfig config) : base(config.RootUrl)
        {
            this.config = config;
        }

        public override string Name => "Loggly";

        protected override string GetUrl(string route)
        {
            return $"{this.config.RootUrl.TrimEnd('/')}/inputs/{this.config.InputKey}/tag/{this.config.Tag},{route}";
        }

        /// <summary>
        /// Reads rootUrl, inputKey and tag of the section's Loggly appender; null when the section
        /// has none.
        /// </summary>
        public static LogglyConfig GetLogglyConfig(XmlElement log4netSection)
        {
            var appender = log4netSection?.SelectSingleNode("appender[contains(@type, 'LogglyAppender')]");
            if (appender == null)
            {
                log.Info("No Loggly appender in the log4net section, Loggly is off.");
                return null;
            }

            return new LogglyConfig
            {
                RootUrl = appender.SelectSingleNode("rootUrl/@value")?.Value,
                InputKey = appender.SelectSingleNode("inputKey/@value")?.Value,
                Tag = appender.SelectSingleNode("tag/@value")?.Value
            };
        }
    }
}
