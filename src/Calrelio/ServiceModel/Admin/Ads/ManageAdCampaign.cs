/*
 * ServiceStack request DTO that posts or puts an AdCampaign together with a list of source
 * settings ids on the admin route, with AdCampaign as its response.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-campaign", "POST,PUT")]
    public class ManageAdCampaign : IReturn<AdCampaign>
    {
        public ManageAdCampaign()
        {
            // The list starts empty rather than null for a request built with this constructor.
            SourceSettingsIds = new List<int>();
        }

        public virtual AdCampaign AdCampaign { get; set; }
        public virtual List<int> SourceSettingsIds { get; set; }
    }
}
