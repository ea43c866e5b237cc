/*
 * Keeps five fields; unlike ApplicationShortDetails30, InstallCount here is a nullable long and
 * reads null when unset.
 */
namespace Calrelio.ServiceModel.Types.Api30
{
    public class ApplicationShortDetails31
    {
        public virtual string Id { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string Title { get; set; }
        public virtual string Publisher { get; set; }
        public virtual long? InstallCount { get; set; }
    }
}
