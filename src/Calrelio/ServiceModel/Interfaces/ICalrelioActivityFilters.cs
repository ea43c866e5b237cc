using System.Collections.Generic;

namespace Calrelio.ServiceModel.Interfaces
{
    /// <summary>
    /// Each list filters one column of the activity statistics.
    /// </summary>
    public interface ICalrelioActivityFilters
    {
        /// <summary>
        /// Android app package name
        /// </summary>
        List<string> ApkPackageName { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        List<string> Status { get; set; }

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
    }
}
