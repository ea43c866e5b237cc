/*
 * Describes one ad unit in a campaign: its UnitType, a disable flag, one reference per concrete
 * unit kind, triggers, and application and category id lists. The constructor creates the three
 * lists empty; all five unit references start null.
 */
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Ads
{
  public class AdUnit
  {
    public AdUnit()
    {
      AdUnitTriggers = new List<AdUnitTrigger>();
      ApplicationIds = new List<string>();
      CategoryIds = new List<string>();
    }

    public virtual int Id { get; set; }

    public virtual int AdCampaignId { get; set; }

    /// <summary>
    /// Defaults to FullscreenBrowserWindow (0) when unset.
    /// </summary>
    public virtual AdUnitTypes UnitType { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual AdBrowserUnit AdBrowserUnit { get; set; }

    public virtual AdBannerUnit AdBannerUnit { get; set; }

    public virtual AdRichMediaOverlayUnit AdRichMediaOverlayUnit { get; set; }

    public virtual AdDynamicWebUnit AdDynamicWebUnit { get; set; }

    public virtual AdSideUnit AdSideUnit { get; set; }

    public virtual List<AdUnitTrigger> AdUnitTriggers { get; set; }

    public virtual List<string> ApplicationIds { get; set; }

    public virtual List<string> CategoryIds { get; set; }
  }
}
