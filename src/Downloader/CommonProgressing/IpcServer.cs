using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using log4net;

namespace Downloader.CommonProgressing
{
    /// <summary>
    /// Publishes this Downloader's state (ipc://localhost:{port}/Info) and its progress hub
    /// (ipc://localhost:{port}/Progress) to other processes.
    /// </summary>
    public static class IpcServer
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void StartListening(int port)
        {
            // A second registration of the same channel throws, so this runs once per process. The
            // port is part of the IPC port name, which clients must match.
            ChannelServices.RegisterChannel(new IpcServerChannel("DownloaderState", $"localhost:{port}"), false);
            // Singleton mode: one RemoteDownloaderInfo, made on the first call, serves every
            // client.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteDownloaderInfo.RemoteDownloaderInfo), "Info", WellKnownObjectMode.Singleton);
            // This publishes the existing dispatcher instance, so remote clients and this process
            // share one progress hub.
            RemotingServices.Marshal(ProgressDispatcher.Instance, "Progress");
            log.Info($"Downloader state is published on port {port}.");
        }
    }
}
