/*
 * GET request for a paged, ordered list of ActiveInstallsStatistics, optionally limited to one
 * Date and to a set of versions. Offset and Limit page the result, and OrderBy and OrderDirection
 * sort it.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/active-installs-statistics-summaries", HttpMethods.Get)]
    public class GetActiveInstallsStatisticsSummaries : IReturn<List<ActiveInstallsStatistics>>
    {
        // constructors
        public GetActiveInstallsStatisticsSummaries()
        {
            // VersionSearch starts as an empty list, so a request built in code has no null there
            // until a caller assigns one.
            VersionSearch = new List<string>();
        }

        // properties
        public virtual int Limit { get; set; }
        /// <summary>
        /// Offset and Date are nullable and can be left out, while Limit is a plain int that reads
        /// as 0 when unset.
        /// </summary>
        public virtual int? Offset { get; set; }
        public virtual DateTime? Date { get; set; }
        public virtual ActiveInstallsStatisticsListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual List<string> VersionSearch { get; set; }
    }
}
