/*
 * GET request for a paged, ordered list of GamingMinutesStatisticsSummary rows. The rows can be
 * narrowed to one Date, an app id, a title and a set of product versions, and MovingAvgDays goes
 * along as an optional window.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/gaming-minutes-statistics-summaries", HttpMethods.Get)]
    public class GetGamingMinutesStatisticsSummaries : IReturn<List<GamingMinutesStatisticsSummary>>
    {
        // constructors
        public GetGamingMinutesStatisticsSummaries()
        {
            // ProductVersionSearch is an array rather than a List and starts empty, so a fresh
            // request holds no null there.
            ProductVersionSearch = new string[] { };
        }
        // properties
        public virtual int Limit { get; set; }
        public virtual int? Offset { get; set; }
        public virtual DateTime? Date { get; set; }
        /// <summary>
        /// MovingAvgDays is nullable, so a request can omit it and send null instead of 0.
        /// </summary>
        public virtual int? MovingAvgDays { get; set; }
        public virtual GamingMinutesStatisticsListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual string AppIdSearch { get; set; }
        public virtual string TitleSearch { get; set; }
        public virtual string[] ProductVersionSearch { get; set; }
    }
}
