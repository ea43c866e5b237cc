using System.Collections.Generic;

namespace Calrelio.ServiceModel.Interfaces
{
    /// <summary>
    /// Each list filters one column of the click statistics.
    /// </summary>
    public interface IClickInfoStatisticsFilters
    {
        /// <summary>
        /// Click target, app id or category type
        /// </summary>
        List<string> ClickTarget { get; set; }

        /// <summary>
        /// Type of click action
        /// </summary>
        List<string> ClickType { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        List<string> Country { get; set; }

        /// <summary>
        /// Platform
        /// </summary>
        List<string> Platform { get; set; }

        /// <summary>
        /// Product version
        /// </summary>
        List<string> ProductVersion { get; set; }

        /// <summary>
        /// Source URL
        /// </summary>
        List<string> SourceUrl { get; set; }

        /// <summary>
        /// Emulator type
        /// </summary>
        List<string> EmulatorType { get; set; }
    }
}
