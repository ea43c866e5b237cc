using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Stored activity count for one date and dimension combination.
    /// </summary>
    public class CalrelioActivityStatistics
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string Country { get; set; }

        public virtual string SourceUrl { get; set; }

        public virtual string Platform { get; set; }

        public virtual string ProductVersion { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no status.
        /// </summary>
        public virtual CalrelioActivityStatus? Status { get; set; }

        public virtual string ApkPackageName { get; set; }

        public virtual long Count { get; set; }
    }
}
