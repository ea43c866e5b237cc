using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Items per application plus the EndDate of the covered range.
    /// </summary>
    public class TotalGamingMinutesByIdResult
    {
        public TotalGamingMinutesByIdResult()
        {
            this.Items = new List<TotalGamingMinutesById>();
        }

        public virtual List<TotalGamingMinutesById> Items { get; set; }

        public virtual DateTime EndDate { get; set; }
    }
}
