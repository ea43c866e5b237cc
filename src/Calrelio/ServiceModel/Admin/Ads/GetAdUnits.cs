/*
 * GET request for the AdUnit list of the campaign whose integer id is AdCampaignId, returned as a
 * typed list.
 */
using Calrelio.ServiceModel.Types;
using Calrelio.ServiceModel.Types.Ads;
using ServiceStack;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-units", HttpMethods.Get)]
    public class GetAdUnits : IReturn<List<AdUnit>>
    {
        // properties
        public virtual int AdCampaignId { get; set; }
    }
}
