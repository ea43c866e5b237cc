using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Total play minutes for one date.
    /// </summary>
    public class TotalGamingMinutesByDate
    {
        public virtual DateTime Date { get; set; }

        public virtual double TotalMinutes { get; set; }
    }
}
