using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Play minutes per date, application and version; Count and HwidCount are separate counts.
    /// </summary>
    public class GamingMinutesStatistics
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string ApplicationId { get; set; }

        public virtual string ProductVersion { get; set; }

        public virtual long Count { get; set; }

        public virtual long HwidCount { get; set; }

        public virtual long TotalMinutes { get; set; }

        /// <summary>
        /// For example, TotalMinutes 300 over Count 4 gives an average of 75 if averaged per count.
        /// </summary>
        public virtual double AverageMinutes { get; set; }

        public virtual double StandardDeviationMinutes { get; set; }

        public virtual Distribution AverageDistribution { get; set; }
    }
}
