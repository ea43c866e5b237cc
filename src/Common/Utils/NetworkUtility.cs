using System;
using System.Net.NetworkInformation;
using System.Reflection;
using log4net;

namespace Common.Utils
{
    public static class NetworkUtility
    {
        #region Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private const int PingTimeout = 3000;

        /// <summary>
        /// True when any of the servers answers a ping; with no servers, when a network interface is up.
        /// </summary>
        public static bool CheckNetworkConnection(string[] pingServers)
        {
            // For a null or empty list no ping is sent; this only tells whether some interface
            // reports as up.
            if (pingServers == null || pingServers.Length == 0)
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }

            using (var ping = new Ping())
            {
                // Servers are tried in order and the first success ends the loop. Worst case is
                // count × 3000 ms, e.g. three silent servers take about 9 s.
                foreach (var server in pingServers)
                {
                    // A name that can't be resolved throws; it is logged and the next server is
                    // tried.
                    try
                    {
                        if (ping.Send(server.Trim(), PingTimeout).Status == IPStatus.Success)
                        {
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        log.Debug($"Ping of '{server}' failed.", e);
                    }
                }
            }

            log.Warn("No network connection.");
            return false;
        }
    }
}
