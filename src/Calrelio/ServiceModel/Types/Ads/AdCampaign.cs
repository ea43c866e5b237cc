/*
 * Groups ad units under a named campaign with a disable flag, optional targeting and source
 * settings ids.
 */
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdCampaign
  {
    /// <summary>
    /// Creates both lists empty; AdTargeting is left null, so a new campaign has no targeting until
    /// one is set.
    /// </summary>
    public AdCampaign()
    {
      AdUnits = new List<AdUnit>();
      SourceSettingsIds = new List<int>();
    }
    public virtual int Id { get; set; }

    [Required]
    public virtual string Name { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual List<AdUnit> AdUnits { get; set; }

    public virtual AdTargeting AdTargeting { get; set; }

    public virtual List<int> SourceSettingsIds { get; set; }
  }
}
