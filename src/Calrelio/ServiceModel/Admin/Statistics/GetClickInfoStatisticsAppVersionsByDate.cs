/*
 * GET request that takes one Date and returns the app version strings present in click statistics
 * for that day.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-app-versions-by-date", HttpMethods.Get)]
    public class GetClickInfoStatisticsAppVersionsByDate : IReturn<List<string>>
    {
        // properties
        public virtual DateTime Date { get; set; }
    }
}
