/*
 * GET request for click statistics on one day, returned as a single ClickInfoStatisticsForDate and
 * paged through Offset and Limit as an ILimitedRequest. Seven string-list filters cover click
 * type, product version, click target, country, source URL, platform and emulator type. OrderBy
 * and OrderDirection sort the result.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-for-date", HttpMethods.Get)]
    public class GetClickInfoStatisticsForDate : IReturn<ClickInfoStatisticsForDate>, ILimitedRequest
    {
        // constructors
        public GetClickInfoStatisticsForDate()
        {
            // All seven filter lists start empty, so a request built in code can be read or
            // extended with Add without a null check.
            ClickTypeSearch = new List<string>();
            ProductVersionSearch = new List<string>();
            ClickTargetSearch = new List<string>();
            CountrySearch = new List<string>();
            SourceUrlSearch = new List<string>();
            PlatformSearch = new List<string>();
            EmulatorTypeSearch = new List<string>();
        }
        // properties
        public virtual int Limit { get; set; }
        /// <summary>
        /// Offset may be null while Limit, a plain int, reads as 0 when left unset.
        /// </summary>
        public virtual int? Offset { get; set; }
        /// <summary>
        /// Date is nullable, so an omitted day arrives as null, not DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Date { get; set; }
        public virtual ClickInfoStatisticsListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual List<string> ClickTypeSearch { get; set; }
        public virtual List<string> ProductVersionSearch { get; set; }
        public virtual List<string> ClickTargetSearch { get; set; }
        public virtual List<string> CountrySearch { get; set; }
        public virtual List<string> SourceUrlSearch { get; set; }
        public virtual List<string> PlatformSearch { get; set; }
        public virtual List<string> EmulatorTypeSearch { get; set; }
    }
}
