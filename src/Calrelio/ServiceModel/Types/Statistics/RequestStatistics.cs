using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Request timing per date, hour and path, with count and millisecond figures.
    /// </summary>
    public class RequestStatistics
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        /// <summary>
        /// Hour is kept apart from Date so rows split one day by hour.
        /// </summary>
        public virtual int Hour { get; set; }

        public virtual string Path { get; set; }

        public virtual string Params { get; set; }

        public virtual long Count { get; set; }

        public virtual double TotalMilliseconds { get; set; }

        /// <summary>
        /// For example, TotalMilliseconds 500 over Count 10 is 50 per request if averaged per
        /// count.
        /// </summary>
        public virtual double AverageMilliseconds { get; set; }

        public virtual double StandardDeviationMilliseconds { get; set; }

        public virtual Distribution AverageDistribution { get; set; }
    }
}
