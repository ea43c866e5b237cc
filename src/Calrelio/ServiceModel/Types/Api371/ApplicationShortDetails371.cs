using Calrelio.ServiceModel.Interfaces;

namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Short application record for lists; InstallCount is nullable so a missing count differs from
    /// zero.
    /// </summary>
    public class ApplicationShortDetails371 : IApplicationDetails
    {
        public virtual string Id { get; set; }

        public virtual string IconUrl { get; set; }

        public virtual string Title { get; set; }

        public virtual string Publisher { get; set; }

        public virtual long? InstallCount { get; set; }

        public virtual decimal Rating { get; set; }

        public virtual bool IsGraphicsCustomized { get; set; }

        public virtual bool IsDisabled { get; set; }
    }
}
