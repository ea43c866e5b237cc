/*
 * POST request that sends many ClickInfoStatistics records in one list and receives a list of the
 * same type back.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-list", HttpMethods.Post)]
    public class ManageClickInfoStatisticsList : IReturn<List<ClickInfoStatistics>>
    {
        // constructors
        public ManageClickInfoStatisticsList()
        {
            // The list starts empty, so a request built in code can Add records without first
            // creating it.
            ClickInfoStatisticsList = new List<ClickInfoStatistics>();
        }
        // properties
        public virtual List<ClickInfoStatistics> ClickInfoStatisticsList { get; set; }
    }
}
