using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Click count per date for one combination of country, source, platform, version, emulator and
    /// click target.
    /// </summary>
    public class ClickInfoStatistics
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string Country { get; set; }

        public virtual string SourceUrl { get; set; }

        public virtual string Platform { get; set; }

        public virtual string ProductVersion { get; set; }

        public virtual string EmulatorType { get; set; }

        /// <summary>
        /// Nullable so a row with no click type stays distinct from any enum value.
        /// </summary>
        public virtual ClickType? ClickType { get; set; }

        public virtual string ClickTarget { get; set; }

        public virtual long Count { get; set; }
    }
}
