using System;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// One closed interval of a user state (e.g. "active" or "idle").
    /// </summary>
    public class ActivityMessage : StatisticsMessage
    {
        public string ApkPackageName { get; set; }
        public string GameTitle { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime StopDate { get; set; }
        public string Type { get; set; }
    }
}
