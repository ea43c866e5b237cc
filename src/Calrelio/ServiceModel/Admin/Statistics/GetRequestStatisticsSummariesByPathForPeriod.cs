/*
 * GET request for the RequestStatisticsSummary rows of one Path across the span from StartDate to
 * EndDate, with an optional MovingAvgDays.
 */
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistics-summaries-by-path-for-period", HttpMethods.Get)]
    public class GetRequestStatisticsSummariesByPathForPeriod : IReturn<List<RequestStatisticsSummary>>
    {
        // properties
        public virtual string Path { get; set; }
        /// <summary>
        /// MovingAvgDays is nullable and may stay null, while an unset StartDate or EndDate holds
        /// DateTime.MinValue.
        /// </summary>
        public virtual int? MovingAvgDays { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
