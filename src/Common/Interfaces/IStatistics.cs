/*
 * Declares the statistics sender: read-only identity values such as hwid, install id, addresses,
 * version and platform, settable source, analytics, extension and package fields, and methods that
 * report actions, installs, exceptions, files, system info, activity and clicks. Activity timing
 * is paired by name: StartTrackActivity and StopTrackActivity mark the span that GetActivityTime
 * reads back. Stop takes a delay in milliseconds, 8000 by default.
 */
using System;
using Common.StatisticsMessaging;
using Calrelio.ServiceModel.Types;

namespace Common.Interfaces
{
    public interface IStatistics
    {
        String IpAddress { get; }
        String MacAddress { get; }
        String SourceUrl { get; set; }
        String GoogleAnalyticsId { get; set; }
        String Hwid { get; }
        String Version { get; }
        String Platform { get; }
        String InstallId { get; }
        String ExtensionId { get; set; } //for emulator apk extension
        String EmulatorType { get; }
        String StatisticsUrl { get; }
        String ApkPackageName { get; set; } //for new APK communicator
        Boolean? IsVirtualizationEnabled { get; }

      

        void InstallApp(string gameTitle);
        void ActionLog(Status status, string apkPackageName = null);
        void SendException(Exception exp);
        void SendFile(string filePath, UploadFileType fileType);
        void SendSysInfo(ISystemInfo sysInfo);
        void SendActivity(string apkPackageName, string gameTitle, DateTime startDate, DateTime stopDate, string type);
        void StartTrackActivity(string activityName);
        void StopTrackActivity(string activityName);
        void GetActivityTime(string activityName, out DateTime startDate, out DateTime stopDate);
        /// <summary>
        /// ClickType here resolves to Common.StatisticsMessaging.ClickType, the only ClickType
        /// namespace imported.
        /// </summary>
        void SendClickInfo(ClickType clickType, string clickTarget);
        void Stop(int delayMs = 8000);
    }
}
