using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// One activity count for a date and a single value per dimension.
    /// </summary>
    public class CalrelioActivityForDateSummary
    {
        public virtual DateTime Date { get; set; }
        public virtual string Country { get; set; }
        public virtual string SourceUrl { get; set; }
        public virtual string Platform { get; set; }
        public virtual string ProductVersion { get; set; }
        /// <summary>
        /// Nullable so a row without a status differs from any enum value.
        /// </summary>
        public virtual CalrelioActivityStatus? Status { get; set; }
        public virtual string ApkPackageName { get; set; }
        public virtual long Count { get; set; }
    }
}
