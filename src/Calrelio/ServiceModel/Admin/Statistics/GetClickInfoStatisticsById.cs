/*
 * GET request for one ClickInfoStatistics record, chosen by its integer Id and returned directly.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-by-id", HttpMethods.Get)]
    public class GetClickInfoStatisticsById : IReturn<ClickInfoStatistics>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
