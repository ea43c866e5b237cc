/*
 * Declares the fields shared by statistics messages (identity, addresses, source, virtualization,
 * platform, version, emulator type, analytics id) and the internal queue that carries them; Date
 * is read-only on a message. The queue has a Start and Stop lifecycle, with Stop taking a timeout,
 * a general Dispatch and void Send, and one typed Send method per message kind, each returning
 * bool.
 */
using System;
using Calrelio.ServiceModel.Types;

namespace Common.StatisticsMessaging
{
    public interface IStatisticsMessage
    {
        string Hwid { get; set; }
        string InstallId { get; set; }
        string MacAddress { get; set; }
        string IpAddressLocal { get; set; }
        DateTime Date { get; }

        string SourceUrl { get; set; } // for all new APK apps
        Boolean? Virtualization { get; set; } // for all new APK apps
        String Platform { get; set; } // for all new APK apps
        string Version { get; set; } // for all new APK apps
        string EmulatorType { get; set; }
        string GoogleAnalyticsId { get; set; }
    }
    internal interface IStatisticsMessagingQueue
    {
        string Name { get; }
        void Start();
        void Stop(int timeout);
        bool Dispatch(IStatisticsMessage message);
        void Send(IStatisticsMessage message);
        bool SendAction(ActionMessage message);
        bool SendInstallApp(InstallAppMessage message);
        bool SendException(ExceptionMessage message);
        bool SendActivity(ActivityMessage message);
        bool SendSysInfo(SysInfoMessage message);
        bool SendClickInfo(ClickInfoMessage message);
    }
}
