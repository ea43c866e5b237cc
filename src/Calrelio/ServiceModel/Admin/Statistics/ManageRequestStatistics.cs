/*
 * POST request wrapping a single RequestStatistics record, whose typed response is a
 * RequestStatistics.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistics", HttpMethods.Post)]
    public class ManageRequestStatistics : IReturn<RequestStatistics>
    {
        // properties
        public virtual RequestStatistics RequestStatistics { get; set; }
    }
}
