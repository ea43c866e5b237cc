/*
 * Parameterless GET request returning the dates for which request statistics can be queried.
 */
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistics-available-dates", HttpMethods.Get)]
    public class GetRequestStatisticsAvailableDates : IReturn<List<DateTime>>
    {
    }
}
