using System;

namespace Calrelio.ServiceModel.Types.Statistics
{
    /// <summary>
    /// Active install count for one date and product version.
    /// </summary>
    public class ActiveInstallsStatistics
    {
        public virtual int Id { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual string ProductVersion { get; set; }

        public virtual int Count { get; set; }
    }
}
