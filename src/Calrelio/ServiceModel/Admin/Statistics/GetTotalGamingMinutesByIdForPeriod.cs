/*
 * GET request over the span from StartDate to EndDate whose response is one
 * TotalGamingMinutesByIdResult.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-statistics-total-minutes-by-id", HttpMethods.Get)]
    public class GetTotalGamingMinutesByIdForPeriod : IReturn<TotalGamingMinutesByIdResult>
    {
        // properties
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// Limit is a plain int, so a request that omits it carries 0.
        /// </summary>
        public virtual int Limit { get; set; }
    }
}
