using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using Common.Interfaces;
using log4net;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// Stamps the identity fields onto each message and queues it for the statistics server and,
    /// when configured, for Loggly. Nothing here throws to the caller; failures are logged.
    /// </summary>
    public class Statistics : IStatistics
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<IStatisticsMessagingQueue> queues = new List<IStatisticsMessagingQueue>();
        /// <summary>
        /// Starts and stops are kept apart, so either end of a name can be set on its own. Each
        /// call keeps only the latest UTC time for that name.
        /// </summary>
        private readonly ConcurrentDictionary<string, DateTime> activityStarts = new ConcurrentDictionary<string, DateTime>();
        private readonly ConcurrentDictionary<string, DateTime> activityStops = new ConcurrentDictionary<string, DateTime>();

        public String IpAddress { get; }
        public String MacAddress { get; }
        public String SourceUrl { get; set; }
        public String GoogleAnalyticsId { get; set; }
        public String Hwid { get; }
        public String Version { get; }
        public String Platform { get; }
        public String InstallId { get; }
        public String ExtensionId { get; set; }
        public String EmulatorType { get; }
        public String StatisticsUrl { get; }
        public String ApkPackageName { get; set; }
        public Boolean? IsVirtualizationEnabled { get; }

        /// <summary>
        /// A null logglyConfig leaves Loggly out.
        /// </summary>
        public Statistics(string statisticsUrl, string version, IPlatformUtility platformUtility, string emulatorType,
            string hwid, string installId, bool? isVirtualizationEnabled, LogglyConfig logglyConfig)
        {
            this.StatisticsUrl = statisticsUrl;
            this.Version = version;
            this.Platform = platformUtility.GetPlatformName();
            this.EmulatorType = emulatorType;
            this.Hwid = hwid;
            this.InstallId = installId;
            this.IsVirtualizationEnabled = isVirtualizationEnabled;
            platformUtility.GetMacAndIpAddress(out var macAddress, out var ipAddress);
            this.MacAddress = macAddress;
            this.IpAddress = ipAddress;

            // The statistics server queue is added first, so in Stop it gets the first share of
            // the delay.
            this.queues.Add(new StatisticsMessagingQueue(statisticsUrl));
            if (logglyConfig != null)
                this.queues.Add(new LogglyQueue(logglyConfig));
            // Each queue's thread starts here, so messages are posted from now on without any
            // further call.
            this.queues.ForEach(q => q.Start());
        }

        public void InstallApp(string gameTitle)
        {
            this.Send(new InstallAppMessage { GameTitle = gameTitle });
        }

        public void ActionLog(Status status, string apkPackageName = null)
        {
            // A null argument falls back to the package name set on this object.
            this.Send(new ActionMessage { Status = status, ApkPackageName = apkPackageName ?? this.ApkPackageName });
        }

        public void SendException(Exception exp)
        {
            this.Send(new ExceptionMessage { Exception = exp?.ToString() });
        }

        /// <summary>
        /// Posts the file's bytes at once (not queued); the file may still be open for writing.
        /// </summary>
        public void SendFile(string filePath, UploadFileType fileType)
        {
            try
            {
                // The URL is built inside the try, so a null StatisticsUrl is logged instead of
                // reaching the caller. Name, hwid and install id are escaped; a null Hwid or
                // InstallId is sent as an empty value.
                var url = $"{this.StatisticsUrl.TrimEnd('/')}/file?type={fileType}&name={Uri.EscapeDataString(Path.GetFileName(filePath))}" +
                          $"&hwid={Uri.EscapeDataString(this.Hwid ?? "")}&installId={Uri.EscapeDataString(this.InstallId ?? "")}";
                // FileShare.ReadWrite lets the read succeed while another handle keeps the file
                // open for writing.
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var client = new HttpClient())
                using (var response = client.PostAsync(url, new StreamContent(stream)).Result)
                {
                    // The post blocks until the server answers; a non-success status throws into
                    // the catch below.
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                log.Error($"Failed to send the file '{filePath}' ({fileType}).", ex);
            }
        }

        public void SendSysInfo(ISystemInfo sysInfo)
        {
            this.Send(new SysInfoMessage { SysInfo = sysInfo });
        }

        public void SendActivity(string apkPackageName, string gameTitle, DateTime startDate, DateTime stopDate, string type)
        {
            this.Send(new ActivityMessage { ApkPackageName = apkPackageName, GameTitle = gameTitle, StartDate = startDate, StopDate = stopDate, Type = type });
        }

        public void StartTrackActivity(string activityName)
        {
            this.activityStarts[activityName] = DateTime.UtcNow;
        }

        public void StopTrackActivity(string activityName)
        {
            this.activityStops[activityName] = DateTime.UtcNow;
        }

        /// <summary>
        /// A name that was not started or stopped gives DateTime.MinValue for that end.
        /// </summary>
        public void GetActivityTime(string activityName, out DateTime startDate, out DateTime stopDate)
        {
            this.activityStarts.TryGetValue(activityName, out startDate);
            this.activityStops.TryGetValue(activityName, out stopDate);
        }

        public void SendClickInfo(ClickType clickType, string clickTarget)
        {
            this.Send(new ClickInfoMessage { ClickType = clickType, ClickTarget = clickTarget });
        }

        /// <summary>
        /// The queues share the delay: each gets what the ones before it left.
        /// </summary>
        public void Stop(int delayMs = 8000)
        {
            // Example: with delayMs 8000, if the first queue takes 6500 ms the second gets 1500
            // ms; if the first takes over 8000 ms the second gets 0.
            var watch = Stopwatch.StartNew();
            foreach (var queue in this.queues)
                queue.Stop(Math.Max(0, delayMs - (int)watch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Every queue gets the same message instance, so all its fields are set here, before any
        /// queue can read it. SourceUrl and GoogleAnalyticsId are settable and read at send time,
        /// so a change reaches only later messages.
        /// </summary>
        private void Send(StatisticsMessage message)
        {
            message.Hwid = this.Hwid;
            message.InstallId = this.InstallId;
            message.MacAddress = this.MacAddress;
            message.IpAddressLocal = this.IpAddress;
            message.SourceUrl = this.SourceUrl;
            message.Virtualization = this.IsVirtualizationEnabled;
            message.Platform = this.Platform;
            message.Version = this.Version;
            message.EmulatorType = this.EmulatorType;
            message.GoogleAnalyticsId = this.GoogleAnalyticsId;
            this.queues.ForEach(q => q.Send(message));
        }
    }
}
