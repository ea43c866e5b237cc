using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Period rows plus filter suggestions; FiltersSuggestions is left null by default.
    /// </summary>
    public class ClickInfoStatisticsForPeriod
    {
        public ClickInfoStatisticsForPeriod()
        {
            this.Items = new List<ClickInfoStatisticsForPeriodSummary>();
        }

        public virtual List<ClickInfoStatisticsForPeriodSummary> Items { get; set; }

        public virtual ClickInfoStatisticsFiltersSuggestions FiltersSuggestions { get; set; }
    }
}
