using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Per-date rows plus the filter values that apply to them.
    /// </summary>
    public class ClickInfoStatisticsForDate
    {
        public ClickInfoStatisticsForDate()
        {
            this.Items = new List<ClickInfoStatisticsForDateSummary>();
        }

        public virtual List<ClickInfoStatisticsForDateSummary> Items { get; set; }

        /// <summary>
        /// FiltersSuggestions is not initialized and stays null unless set.
        /// </summary>
        public virtual ClickInfoStatisticsFiltersSuggestions FiltersSuggestions { get; set; }
    }
}
