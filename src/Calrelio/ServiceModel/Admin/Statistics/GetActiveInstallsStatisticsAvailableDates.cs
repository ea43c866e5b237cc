/*
 * Parameterless GET request returning the list of dates for which active-installs statistics can
 * be queried.
 */
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics-available-dates", HttpMethods.Get)]
    public class GetActiveInstallsStatisticsAvailableDates : IReturn<List<DateTime>>
    {
    }
}
