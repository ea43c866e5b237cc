using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Per-period activity rows; FiltersSuggestions is not initialized.
    /// </summary>
    public class CalrelioActivityStatisticsForPeriod
    {
        public CalrelioActivityStatisticsForPeriod()
        {
            this.Items = new List<CalrelioActivityForPeriodSummary>();
        }

        public virtual List<CalrelioActivityForPeriodSummary> Items { get; set; }

        public virtual CalrelioActivityFilterSuggestions FiltersSuggestions { get; set; }
    }
}
