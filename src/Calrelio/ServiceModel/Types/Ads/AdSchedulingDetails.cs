/*
 * Holds a single interval in minutes; an unset value is 0.
 */
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdSchedulingDetails
  {
    public virtual int DisplayEveryMinutes { get; set; }
  }
}
