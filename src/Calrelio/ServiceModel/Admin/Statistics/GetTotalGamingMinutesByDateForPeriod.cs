/*
 * GET request over the span from StartDate to EndDate whose response is a single
 * TotalGamingMinutesByDateResult. Unset bounds hold DateTime.MinValue.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-statistics-total-minutes-by-date", HttpMethods.Get)]
    public class GetTotalGamingMinutesByDateForPeriod : IReturn<TotalGamingMinutesByDateResult>
    {
        // properties
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
