using System;

namespace Calrelio.ServiceModel.Types.Widgets
{
    /// <summary>
    /// Application counts for a dashboard widget, with LastUpdate stamping when they were taken.
    /// </summary>
    public class ApplicationsInfo
    {
        public virtual int ApplicationsCount { get; set; }

        public virtual int FeaturedApplicationsCount { get; set; }

        public virtual int DisabledApplicationsCount { get; set; }

        public virtual int GraphicsCustomizedApplicationsCount { get; set; }

        public virtual DateTime LastUpdate { get; set; }
    }
}
