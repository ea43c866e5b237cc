/*
 * GET request for the ActiveInstallsStatistics records of one ProductVersion across a span that
 * runs from StartDate to EndDate, returned as a typed list.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics-by-version-for-period", HttpMethods.Get)]
    public class GetActiveInstallsStatisticsByVersionForPeriod : IReturn<List<ActiveInstallsStatistics>>
    {
        // properties
        public virtual string ProductVersion { get; set; }

        /// <summary>
        /// Both bounds are non-nullable DateTime, so a bound left unset holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
