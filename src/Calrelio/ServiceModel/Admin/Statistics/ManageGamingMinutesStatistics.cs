/*
 * POST request that carries one GamingMinutesStatistics record and has a GamingMinutesStatistics
 * as its typed response.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-minutes-statistics", HttpMethods.Post)]
    public class ManageGamingMinutesStatistics : IReturn<GamingMinutesStatistics>
    {
        // properties
        public virtual GamingMinutesStatistics GamingMinutesStatistics { get; set; }
    }
}
