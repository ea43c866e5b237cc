/*
 * Extends AdUnit with campaign name, campaign disable state and a non-standard-dimension flag;
 * AdUnit's constructor still creates the lists.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdUnitSummary : AdUnit
  {
    public virtual string AdCampaignName { get; set; }

    public virtual bool AdCampaignIsDisabled { get; set; }

    public virtual bool HasNonStandardDimension { get; set; }
  }
}
