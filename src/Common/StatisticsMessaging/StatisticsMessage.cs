using System;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The identity fields every message carries; the date is fixed when the message is made.
    /// </summary>
    public abstract class StatisticsMessage : IStatisticsMessage
    {
        public string Hwid { get; set; }
        public string InstallId { get; set; }
        public string MacAddress { get; set; }
        public string IpAddressLocal { get; set; }
        public DateTime Date { get; } = DateTime.UtcNow;
        public string SourceUrl { get; set; }
        public Boolean? Virtualization { get; set; }
        public String Platform { get; set; }
        public string Version { get; set; }
        public string EmulatorType { get; set; }
        public string GoogleAnalyticsId { get; set; }
    }
}
