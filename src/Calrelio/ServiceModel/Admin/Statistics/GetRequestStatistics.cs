/*
 * Parameterless GET request returning a list of RequestStatistics records, with no filter or
 * paging.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistics", HttpMethods.Get)]
    public class GetRequestStatistics : IReturn<List<RequestStatistics>>
    {
    }
}
