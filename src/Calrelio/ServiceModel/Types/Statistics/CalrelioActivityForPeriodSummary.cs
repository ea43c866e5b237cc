using System;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// One activity row per date with each dimension held as a list of values.
    /// </summary>
    public class CalrelioActivityForPeriodSummary
    {
        public CalrelioActivityForPeriodSummary()
        {
            // Every dimension list starts empty rather than null.
            this.Country = new List<string>();
            this.SourceUrl = new List<string>();
            this.Platform = new List<string>();
            this.ProductVersion = new List<string>();
            this.Status = new List<CalrelioActivityStatus>();
            this.ApkPackageName = new List<string>();
        }

        public virtual DateTime Date { get; set; }
        public virtual List<string> Country { get; set; }
        public virtual List<string> SourceUrl { get; set; }
        public virtual List<string> Platform { get; set; }
        public virtual List<string> ProductVersion { get; set; }
        /// <summary>
        /// Status is a list of the enum, while suggestions keep statuses as strings.
        /// </summary>
        public virtual List<CalrelioActivityStatus> Status { get; set; }
        public virtual List<string> ApkPackageName { get; set; }
        public virtual long Count { get; set; }
    }
}
