using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Items per date plus the EndDate of the covered range.
    /// </summary>
    public class TotalGamingMinutesByDateResult
    {
        public TotalGamingMinutesByDateResult()
        {
            this.Items = new List<TotalGamingMinutesByDate>();
        }

        public virtual List<TotalGamingMinutesByDate> Items { get; set; }

        public virtual DateTime EndDate { get; set; }
    }
}
