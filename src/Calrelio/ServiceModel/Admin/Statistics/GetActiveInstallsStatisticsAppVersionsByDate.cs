/*
 * GET request that takes a single Date and returns app version strings from active-installs
 * statistics. Date is not in the path template, so it travels outside the path, for example in the
 * query string.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics-app-versions-by-date", HttpMethods.Get)]
    public class GetActiveInstallsStatisticsAppVersionsByDate : IReturn<List<string>>
    {
        // properties
        public virtual DateTime Date { get; set; }
    }
}
