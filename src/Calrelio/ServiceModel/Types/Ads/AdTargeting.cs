/*
 * Links targeting settings to a campaign by AdCampaignId; the settings object starts null.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdTargeting
  {
    public virtual int Id { get; set; }

    public virtual int AdCampaignId { get; set; }

    public virtual AdTargetingSettings AdTargetingSettings { get; set; }
  }
}
