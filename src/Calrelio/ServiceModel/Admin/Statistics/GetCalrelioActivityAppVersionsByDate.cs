/*
 * GET request that takes a single Date and returns the app version strings found in store activity
 * statistics. Date is sent outside the path.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/calrelio-activity-app-versions-by-date", HttpMethods.Get)]
    public class GetCalrelioActivityAppVersionsByDate : IReturn<List<string>>
    {
        // properties
        public virtual DateTime Date { get; set; }
    }
}
