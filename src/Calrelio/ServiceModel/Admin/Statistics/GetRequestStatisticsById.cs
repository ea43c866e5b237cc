/*
 * GET request for one RequestStatistics record, chosen by its integer Id and returned directly.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistics-by-id", HttpMethods.Get)]
    public class GetRequestStatisticsById : IReturn<RequestStatistics>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
