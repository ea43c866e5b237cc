using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Takes no parameters. It shares its path with ManageCalrelioActivityStatistics, which is the
    /// POST on that path.
    /// </summary>
    [Route("/admin/statistics/calrelio-activity-statistics", HttpMethods.Get)]
    public class GetCalrelioActivityStatistics : IReturn<List<CalrelioActivityStatistics>>
    {
    }
}
