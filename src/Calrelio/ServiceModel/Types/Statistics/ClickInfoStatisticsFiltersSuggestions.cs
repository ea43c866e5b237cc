using Calrelio.ServiceModel.Interfaces;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Value lists offered for each click filter, one list per filtered field.
    /// </summary>
    public class ClickInfoStatisticsFiltersSuggestions : IClickInfoStatisticsFilters
    {
        public ClickInfoStatisticsFiltersSuggestions()
        {
            // Every list starts empty so a field with no values serializes as an empty list.
            this.ClickTarget = new List<string>();
            this.ClickType = new List<string>();
            this.Country = new List<string>();
            this.Platform = new List<string>();
            this.ProductVersion = new List<string>();
            this.SourceUrl = new List<string>();
            // EmulatorType is set here too, so all seven lists are non-null after construction.
            this.EmulatorType = new List<string>();
        }

        public virtual List<string> ClickTarget { get; set; }

        public virtual List<string> ClickType { get; set; }

        public virtual List<string> Country { get; set; }

        public virtual List<string> Platform { get; set; }

        public virtual List<string> ProductVersion { get; set; }

        public virtual List<string> SourceUrl { get; set; }

        public virtual List<string> EmulatorType { get; set; }
    }
}
