using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Common.Interfaces;
using Common.Objects;
using log4net;

namespace Common.BrowserProxy
{
    /// <summary>
    /// A browser installed at executablePath; each brand tells which extensions it has.
    /// </summary>
    public abstract class BrowserProxyBase : IBrowserProxy
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly BrowserBrand brand;
        private readonly string executablePath;

        #region Constructor

        protected BrowserProxyBase(BrowserBrand brand, string executablePath)
        {
            this.brand = brand;
            this.executablePath = executablePath;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Starts the browser's executable with the URL as its argument.
        /// </summary>
        public void OpenUrl(string url)
        {
            log.Info($"Open '{url}' in {brand} ('{executablePath}').");
            // The URL is quoted so spaces keep it a single argument, and UseShellExecute false
            // starts the executable directly. The Process is disposed at once because nothing
            // waits on it; Start may return null, hence the ?.
            Process.Start(new ProcessStartInfo(executablePath, "\"" + url + "\"") { UseShellExecute = false })?.Dispose();
        }

        public abstract List<string> GetInstalledExtensions();

        public bool IsExtensionInstalled(string extensionId)
        {
            return GetInstalledExtensions().Contains(extensionId);
        }

        public bool IsAnyOfExtensionsInstalled(List<string> extensionIds)
        {
            // The list is fetched once, so every id is checked against the same snapshot. An empty
            // extensionIds gives false.
            var installedExtensions = GetInstalledExtensions();
            return extensionIds.Any(installedExtensions.Contains);
        }

        #endregion
    }
}
