/*
 * POST request that carries one ActiveInstallsStatistics record in its body and has an
 * ActiveInstallsStatistics as its typed response.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics", HttpMethods.Post)]
    public class ManageActiveInstallsStatistics : IReturn<ActiveInstallsStatistics>
    {
        // properties
        public virtual ActiveInstallsStatistics ActiveInstallsStatistics { get; set; }
    }
}
