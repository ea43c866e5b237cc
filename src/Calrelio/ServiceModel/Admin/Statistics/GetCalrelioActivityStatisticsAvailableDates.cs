/*
 * Parameterless GET request returning the list of dates for which store activity statistics can be
 * queried.
 */
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/calrelio-activity-statistics-available-dates", HttpMethods.Get)]
    public class GetCalrelioActivityStatisticsAvailableDates : IReturn<List<DateTime>>
    {
    }
}
