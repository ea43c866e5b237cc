using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Uses the same path as GetCalrelioActivityStatistics, and the POST verb alone selects this
    /// request.
    /// </summary>
    [Route("/admin/statistics/calrelio-activity-statistics", HttpMethods.Post)]
    public class ManageCalrelioActivityStatistics : IReturn<CalrelioActivityStatistics>
    {
        // properties
        public virtual CalrelioActivityStatistics CalrelioActivityStatistics { get; set; }
    }
}
