using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Each figure is paired with a moving average of itself, for trend display.
    /// </summary>
    public class GamingMinutesStatisticsSummary
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string IconUrl { get; set; }

        public virtual string Title { get; set; }

        public virtual string ApplicationId { get; set; }

        public virtual string ProductVersion { get; set; }

        public virtual long Count { get; set; }

        public virtual long MovingAverageCount { get; set; }

        /// <summary>
        /// double here, while GamingMinutesStatistics.TotalMinutes is long.
        /// </summary>
        public virtual double TotalMinutes { get; set; }

        public virtual double MovingAverageTotalMinutes { get; set; }

        public virtual double AverageMinutes { get; set; }

        public virtual double MovingAverageAverageMinutes { get; set; }

        public virtual double StandardDeviationMinutes { get; set; }

        public virtual double MovingAverageStandardDeviationMinutes { get; set; }
    }
}
