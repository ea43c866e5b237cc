/*
 * Supplies ad campaigns and browser-extension ads, and fills the placeholders in a campaign's
 * target URL for a given app id.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
  public interface IAdCampaignDataProvider
  {
    List<AdCampaign31> GetAdCampaigns();
    List<AdBrowserExtension30> GetAdBrowserExtensions();
    string ReplaceTargetUrlPlaceholders(string targetUrl, string appId);
  }
}
