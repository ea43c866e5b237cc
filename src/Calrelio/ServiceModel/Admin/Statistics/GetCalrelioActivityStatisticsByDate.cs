/*
 * Six filters narrow the day's activity rows by status, product version, APK package, country,
 * source URL and platform. Each filter is a list of strings, and Offset and Limit page the rows.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    /// <summary>
    /// Paged and ordered store activity for a single Date, returned as one
    /// CalrelioActivityStatisticsForDate object. It implements ILimitedRequest alongside Limit and
    /// Offset.
    /// </summary>
    [Route("/admin/statistics/calrelio-activity-statistics-by-date", HttpMethods.Get)]
    public class GetCalrelioActivityStatisticsByDate : IReturn<CalrelioActivityStatisticsForDate>, ILimitedRequest
    {
        // constructors
        public GetCalrelioActivityStatisticsByDate()
        {
            // Every filter list begins empty, so a request built in code can be inspected or
            // extended with Add without first checking for null.
            StatusSearch = new List<string>();
            ProductVersionSearch = new List<string>();
            ApkPackageNameSearch = new List<string>();
            CountrySearch = new List<string>();
            SourceUrlSearch = new List<string>();
            PlatformSearch = new List<string>();
        }

        // properties
        public virtual int Limit { get; set; }
        /// <summary>
        /// Offset is nullable and may be absent, while an unset Limit reads as 0.
        /// </summary>
        public virtual int? Offset { get; set; }
        /// <summary>
        /// Date is nullable, so leaving it out yields null rather than DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Date { get; set; }
        /// <summary>
        /// OrderBy is a non-nullable enum and holds that enum's zero value when not set.
        /// </summary>
        public virtual CalrelioActivityListDataType OrderBy { get; set; }
        public virtual OrderDirection OrderDirection { get; set; }
        public virtual List<string> StatusSearch { get; set; }
        public virtual List<string> ProductVersionSearch { get; set; }
        public virtual List<string> ApkPackageNameSearch { get; set; }
        public virtual List<string> CountrySearch { get; set; }
        public virtual List<string> SourceUrlSearch { get; set; }
        public virtual List<string> PlatformSearch { get; set; }
    }
}
