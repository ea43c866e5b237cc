using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Per-path request figures, each with a moving-average counterpart.
    /// </summary>
    public class RequestStatisticsSummary
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string Path { get; set; }

        public virtual long Count { get; set; }

        public virtual long MovingAverageCount { get; set; }

        public virtual double TotalMilliseconds { get; set; }

        public virtual double MovingAverageTotalMilliseconds { get; set; }

        public virtual double AverageMilliseconds { get; set; }

        public virtual double MovingAverageAverageMilliseconds { get; set; }

        public virtual double StandardDeviationMilliseconds { get; set; }

        public virtual double MovingAverageStandardDeviationMilliseconds { get; set; }
    }
}
