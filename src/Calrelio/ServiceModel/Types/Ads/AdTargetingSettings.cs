/*
 * Lists source strings for targeting; the list starts empty rather than null.
 */
using System.Collections.Generic;
namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdTargetingSettings
  {
    public AdTargetingSettings()
    {
      Sources = new List<string>();
    }
    public virtual List<string> Sources { get; set; }
  }
}
