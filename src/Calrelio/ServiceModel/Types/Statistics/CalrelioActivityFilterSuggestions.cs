using Calrelio.ServiceModel.Interfaces;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Value lists for each activity filter field, matching ICalrelioActivityFilters.
    /// </summary>
    public class CalrelioActivityFilterSuggestions : ICalrelioActivityFilters
    {
        public CalrelioActivityFilterSuggestions()
        {
            // All six lists start empty so every suggestion field is non-null.
            this.ApkPackageName = new List<string>();
            this.Status = new List<string>();
            this.Country = new List<string>();
            this.Platform = new List<string>();
            this.ProductVersion = new List<string>();
            this.SourceUrl = new List<string>();
        }

        public virtual List<string> ApkPackageName { get; set; }

        public virtual List<string> Status { get; set; }

        public virtual List<string> Country { get; set; }

        public virtual List<string> Platform { get; set; }

        public virtual List<string> ProductVersion { get; set; }

        public virtual List<string> SourceUrl { get; set; }
    }
}
