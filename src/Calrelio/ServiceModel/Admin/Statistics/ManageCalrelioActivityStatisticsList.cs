using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Batch form of ManageCalrelioActivityStatistics that posts many activity records at once.
    /// </summary>
    [Route("/admin/statistics/calrelio-activity-statistics-list", HttpMethods.Post)]
    public class ManageCalrelioActivityStatisticsList : IReturn<List<CalrelioActivityStatistics>>
    {
        // constructors
        public ManageCalrelioActivityStatisticsList()
        {
            // The list starts empty rather than null, although the public setter can still replace
            // it.
            CalrelioActivityStatisticsList = new List<CalrelioActivityStatistics>();
        }
        // properties
        public virtual List<CalrelioActivityStatistics> CalrelioActivityStatisticsList { get; set; }
    }
}
