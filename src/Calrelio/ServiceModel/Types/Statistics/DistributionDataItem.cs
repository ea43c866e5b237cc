namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// One bucket from Start to End holding Count values.
    /// </summary>
    public class DistributionDataItem
    {
        public virtual double Start { get; set; }
        public virtual double End { get; set; }
        public virtual long Count { get; set; }
    }
}
