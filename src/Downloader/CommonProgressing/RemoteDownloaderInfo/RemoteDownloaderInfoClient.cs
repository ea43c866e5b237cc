/*
 * Client side of the remoting link to the downloader. Connect registers an IPC channel and obtains
 * a proxy for the "Info" object at the given port. Each getter then forwards one call through that
 * proxy, and Disconnect unregisters the channel. Getters must follow Connect: before it, or after
 * a Connect that failed, they throw ApplicationException from the connection check. A failed
 * remote call clears the proxy, so every later getter fails that check in the same way.
 * IsQuiteMode is the one getter that returns false instead of rethrowing.
 */
using Calrelio.ServiceModel.Types.Api371;
using Common;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Common.Objects;

namespace Downloader.CommonProgressing.RemoteDownloaderInfo
{
    class RemoteDownloaderInfoClient
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Assigned before Connect's try block, so it is non-null once Connect has been called,
        /// even if registration then failed.
        /// </summary>
        private IChannel channel;
        /// <summary>
        /// Proxy to the downloader's object; null until Connect succeeds, and reset to null by any
        /// failed remote call.
        /// </summary>
        IRemoteDownloaderInfo remoteDownloader;

        /// <summary>
        /// Never throws: any failure is logged and leaves the proxy null, so the first getter call
        /// reports it as ApplicationException.
        /// </summary>
        public void Connect( int port)
        {
            // The name property names this channel in ChannelServices, which rejects a second
            // registration under a name already in use.
            var properties = new Hashtable { { "name", "DownloaderInfo" } };

            channel = new IpcChannel(properties,null,null);
            var path = String.Format("ipc://localhost:{0}/Info", port);
            try
            {
                //registering channel and creating remote object reference
                ChannelServices.RegisterChannel(channel, false);
                // Activator.GetObject builds a proxy without contacting the server, so success
                // here does not show that the downloader is reachable; that only becomes clear on
                // the first getter call.
                remoteDownloader = (IRemoteDownloaderInfo)Activator.GetObject(typeof(IRemoteDownloaderInfo), path);
                log.Info("Remoting object successfully created.");
            }
            catch (Exception e)
            {
                // The exception is swallowed; the proxy stays null, and the getters turn that into
                // ApplicationException.
                log.Error("Error during establishing connect or creating remote object.", e);
            }

        }

        /// <summary>
        /// A remote failure yields false rather than an exception, so callers cannot tell an
        /// unreachable downloader from one that is not in quiet mode.
        /// </summary>
        public bool IsQuiteMode()
        {            
            // A missing connection throws, unlike a failed remote call, which returns false below.
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.IsQuiteMode();
            }
            catch (Exception e)
            {
                log.Error("Can't get mode of remote Downloader. Possibly Downloader is not running.", e);
                // Clearing the remote object makes every later call fail the connection check
                // with ApplicationException; Disconnect still unregisters the channel.
                remoteDownloader = null;
                return false;
            }
        }

        /// <summary>
        /// The same pattern as every getter below: check the connection, forward the call, and on
        /// failure log it, drop the proxy, and rethrow the original exception with its stack
        /// intact.
        /// </summary>
        public int GetProcessId()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetProcessId();
            }
            catch (Exception e)
            {
                log.Error("Can't get PID of remote Downloader. Possibly Downloader is not running.", e);
                // Dropping the proxy makes every following call fail fast at the connection check
                // instead of waiting on the remote side again.
                remoteDownloader = null;
                throw;
            }
        }

        public int GetProgressValue()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetProgressValue();
            }
            catch (Exception e)
            {
                log.Error("Can't get progress from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public ProgressStatus GetProgressStatus()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetProgressStatus();
            }
            catch (Exception e)
            {
                log.Error("Can't get status from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public String GetStatusText()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetStatusText();
            }
            catch (Exception e)
            {
                log.Error("Can't get status text from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public String GetDownloadSpeedText()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetDownloadSpeedText();
            }
            catch (Exception e)
            {
                log.Error("Can't get download speed from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public String GetTimeRemainingText()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetTimeRemainingText();
            }
            catch (Exception e)
            {
                log.Error("Can't get time remaining from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public  ApplicationSettings371 GetApplicationData()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetApplicationData();
            }
            catch (Exception e)
            {
                log.Error("Can't get application Data from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        public CalreLioData GetCalrelioData()
        {
            if (!IsConnectionToRemoteDownloaderEstablished())
            {
                throw new ApplicationException("Connection to Remote Downloader is not established.");
            }
            try
            {
                return remoteDownloader.GetCalrelioData();
            }
            catch (Exception e)
            {
                log.Error("Can't get Calrelio Data from remote Downloader. Possibly Downloader is not running.", e);
                remoteDownloader = null;
                throw;
            }
        }

        /// <summary>
        /// With a null channel (Connect never called), this does nothing; unregister errors are
        /// logged as warnings and not rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (channel != null)
                {
                    ChannelServices.UnregisterChannel(channel);
                    log.Info("Disconnected from IPC channel.");
                }
            }
            catch (Exception e)
            {
                log.Warn("Failed to unregister IPC channel.", e);
            }
        }

        /// <summary>
        /// Both fields must be set; a missing channel means never connected, a missing remote
        /// object a failed connect or a previous remote call failed.
        /// </summary>
        private bool IsConnectionToRemoteDownloaderEstablished()
        {
            // Only true when Connect has never been called, since Connect sets the channel before
            // anything that can fail.
            if (channel == null)
            {
                log.Error("Channel is not opened.");
                return false;
            }
            if (remoteDownloader == null)
            {
                log.Error("Remote Downloader is not connected.");
                return false;
            }
            return true;
        }
    }
}
