/*
 * GET request for one ActiveInstallsStatistics record, chosen by integer Id, with no other
 * filters.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics-by-id", HttpMethods.Get)]
    public class GetActiveInstallsStatisticsById : IReturn<ActiveInstallsStatistics>
    {
        // properties
        public virtual int Id { get; set; }
    }
}
