/*
 * Parameterless GET request returning the list of dates for which click statistics can be queried.
 */
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-available-dates", HttpMethods.Get)]
    public class GetClickInfoStatisticsAvailableDates : IReturn<List<DateTime>>
    {
    }
}
