/*
 * GET request for click statistics over a StartDate to EndDate span, returned as one
 * ClickInfoStatisticsForPeriod. Its seven filter lists drop the Search suffix that the by-date
 * request uses. The class implements IClickInfoStatisticsFilters, so renaming a property that
 * interface declares would stop it compiling.
 */
using Calrelio.ServiceModel.Interfaces;
using Calrelio.ServiceModel.Types.Statistics;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Statistics
{
    [Route("/admin/statistics/click-info-statistics-for-period", HttpMethods.Get)]
    public class GetClickInfoStatisticsForPeriod : IReturn<ClickInfoStatisticsForPeriod>, IClickInfoStatisticsFilters
    {
        // constructors
        public GetClickInfoStatisticsForPeriod()
        {
            // All seven lists start empty, so a fresh request exposes no null filter until a
            // caller assigns one.
            ClickTarget = new List<string>();
            ClickType = new List<string>();
            Country = new List<string>();
            Platform = new List<string>();
            ProductVersion = new List<string>();
            SourceUrl = new List<string>();
            EmulatorType = new List<string>();
        }
        // properties
        public virtual List<string> ClickTarget { get; set; }
        public virtual List<string> ClickType { get; set; }
        public virtual List<string> Country { get; set; }
        public virtual List<string> Platform { get; set; }
        public virtual List<string> ProductVersion { get; set; }
        public virtual List<string> SourceUrl { get; set; }
        public virtual List<string> EmulatorType { get; set; }
        /// <summary>
        /// Both bounds are plain DateTime values, so a bound left unset holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
    }
}
