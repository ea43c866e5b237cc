/*
 * Parameterless GET request returning the list of dates for which gaming-minutes statistics can be
 * queried.
 */
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-minutes-statistics-available-dates", HttpMethods.Get)]
    public class GetGamingMinutesStatisticsAvailableDates : IReturn<List<DateTime>>
    {
    }
}
