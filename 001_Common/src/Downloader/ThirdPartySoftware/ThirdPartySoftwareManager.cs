using System.Reflection;
using Common.Interfaces;
using log4net;

namespace Downloader.ThirdPartySoftware
{
    /// <summary>
    /// Installs the third-party program the config names (ThirdPartyExe, ThirdPartyExeArg) during the install flow.
    /// </summary>
    public class ThirdPartySoftwareManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPlatformUtility platformUtility;

        public ThirdPartySoftwareManager(IPlatformUtility platformUtility)
        {
            this.platformUtility = platformUtility;
        }
    }
}
