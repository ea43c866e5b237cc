using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// One row per date where each dimension is a list of values rather than one value.
    /// </summary>
    public class ClickInfoStatisticsForPeriodSummary
    {
        public ClickInfoStatisticsForPeriodSummary()
        {
            // All dimension lists start empty, so an unused dimension is an empty list, not null.
            this.Country = new List<string>();
            this.SourceUrl = new List<string>();
            this.Platform = new List<string>();
            this.ProductVersion = new List<string>();
            this.EmulatorType = new List<string>();
            this.ClickType = new List<ClickType>();
            this.ClickTarget = new List<string>();
        }

        public virtual DateTime Date { get; set; }

        public virtual List<string> Country { get; set; }

        public virtual List<string> SourceUrl { get; set; }

        public virtual List<string> Platform { get; set; }

        public virtual List<string> ProductVersion { get; set; }

        public virtual List<string> EmulatorType { get; set; }

        /// <summary>
        /// Typed as a list of the ClickType enum, while the filter suggestions keep click types as
        /// strings.
        /// </summary>
        public virtual List<ClickType> ClickType { get; set; }

        public virtual List<string> ClickTarget { get; set; }

        public virtual long Count { get; set; }
    }
}
