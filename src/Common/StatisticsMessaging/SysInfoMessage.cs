using Common.Interfaces;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The hardware and OS snapshot.
    /// </summary>
    public class SysInfoMessage : StatisticsMessage
    {
        public ISystemInfo SysInfo { get; set; }
    }
}
