/*
 * Describes when an ad unit fires: a trigger type, optional scheduling details and a disable flag
 * for one AdUnitId.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public class  AdUnitTrigger
  {
    public virtual int Id { get; set; }

    public virtual int AdUnitId { get; set; }

    public virtual AdUnitTriggerType TriggerType { get; set; }

    public virtual AdSchedulingDetails AdSchedulingDetails { get; set; }

    public virtual bool IsDisabled { get; set; }
  }
}
