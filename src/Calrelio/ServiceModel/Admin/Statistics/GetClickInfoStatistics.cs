/*
 * Parameterless GET request returning a list of ClickInfoStatistics records, with no filter or
 * paging.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics", HttpMethods.Get)]
    public class GetClickInfoStatistics : IReturn<List<ClickInfoStatistics>>
    {
    }
}
