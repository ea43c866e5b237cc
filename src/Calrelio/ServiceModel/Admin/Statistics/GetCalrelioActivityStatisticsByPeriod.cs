using Calrelio.ServiceModel.Interfaces;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// The class is named ByPeriod while its path says for-period. The filter properties drop the
    /// Search suffix, and renaming one that ICalrelioActivityFilters declares breaks the build.
    /// </summary>
    [Route("/admin/statistics/calrelio-activity-statistics-for-period", HttpMethods.Get)]
    public class GetCalrelioActivityStatisticsByPeriod : IReturn<CalrelioActivityStatisticsForPeriod>, ICalrelioActivityFilters
    {
        // constructors
        public GetCalrelioActivityStatisticsByPeriod()
        {
            // The filter lists start empty rather than null, but the public setters can still
            // replace them with null.
            ApkPackageName = new List<string>();
            Status = new List<string>();
            Country = new List<string>();
            Platform = new List<string>();
            ProductVersion = new List<string>();
            SourceUrl = new List<string>();
        }

        // properties
        public virtual List<string> ApkPackageName { get; set; }
        public virtual List<string> Status { get; set; }
        public virtual List<string> Country { get; set; }
        public virtual List<string> Platform { get; set; }
        public virtual List<string> ProductVersion { get; set; }
        public virtual List<string> SourceUrl { get; set; }
        /// <summary>
        /// Both bounds are not nullable and fall back to DateTime.MinValue when omitted.
        /// </summary>
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
