using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Like ClickInfoStatistics without Id, one row per date and dimension combination.
    /// </summary>
    public class ClickInfoStatisticsForDateSummary
    {
        public virtual DateTime Date { get; set; }

        public virtual string Country { get; set; }

        public virtual string SourceUrl { get; set; }

        public virtual string Platform { get; set; }

        public virtual string ProductVersion { get; set; }

        public virtual string EmulatorType { get; set; }

        /// <summary>
        /// Nullable click type, as in ClickInfoStatistics.
        /// </summary>
        public virtual ClickType? ClickType { get; set; }

        public virtual string ClickTarget { get; set; }

        public virtual long Count { get; set; }
    }
}
