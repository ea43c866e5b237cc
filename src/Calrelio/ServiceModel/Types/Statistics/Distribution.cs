using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Histogram in Data with minimum and maximum values and their confidence figures.
    /// </summary>
    public class Distribution
    {
        public Distribution()
        {
            this.Data = new List<DistributionDataItem>();
        }

        /// <summary>
        /// Confidence and ConfidenceParts are whole numbers while the bounds are doubles.
        /// </summary>
        public virtual long Confidence { get; set; }
        public virtual long ConfidenceParts { get; set; }

        public virtual double Min { get; set; }
        public virtual double MinConfidence { get; set; }

        public virtual double Max { get; set; }
        public virtual double MaxConfidence { get; set; }

        public virtual List<DistributionDataItem> Data { get; set; }
    }
}
