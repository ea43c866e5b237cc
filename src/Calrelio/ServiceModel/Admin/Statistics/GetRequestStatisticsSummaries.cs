/*
 * GET request for a paged, ordered list of RequestStatisticsSummary rows. The rows can be narrowed
 * to one Date, and the request carries an optional MovingAvgDays and an IsWidget switch.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/request-statistic-summaries", HttpMethods.Get)]
    public class GetRequestStatisticsSummaries : IReturn<List<RequestStatisticsSummary>>
    {
        // properties
        public virtual DateTime? Date { get; set; }
        public virtual int? MovingAvgDays { get; set; }
        public virtual RequestStatisticsListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual int? Offset { get; set; }
        public virtual int Limit { get; set; }
        /// <summary>
        /// IsWidget is a plain bool with no constructor default, so a request that omits it reads
        /// as false.
        /// </summary>
        public virtual bool IsWidget { get; set; }
    }
}
