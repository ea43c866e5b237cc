/*
 * Carries a compact view of an application for listings; InstallCount is nullable, so an unknown
 * count stays apart from zero.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public class ApplicationShortDetails
  {
    public virtual string Id { get; set; }

    public virtual string IconUrl { get; set; }

    public virtual string Title { get; set; }

    public virtual string Publisher { get; set; }

    public virtual long? InstallCount { get; set; }
  }
}
