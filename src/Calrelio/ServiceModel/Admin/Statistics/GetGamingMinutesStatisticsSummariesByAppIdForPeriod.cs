/*
 * GET request for the GamingMinutesStatisticsSummary rows of one ApplicationId and ProductVersion,
 * covering the span from StartDate to EndDate. It takes an optional MovingAvgDays.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-statistics-summaries-by-appid-for-period", HttpMethods.Get)]
    public class GetGamingMinutesStatisticsSummariesByAppIdForPeriod : IReturn<List<GamingMinutesStatisticsSummary>>
    {
        // properties
        public virtual string ApplicationId { get; set; }
        public virtual string ProductVersion { get; set; }
        /// <summary>
        /// MovingAvgDays may be null, while an unset StartDate or EndDate holds DateTime.MinValue.
        /// </summary>
        public virtual int? MovingAvgDays { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
