/*
 * GET request for one CalrelioActivityStatistics record, chosen by integer Id and returned as the
 * typed response.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/calrelio-activity-statistics-by-id", HttpMethods.Get)]
    public class GetCalrelioActivityStatisticsById : IReturn<CalrelioActivityStatistics>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
