using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Per-date activity rows plus filter suggestions, which stay null unless set.
    /// </summary>
    public class CalrelioActivityStatisticsForDate
    {
        public CalrelioActivityStatisticsForDate()
        {
            this.Items = new List<CalrelioActivityForDateSummary>();
        }

        public virtual List<CalrelioActivityForDateSummary> Items { get; set; }

        public virtual CalrelioActivityFilterSuggestions FiltersSuggestions { get; set; }
    }
}
