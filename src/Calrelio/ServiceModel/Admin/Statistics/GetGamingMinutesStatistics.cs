/*
 * Parameterless GET request returning a list of GamingMinutesStatistics records, with no filter or
 * paging.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-minutes-statistics", HttpMethods.Get)]
    public class GetGamingMinutesStatistics : IReturn<List<GamingMinutesStatistics>>
    {
    }
}
