/*
 * GET request for one GamingMinutesStatistics record, chosen by integer Id and returned as the
 * response.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-minutes-statistics-by-id", HttpMethods.Get)]
    public class GetGamingMinutesStatisticsById : IReturn<GamingMinutesStatistics>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
