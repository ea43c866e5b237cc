/*
 * POST request wrapping a single ClickInfoStatistics record, whose typed response is a
 * ClickInfoStatistics.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics", HttpMethods.Post)]
    public class ManageClickInfoStatistics : IReturn<ClickInfoStatistics>
    {
        // properties
        public virtual ClickInfoStatistics ClickInfoStatistics { get; set; }
    }
}
